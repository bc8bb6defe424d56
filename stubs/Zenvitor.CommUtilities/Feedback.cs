// Stand-in for the maker's common library (Zenvitor.CommUtilities): Feedback.
// Stands in for the feedback server: the log files the app adds are copied, when they exist, into
// a new dated folder <UserAppDataPath>/Feedback/yyyyMMdd_HHmmss, and the user is told where.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class Feedback
    {
        private static readonly List<string> logFiles = new List<string>();
        private static readonly object listLock = new object();

        /// <summary>
        /// Adds a log file to send with the feedback (once per path). inUse: another writer (e.g. the
        /// AirPlay service) may hold the file open; every file is read with shared access anyway.
        /// </summary>
        public static void AddLogFile(string path, bool inUse)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            string full = Path.GetFullPath(path);
            lock (listLock)
            {
                if (!logFiles.Exists(p => string.Equals(p, full, StringComparison.OrdinalIgnoreCase)))
                {
                    logFiles.Add(full);
                }
            }
        }

        /// <summary>The files added so far.</summary>
        public static string[] LogFiles
        {
            get { lock (listLock) { return logFiles.ToArray(); } }
        }

        /// <summary>
        /// Copies the added files that exist into a new dated folder and returns it; copied tells how
        /// many were copied. Returns "" when the folder could not be made.
        /// </summary>
        public static string CollectFiles(out int copied)
        {
            copied = 0;
            string folder = Path.Combine(Path.Combine(Config.UserAppDataPath, "Feedback"), DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                CommLog.Error("Feedback", "CollectFiles", folder + ": " + ex.Message);
                return "";
            }

            foreach (string file in LogFiles)
            {
                if (!File.Exists(file))
                {
                    continue;
                }
                try
                {
                    string target = Path.Combine(folder, Path.GetFileName(file));
                    for (int n = 2; File.Exists(target); n++)
                    {
                        target = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + "_" + n + Path.GetExtension(file));
                    }
                    using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (var dest = new FileStream(target, FileMode.CreateNew, FileAccess.Write))
                    {
                        source.CopyTo(dest);
                    }
                    copied++;
                }
                catch (Exception ex)
                {
                    CommLog.Error("Feedback", "CollectFiles", file + ": " + ex.Message);
                }
            }
            CommLog.Info("Feedback", "CollectFiles", string.Format("{0} file(s) copied to {1}.", copied, folder));
            return folder;
        }

        /// <summary>Collects the files and tells the user where they are.</summary>
        public static void SubmitFeedback()
        {
            int copied;
            string folder = CollectFiles(out copied);
            string text = string.IsNullOrEmpty(folder)
                ? Lang.Get("FeedbackFailed", true, false)
                : Lang.Get("FeedbackSaved", true, false).Replace("[#count#]", copied.ToString()).Replace("[#folder#]", folder);
            string caption = Lang.Get("Feedback");

            Form owner = null;
            if (CommInfo.WindowInfo != null && CommInfo.WindowInfo.Handle != IntPtr.Zero)
            {
                owner = Control.FromHandle(CommInfo.WindowInfo.Handle) as Form;
            }
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, string.IsNullOrEmpty(folder) ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
