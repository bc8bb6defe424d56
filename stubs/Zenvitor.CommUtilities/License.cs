// Stand-in for the maker's common library (Zenvitor.CommUtilities): License.
// Registration and trial. Register hands the e-mail and code to the licence server; the stand-in
// server refuses every code, so a copy is never registered (nothing on disk or in the settings is
// read to decide that). The trial runs TrialDays days from the first-run date, which is written on
// first use to License.ini at the app's LicenseSaveLocation: APP_DATA is Config.UserAppDataPath,
// CURRENT_DIR the exe's folder (APP_DATA when that folder cannot be written).
using System;
using System.Globalization;
using System.IO;

namespace Zenvitor.CommUtilities.License
{
    /// <summary>Where the licence and trial data are kept.</summary>
    public enum enumLicenseLocation
    {
        APP_DATA,
        CURRENT_DIR,
    }

    /// <summary>The app's check that the e-mail address a licence was issued to is the one entered.</summary>
    public interface ILicenseComparer
    {
        bool Compare(string licenseEmail, string enteredEmail);
    }

    public static class LicenseManager
    {
        /// <summary>Length of the trial in days.</summary>
        public const int TrialDays = 7;

        private const string FileName = "License.ini";
        private const string DateFormat = "yyyy-MM-dd";
        private static readonly object fileLock = new object();

        private static bool registered;
        private static string registeredEmail = "";

        /// <summary>True only after the licence server accepted a code in this run.</summary>
        public static bool IsRegistered { get { return registered; } }

        /// <summary>The e-mail address of the accepted registration ("" when not registered).</summary>
        public static string RegisteredEmail { get { return registered ? registeredEmail : ""; } }

        /// <summary>
        /// Registers email and code with the licence server. False with the reason in error when the
        /// code is empty, the server refuses it (it always does), or the app's comparer finds the
        /// licence's e-mail address is not the one entered.
        /// </summary>
        public static bool Register(string email, string code, out string error)
        {
            email = (email ?? "").Trim();
            code = (code ?? "").Trim();
            if (code.Length == 0)
            {
                error = "The licence code is empty.";
                return false;
            }

            string licenseEmail;
            bool accepted = AskLicenseServer(email, code, out licenseEmail, out error);
            ILicenseComparer comparer = CommInfo.AppInfo != null ? CommInfo.AppInfo.LicenseCompare : null;
            if (accepted && comparer != null && !comparer.Compare(licenseEmail, email))
            {
                accepted = false;
                error = "The licence code does not belong to this e-mail address.";
            }
            CommLog.Info("LicenseManager", "Register", accepted ? "Registered." : "Refused: " + error);
            if (accepted)
            {
                registered = true;
                registeredEmail = email;
            }
            return accepted;
        }

        /// <summary>
        /// The licence server stand-in: it knows no valid licence, so it refuses every code.
        /// </summary>
        private static bool AskLicenseServer(string email, string code, out string licenseEmail, out string error)
        {
            licenseEmail = "";
            error = "Invalid licence: the licence server does not accept this code.";
            return false;
        }

        /// <summary>Days left in the trial, from TrialDays down to 0 (expired).</summary>
        public static int TrialDaysLeft
        {
            get
            {
                int used = (int)Math.Floor((DateTime.Today - FirstRunDate).TotalDays);
                return Math.Max(0, Math.Min(TrialDays, TrialDays - used));
            }
        }

        /// <summary>The first-run date, written now if none is kept yet.</summary>
        public static DateTime FirstRunDate
        {
            get
            {
                lock (fileLock)
                {
                    string path = TrialFilePath;
                    DateTime date;
                    string text = ReadDate(path);
                    if (DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        return date.Date;
                    }
                    date = DateTime.Today;
                    try
                    {
                        IniFile.SetValue(path, "Trial", "FirstRun", date.ToString(DateFormat, CultureInfo.InvariantCulture));
                    }
                    catch (Exception ex)
                    {
                        CommLog.Error("LicenseManager", "FirstRunDate", path + ": " + ex.Message);
                    }
                    return date;
                }
            }
        }

        /// <summary>The file holding the first-run date, at the app's LicenseSaveLocation.</summary>
        public static string TrialFilePath
        {
            get
            {
                string appData = Path.Combine(Config.UserAppDataPath, FileName);
                if (CommInfo.AppInfo == null || CommInfo.AppInfo.LicenseSaveLocation != enumLicenseLocation.CURRENT_DIR)
                {
                    return appData;
                }
                string besideExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
                return File.Exists(besideExe) || CanWriteIn(AppDomain.CurrentDomain.BaseDirectory) ? besideExe : appData;
            }
        }

        private static string ReadDate(string path)
        {
            try
            {
                string value;
                return IniFile.TryGetValue(path, "Trial", "FirstRun", out value) ? value : null;
            }
            catch (Exception ex)
            {
                CommLog.Error("LicenseManager", "ReadDate", path + ": " + ex.Message);
                return null;
            }
        }

        private static bool CanWriteIn(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, "License.probe." + Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
