/*
 * Read-only records of analysis output. ChangeUsage holds a holder count at a moment,
 * ChangeUserUsage marks a user starting or stopping use, and UsageResult pairs a feature with
 * usage and denied count lists over a start and end range.
 */
using System;
using System.Collections.Generic;

namespace GarroRen
{
    internal class ChangeUsage
    {
        DateTime time;
        int usedCount;

        internal DateTime Time => time;
        internal int UsedCount => usedCount;

        internal ChangeUsage(DateTime time, int count)
        {
            this.time = time;
            usedCount = count;
        }
    }

    internal class ChangeUserUsage
    {
        User user;
        private DateTime time;
        private bool inUse;

        internal User User => user;
        internal DateTime Time => time;
        internal bool InUse => inUse;

        internal ChangeUserUsage(DateTime time, User user, bool isInUse)
        {
            this.time = time;
            this.user = user;
            inUse = isInUse;
        }
    }

    internal class UsageResult
    {
        Feature feature;
        /// <summary>
        /// Both lists are stored as passed, so later changes made by the supplier show through
        /// UsageCount and DeniedCount.
        /// </summary>
        List<int> usageCount;
        List<int> deniedCount;
        DateTime start;
        DateTime end;

        internal Feature Feature => feature;
        internal List<int> UsageCount => usageCount;
        internal List<int> DeniedCount => deniedCount;
        internal DateTime Start => start;
        internal DateTime End => end;

        internal UsageResult(Feature feature, List<int> usageCount, List<int> deniedCount, DateTime start, DateTime end)
        {
            this.feature = feature;
            this.usageCount = usageCount;
            this.deniedCount = deniedCount;
            this.start = start;
            this.end = end;
        }
    }
}
