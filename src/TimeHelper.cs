/*
 * Splits durations into hours, minutes and seconds and formats seconds as "hh:mm:ss", adding a day
 * count in front when the value reaches a day or more.
 */
namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 时间的辅助
    /// </summary>
    public static class TimeHelper
    {
        /// <summary>
        /// 毫秒转小时分钟秒
        /// </summary>
        public static void MillisecondToHourMinSec(long millisecond, out long hour, out long minute, out long second)
        {
            // Integer division drops the leftover milliseconds. Example: 3,723,999 ms gives 3723
            // s, which splits into 1 h, 2 min, 3 s. Negative input gives negative parts.
            var totoalSeconds = millisecond / 1000;

            hour = totoalSeconds / 3600;
            minute = (totoalSeconds % 3600) / 60;
            second = totoalSeconds - hour * 3600 - minute * 60;
        }

        /// <summary>
        /// 秒转00:00:00格式
        /// </summary>
        /// <returns></returns>
        public static string SecondToFormattedTime(long totoalSeconds)
        {
            if (totoalSeconds < 0)
            {
                return "";
            }

            // Example: 90061 s is 1 day with 3661 s left, formatted as "1.01:01:01". 3599 s gives
            // "00:59:59".
            long day = totoalSeconds / 86400;

            totoalSeconds -= 86400 * day;

            long hour = totoalSeconds / 3600;
            long minute = (totoalSeconds % 3600) / 60;
            long second = totoalSeconds - hour * 3600 - minute * 60;

            if (day > 0)
            {
                return string.Format("{0}.{1:d2}:{2:d2}:{3:d2}", day, hour, minute, second);
            }
            else
            {
                return string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
            }
        }
    }
}
