/*
 * Converts millisecond values into a local DateTime or into readable day, hour and minute duration
 * strings.
 */
using System;
using UnityEngine;

namespace com.avalon.platform.utils
{
    /// <summary>
    /// 日期类
    /// </summary>
    public class DateUtils
    {
        /// <summary>  
        /// 时间戳转为C#格式时间  
        /// </summary>  
        /// <param name="time">Unix时间戳格式</param>  
        /// <returns>C#格式时间</returns>  
        public static DateTime GetDateTime(long time)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // Adds the milliseconds to the UTC Unix epoch and then converts to the device's local
            // time zone.
            return dt.AddMilliseconds(time).ToLocalTime();
        }

        public static string GetDateTimeSpanD(long milliseconds)
        {
            // Whole units are truncated by long integer division before Floor runs. For example,
            // 90,061,000 ms gives 1 day, 25 - 24 = 1 hour and 1501 - 1500 = 1 minute.
            decimal day = Math.Floor((decimal)(milliseconds / 1000 / 60 / 60 / 24));
            decimal hour = Math.Floor(milliseconds / 1000 / 60 / 60 - day * 24);
            decimal minute = Math.Floor(milliseconds / 1000 / 60 - (day * 24 + hour) * 60);
            return day + "天" + hour + "小时" + minute + "分钟";
        }

        public static string GetDateTimeSpanH(long milliseconds)
        {
            decimal hour = Math.Floor((decimal)(milliseconds / 1000 / 60 / 60));
            decimal min_temp = milliseconds / 1000 / 60 - hour * 60;
            decimal minute = Math.Floor(min_temp);
            // Seconds are total seconds minus those already counted in whole hours and minutes.
            // For example, 3,725,000 ms gives 1 hour, 2 minutes and 3725 - 3720 = 5 seconds.
            decimal seconds = milliseconds / 1000 - (hour * 60 + min_temp) * 60;
            return hour + "小时" + minute + "分" + seconds + "秒";
        }

    }
}
