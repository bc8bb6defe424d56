/*
 * Works out the app's output and temp folders once, in the static constructor, and offers
 * string-based path helpers plus an Explorer launcher. The output folder is
 * Documents\<brand>\<DataDirName>\, where the brand comes from App.IsVelreDexVersion. If that
 * folder can't be created it falls back to the startup folder. The temp folder sits under the
 * system temp path, and its path is kept even when creating it fails. The name helpers split on
 * the last backslash (or, if there is none, the last forward slash) and on the last dot. They
 * don't use System.IO.Path, so they never throw for odd characters. Failures are logged through
 * Logger, which records nothing until Logger.Initialize has run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 文件、文件夹的相关操作
    /// </summary>
    public static class FileDirectoryHelper
    {
        /// <summary>
        /// Always ends with a backslash. It names either the Documents subfolder or the startup
        /// folder.
        /// </summary>
        private static string defaultOutputDirectory = "";

        /// <summary>
        /// Keeps the combined path even if CreateDirectory failed, so callers can't assume the
        /// folder exists.
        /// </summary>
        private static string defaultTempDirectory = "";

        static FileDirectoryHelper()
        {
            // Both run once, on first use of the class. Their log lines are lost if Logger hasn't
            // been initialized by then.
            IntializeDefaultOutputDirectory();
            InitializeDefaultTempDirecotry();
        }

        /// <summary>
        /// 获取默认的输出文件路径
        /// </summary>
        public static string DefaultOutputDirectory
        {
            get { return defaultOutputDirectory; }
        }

        /// <summary>
        /// 获取默认的临时文件夹
        /// </summary>
        public static string DefaultTempDirectory
        {
            get { return defaultTempDirectory; }
        }

        /// <summary>
        /// Where a download from url is saved: the system's temp folder, under the address's file
        /// name without its query.
        /// </summary>
        public static string GetDownloadFilePath(string url)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetFileName(url.Split('?')[0]));
        }

        /// <summary>
        /// 打开文件夹
        /// </summary>
        public static void OpenDirectory(string dirPath, string targetFile = "")
        {
            try
            {
                // Selecting the file wins. The folder is opened only when no file is given or the
                // file is missing, and if neither exists nothing is launched.
                if (!string.IsNullOrEmpty(targetFile) && File.Exists(targetFile))
                {
                    // Explorer's /select switch opens the parent folder with the file highlighted.
                    Process.Start("explorer.exe", string.Format(" /select,\"{0}\"", targetFile));
                }
                else if (Directory.Exists(dirPath))
                {
                    Process.Start("explorer.exe", string.Format("\"{0}\"", dirPath));
                }
            }
            catch (Exception exp)
            {
                // Launch failures are only logged, never rethrown.
                Logger.ErrorFormat("Failed to open dir, {0}, {1}, {2}.", dirPath, targetFile, exp.Message);
            }
        }

        public static bool IsValidDir(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// 获取一个文件路径的文件夹和文件名
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="dir">不包含文件名的路径</param>
        /// <param name="name">文件名，可能有扩展名</param>
        public static void GetFileDirAndName(string fullPath, out string dir, out string name)
        {
            dir = "";
            name = "";

            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }

            // A backslash anywhere takes precedence. "a/b\c" splits after "a/b\", and forward
            // slashes are only searched when no backslash exists.
            int splitIdx = fullPath.LastIndexOf('\\');
            if (splitIdx == -1)
            {
                splitIdx = fullPath.LastIndexOf('/');
            }

            // Index 0 means a leading separator, as in "\clip.mp4". The whole string is then
            // returned as the name with an empty dir.
            if (splitIdx == -1 || splitIdx == 0)
            {
                // 文件名包含“非法字符”，无法获取文件名，认为只有文件名 | “非法字符”在Windows下为‘/’
                name = fullPath;
                return;
            }

            // A trailing separator, as in "C:\v\", gives dir "C:\v\" and an empty name.
            if (splitIdx == fullPath.Length - 1)
            {
                // 末尾是非法字符，认为只有dir
                dir = fullPath;
                return;
            }

            // dir keeps the separator. "C:\v\a.mp4" gives "C:\v\" and "a.mp4".
            dir = fullPath.Substring(0, splitIdx + 1);
            name = fullPath.Substring(splitIdx + 1);
        }

        /// <summary>
        /// 从文件名中获取文件标题和扩展名
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="title"></param>
        /// <param name="ext"></param>
        public static void GetFileTitleAndExt(string fileName, out string title, out string ext)
        {
            title = "";
            ext = "";

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Only the last dot counts. "a.b.mp4" gives title "a.b" and ext "mp4", while ".hidden"
            // gives an empty title and ext "hidden".
            int extIdx = fileName.LastIndexOf('.');
            if (extIdx == -1)
            {
                // 无后缀名
                title = fileName;
                return;
            }

            // "clip." gives title "clip" and an empty ext.
            if (extIdx == fileName.Length - 1)
            {
                // 最后一个字符为'.'
                title = fileName.Substring(0, extIdx);
                return;
            }

            title = fileName.Substring(0, extIdx);
            ext = fileName.Substring(extIdx + 1);
        }

        /// <summary>
        /// 获取文件标题
        /// </summary>
        /// <param name="fullPath">文件全路径</param>
        /// <returns>文件标题（不含扩展名）</returns>
        public static string GetFileTitle(string fullPath)
        {
            string dir;
            string name;
            // A path ending in a separator produces an empty name, so the title is empty too.
            GetFileDirAndName(fullPath, out dir, out name);

            string title = "";
            if (!string.IsNullOrEmpty(name))
            {
                // The two branches with a dot give the same result: everything before the last
                // dot.
                int extIdx = name.LastIndexOf('.');
                if (extIdx == -1)
                {
                    // Write-001  -> Write-001, FullName -> Write-001
                    title = name;
                }
                else if (extIdx == name.Length - 1)
                {
                    // Write-001. -> Write-001,  FullName -> Write-001
                    title = name.Substring(0, extIdx);
                }
                else
                {
                    // Write-001.docx -> Write-001, FullName -> Write-001
                    title = name.Substring(0, extIdx);
                }
            }

            return title;
        }

        /// <summary>
        /// 指定的路径的盘符是否存在
        /// </summary>
        public static bool DriveOfPathExist(string path)
        {
            // Only the first character of path is compared with drive letters, case-insensitively.
            // A relative path such as "clip.mp4" matches drive C: if that drive is ready.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive == null || !drive.IsReady)
                        continue;

                    // Network, optical and RAM drives, and drives that aren't ready, never count
                    // as a match.
                    if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable)
                    {
                        string driveName = drive.RootDirectory.FullName;
                        if (!string.IsNullOrEmpty(driveName) && char.ToUpperInvariant(driveName[0]) == char.ToUpperInvariant(path[0]))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception while enumerating drives is logged at info level and the method
                // returns false.
                Logger.InfoFormat("Error in checking drive of path exists, {0}, {1}.", path, exp.Message);

                // 认为不存在
            }

            return false;
        }

        /// <summary>
        /// 初始化默认的输出文件夹
        /// </summary>
        private static void IntializeDefaultOutputDirectory()
        {
            // Example: Documents\Zenvitor\<App.DataDirName>\ with a trailing backslash.
            defaultOutputDirectory = string.Format(
                App.IsVelreDexVersion ? "{0}\\VelreDex\\{1}\\" : "{0}\\Zenvitor\\{1}\\",
                Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), App.DataDirName);

            if (!Directory.Exists(defaultOutputDirectory))
            {
                try
                {
                    Directory.CreateDirectory(defaultOutputDirectory);
                    Logger.InfoFormat("Directory {0} created.", defaultOutputDirectory);
                }
                catch (Exception exp)
                {
                    Logger.InfoFormat("Failed to create {0}, {1}.", defaultOutputDirectory, exp.Message);
                    // Clearing the field lets the check below switch to the startup folder.
                    defaultOutputDirectory = "";
                }
            }

            if (defaultOutputDirectory == "")
            {
                // The startup folder is used without checking whether it can be written to.
                defaultOutputDirectory = Application.StartupPath + "\\";
            }
        }

        private static void InitializeDefaultTempDirecotry()
        {
            try
            {
                // The second argument holds a backslash, so the result is two levels below the
                // temp path.
                defaultTempDirectory = Path.Combine(Path.GetTempPath(), 
                    App.IsVelreDexVersion ? "VelreDex\\iOS Recorder" : "Zenvitor\\iOS Recorder");
                if (!Directory.Exists(defaultTempDirectory))
                {
                    Directory.CreateDirectory(defaultTempDirectory);
                }
            }
            catch (Exception exp)
            {
                Logger.InfoFormat("Error in creating temp dir, {0}, {1}.", defaultTempDirectory, exp.Message);
            }
        }

    }
}
