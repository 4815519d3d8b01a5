using System;
using System.Globalization;

namespace Tools
{
    public class DateHelper
    {
        /// <summary>
        /// 计算二个日期相差的秒数
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static int DateSecondsSpan(DateTime beginDate, DateTime endDate)
        {
            // Milliseconds are dropped, so 1 day 2 h 3 min 4.9 s gives 93784. If end is before
            // begin, the result is negative. Days * 86400 overflows int beyond about 24855 days.
            var tsp = endDate - beginDate;
            return tsp.Days * 24 * 60 * 60 + tsp.Hours * 60 * 60 + tsp.Minutes * 60 + tsp.Seconds;
        }

        /// <summary>
        /// 格式化二个日期相差的时间（天、时、分、秒）
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static string DateFormat(DateTime beginDate, DateTime endDate)
        {
            var tsp = endDate - beginDate;
            // Days are not padded; hours, minutes and seconds are padded to two digits. For
            // example, 1 day 2 h 3 min 4 s gives "1天02时03分04秒". A negative span puts a minus sign
            // in each part.
            return tsp.Days + "天" + tsp.Hours.ToString().PadLeft(2, '0') + "时" + tsp.Minutes.ToString().PadLeft(2, '0') + "分" + tsp.Seconds.ToString().PadLeft(2, '0') + "秒";
        }

        /// <summary>
        /// 获取当前系统时间
        /// no.1: yyyy年MM月dd日 HH:mm:ss(2015年01月01日 12:00:59)
        /// </summary>
        public static string ToLongString()
        {
            // Uses local time. HH is the 24-hour clock, and ':' is replaced by the current
            // culture's time separator.
            return DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss");
        }

        /// <summary>
        /// 获取指定日期时间
        /// no.1: yyyy年MM月dd日 HH:mm:ss(2015年01月01日 12:00:59)
        /// </summary>
        public static string ToLongString(DateTime date)
        {
            return date.ToString("yyyy年MM月dd日 HH:mm:ss");
        }

        /// <summary>
        /// 获取当前系统时间
        /// no.1: yyyy年MM月dd日 HH:mm(2015年01月01日 12:00)
        /// </summary>
        public static string ToLongStringUnSecond()
        {
            return DateTime.Now.ToString("yyyy年MM月dd日 HH:mm");
        }

        /// <summary>
        /// 获取指定日期时间
        /// no.1: yyyy年MM月dd日 HH:mm(2015年01月01日 12:00)
        /// </summary>
        public static string ToLongStringUnSecond(DateTime date)
        {
            return date.ToString("yyyy年MM月dd日 HH:mm");
        }

        /// <summary>
        /// 获取当前系统时间
        /// no.1: yyyy-MM-dd HH:mm:ss(2015-01-01 12:00:59)
        /// </summary>
        public static string ToShortString()
        {
            // Same format as the overload below, applied to DateTime.Now.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 获取指定日期时间
        /// no.1: yyyy-MM-dd HH:mm:ss(2015-01-01 12:00:59)
        /// </summary>
        public static string ToShortString(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 获取当前系统时间
        /// no.1: yyyy-MM-dd HH:mm(2015-01-01 12:00)
        /// </summary>
        public static string ToShortStringUnSecond()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 获取指定日期时间
        /// no.1: yyyy-MM-dd HH:mm(2015-01-01 12:00)
        /// </summary>
        public static string ToShortStringUnSecond(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 按指定格式解析日期，解析失败时抛出异常
        /// </summary>
        /// <param name="s">需要解析的字符串</param>
        /// <param name="format">解析字符串依据的格式</param>
        public static DateTime ParseExact(string s, string format)
        {
            // Uses the current culture, so names and separators in the format depend on machine
            // settings. Throws FormatException when the input does not match.
            return DateTime.ParseExact(s, format, CultureInfo.CurrentCulture);
        }
    }
}
