/*
 * Rounds a time down to the start of its hour, day, Sunday-based week or month, and GetNextBorder
 * adds one unit to that start to give the following border.
 */
using System;

namespace GarroRen
{
    /// <summary>
    /// 集計単位の境界を求める
    /// 週は日曜日から始まる
    /// </summary>
    internal static class DateTimeHelper
    {
        /// <summary>
        /// 時刻を含む単位の開始時刻を取得する
        /// </summary>
        internal static DateTime GetCurrentBorder(DateTime time, ShowResultSettings.Unit unit)
        {
            switch (unit)
            {
                case ShowResultSettings.Unit.Hour:
                    return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0, time.Kind);
                case ShowResultSettings.Unit.Week:
                    // DayOfWeek counts Sunday as 0, so a Wednesday at 15:40 goes back 3 days to
                    // Sunday at 00:00, and a Sunday stays on the same day.
                    return time.Date.AddDays(-(int)time.DayOfWeek);
                case ShowResultSettings.Unit.Month:
                    return new DateTime(time.Year, time.Month, 1, 0, 0, 0, time.Kind);
                case ShowResultSettings.Unit.Day:
                default:
                    return time.Date;
            }
        }

        /// <summary>
        /// 時刻を含む単位の次の単位の開始時刻を取得する
        /// </summary>
        internal static DateTime GetNextBorder(DateTime time, ShowResultSettings.Unit unit)
        {
            // The time is rounded first, so the result is always a unit start: 10:30 with Hour
            // gives 11:00, not 11:30.
            DateTime border = GetCurrentBorder(time, unit);
            switch (unit)
            {
                case ShowResultSettings.Unit.Hour:
                    return border.AddHours(1);
                case ShowResultSettings.Unit.Week:
                    return border.AddDays(7);
                case ShowResultSettings.Unit.Month:
                    return border.AddMonths(1);
                case ShowResultSettings.Unit.Day:
                default:
                    return border.AddDays(1);
            }
        }
    }
}
