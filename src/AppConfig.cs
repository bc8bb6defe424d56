/*
 * Holds the application's settings as static properties backed by private fields, loads them from
 * an ini file and writes them back. Program calls LoadConfig once at startup. LoadConfig first
 * picks the ini path: an app-data folder from the command line, else the user app-data folder. It
 * points CommUtilities.Ini at that path, then reads each section, keeping language and type values
 * that were already set. Most setters go through CheckAndSetValue, which raises the static
 * PropertyChanged event only when the value really changes. SaveConfig writes the values back on
 * exit, and the same file stores the main-window handle so that a second start can find the
 * running window.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Zenvitor.AirPlayer
{
    public static class AppConfig
    {
        #region properties
        // App
        public static string AppLanguage
        {
            get
            {
                return appLanguage;
            }
            set
            {
                CheckAndSetValue(ref appLanguage, value, "AppLanguage");
            }
        }
        /// <summary>
        /// The setter assigns directly, so changes raise no PropertyChanged. SaveConfig does not
        /// write this value, so each run takes it from the command line, online arguments or the
        /// ini keys AppType and Type.
        /// </summary>
        public static string AppType { get { return appType; } set { appType = value; } }
        public static bool AppExitConfirm
        {
            get
            {
                return appExitConfirm;
            }
            set
            {
                CheckAndSetValue(ref appExitConfirm, value, "AppExitConfirm");
            }
        }
        public static bool AppFullscreenOnShow
        {
            get
            {
                return appFullscreenOnShow;
            }
            set
            {
                CheckAndSetValue(ref appFullscreenOnShow, value, "AppFullscreenOnShow");
            }
        }
        public static bool AppTopmostOnShow
        {
            get
            {
                return appTopmostOnShow;
            }
            set
            {
                CheckAndSetValue(ref appTopmostOnShow, value, "AppTopmostOnShow");
            }
        }
        public static string AppViewQuality
        {
            get
            {
                return appViewQuality;
            }
            set
            {
                CheckAndSetValue(ref appViewQuality, value, "AppViewQuality");
            }
        }
        /// <summary>
        /// The setter assigns directly, so PropertyChanged subscribers are not told when this value
        /// changes.
        /// </summary>
        public static bool AppAirplayConvertData
        {
            get
            {
                return appAirplayConvertData;
            }
            set
            {
                appAirplayConvertData = value;
            }
        }
        public static int AppRenderMode
        {
            get
            {
                return appRenderMode;
            }
            set
            {
                CheckAndSetValue(ref appRenderMode, value, "AppRenderMode");
            }
        }
        /// <summary>
        /// LoadConfig reads this value from the ini, but SaveConfig does not write it back.
        /// </summary>
        public static int AppIsCN
        {
            get
            {
                return appIsCN;
            }
            set
            {
                CheckAndSetValue(ref appIsCN, value, "AppIsCN");
            }
        }

        // Output
        public static string OutputAutoSaveDir  // Output.AutoSaveDir
        {
            get
            {
                return outputAutoSaveDir;
            }
            set
            {
                CheckAndSetValue(ref outputAutoSaveDir, value, "OutputAutoSaveDir");
            }
        }
        public static string OutputVideoFileFormat  // Output.VideoFileFormat
        {
            get
            {
                return outputVideoFileFormat;
            }
            set
            {
                CheckAndSetValue(ref outputVideoFileFormat, value, "OutputVideoFileFormat");
            }
        }
        public static string OutputImageFileFormat  // Output.ImageFileFormat
        {
            get
            {
                return outputImageFileFormat;
            }
            set
            {
                CheckAndSetValue(ref outputImageFileFormat, value, "OutputImageFileFormat");
            }
        }

        // Recording
        public static string RecVideoQuality // Recording.VideoQuality
        {
            get
            {
                return recVideoQuality;
            }
            set
            {
                CheckAndSetValue(ref recVideoQuality, value, "RecVideoQuality");
            }
        }
        public static string RecAudioInput // Recording.AudioInput
        {
            get
            {
                return recAudioInput;
            }
            set
            {
                CheckAndSetValue(ref recAudioInput, value, "RecAudioInput");
            }
        }
        public static bool RecOpenFolderOnFinish // Recording.OpenFolderOnFinish
        {
            get
            {
                return recOpenFolderOnFinish;
            }
            set 
            {
                CheckAndSetValue(ref recOpenFolderOnFinish, value, "RecOpenFolderOnFinish");
            }
        }

        public static bool RecAutoStartAfterRotate
        {
            get
            {
                return recAutoStartAfterRotate;
            }
            set
            {
                CheckAndSetValue(ref recAutoStartAfterRotate, value, "RecAutoStartAfterRotate");
            }
        }

        /// <summary>
        /// 配置文件位置
        /// </summary>
        public static string FileConfig = "";

        /// <summary>
        /// ParseOnlineArgs sets this to the window-handle text from the decrypted launch argument,
        /// and it is kept as the raw string.
        /// </summary>
        public static string LauncherHandle = "";

        /// <summary>
        /// 是否直接退出，用于通知AirplayerCore不用监控主程序是否退出
        /// </summary>
        public static bool DirectExiting = false;

        /// <summary>
        /// 用户配置文件夹
        /// </summary>
        public static string UserAppDataPath = CommUtilities.Config.UserAppDataPath;
        #endregion

        #region Default value
        /// <summary>
        /// These initial values hold only until LoadConfig runs. LoadConfig then assigns every
        /// field from the ini with its own fallback, which is not always the same value; for
        /// example, a missing ViewQuality key yields 1080P rather than the 720P here. String fields
        /// start as empty strings because CheckAndSetValue calls Equals on the current field value.
        /// </summary>
        private static string appLanguage = "";
        private static string appType = "";
        private static bool appExitConfirm = true;
        private static bool appFullscreenOnShow = false;
        private static bool appTopmostOnShow = false;
        private static string appViewQuality = "720P";
        private static bool appAirplayConvertData = true;
        private static int appRenderMode = 3;
        private static int appIsCN = 0;

        private static string outputAutoSaveDir = "";
        private static string outputVideoFileFormat = "MP4";
        private static string outputImageFileFormat = "PNG";

        private static string recVideoQuality = "Standard";
        private static string recAudioInput = "";
        private static bool recOpenFolderOnFinish = true;
        private static bool recAutoStartAfterRotate = true;
        #endregion

        /// <summary>
        /// The event is initialized with an empty handler so CheckAndSetValue can raise it without
        /// a null check. The sender is null because the class is static.
        /// </summary>
        public static event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        /// <summary>
        /// outputFolder and appDataFolder come from the command line and may be empty. The order of
        /// steps matters: LoadAppDataFolder may set FileConfig, the fallback path applies only when
        /// it didn't, and Ini.IniFilePath must be set before the first Ini.Get, including those
        /// inside LoadOutputFolder. Example: an existing appDataFolder D:\data gives FileConfig
        /// D:\data\Config.ini in a pro build.
        /// </summary>
        public static void LoadConfig(string outputFolder, string appDataFolder)
        {
            LoadAppDataFolder(appDataFolder);
            // FileConfig is still empty when no app-data folder was given or the folder couldn't
            // be created, so the user app-data folder is used instead.
            if (String.IsNullOrEmpty(FileConfig))
            {
                FileConfig = System.IO.Path.Combine(UserAppDataPath
                    , App.IsProVerion ? "Config.ini" : "AirPlayerConfig.ini");
            }

            // App
            CommUtilities.Ini.IniFilePath = FileConfig;
            if (String.IsNullOrEmpty(AppLanguage))
            {
                AppLanguage = CommUtilities.Ini.Get("Main", "Language", "English");
            }
            // An AppType set beforehand is kept. Otherwise the AppType key is tried, then the Type
            // key, and the result may still be empty.
            if (String.IsNullOrEmpty(AppType))
            {
                AppType = CommUtilities.Ini.Get("Main", "AppType", "");
                if (String.IsNullOrEmpty(AppType))
                {
                    AppType = CommUtilities.Ini.Get("Main", "Type", "");
                }
            }
            // From here on, every value is taken from the ini unconditionally, and the third
            // argument is used when the key is missing.
            AppExitConfirm = CommUtilities.Ini.Get("Main", "ExitConfirm", true);
            AppFullscreenOnShow = CommUtilities.Ini.Get("Main", "FullscreenOnShow", false);
            AppTopmostOnShow = CommUtilities.Ini.Get("Main", "TopmostOnShow", false);
            AppViewQuality = CommUtilities.Ini.Get("Main", "ViewQuality", "1080P");
            AppAirplayConvertData = CommUtilities.Ini.Get("Main", "AirplayConvertData", true);
            AppRenderMode = CommUtilities.Ini.Get("Main", "RenderMode", 3);
            AppIsCN = CommUtilities.Ini.Get("Main", "IsCN", 0);
            
            // Output
            LoadOutputFolder(outputFolder);
            OutputVideoFileFormat = CommUtilities.Ini.Get("Output", "VideoFileFormat", "MP4");
            OutputImageFileFormat = CommUtilities.Ini.Get("Output", "ImageFileFormat", "PNG");

            // Recording
            RecVideoQuality = CommUtilities.Ini.Get("Recording", "VideoQuality", "Standard");
            RecAudioInput = CommUtilities.Ini.Get("Recording", "AudioInput", "");
            RecOpenFolderOnFinish = CommUtilities.Ini.Get("Recording", "OpenFolderOnFinish", true);
            RecAutoStartAfterRotate = CommUtilities.Ini.Get("Recording", "AutoStartAfterRotate", true);
        }

        /// <summary>
        /// Writes to the same path that LoadConfig chose; if FileConfig is empty, nothing is
        /// written. AppType and IsCN are not written here, so their ini values stay as they were.
        /// </summary>
        public static void SaveConfig()
        {
            CommUtilities.Ini.IniFilePath = FileConfig;
            if (String.IsNullOrEmpty(CommUtilities.Ini.IniFilePath))
            {
                return;
            }

            // App
            CommUtilities.Ini.Write("Main", "Language", AppLanguage);
            CommUtilities.Ini.Write("Main", "ExitConfirm", AppExitConfirm);
            CommUtilities.Ini.Write("Main", "FullscreenOnShow", AppFullscreenOnShow);
            CommUtilities.Ini.Write("Main", "TopmostOnShow", AppTopmostOnShow);
            CommUtilities.Ini.Write("Main", "ViewQuality", AppViewQuality);
            CommUtilities.Ini.Write("Main", "AirplayConvertData", AppAirplayConvertData);
            CommUtilities.Ini.Write("Main", "RenderMode", AppRenderMode);

            // Output
            CommUtilities.Ini.Write("Output", "AutoSaveDir", OutputAutoSaveDir);
            CommUtilities.Ini.Write("Output", "VideoFileFormat", OutputVideoFileFormat);
            CommUtilities.Ini.Write("Output", "ImageFileFormat", OutputImageFileFormat);

            // Recording
            CommUtilities.Ini.Write("Recording", "VideoQuality", RecVideoQuality);
            CommUtilities.Ini.Write("Recording", "AudioInput", RecAudioInput);
            CommUtilities.Ini.Write("Recording", "OpenFolderOnFinish", RecOpenFolderOnFinish);
            CommUtilities.Ini.Write("Recording", "AutoStartAfterRotate", RecAutoStartAfterRotate);
        }

        /// <summary>
        /// Chooses the output folder in this order: the ini's AutoSaveDir, then the folder passed
        /// on the command line, then FileDirectoryHelper.DefaultOutputDirectory, and then makes
        /// sure the folder exists. A command-line -outFolder therefore applies only while the ini
        /// has no AutoSaveDir.
        /// </summary>
        private static void LoadOutputFolder(string specOutputFolder)
        {
            OutputAutoSaveDir = CommUtilities.Ini.Get("Output", "AutoSaveDir", "");
            if (String.IsNullOrEmpty(OutputAutoSaveDir))
            {
                OutputAutoSaveDir = String.IsNullOrEmpty(specOutputFolder) ? FileDirectoryHelper.DefaultOutputDirectory : specOutputFolder;
            }
            if (Directory.Exists(OutputAutoSaveDir))
            {
                return;
            }

            // If creating the chosen folder fails, the code falls back once to the default
            // directory. If that also fails, or the chosen folder already was the default, the
            // failure is only logged and OutputAutoSaveDir keeps a folder that does not exist.
            try
            {
                Directory.CreateDirectory(OutputAutoSaveDir);
                Logger.InfoFormat("OutputAutoSaveDir create: {0}.", OutputAutoSaveDir);
            }
            catch(Exception e) 
            {
                Logger.InfoFormat("OutputAutoSaveDir failed to create: {0}, {1}.", OutputAutoSaveDir, e.Message);
                if (OutputAutoSaveDir != FileDirectoryHelper.DefaultOutputDirectory)
                {
                    OutputAutoSaveDir = FileDirectoryHelper.DefaultOutputDirectory;
                    try
                    {
                        Directory.CreateDirectory(OutputAutoSaveDir);
                        Logger.InfoFormat("OutputAutoSaveDir create: {0}.", OutputAutoSaveDir);
                    }
                    catch (Exception e2)
                    {
                        Logger.InfoFormat("OutputAutoSaveDir failed to create: {0}, {1}.", OutputAutoSaveDir, e2.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Sets FileConfig inside the given folder, creating the folder first if needed. Empty
        /// input, a folder that cannot be created, or an exception from Path.Combine leaves
        /// FileConfig untouched, so LoadConfig falls back to the user app-data path.
        /// </summary>
        private static void LoadAppDataFolder(string specAppDataFolder)
        {
            if (String.IsNullOrEmpty(specAppDataFolder))
            {
                return;
            }
            if (!Directory.Exists(specAppDataFolder))
            {
                try
                {
                    Directory.CreateDirectory(specAppDataFolder);
                }
                catch
                {
                    return;
                }
            }
            try
            {
                FileConfig = System.IO.Path.Combine(specAppDataFolder
                    , App.IsProVerion ? "Config.ini" : "AirPlayerConfig.ini");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads from whatever file Ini.IniFilePath points at, so LoadConfig must run first; the
        /// result is 0 when the key is missing.
        /// </summary>
        public static int GetMainWindowHandle()
        {
            return CommUtilities.Ini.Get("Main", "MainWindowHandle", 0);
        }

        /// <summary>
        /// A second start reads it (GetMainWindowHandle) to show this window.
        /// </summary>
        public static void SetMainWindowHandle(int handle)
        {
            CommUtilities.Ini.Write("Main", "MainWindowHandle", handle);
        }

        /// <summary>
        /// Assigns the value and raises PropertyChanged with the property name only when the value
        /// differs, so setting the same value twice notifies only once. The current field must not
        /// be null, since Equals is called on it.
        /// </summary>
        private static void CheckAndSetValue<T>(ref T field, T value, string propertyName) where T : IEquatable<T>
        {
            if (!field.Equals(value))
            {
                field = value;
                PropertyChanged(null, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
