using System.Text.RegularExpressions;

namespace Zenvitor.AirPlayer
{
    public static class StringHelper
    {
        /// <summary>
        /// 从在线帮助页中取修复AirPlay问题的链接
        /// </summary>
        public static void UpdateFixAirPlayUrl(string pageText)
        {
            Match match = Regex.Match(pageText ?? "", "href=\"(http[^\"]*fix[^\"]*airplay[^\"]*)\"", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                Urls.FixAirPlayProblems = match.Groups[1].Value;
            }
        }
    }
}
