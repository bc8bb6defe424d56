using System.Reflection;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 程序版本信息. The edition comes from the PRO and ONLINE compile symbols (see the project's
    /// Edition property); the default build is the Standard edition.
    /// </summary>
    public static class App
    {
#if PRO
        public const bool IsProVerion = true;
#else
        public const bool IsProVerion = false;
#endif
#if ONLINE
        public const bool IsOnlineVersion = true;
#else
        public const bool IsOnlineVersion = false;
#endif
        /// <summary>
        /// The only skin tables (ResTable.cs, LargeVelreDexResTable.cs) are VelreDex's.
        /// </summary>
        public const bool IsVelreDexVersion = true;
        public const bool IsVelreDexJPVersion = false;

        public static bool IsSaasCN { get { return AppConfig.AppIsCN == 1; } }

        public static bool ShowRegEntry { get { return IsProVerion; } }

        public const string Name = "VelreDex AirPlayer";
        public const string CommonName = "AirPlayer";

        /// <summary>
        /// 文档下的数据目录名
        /// </summary>
        public const string DataDirName = "iOS Recorder";

        public static string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
