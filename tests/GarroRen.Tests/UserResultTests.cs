/*
 * Each test records checkouts and returns by calling entryChangeUserUsage directly, with times on
 * one fixed day, and then reads the spans. xUnit makes a new instance of the class for each test,
 * so the results field starts empty every time. Spans are cut to the range, and a span still open
 * is closed at its end.
 */
using System;
using System.Linq;
using Xunit;

namespace GarroRen.Tests
{
    /// <summary>
    /// FeatureResults.GetUsageByUserResult and GetTotalUsageByUserResult, fed through the entry
    /// method the replay uses. The range is 09:00 to 12:00 of one day.
    /// </summary>
    public class UserResultTests
    {
        static readonly DateTime Day = new DateTime(2024, 3, 4);
        static readonly DateTime Start = Day.AddHours(9);
        static readonly DateTime End = Day.AddHours(12);

        readonly User alice = new User("alice@pc1");
        readonly User bob = new User("bob@pc2");
        readonly FeatureResults results = new FeatureResults(new Vendor("vendor").GetFeature("feature"));

        /// <summary>
        /// Out passes true and In passes false to the same entry method.
        /// </summary>
        void Out(User user, string time) => results.entryChangeUserUsage(Day + TimeSpan.Parse(time), user, true);
        void In(User user, string time) => results.entryChangeUserUsage(Day + TimeSpan.Parse(time), user, false);

        string[] Spans(NWFilter filter = null)
        {
            UsageByUserResult result = results.GetUsageByUserResult(Start, End, filter);
            // The spans are flattened to "name HH:mm-HH:mm" strings, user by user, so that the
            // order of users and spans is compared in one assert.
            return result.UserUsageSpanList
                .SelectMany(u => u.SpanList.Select(s => string.Format("{0} {1:HH:mm}-{2:HH:mm}", u.User.Name, s.Start, s.End)))
                .ToArray();
        }

        [Fact]
        public void SpansInsideTheRangeAreKeptPerUser()
        {
            Out(alice, "09:30");
            Out(bob, "09:45");
            In(alice, "10:00");
            Out(alice, "11:00");
            In(alice, "11:15");
            In(bob, "11:30");

            Assert.Equal(new[] { "alice@pc1 09:30-10:00", "alice@pc1 11:00-11:15", "bob@pc2 09:45-11:30" }, Spans());
        }

        [Fact]
        public void SpansCrossingTheRangeBordersAreCut()
        {
            // Open at the start: the checkout before the range is skipped, the span starts at 09:00.
            Out(alice, "08:00");
            In(alice, "10:00");
            // Still open at the end: closed at 12:00, and the return after the end is ignored.
            Out(bob, "11:00");
            In(bob, "13:00");

            Assert.Equal(new[] { "alice@pc1 09:00-10:00", "bob@pc2 11:00-12:00" }, Spans());
        }

        [Fact]
        public void ASpanOverTheWholeRangeRunsFromTheStartToTheEnd()
        {
            Out(alice, "08:00");
            In(alice, "13:00");
            // Never returned: closed at the end.
            Out(bob, "10:00");

            Assert.Equal(new[] { "alice@pc1 09:00-12:00", "bob@pc2 10:00-12:00" }, Spans());
        }

        [Fact]
        public void ASecondReturnAddsNothing()
        {
            Out(alice, "09:30");
            In(alice, "10:00");
            // A return with no checkout open is ignored.
            In(alice, "10:30");

            Assert.Equal(new[] { "alice@pc1 09:30-10:00" }, Spans());
        }

        [Fact]
        public void TheFilterKeepsOnlyItsUsers()
        {
            User alice2 = new User("alice@pc3");
            Out(alice, "09:30");
            Out(bob, "09:30");
            Out(alice2, "10:00");

            var filter = new NWFilter();
            // By default the filter matches the full "user@host". With Type set to User, "alice"
            // matches both alice@pc1 and alice@pc3, while the earlier "bob@pc2" no longer matches
            // bob.
            filter.TargetFilter.Add("bob@pc2");
            Assert.Equal(new[] { "bob@pc2 09:30-12:00" }, Spans(filter));

            filter.Type = NWFilter.FilterType.User;
            filter.TargetFilter.Add("alice");
            Assert.Equal(new[] { "alice@pc1 09:30-12:00", "alice@pc3 10:00-12:00" }, Spans(filter));
        }

        [Fact]
        public void NoSpanInTheRangeGivesNoResult()
        {
            Out(alice, "07:00");
            In(alice, "08:00");
            // Nothing in the range gives null rather than an empty result, for both methods.
            Assert.Null(results.GetUsageByUserResult(Start, End, null));
            Assert.Null(results.GetTotalUsageByUserResult(Start, End, null));

            // A span in the range that the filter leaves out.
            Out(bob, "09:30");
            var filter = new NWFilter();
            filter.TargetFilter.Add("carol@pc4");
            // A filter that leaves out every user also gives null.
            Assert.Null(results.GetUsageByUserResult(Start, End, filter));
            Assert.Null(results.GetTotalUsageByUserResult(Start, End, filter));
        }

        [Fact]
        public void TheTotalAddsEachUsersSpans()
        {
            // Alice: 08:00 to 09:30 is cut to 09:00 to 09:30, which is 0.5 h, and 11:00 is still
            // open and closed at 12:00, which is 1 h, for 1.5 h in total. Bob: 10:00 to 10:45 is
            // 0.75 h.
            Out(alice, "08:00");
            In(alice, "09:30");
            Out(alice, "11:00");
            Out(bob, "10:00");
            In(bob, "10:45");

            TotalUsageByUserResult result = results.GetTotalUsageByUserResult(Start, End, null);

            Assert.Equal(new[] { "alice@pc1 1.5", "bob@pc2 0.75" },
                result.TotalUsageList.Select(t => t.User.Name + " " + t.Span.TotalHours.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            // Start and End give back the requested range, not the first and last spans.
            Assert.Equal(Start, result.Start);
            Assert.Equal(End, result.End);
        }
    }
}
