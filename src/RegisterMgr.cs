using System;
using Zenvitor.CommUtilities.License;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 注册管理, over the common library's licence manager.
    /// </summary>
    public static class RegisterMgr
    {
        /// <summary>
        /// Registration takes an e-mail address with the licence code.
        /// </summary>
        public const bool OnlyLicenseCode = false;

        public static bool IsRegistered
        {
            get { return LicenseManager.IsRegistered; }
        }

        public static int TrialDaysLeft
        {
            get { return LicenseManager.TrialDaysLeft; }
        }

        public static bool Register(string email, string code)
        {
            string error;
            if (!LicenseManager.Register(email, code, out error))
            {
                Logger.WarnFormat("Register failed, {0}.", error);
                return false;
            }
            Logger.Info("Registered.");
            return true;
        }

        public static string GetRegisteredEmailShowOnUI()
        {
            return LicenseManager.RegisteredEmail;
        }

        /// <summary>
        /// A licence belongs to the e-mail address it was issued to, whatever its case and
        /// surrounding blanks.
        /// </summary>
        public class LicenseComparor : ILicenseComparer
        {
            public bool Compare(string licenseEmail, string enteredEmail)
            {
                return string.Equals((licenseEmail ?? "").Trim(), (enteredEmail ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
