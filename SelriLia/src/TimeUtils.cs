/*
 * Static methods that turn millisecond Unix timestamps into formatted date strings and back. All
 * formatting uses the current culture. Only GetDateTimeFromGMT catches errors.
 */
using System;

namespace SelriLia
{
    class TimeUtils
    {
        /// <summary>
        /// 根据时间戳获取时间,默认时间格式为"yyyy-MM-dd HH:mm"
        /// 如果格式有误或时间戳不合法则返回null
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string GetDateTimeFromGMT(long time, string format = "yyyy-MM-dd HH:mm")
        {
            try
            {
                // The epoch is treated as UTC and shifted to local time, so a time of 0 in a UTC+8
                // zone formats as 1970-01-01 08:00.
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
                DateTime result = startTime.AddMilliseconds(time);
                return result.ToString(format);
            }
            catch (Exception) {
                // Reached when the milliseconds push the date past DateTime's range or the format
                // string is invalid.
                return null;
            }
        }

        /// <summary>
        /// 获取标准时间戳
        /// </summary>
        /// <param name="year">时间，从1970/1/1开始算</param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static long GetTimeStamp(int year = 1970, int month = 1, int day = 1) {
            DateTime utcTime = DateTime.UtcNow;
            // This date has no kind and is subtracted from UTC now as it is, so with the defaults
            // the result is milliseconds since the Unix epoch. An invalid date throws, and a date
            // later than now gives a negative value.
            DateTime dt1 = new DateTime(year, month, day, 0, 0, 0, 0);
            TimeSpan ts = utcTime - dt1;
            double dtDouble = ts.TotalMilliseconds;
            // Convert.ToInt64 rounds the fractional milliseconds to the nearest whole number.
            return Convert.ToInt64(dtDouble);
        }

        /// <summary>
        /// 获取当前时间
        /// 默认时间格式为"yyyyMMdd"
        /// 返回8位字符串，例："20180612"
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetCurrentDate(string format = "yyyyMMdd")
        {
            DateTime dt = DateTime.Now;
            return dt.ToString(format);
        }

        /// <summary>
        /// 获取格式 2018/6/26 14:38:07
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateStringYMDHMS(DateTime date, string format = "yyyy/MM/dd HH:mm:ss")
        {
            // The slash in the format is the culture's date separator, so some cultures print
            // another character.
            return date.ToString(format);
        }

        /// <summary>
        /// 获取格式 14:38:07
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateStringHMS(DateTime date, string format = "HH:mm:ss")
        {
            return date.ToString(format);
        }
    }
}
