/*
 * Checks that GetCurrentBorder floors a time to the start of its hour, day, week or month, and
 * that GetNextBorder gives the start of the next one. Weeks begin on Sunday: a Wednesday floors to
 * the Sunday before, and a time already on a border stays put while the next border is a week
 * later.
 */
using System;
using Xunit;
using Unit = GarroRen.ShowResultSettings.Unit;

namespace GarroRen.Tests
{
    public class DateTimeHelperTests
    {
        [Theory]
        [InlineData("Hour", "2026-12-16 09:45", "2026-12-16 09:00", "2026-12-16 10:00")]
        [InlineData("Day", "2026-12-31 23:59", "2026-12-31 00:00", "2027-01-01 00:00")]
        [InlineData("Week", "2026-12-16 09:45", "2026-12-13 00:00", "2026-12-20 00:00")]
        [InlineData("Week", "2026-12-13 00:00", "2026-12-13 00:00", "2026-12-20 00:00")]
        [InlineData("Month", "2026-01-31 18:00", "2026-01-01 00:00", "2026-02-01 00:00")]
        public void BordersHoldTheTime(string unitName, string time, string current, string next)
        {
            var unit = (Unit)Enum.Parse(typeof(Unit), unitName);
            DateTime t = DateTime.Parse(time);
            Assert.Equal(DateTime.Parse(current), DateTimeHelper.GetCurrentBorder(t, unit));
            Assert.Equal(DateTime.Parse(next), DateTimeHelper.GetNextBorder(t, unit));
        }
    }
}
