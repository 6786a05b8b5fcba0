/*
 * Tests NWCSV output. A fixed replay of one feature over two days is cut into day buckets, written
 * through NWCSV to a temporary file, read back as UTF-8 and compared line by line. The replay has
 * alice holding from 9:00 to 10:30 on the first day and from 9:00 to 12:00 on the second, plus one
 * denial for bob on the first day.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using Unit = GarroRen.ShowResultSettings.Unit;

namespace GarroRen.Tests
{
    public class CsvTests
    {
        static readonly AnalyzedResults Results = TestLog.Replay(
            "2026-12-14,09:00:00,OUT,ven,cad,alice@pc1",
            "2026-12-14,10:30:00,IN,ven,cad,alice@pc1",
            "2026-12-14,11:00:00,DENIED,ven,cad,bob@pc2",
            "2026-12-15,09:00:00,OUT,ven,cad,alice@pc1",
            "2026-12-15,12:00:00,IN,ven,cad,alice@pc1");

        static ShowResultSettings Settings(Unit unit)
        {
            return new ShowResultSettings(null)
            {
                Feature = TestLog.Feature(Results, "cad"),
                Start = new DateTime(2026, 12, 14),
                End = new DateTime(2026, 12, 16),
                AggUnit = unit,
            };
        }

        static string[] Write(Action<NWCSV> write)
        {
            string path = Path.GetTempFileName();
            // Disposing the writer at the end of the using block closes the file before it is read
            // back, and Open is called before any write.
            using (var csv = new NWCSV { OutputPath = path })
            {
                csv.Open();
                write(csv);
            }
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            File.Delete(path);
            return lines;
        }

        [Fact]
        public void UsageHasOneLinePerBucket()
        {
            var settings = Settings(Unit.Day);
            var result = Results.GetResults(settings.Feature).GetUsageResult(settings.Start, settings.End, settings.AggUnit);
            // There is one line per day bucket: each day has at most one user, and bob's denial
            // falls on the first day.
            Assert.Equal(new[] {
                "Product,Start,Usage count,Denials",
                "cad,2026/12/14 00:00,1,1",
                "cad,2026/12/15 00:00,1,0",
            }, Write(csv => csv.WriteUsage(settings, result)));
        }

        [Fact]
        public void ByUserHasOneLinePerSpanAndTotalOneLinePerUser()
        {
            var settings = Settings(Unit.Day);
            var feature = Results.GetResults(settings.Feature);
            // Hours are each span's length to two decimals, 1.50 and 3.00, and the total adds them
            // to 4.50. The name alice@pc1 is split into the user and computer columns.
            Assert.Equal(new[] {
                "Product,User,Computer,Start,End,Hours",
                "cad,alice,pc1,2026/12/14 09:00,2026/12/14 10:30,1.50",
                "cad,alice,pc1,2026/12/15 09:00,2026/12/15 12:00,3.00",
            }, Write(csv => csv.WriteByUser(settings, feature.GetUsageByUserResult(settings.Start, settings.End, null))));
            Assert.Equal(new[] {
                "Product,User,Computer,Hours",
                "cad,alice,pc1,4.50",
            }, Write(csv => csv.WriteTotalByUser(settings, feature.GetTotalUsageByUserResult(settings.Start, settings.End, null))));
        }

        [Fact]
        public void CellsWithCommasQuotesOrLineBreaksAreQuoted()
        {
            // Cells with a comma, quote or line break are wrapped in quotes, and inner quotes are
            // doubled. The quoted line break splits the output into two lines when it is read
            // back.
            Assert.Equal(new[] { "plain,\"a,b\",\"say \"\"hi\"\"\",\"two", "lines\"" },
                Write(csv => csv.writeLine(new[] { "plain", "a,b", "say \"hi\"", "two\nlines" })));
        }
    }
}
