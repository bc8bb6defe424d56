// Stand-in for the maker's common library (Zenvitor.CommUtilities): Account (namespace Zenvitor).
// The maker's sign-in service. There is no account service here: accounts are not used, nobody is
// signed in, and there are no messages; Display and DisplayMessageCenter only log.
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor
{
    public static class Account
    {
        /// <summary>Whether the app signs users in instead of taking licence codes.</summary>
        public static bool UseAccount { get { return false; } }

        /// <summary>Whether the account's message centre is shown.</summary>
        public static bool ShowAcountMessages { get { return false; } }

        /// <summary>Whether a user is signed in.</summary>
        public static bool IsLogged { get { return false; } }

        /// <summary>Whether the signed-in user's subscription is active.</summary>
        public static bool IsActived { get { return false; } }

        /// <summary>Opens the account window at a page (0: the start page).</summary>
        public static void Display(int page)
        {
            CommLog.Info("Account", "Display", "No account service; page " + page + " not shown.");
        }

        /// <summary>Opens the message centre over owner.</summary>
        public static void DisplayMessageCenter(IWin32Window owner)
        {
            CommLog.Info("Account", "DisplayMessageCenter", "No account service; no messages.");
        }
    }
}
