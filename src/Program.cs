/*
 * Starts and shuts down the application. Main parses command-line options only when neither the
 * pro nor the online flag is set, sets up logging, and returns early on a startservice run. It
 * then loads the configuration, enforces a single instance, applies online launch arguments,
 * installs exception logging, runs authorization in the pro build, passes window, app and URL
 * details to CommInfo, and initializes language and recording. After the main form closes, Main
 * saves the config, releases the single-instance mutex and kills its own process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using System.Threading;
using System.Threading.Tasks;
using Zenvitor.CommUtilities.License;

namespace Zenvitor.AirPlayer
{
    static class Program
    {
        /// <summary>
        /// 应用于该程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            /* Highest precendence: command line args. */
            string outputFolder = "";
            string appDataFolder = "";
            // Only in this branch are outputFolder and appDataFolder filled; in other builds they
            // stay empty and LoadConfig uses its defaults. AppType becomes pm when -reportType is
            // missing.
            if (!App.IsProVerion && !App.IsOnlineVersion)
            {
                string lang, type;
                ParseCmdLines(Environment.GetCommandLineArgs(), out outputFolder, out appDataFolder, out lang, out type);
                AppConfig.AppLanguage = lang;
                AppConfig.AppType = String.IsNullOrEmpty(type) ? "pm" : type;
            }

            /* Log. */
            InitializeLogger(appDataFolder);
            LogEnvironmentInfo();

            /* Check service. */
            if (CheckForStartService())
            {
                return;
            }

            // This must come before CheckProgramUnique, which reads the stored main-window handle
            // from the ini path set here.
            AppConfig.LoadConfig(outputFolder, appDataFolder);

            CheckProgramUnique();

            // Online arguments are applied after LoadConfig, so their language and type replace
            // what the ini gave. Invalid arguments end Main before any UI is created.
            if (App.IsOnlineVersion && !ParseOnlineArgs())
            {
                Logger.Error("Invalid online params, exit.");
                return;
            }
            Logger.Info("App starting, type: " + AppConfig.AppType);

            /* Exception */
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskScheduler_UnobservedTaskException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // This runs before CommInfo.Init because it can replace AppLanguage, which
            // GetCommAppInfo reads.
            if (App.IsProVerion)
            {
                UnlimitedAuthorizeCheck();
            }
            // GetCommWindowInfo reads MainForm.Instance.Handle, which forces the form's window
            // handle to be created here, before Application.Run shows the form.
            CommInfo.Init(GetCommWindowInfo(), GetCommAppInfo(), GetCommUrlInfo());

            LanguageHelper.Initilize(); // 使用到 ResMgr, 故要放在后面
            // GetCommAppInfo copies AppLanguage, so the app info and URL info are rebuilt after
            // each language change.
            LanguageHelper.LanguageChanged += () =>
            {
                CommInfo.AppInfo = GetCommAppInfo();
                CommInfo.UrlInfo = GetCommUrlInfo();
            };

            RecordEnv.InitRecorder();

            // Blocks until the main form closes; everything after this line is shutdown.
            Application.Run(MainForm.Instance);

            RecordEnv.UninitRecorder();

            // Config is saved only after the form has closed, so changes made while the app ran
            // are persisted.
            AppConfig.SaveConfig();
            CommInfo.Dispose();

            // Releasing the mutex lets a new instance start. Kill then ends the process even if
            // other threads are still running.
            SingleInstance.ReleaseMutex();

            Logger.Info("App exiting.");

            Process.GetCurrentProcess().Kill();
        }

        #region Events
        /// <summary>
        /// After logging, SetObserved marks the task exception as handled so the runtime does not
        /// escalate it.
        /// </summary>
        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Logger.Error(e.Exception.ToString());
            e.SetObserved();
        }

        /// <summary>
        /// This handler only logs; for a non-UI-thread exception the runtime still terminates the
        /// process after the event.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Error(e.ExceptionObject.ToString());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Error(e.Exception.ToString());
        }
        #endregion

        #region Unlimited
        public static bool StartedByUnlimited { get; private set; }

        /// <summary>
        /// When the authorization check reports that the Unlimited component launched the app, that
        /// component's language is applied, and its later language changes are forwarded to
        /// LanguageHelper.
        /// </summary>
        private static void UnlimitedAuthorizeCheck()
        {
            CommUtilities.Unlimited.Unlimited.AuthorizeCheck(false, null);
            if (CommUtilities.Unlimited.Unlimited.LaunchedByUnlimited)
            {
                StartedByUnlimited = true;
                AppConfig.AppLanguage = CommUtilities.Unlimited.Unlimited.AuthorizedAppLanguage;
                Logger.InfoFormat("Started by Unlimited, {0}, {1}.", AppConfig.AppLanguage, AppConfig.AppType);

                CommUtilities.Unlimited.Unlimited.OnLanguageChanged += (string langName) =>
                {
                    LanguageHelper.ChangeLanguage(langName);
                };
            }
        }
        #endregion
        #region CommandLine Parse
        /// <summary>
        /// 检查命令行参数, 会修改到全局变量
        /// </summary>
        private static void ParseCmdLines(string[] args
            , out string outputFolder, out string appDataFolder
            , out string lang, out string reportType)
        {
            outputFolder = appDataFolder = lang = reportType = "";
            // The loop starts at index 1 because index 0 of GetCommandLineArgs is the program
            // path. Each known flag takes the next argument as its value and skips it. A flag at
            // the end with no value is ignored, unknown arguments are passed over, and a repeated
            // flag keeps its last value. Example: {exe, -appLang, German, -outFolder} gives lang
            // German and an empty outputFolder.
            for (int i = 1; i < args.Length; ++ i)
            {
                string arg = args[i];
                if (arg == "-outFolder")
                {
                    if (i + 1 < args.Length)
                    {
                        outputFolder = args[++i];
                    }
                }
                else if (arg == "-appFolder")
                {
                    if (i + 1 < args.Length)
                    {
                        appDataFolder = args[++i];
                    }
                }
                else if (arg == "-appLang")
                {
                    if (i + 1 < args.Length)
                    {
                        lang = args[++i];
                    }
                }
                else if (arg == "-reportType")
                {
                    if (i + 1 < args.Length)
                    {
                        reportType = args[++i];
                    }
                }
            }
        }
        #endregion

        #region OnlineVersion
        private static bool ParseOnlineArgs()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 2)
            {
                return false;
            }

            // The first argument must be longer than four characters. Its first four characters
            // are dropped, and the rest is decrypted and split into token, language, app type and
            // main-window handle. Example: a 12-character argument leaves an 8-character code.
            if (args[1].Length < 5)
            {
                return false;
            }
            var code = args[1].Substring(4);

            string token, language, appType, mainWindowHandle;
            ArgumentHelper.GetArgsFromStr(CommUtilities.Utils.DecryptString(code, ""), out token
                , out language, out appType, out mainWindowHandle);

            Logger.InfoFormat("Arguments: {0}, {1}, {2}.", language, appType, mainWindowHandle);
            // Token and language are required; type and handle may be empty and are stored as they
            // come.
            if (String.IsNullOrEmpty(token) || String.IsNullOrEmpty(language))
            {
                return false;
            }
            AppConfig.AppType = appType;
            AppConfig.LauncherHandle = mainWindowHandle;

            // Language codes that LangCodeToName cannot map fall back to English.
            var langName = LanguageHelper.LangCodeToName(language);
            AppConfig.AppLanguage = String.IsNullOrEmpty(langName) ? "English" : langName;

            return true;
        }
        #endregion

        /// <summary>
        /// Any failure while setting a custom log path is ignored, and Logger.Initialize still runs
        /// with whatever path Config already holds.
        /// </summary>
        static void InitializeLogger(string logFileDir)
        {
            try
            {
                if (!String.IsNullOrEmpty(logFileDir))
                {
                    Config.SetLogFilePath(System.IO.Path.Combine(logFileDir, "Zenvitor.AirPlayer.log")
                        , System.IO.Path.Combine(logFileDir, "Zenvitor.AirPlayer.Svr.log"));
                }
            }
            catch { }

            Logger.Initialize();
        }

        static void LogEnvironmentInfo()
        {
            Logger.InfoFormat("System: {0} {1}, {2}.", Environment.OSVersion.ToString(),
                Environment.Is64BitOperatingSystem ? "64bit" : "32bit",
                System.Globalization.CultureInfo.InstalledUICulture.Name);
            Logger.InfoFormat("App: {0}, {1}.", App.CommonName, App.Version);

            Logger.InfoFormat("CommandLine: {0}", Environment.CommandLine);
        }

        static void CheckProgramUnique()
        {
            try
            {
                // When another instance holds the mutex, the stored window handle (0 if none was
                // recorded) is sent SHOW_MAIN_WINDOW, and this process exits with code 1.
                // Exceptions are swallowed, so a failing check lets startup continue.
                if (!SingleInstance.CreateMutex())
                {
                    int handle = AppConfig.GetMainWindowHandle();
                    if (handle != 0)
                    {
                        Win32.SendArgs(new IntPtr(handle), "SHOW_MAIN_WINDOW");
                    }
                    Environment.Exit(1);
                }
            }
            catch { }
        }

        static bool CheckForStartService()
        {
            var args = Environment.GetCommandLineArgs();
            foreach (var arg in args)
            {
                if (arg == "startservice")
                {
                    string err;
                    // The error text is not examined; a startservice run returns true whether or
                    // not the service started.
                    ServiceHelper.StartService(AirPlayLib.BonjourService, out err);
                    return true;
                }
            }
            return false;
        }

		#region UI Set
		/// <summary>
		/// 设置通用窗口信息
		/// </summary>
		/// <returns>返回初始化好的通用窗口信息</returns>
		private static CommWindowInfo GetCommWindowInfo()
		{
			CommWindowInfo windowInfo = new CommWindowInfo();
            windowInfo.Handle = MainForm.Instance.Handle;
            windowInfo.Icon = ResMgr.Table.AppIcon;
			return windowInfo;
		}
		#endregion

		#region Application Info
		/// <summary>
		/// 设置应用信息
		/// </summary>
		/// <returns>应用信息</returns>
		private static CommAppInfo GetCommAppInfo()
		{
			CommAppInfo appInfo = new CommAppInfo();
            appInfo.Version = App.Version;
            appInfo.Language = AppConfig.AppLanguage;

            // The first true edition flag picks the product ID, so the more specific JP flag is
            // tested before its general counterpart. The final ID covers builds where none of
            // these flags is set.
            if (App.IsVelreDexJPVersion)
            {
                appInfo.AppID = CommProduct.enumProductID.velredex_aj;
            }
            else if (App.IsVelreDexVersion)
            {
                appInfo.AppID = CommProduct.enumProductID.velredex_ai;
            }
            else if (App.IsProVerion)
            {
                appInfo.AppID = CommProduct.enumProductID.zenvitor_ai;
            }
            else if (App.IsOnlineVersion)
            {
                appInfo.AppID = CommProduct.enumProductID.zenvitor_oai;
            }
            else
            {
                appInfo.AppID = CommProduct.enumProductID.zenvitor_ao;
            }

            appInfo.ActivateType = App.IsProVerion ? CommUtilities.enumAppActivateType.Single : CommUtilities.enumAppActivateType.SingleWithTrial;
            // The gotd app type keeps the license in the app-data folder; every other type,
            // including an empty one, uses the current directory.
            appInfo.LicenseSaveLocation = AppConfig.AppType == "gotd" ?
                enumLicenseLocation.APP_DATA : enumLicenseLocation.CURRENT_DIR;

            // No comparer is supplied when only a license code is used.
            appInfo.LicenseCompare = RegisterMgr.OnlyLicenseCode ? null : new RegisterMgr.LicenseComparor();

			return appInfo;
		}
		#endregion

		#region Set Url
		/// <summary>
		/// 设置链接
		/// </summary>
		/// <returns></returns>
		private static CommUrlInfo GetCommUrlInfo()
		{
			CommUrlInfo urlInfo = new CommUrlInfo();
			urlInfo.Home = Urls.HomePage;
            // Order and Renew both point at the purchase page.
            urlInfo.Order = Urls.Purchase;
			urlInfo.Renew = Urls.Purchase;
			urlInfo.Forum = Urls.Forum;
			urlInfo.FAQ = Urls.FAQ;
            urlInfo.Support = Urls.Support;

			return urlInfo;
		}
		#endregion
    }
}
