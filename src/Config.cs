using System.IO;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 日志文件位置
    /// </summary>
    public static class Config
    {
        public static string LogFile { get; private set; } = Path.Combine(CommUtilities.Config.UserAppDataPath, "Zenvitor.AirPlayer.log");
        public static string SvrLogFile { get; private set; } = Path.Combine(CommUtilities.Config.UserAppDataPath, "Zenvitor.AirPlayer.Svr.log");

        public static void SetLogFilePath(string logFile, string svrLogFile)
        {
            LogFile = logFile;
            SvrLogFile = svrLogFile;
        }
    }
}
