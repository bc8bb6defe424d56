/*
 * Opens a URL or path through the shell and computes a file's MD5 digest as hex text. Both methods
 * catch their own errors and log them instead of throwing, so callers only see a no-op or an empty
 * string.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Zenvitor.AirPlayer
{
    public static class FileManager
    {
        #region Public methods

        /// <summary>
        /// A null or empty url does nothing at all, with no log entry.
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    Process.Start(url);
                }
                catch (Exception ex)
                {
                    // Under Mono a folder or web address has no shell to open it: it is logged.
                    Logger.WarnFormat("Failed to open {0}, {1}.", url, ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the file is missing or cannot be read, so a caller
        /// comparing the result with a known hash sees a mismatch rather than an exception.
        /// </summary>
        public static string GetFileMD5(string filePath, bool upperCase = true)
        {
            if (!File.Exists(filePath)) return "";

            try
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    byte[] bytes = MD5.ComputeHash(fileStream);
                    MD5.Dispose();

                    fileStream.Close();

                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        // Each digest byte becomes two hex digits, so byte 10 gives "0A", or "0a"
                        // when upperCase is false, and the 16-byte digest gives 32 characters.
                        builder.Append(bytes[i].ToString(upperCase ? "X2" : "x2"));
                    }
                    return builder.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("{0}:{1}.", filePath, ex.Message);
            }
            return "";
        }
        #endregion // Public methods
    }
}
