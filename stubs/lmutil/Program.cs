// Stand-in for the licence server's lmutil (lmutil.exe) that BorrowInfo runs as "lmstat -c <server> -asec":
// it plays the server from a text file and prints the borrowed licences in the status form BorrowInfo reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LmUtil
{
    /// <summary>
    /// The -c value is the path of a text file with one borrowed licence a line:
    /// "vendor feature user host display start end", start and end as yyyy-MM-ddTHH:mm.
    /// Prints the status as of now, or the error line and exits 1 when the file can't be read.
    /// </summary>
    static class Program
    {
        const string DateFormat = "yyyy-MM-ddTHH:mm";

        class Borrow
        {
            internal string Vendor;
            internal string Feature;
            internal string User;
            internal string Host;
            internal string Display;
            internal DateTime Start;
            internal DateTime End;
        }

        static int Main(string[] args)
        {
            int c = Array.IndexOf(args, "-c");
            if (args.Length == 0 || args[0] != "lmstat" || c < 0 || c + 1 >= args.Length)
            {
                Console.Error.WriteLine("Usage: lmutil lmstat -c <server file> -asec");
                return 1;
            }

            List<Borrow> borrows;
            try
            {
                borrows = ReadServer(args[c + 1]);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Console.WriteLine("Error getting status: Cannot connect to license server system.");
                return 1;
            }

            // Whole seconds, so that the status time plus the seconds left gives the end again.
            DateTime now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            Console.WriteLine("lmutil stand-in");
            Console.WriteLine("License Manager status on {0}", now.ToString("ddd M/d/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            Console.WriteLine();
            foreach (var vendor in borrows.Select(b => b.Vendor).Distinct())
            {
                Console.WriteLine("  {0}: UP v11.16", vendor);
                Console.WriteLine("Feature usage info:");
                Console.WriteLine();
                var ofVendor = borrows.Where(b => b.Vendor == vendor).ToList();
                foreach (var feature in ofVendor.Select(b => b.Feature).Distinct())
                {
                    var ofFeature = ofVendor.Where(b => b.Feature == feature).ToList();
                    Console.WriteLine("Users of {0}:  (Total of {1} licenses in use)", feature, ofFeature.Count);
                    Console.WriteLine();
                    foreach (var b in ofFeature)
                    {
                        Console.WriteLine("    {0} {1} {2} (v1.0) ({3}/27000 101), start {4} (linger: {5} / {6})",
                            b.User, b.Host, b.Display, Environment.MachineName,
                            b.Start.ToString("ddd M/d H:mm", CultureInfo.InvariantCulture),
                            (long)(b.End - now).TotalSeconds, (long)(b.End - b.Start).TotalSeconds);
                    }
                    Console.WriteLine();
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the borrows in the file's order; a line that is not seven words with two dates is
        /// skipped.
        /// </summary>
        static List<Borrow> ReadServer(string path)
        {
            var borrows = new List<Borrow>();
            foreach (var line in File.ReadAllLines(path))
            {
                var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 7
                    || !DateTime.TryParseExact(words[5], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime start)
                    || !DateTime.TryParseExact(words[6], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime end))
                {
                    continue;
                }
                borrows.Add(new Borrow
                {
                    Vendor = words[0],
                    Feature = words[1],
                    User = words[2],
                    Host = words[3],
                    Display = words[4],
                    Start = start,
                    End = end,
                });
            }
            return borrows;
        }
    }
}
