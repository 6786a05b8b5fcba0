/*
 * Checks FeatureResults.GetUsageResult on a replayed log for the feature "cad". Each bucket holds
 * a usage count, the highest number of checkouts held at once, and a count of denials. The first
 * bucket starts at the unit boundary before the first event in the range, and the tests show
 * buckets stopping at the last event rather than at the requested end. Results is one replay
 * shared by most tests.
 */
using System;
using System.Linq;
using Xunit;
using Unit = GarroRen.ShowResultSettings.Unit;

namespace GarroRen.Tests
{
    public class UsageResultTests
    {
        /// <summary>
        /// Level: alice out at 9 (1), bob out at 10 (2), bob in at 11 (1). Carol is denied at noon
        /// on the 14th and at 08:00 on the 15th, and alice returns at 09:00 on the 16th.
        /// </summary>
        static readonly AnalyzedResults Results = TestLog.Replay(
            "2026-12-14,09:00:00,OUT,ven,cad,alice@pc1",
            "2026-12-14,10:00:00,OUT,ven,cad,bob@pc2",
            "2026-12-14,11:00:00,IN,ven,cad,bob@pc2",
            "2026-12-14,12:00:00,DENIED,ven,cad,carol@pc3",
            "2026-12-15,08:00:00,DENIED,ven,cad,carol@pc3",
            "2026-12-16,09:00:00,IN,ven,cad,alice@pc1");

        static UsageResult Get(DateTime start, DateTime end, Unit unit)
        {
            return Results.GetResults(TestLog.Feature(Results, "cad")).GetUsageResult(start, end, unit);
        }

        [Fact]
        public void PeakIsCarriedIntoLaterBucketsAndEachDenialCountsOnce()
        {
            var r = Get(new DateTime(2026, 12, 14), new DateTime(2026, 12, 17), Unit.Day);
            // The 15th has no checkout, but alice is still out, so it reads 1; the 16th reads 1
            // until her return.
            Assert.Equal(new[] { 2, 1, 1 }, r.UsageCount);
            Assert.Equal(new[] { 1, 1, 0 }, r.DeniedCount);
            Assert.Equal(new DateTime(2026, 12, 14), r.Start);
            Assert.Equal(new DateTime(2026, 12, 17), r.End);
        }

        [Theory]
        [InlineData("Hour", 49, "2026-12-14 09:00")]
        [InlineData("Week", 1, "2026-12-13 00:00")]
        [InlineData("Month", 1, "2026-12-01 00:00")]
        public void EachUnitMakesItsBuckets(string unitName, int count, string start)
        {
            var unit = (Unit)Enum.Parse(typeof(Unit), unitName);
            var r = Get(new DateTime(2026, 12, 14), new DateTime(2026, 12, 17), unit);
            Assert.Equal(count, r.UsageCount.Count);
            Assert.Equal(DateTime.Parse(start), r.Start);
            // Whatever the unit, the peak of 2 and the two denials must all appear.
            Assert.Equal(2, r.UsageCount.Max());
            Assert.Equal(2, r.DeniedCount.Sum());
        }

        [Fact]
        public void ALevelEndingOnABorderIsNotReadAgainInTheNextBucket()
        {
            // The RESET line has empty feature and user fields, yet it ends the level of 2 at
            // exactly 10:00.
            var results = TestLog.Replay(
                "2026-12-14,09:10:00,OUT,ven,cad,alice@pc1",
                "2026-12-14,09:20:00,OUT,ven,cad,bob@pc2",
                "2026-12-14,10:00:00,RESET,ven,,");
            var r = results.GetResults(TestLog.Feature(results, "cad")).GetUsageResult(new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 14, 12, 0, 0), Unit.Hour);
            // The 09:00 bucket peaks at 2, and the 10:00 bucket, starting when the reset lands,
            // reads 0 rather than the earlier 2.
            Assert.Equal(new[] { 2, 0 }, r.UsageCount);
        }

        [Fact]
        public void ACheckoutAtTheStartSeedsTheFirstBucket()
        {
            var results = TestLog.Replay(
                "2026-12-14,00:00:00,OUT,ven,cad,alice@pc1",
                "2026-12-14,03:30:00,OUT,ven,cad,bob@pc2",
                "2026-12-14,04:30:00,IN,ven,cad,bob@pc2");
            var r = results.GetResults(TestLog.Feature(results, "cad")).GetUsageResult(new DateTime(2026, 12, 14), new DateTime(2026, 12, 15), Unit.Hour);
            // Hours 0 to 2 hold only alice, so they read 1; hours 3 and 4 include bob's 03:30 to
            // 04:30 span, so they read 2. The last event ends the buckets at hour 4.
            Assert.Equal(new[] { 1, 1, 1, 2, 2 }, r.UsageCount);

            // Only usage at the start, then denials: the level at the start is kept.
            results = TestLog.Replay(
                "2026-12-14,00:00:00,OUT,ven,cad,alice@pc1",
                "2026-12-14,10:00:00,DENIED,ven,cad,carol@pc3",
                "2026-12-15,09:00:00,DENIED,ven,cad,carol@pc3");
            r = results.GetResults(TestLog.Feature(results, "cad")).GetUsageResult(new DateTime(2026, 12, 14), new DateTime(2026, 12, 15), Unit.Day);
            // Only denials follow alice's checkout, so the 15th keeps her level of 1 and counts
            // its own denial.
            Assert.Equal(new[] { 1, 1 }, r.UsageCount);
            Assert.Equal(new[] { 1, 1 }, r.DeniedCount);
        }

        [Fact]
        public void NoDataAfterTheStartGivesNull()
        {
            // The range starts after the last event on the 16th, so there is no bucket and the
            // result is null.
            Assert.Null(Get(new DateTime(2026, 12, 17), new DateTime(2026, 12, 18), Unit.Day));
        }
    }
}
