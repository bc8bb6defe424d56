using System;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 程序用到的网址
    /// </summary>
    public static class Urls
    {
        public const string HomePage = "https://www.velredex.com/airplayer/";
        public const string Purchase = "https://www.velredex.com/airplayer/buy.html";
        public const string Forum = "https://www.velredex.com/forum/";
        public const string FAQ = "https://www.velredex.com/airplayer/tutorial.html";
        public const string Support = "https://www.velredex.com/support/";
        public const string MainHelp = "https://www.velredex.com/airplayer/help.html";
        public const string BonjourInstaller = "https://www.velredex.com/download/Bonjour64.msi";

        /// <summary>
        /// 随程序发布的本地帮助页
        /// </summary>
        public static string LocalHelp
        {
            get { return Path.Combine(Application.StartupPath, "Help", "help.html"); }
        }

        /// <summary>
        /// 修复AirPlay问题的页面, StringHelper.UpdateFixAirPlayUrl 可从在线帮助页更新它
        /// </summary>
        public static string FixAirPlayProblems = "https://www.velredex.com/airplayer/fix-airplay.html";

        /// <summary>
        /// 浏览器导航失败时显示的页面
        /// </summary>
        public static bool IsUnconnectedUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && url.StartsWith("res://ieframe.dll/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
