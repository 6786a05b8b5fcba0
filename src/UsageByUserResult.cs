/*
 * Holds per-user results for a feature. UsageByUser collects one user's time spans and sums them,
 * UsageByUserResult groups those for a feature, and TotalUsageByUserResult pairs each user with an
 * accumulated time over a start and end range.
 */
using System;
using System.Collections.Generic;

namespace GarroRen
{
    /// <summary>
    /// A span of time from Start to End.
    /// </summary>
    internal class DateTimeSpan
    {
        internal DateTime Start { get; set; }
        internal DateTime End { get; set; }
    }

    internal class UsageByUser
    {
        private User user;
        internal User User => user;
        /// <summary>
        /// The list is exposed directly, so callers add spans to it; TotalUsageTime sums whatever
        /// the list holds when it is read.
        /// </summary>
        internal List<DateTimeSpan> SpanList => spanList;
        List<DateTimeSpan> spanList = new List<DateTimeSpan>();
        internal UsageByUser(User user)
        {
            this.user = user;
        }
        internal TimeSpan TotalUsageTime
        {
            get
            {
                TimeSpan ts = new TimeSpan();
                foreach (var span in SpanList)
                {
                    // Each span adds End minus Start, e.g. spans of 2 and 3 hours total 5 hours;
                    // an empty list gives zero.
                    ts += (span.End - span.Start);
                }
                return ts;
            }
        }
    }

    internal class UsageByUserResult
    {
        Feature feature;
        internal Feature Feature => feature;
        internal List<UsageByUser> UserUsageSpanList => userUsageSpanList;
        List<UsageByUser> userUsageSpanList = new List<UsageByUser>();

        internal UsageByUserResult(Feature feature, List<UsageByUser> userUsageSpanList)
        {
            this.feature = feature;
            // The given list is kept as passed and replaces the empty one from the initializer.
            this.userUsageSpanList = userUsageSpanList;
        }
    }

#region "ユーザ毎の合計利用時間"
    class UserTotalUsage
    {
        User user;
        TimeSpan span;

        internal UserTotalUsage(User user, TimeSpan span)
        {
            this.user = user;
            this.span = span;
        }
        internal User User => user;
        /// <summary>
        /// Span has a setter so that a total can be accumulated in place.
        /// </summary>
        internal TimeSpan Span { get => span; set => span = value; }
     }

    internal class TotalUsageByUserResult
    {
        Feature feature;
        internal Feature Feature => feature;
        List<UserTotalUsage> totalUsageList;
        internal List<UserTotalUsage> TotalUsageList => totalUsageList;
        DateTime start;
        DateTime end;
        internal DateTime Start => start;
        internal DateTime End => end;

        internal TotalUsageByUserResult(Feature feature, List<UserTotalUsage> totalUsageList, DateTime start, DateTime end)
        {
            this.feature = feature;
            this.totalUsageList = totalUsageList;
            this.start = start;
            this.end = end;
        }
    }
#endregion "ユーザ毎の合計利用時間"
}
