/*
 * Stands in for the maker's recording library (Zenvitor.Utils.Record), which is not available.
 * Config.LogFile is the library's log: its own lines and ffmpeg's output.
 */
using System;
using System.IO;

namespace Zenvitor.Utils.Record
{
    public static class Config
    {
        public static string LogFile { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Zenvitor", "Zenvitor.Utils.Record.log");

        private static readonly object logLock = new object();

        internal static void Log(string format, params object[] args)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " +
                    (args.Length > 0 ? string.Format(format, args) : format);
                lock (logLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                    File.AppendAllText(LogFile, line + Environment.NewLine);
                }
            }
            catch { }
        }
    }
}
