// Stand-in for the licence log analyzer that NWLogBaseAnalyzer runs (IxvidexLicenseLogAnalyzeRLM.exe):
// it turns one licence server debug log into the intermediate file that NWLogAnalyzer reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace LogAnalyzer
{
    /// <summary>
    /// Called as "/input log /outdir dir /IntFile name". Writes dir\name in UTF-16: a header line,
    /// then one line per event "yyyy-MM-dd,HH:mm:ss,ACTION,vendor,feature,user". Exits 0 when the
    /// file is written, 1 when an argument is missing, 2 when the log can't be read or the file
    /// can't be written.
    /// </summary>
    static class Program
    {
        const string Header = "Date,Time,Action,Vendor,Feature,User";

        // "H:MM:SS (daemon) text", the hour with or without a leading space or zero.
        static readonly Regex lineRegex = new Regex(@"^\s*(\d{1,2}):(\d{2}):(\d{2}) \(([^)]*)\) (.*)$");
        static readonly Regex timestampRegex = new Regex(@"^TIMESTAMP (\d{1,2}/\d{1,2}/\d{4})");
        // OUT: "feature" user@host, IN: ... (SHUTDOWN), DENIED: ... (reason)
        static readonly Regex usageRegex = new Regex("^(OUT|IN|DENIED): \"([^\"]*)\" (\\S+)(.*)$");
        static readonly Regex serverStartedRegex = new Regex(@"^Server started on ");

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int ii = 0; ii + 1 < args.Length; ii += 2)
            {
                options[args[ii]] = args[ii + 1];
            }
            foreach (var name in new[] { "/input", "/outdir", "/IntFile" })
            {
                if (!options.ContainsKey(name))
                {
                    Console.Error.WriteLine("Missing argument: {0} <value>", name);
                    Console.Error.WriteLine("Usage: /input <log> /outdir <dir> /IntFile <name>");
                    return 1;
                }
            }

            try
            {
                List<string> events = ReadLog(options["/input"]);
                string outPath = Path.Combine(options["/outdir"], options["/IntFile"]);
                using (var writer = new StreamWriter(outPath, false, Encoding.Unicode))
                {
                    writer.WriteLine(Header);
                    foreach (var line in events)
                    {
                        writer.WriteLine(line);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            return 0;
        }

        static List<string> ReadLog(string path)
        {
            var events = new List<string>();
            bool dated = false;
            DateTime date = DateTime.MinValue;
            TimeSpan previous = TimeSpan.Zero;

            foreach (var line in File.ReadLines(path))
            {
                Match m = lineRegex.Match(line);
                if (!m.Success)
                {
                    continue;
                }
                var time = new TimeSpan(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value));
                string daemon = m.Groups[4].Value;
                string text = m.Groups[5].Value;

                Match ts = timestampRegex.Match(text);
                if (ts.Success)
                {
                    if (!DateTime.TryParseExact(ts.Groups[1].Value, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime stamped))
                    {
                        continue;
                    }
                    date = stamped;
                    dated = true;
                    previous = time;
                    continue;
                }
                if (!dated)
                {
                    continue;
                }
                // The log gives only the time of day: going back in time means midnight has passed.
                if (time < previous)
                {
                    date = date.AddDays(1);
                }
                previous = time;

                DateTime when = date + time;
                Match usage = usageRegex.Match(text);
                if (usage.Success)
                {
                    string action = usage.Groups[1].Value;
                    if (action == "IN" && usage.Groups[4].Value.Contains("(SHUTDOWN)"))
                    {
                        action = "SHUTDOWN";
                    }
                    events.Add(Format(when, action, daemon, usage.Groups[2].Value, usage.Groups[3].Value));
                }
                else if (serverStartedRegex.IsMatch(text))
                {
                    events.Add(Format(when, "RESET", daemon, "", ""));
                }
            }
            return events;
        }

        static string Format(DateTime when, string action, string vendor, string feature, string user)
        {
            return string.Join(",",
                when.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                when.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                action, vendor, feature, user);
        }
    }
}
