/*
 * Holds the options for showing one result: a filter fixed at construction, a feature, a Start to
 * End time span, the unit to aggregate by, the kind of result, graph or CSV output, and a license
 * server string. Other properties are set freely after construction and are not validated. The
 * static helper turns a chart interval type into an aggregation unit.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarroRen {
    internal class ShowResultSettings {
        internal ShowResultSettings(NWFilter filter) {
            this.Filter = filter;
        }

        internal Feature Feature { get; set; }

        internal enum Unit {
            Hour,
            Day,
            Week,
            Month
        }

        /// <summary>
        /// Only months, weeks, days and hours have a matching Unit; any other interval, such as
        /// Years or Auto, falls back to Day.
        /// </summary>
        internal static Unit FromDateTimeIntervalType(DateTimeIntervalType type) {
            switch (type) {
                case DateTimeIntervalType.Months:
                    return Unit.Month;
                case DateTimeIntervalType.Weeks:
                    return Unit.Week;
                case DateTimeIntervalType.Days:
                    return Unit.Day;
                case DateTimeIntervalType.Hours:
                    return Unit.Hour;
                default:
                    return Unit.Day;
            }
        }

        internal Unit AggUnit { get; set; }
        internal DateTime Start { get; set; }
        internal DateTime End { get; set; }

        internal enum ShowResultType {
            Usage,
            User,
            UserTotal,
            Borrow
        }

        internal ShowResultType ResultType { get; set; }

        /// <summary>
        /// Get-only, so the filter given to the constructor stays for this object's lifetime.
        /// </summary>
        internal NWFilter Filter {
            get;
        }

        internal enum ResultOutputType {
            Graph,
            CSV
        }
        internal ResultOutputType OutputType { get; set; }
        internal string LicenseServer { get; set; }
    }
}
