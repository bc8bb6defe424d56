// Stand-in for the maker's common library (Zenvitor.CommUtilities): Log.
// A plain text log: each call appends one line "time level class.func text" to the file given to
// the constructor, creating its folder. Writes from several threads (and several Log objects on
// the same file) are serialised; a failure to write is swallowed so logging never breaks the app.
using System;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities
{
    public class Log
    {
        private static readonly object writeLock = new object();
        private static readonly Encoding utf8 = new UTF8Encoding(false);

        public string FilePath { get; private set; }
        public string Version { get; private set; }

        public Log(string file, string version)
        {
            FilePath = file;
            Version = version ?? "";
            Write("INFO", "Log", "Open", "Version " + Version + ", process " + System.Diagnostics.Process.GetCurrentProcess().Id + ".");
        }

        /// <summary>Information line.</summary>
        public void i(string className, string funcName, string text) { Write("INFO", className, funcName, text); }

        /// <summary>Warning line.</summary>
        public void w(string className, string funcName, string text) { Write("WARN", className, funcName, text); }

        /// <summary>Error line.</summary>
        public void e(string className, string funcName, string text) { Write("ERROR", className, funcName, text); }

        private void Write(string level, string className, string funcName, string text)
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                return;
            }
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}.{3} {4}{5}",
                DateTime.Now, level, className, funcName, text, Environment.NewLine);
            lock (writeLock)
            {
                try
                {
                    string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    using (var stream = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                    {
                        byte[] bytes = utf8.GetBytes(line);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch
                {
                    // Logging must not break the caller.
                }
            }
        }
    }

    /// <summary>The library's own log, written to Config.CommUtilitiesLogFile.</summary>
    internal static class CommLog
    {
        private static Log log;

        private static Log Instance
        {
            get
            {
                if (log == null)
                {
                    log = new Log(Config.CommUtilitiesLogFile, typeof(CommLog).Assembly.GetName().Version.ToString());
                }
                return log;
            }
        }

        public static void Info(string className, string funcName, string text) { Instance.i(className, funcName, text); }
        public static void Warn(string className, string funcName, string text) { Instance.w(className, funcName, text); }
        public static void Error(string className, string funcName, string text) { Instance.e(className, funcName, text); }
    }
}
