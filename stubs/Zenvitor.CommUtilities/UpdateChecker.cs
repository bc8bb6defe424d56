// Stand-in for the maker's common library (Zenvitor.CommUtilities): UpdateChecker.
// Stands in for the maker's update service: reads the latest version and its download address
// from a small manifest. The manifest's address (a file path, or a file:// or http(s):// URL such
// as http://127.0.0.1:8080/update.txt) is, in this order: UpdateChecker.ManifestAddress, the
// environment variable AIRPLAYER_UPDATE_MANIFEST, the setting [Update] Manifest in Ini.IniFilePath.
// Manifest: "version=1.2.3.4" and "url=http://..." lines; other lines are skipped.
using System;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities
{
    public static class UpdateChecker
    {
        public const string ManifestEnvironmentVariable = "AIRPLAYER_UPDATE_MANIFEST";

        /// <summary>An address set by the app; wins over the environment and the settings file.</summary>
        public static string ManifestAddress { get; set; }

        /// <summary>The manifest address in use, or "" when none is given.</summary>
        public static string GetManifestAddress()
        {
            if (!string.IsNullOrEmpty(ManifestAddress))
            {
                return ManifestAddress;
            }
            string env = Environment.GetEnvironmentVariable(ManifestEnvironmentVariable);
            if (!string.IsNullOrEmpty(env))
            {
                return env;
            }
            return Ini.Get("Update", "Manifest", "");
        }

        /// <summary>
        /// Reads the manifest. True with the latest version and its download address; false with the
        /// reason in error when no address is given, it cannot be read, or it holds no valid version.
        /// </summary>
        public static bool Check(out string latestVersion, out string downloadUrl, out string error)
        {
            latestVersion = downloadUrl = error = "";
            string address = GetManifestAddress();
            if (string.IsNullOrEmpty(address))
            {
                error = "No update manifest is configured.";
                CommLog.Warn("UpdateChecker", "Check", error);
                return false;
            }

            string text;
            try
            {
                text = Read(address);
            }
            catch (Exception ex)
            {
                error = "Cannot read the update manifest: " + ex.Message;
                CommLog.Error("UpdateChecker", "Check", address + ": " + ex.Message);
                return false;
            }

            string version = null, url = null;
            foreach (string raw in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string line = raw.Trim();
                if (line.StartsWith("version=", StringComparison.OrdinalIgnoreCase))
                {
                    version = line.Substring(8).Trim();
                }
                else if (line.StartsWith("url=", StringComparison.OrdinalIgnoreCase))
                {
                    url = line.Substring(4).Trim();
                }
            }

            Version parsed;
            if (string.IsNullOrEmpty(version) || !System.Version.TryParse(version, out parsed))
            {
                error = "The update manifest holds no valid version.";
                CommLog.Error("UpdateChecker", "Check", address + ": " + error);
                return false;
            }
            latestVersion = parsed.ToString();
            downloadUrl = url ?? "";
            CommLog.Info("UpdateChecker", "Check", string.Format("Latest {0}, {1}.", latestVersion, downloadUrl));
            return true;
        }

        /// <summary>True when latestVersion is a higher version than currentVersion.</summary>
        public static bool IsNewer(string latestVersion, string currentVersion)
        {
            Version latest, current;
            if (!System.Version.TryParse(latestVersion ?? "", out latest))
            {
                return false;
            }
            if (!System.Version.TryParse(currentVersion ?? "", out current))
            {
                return true;
            }
            return Normalize(latest) > Normalize(current);
        }

        private static Version Normalize(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(0, v.Build), Math.Max(0, v.Revision));
        }

        private static string Read(string address)
        {
            Uri uri;
            if (Uri.TryCreate(address, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                using (var client = new XWebClient())
                {
                    client.Timeout = 10000;
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(uri);
                }
            }
            string path = uri != null && uri.IsFile ? uri.LocalPath : address;
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
