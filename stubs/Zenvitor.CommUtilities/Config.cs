// Stand-in for the maker's common library (Zenvitor.CommUtilities): Config.
// Where the library keeps the user's data: UserAppDataPath is <ApplicationData>/Zenvitor/AirPlayer
// (on Linux under Mono: $XDG_CONFIG_HOME or ~/.config), created when first asked for, and the
// library's own log file inside it.
using System;
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class Config
    {
        private static string userAppDataPath;

        /// <summary>The per-user data folder, created when first asked for.</summary>
        public static string UserAppDataPath
        {
            get
            {
                if (userAppDataPath == null)
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    if (string.IsNullOrEmpty(root))
                    {
                        root = Path.GetTempPath();
                    }
                    string path = Path.Combine(Path.Combine(root, "Zenvitor"), "AirPlayer");
                    try
                    {
                        Directory.CreateDirectory(path);
                    }
                    catch
                    {
                        // Callers that write there report their own errors.
                    }
                    userAppDataPath = path;
                }
                return userAppDataPath;
            }
        }

        /// <summary>The library's own log file.</summary>
        public static string CommUtilitiesLogFile
        {
            get { return Path.Combine(UserAppDataPath, "Zenvitor.CommUtilities.log"); }
        }
    }
}
