/*
 * Holds a chart step as a unit plus a count, one month by default, and advances times by that
 * step. The OA-date overloads convert through DateTime, so chart X values step by calendar units
 * rather than fixed lengths. IntervalType maps the same unit to the chart's interval type.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen
{
    internal class ChartTimeRange
    {
        internal ShowResultSettings.Unit Unit { get; set; } = ShowResultSettings.Unit.Month;
        internal int Value { get; set; } = 1;

        internal ChartTimeRange() { }
        internal ChartTimeRange(ShowResultSettings.Unit unit, int value)
        {
            this.Unit = unit;
            this.Value = value;
        }

        /// <summary>
        /// A week adds 7 days per unit; a unit not listed returns the time unchanged. Months use
        /// AddMonths, so day 31 plus one month lands on the last day of a shorter month.
        /// </summary>
        internal DateTime NextValue(DateTime time, int range)
        {
            DateTime timePlusRange = time;
            switch (Unit)
            {
                case ShowResultSettings.Unit.Hour:
                    timePlusRange = time.AddHours(range);
                    break;
                case ShowResultSettings.Unit.Day:
                    timePlusRange = time.AddDays(range);
                    break;
                case ShowResultSettings.Unit.Week:
                    timePlusRange = time.AddDays(range * 7);
                    break;
                case ShowResultSettings.Unit.Month:
                    timePlusRange = time.AddMonths(range);
                    break;
            }
            return timePlusRange;
        }

        internal DateTime NextValue(DateTime time) { return NextValue(time, Value); }

        internal double NextValue(double oaDate) { return NextValue(oaDate, Value); }
        internal double NextValue(double oaDate, int range)
        {
            // Round-tripping through DateTime makes month steps follow the calendar, which a fixed
            // number of OA days would not.
            var time = DateTime.FromOADate(oaDate);
            return NextValue(time, range).ToOADate();
        }

        internal DateTimeIntervalType IntervalType
        {
            get
            {
                switch (Unit)
                {
                    case ShowResultSettings.Unit.Hour:
                        return DateTimeIntervalType.Hours;
                    case ShowResultSettings.Unit.Day:
                        return DateTimeIntervalType.Days;
                    case ShowResultSettings.Unit.Week:
                        return DateTimeIntervalType.Weeks;
                    case ShowResultSettings.Unit.Month:
                        return DateTimeIntervalType.Months;
                    // Any unit not listed falls back to Days.
                    default:
                        return DateTimeIntervalType.Days;
                }
            }
        }
    }
}
