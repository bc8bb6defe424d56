// Stand-in for the maker's common library (Zenvitor.CommUtilities): Unlimited.
// The maker's launcher ("Unlimited") can start the app under its own licence and language. No
// such launcher exists here: AuthorizeCheck always finds the app started on its own, so
// LaunchedByUnlimited stays false and OnLanguageChanged is never raised.
namespace Zenvitor.CommUtilities.Unlimited
{
    public delegate void LanguageChangedHandler(string langName);

    public static class Unlimited
    {
        /// <summary>True when the launcher started the app and authorised it.</summary>
        public static bool LaunchedByUnlimited { get; private set; }

        /// <summary>The language the launcher asked for ("" when not launched by it).</summary>
        public static string AuthorizedAppLanguage { get; private set; } = "";

        /// <summary>Raised when the launcher switches its language.</summary>
        public static event LanguageChangedHandler OnLanguageChanged;

        /// <summary>
        /// Checks whether the launcher started this app (showUI: tell the user when the check fails;
        /// launchArgs: what the launcher passed, null to look for it). Here: never.
        /// </summary>
        public static bool AuthorizeCheck(bool showUI, object launchArgs)
        {
            LaunchedByUnlimited = false;
            AuthorizedAppLanguage = "";
            CommLog.Info("Unlimited", "AuthorizeCheck", "Not started by the launcher.");
            return LaunchedByUnlimited;
        }
    }
}
