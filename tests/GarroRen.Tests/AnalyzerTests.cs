/*
 * Tests the license log analyzer with raw server logs and with replayed event lines. Each test
 * writes or replays events, asks for one feature's results, and checks the hourly usage and denial
 * buckets and each user's holding spans. WriteLog and NewAnalyzer feed raw logs to NWLogAnalyzer.
 * TestLog.Replay feeds lines already in the comma form that the analyzer writes to its
 * intermediate file. Each test instance gets its own temporary directory, made in the constructor
 * and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Unit = GarroRen.ShowResultSettings.Unit;

namespace GarroRen.Tests
{
    public class AnalyzerTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for every test, so the Guid gives each test a directory no
        /// other test shares.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "GarroRenAnalyzerTests-" + Guid.NewGuid().ToString("N"));

        public AnalyzerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string WriteLog(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            // WriteAllLines replaces any file of the same name, and the returned path can go
            // straight into LogFiles.
            File.WriteAllLines(path, lines);
            return path;
        }

        static DateTime At(string time)
        {
            // Exact parsing with the invariant culture keeps the expected times independent of
            // machine settings, and any other layout throws FormatException.
            return DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NWLogBaseAnalyzer runs the analyzer beside the GarroRen assembly and shows a message box when
        /// it can't, which would block the run: fail first if the analyzer is not there (as happens when
        /// xunit shadow-copies the assemblies).
        /// </summary>
        static NWLogAnalyzer NewAnalyzer(params string[] logs)
        {
            string beside = Path.Combine(Path.GetDirectoryName(typeof(NWLogAnalyzer).Assembly.Location), "IxvidexLicenseLogAnalyzeRLM.exe");
            Assert.True(File.Exists(beside), beside + " is missing");
            // The files reach the analyzer in the order given, and the merge test relies on the
            // analyzer to order their events by time.
            return new NWLogAnalyzer { LogFiles = new List<string>(logs) };
        }

        static FeatureResults Results(AnalyzedResults results, string feature)
        {
            // TestLog.Feature finds the feature by name among the results, and GetResults returns
            // that feature's usage data.
            return results.GetResults(TestLog.Feature(results, feature));
        }

        /// <summary>
        /// Each user's spans of holding the feature between start and end, as "user MM-dd HH:mm-MM-dd HH:mm".
        /// </summary>
        static string[] Spans(FeatureResults results, string start = "2026-03-02 09:00:00", string end = "2026-03-02 12:00:00")
        {
            var byUser = results.GetUsageByUserResult(At(start), At(end), null);
            // When no by-user result comes back for the window, the spans are empty.
            if (byUser == null)
            {
                return new string[0];
            }
            // Ordinal sorting of the formatted text fixes the order by user and then start,
            // whatever order the users come back in.
            return byUser.UserUsageSpanList
                .SelectMany(u => u.SpanList.Select(s => string.Format(CultureInfo.InvariantCulture, "{0} {1:MM-dd HH:mm}-{2:MM-dd HH:mm}", u.User.UserName, s.Start, s.End)))
                .OrderBy(s => s, StringComparer.Ordinal)
                .ToArray();
        }

        /// <summary>
        /// The hourly buckets of the usage graph for 2026-03-02 from 9:00 to noon (the first change after
        /// noon adds its hour): the most users at once in each hour, and the denials in each hour.
        /// </summary>
        static UsageResult Hourly(FeatureResults results)
        {
            return results.GetUsageResult(At("2026-03-02 09:00:00"), At("2026-03-02 11:59:59"), Unit.Hour);
        }

        [Fact]
        public void AnalyzeMergesTwoLogsInTimeOrder()
        {
            // The first log covers one day: alice and bob hold cad, carol is denied at 10:20,
            // alice's IN carries a shutdown note, and dave takes sim at 13:00 and never checks it
            // in.
            string first = WriteLog("first.log",
                " 8:00:00 (lmgrd) TIMESTAMP 3/2/2026",
                " 8:00:05 (vend) Server started on srv for: cad sim",
                " 9:10:00 (vend) OUT: \"cad\" alice@pc1",
                "10:10:00 (vend) OUT: \"cad\" bob@pc2",
                "10:20:00 (vend) DENIED: \"cad\" carol@pc3  (Licensed number of users already reached.)",
                "11:10:00 (vend) IN: \"cad\" bob@pc2",
                "12:10:00 (vend) IN: \"cad\" alice@pc1  (SHUTDOWN)",
                "13:00:00 (vend) OUT: \"sim\" dave@pc4");
            // The second log opens with a restart at 7:00 the next day, which has to close dave's
            // open checkout.
            string second = WriteLog("second.log",
                " 7:00:00 (lmgrd) TIMESTAMP 3/3/2026",
                " 7:00:05 (vend) Server started on srv for: cad sim",
                " 9:30:00 (vend) OUT: \"sim\" erin@pc5",
                "10:45:00 (vend) IN: \"sim\" erin@pc5");
            // The later log first: only sorting puts the restart after dave's checkout.
            var analyzer = NewAnalyzer(second, first);

            // Analyze returns true here, and a missing log makes it return false, as the next test
            // checks.
            Assert.True(analyzer.Analyze("test"));

            string intermediate = Path.Combine(Path.GetTempPath(), "NWIntermediate0.log");
            // Each event is rewritten as date,time,event,vendor,feature,user into
            // NWIntermediate0.log in the temp folder as UTF-16, so erin's checkout from the second
            // log appears there.
            Assert.Contains("2026-03-03,09:30:00,OUT,vend,sim,erin@pc5", File.ReadAllLines(intermediate, Encoding.Unicode));
            var result = analyzer.Result;
            // The feature names are sorted because the order GetFeatures returns is not under
            // test.
            Assert.Equal(new[] { "cad", "sim" }, result.GetFeatures().Select(f => f.Name).OrderBy(n => n));
            // The first and last logged times come from checkout events, not from the 8:00
            // timestamp line.
            Assert.Equal(At("2026-03-02 09:10:00"), result.LoggedFirstTime);
            Assert.Equal(At("2026-03-03 10:45:00"), result.LoggedLastTime);

            var cad = Hourly(Results(result, "cad"));
            // In the 9h bucket alice is alone, giving 1. In 10h bob joins at 10:10, giving 2. In
            // 11h both still hold until 11:10, giving 2. In 12h alice holds until 12:10, giving 1.
            // Carol's 10:20 denial falls in the 10h bucket.
            Assert.Equal(new[] { 1, 2, 2, 1 }, cad.UsageCount);
            Assert.Equal(new[] { 0, 1, 0, 0 }, cad.DeniedCount);
            // Dave's sim span runs from 13:00 to the 7:00 restart the next day because he never
            // checked in, while erin's span is closed by her own IN.
            Assert.Equal(new[] { "dave 03-02 13:00-03-03 07:00", "erin 03-03 09:30-03-03 10:45" },
                Spans(Results(result, "sim"), "2026-03-02 00:00:00", "2026-03-04 00:00:00"));
        }

        [Fact]
        public void AnalyzeFailsWhenALogIsMissing()
        {
            string log = WriteLog("one.log",
                " 8:00:00 (lmgrd) TIMESTAMP 3/2/2026",
                " 9:10:00 (vend) OUT: \"cad\" alice@pc1");
            // Analyze reports failure even though the first log is readable.
            var analyzer = NewAnalyzer(log, Path.Combine(dir, "missing.log"));

            Assert.False(analyzer.Analyze("test"));
        }

        [Fact]
        public void SameUserTwiceCountsOnceUntilTheLastIn()
        {
            // alice checks out twice and in twice. She counts as one user in every hour, and her
            // span runs from the first OUT to the second IN.
            var items = TestLog.Replay(
                "2026-03-02,09:10:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,09:20:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,10:10:00,IN,vend,cad,alice@pc1",
                "2026-03-02,11:10:00,IN,vend,cad,alice@pc1");

            var cad = Results(items, "cad");
            Assert.Equal(new[] { 1, 1, 1 }, Hourly(cad).UsageCount);
            Assert.Equal(new[] { "alice 03-02 09:10-03-02 11:10" }, Spans(cad));
        }

        [Fact]
        public void InWithoutOutIsIgnored()
        {
            var items = TestLog.Replay(
                "2026-03-02,09:00:00,IN,vend,cad,bob@pc2",
                "2026-03-02,09:10:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,10:10:00,IN,vend,cad,alice@pc1",
                "2026-03-02,10:20:00,IN,vend,sim,bob@pc2");

            // An IN with no earlier OUT starts no span and adds no feature, so sim is absent.
            Assert.Equal(new[] { "cad" }, items.GetFeatures().Select(f => f.Name));
            Assert.Equal(new[] { "alice 03-02 09:10-03-02 10:10" }, Spans(Results(items, "cad")));
        }

        [Fact]
        public void ResetEndsEveryCheckoutOfItsVendorOnly()
        {
            // A RESET line carries only a vendor, with empty feature and user fields.
            var items = TestLog.Replay(
                "2026-03-02,09:10:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,09:20:00,OUT,vend,sim,bob@pc2",
                "2026-03-02,09:30:00,OUT,other,gis,carol@pc3",
                "2026-03-02,10:00:00,RESET,vend,,",
                "2026-03-02,10:30:00,IN,vend,cad,alice@pc1",
                "2026-03-02,11:00:00,IN,other,gis,carol@pc3");

            var results = items;
            // alice's span stops at the 10:00 reset, and her IN at 10:30 does not extend it.
            Assert.Equal(new[] { "alice 03-02 09:10-03-02 10:00" }, Spans(Results(results, "cad")));
            Assert.Equal(new[] { "bob 03-02 09:20-03-02 10:00" }, Spans(Results(results, "sim")));
            // carol's gis checkout belongs to another vendor, so the reset leaves it open until
            // her IN at 11:00.
            Assert.Equal(new[] { "carol 03-02 09:30-03-02 11:00" }, Spans(Results(results, "gis")));
        }

        [Fact]
        public void ShutdownEndsTheCheckoutOfEachHolder()
        {
            // Each holder gets its own SHUTDOWN line at 10:10.
            var items = TestLog.Replay(
                "2026-03-02,09:10:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,09:20:00,OUT,vend,cad,bob@pc2",
                "2026-03-02,10:10:00,SHUTDOWN,vend,cad,alice@pc1",
                "2026-03-02,10:10:00,SHUTDOWN,vend,cad,bob@pc2",
                "2026-03-02,11:10:00,IN,vend,cad,alice@pc1",
                // A denial carries the graph into the hour after the shutdown.
                "2026-03-02,11:20:00,DENIED,vend,cad,carol@pc3");

            var cad = Results(items, "cad");
            // The 9h bucket has alice and bob, the 10h bucket has both until 10:10, and the 11h
            // bucket has nobody, because alice's 11:10 IN does not reopen her span.
            Assert.Equal(new[] { 2, 2, 0 }, Hourly(cad).UsageCount);
            Assert.Equal(new[] { "alice 03-02 09:10-03-02 10:10", "bob 03-02 09:20-03-02 10:10" }, Spans(cad));
        }

        [Fact]
        public void DeniedCountsDenialsAndNoUsage()
        {
            // carol is denied twice in the 9h bucket and once in the 11h bucket, and she never
            // holds the feature.
            var items = TestLog.Replay(
                "2026-03-02,09:30:00,DENIED,vend,cad,carol@pc3",
                "2026-03-02,09:40:00,DENIED,vend,cad,carol@pc3",
                "2026-03-02,11:10:00,DENIED,vend,cad,carol@pc3");

            var cad = Hourly(Results(items, "cad"));
            // Every denial counts, even a repeat by the same user, and the empty 10h bucket exists
            // because the 11:10 denial carries the graph past it.
            Assert.Equal(new[] { 2, 0, 1 }, cad.DeniedCount);
            Assert.Equal(new[] { 0, 0, 0 }, cad.UsageCount);
        }

        [Fact]
        public void EventsAtOneTimeGoResetThenOutThenIn()
        {
            // Written in the reverse order at 10:00: an IN before its OUT, an OUT before the RESET.
            var items = TestLog.Replay(
                "2026-03-02,09:10:00,OUT,vend,cad,bob@pc2",
                "2026-03-02,10:00:00,IN,vend,cad,alice@pc1",
                "2026-03-02,10:00:00,OUT,vend,cad,alice@pc1",
                "2026-03-02,10:00:00,OUT,vend,cad,carol@pc3",
                "2026-03-02,10:00:00,RESET,vend,,",
                "2026-03-02,11:00:00,IN,vend,cad,carol@pc3");

            // At 10:00 the reset first ends bob's span. Then alice's and carol's OUTs open spans,
            // and alice's IN closes hers at once, giving a span of no length, while carol's span
            // lasts until 11:00.
            Assert.Equal(
                new[] { "alice 03-02 10:00-03-02 10:00", "bob 03-02 09:10-03-02 10:00", "carol 03-02 10:00-03-02 11:00" },
                Spans(Results(items, "cad")));
        }
    }
}
