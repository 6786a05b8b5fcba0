/*
 * Runs lmutil.exe from the application's base directory with an lmstat query against one server,
 * reads all of its standard output and turns it into BorrowState entries. Parsing walks the lines
 * in order and carries state between them: the status-time line sets the reference time, a
 * "Feature usage info:" line takes the vendor from the line before it, a "Users of" line sets the
 * current feature, and each line containing "linger:" becomes a BorrowState tagged with the
 * current vendor and feature. BorrowStates and Error are never cleared, so a second GetBorrowInfo
 * call adds entries to the first call's results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace GarroRen
{
    internal class BorrowInfo
    {
        private static string getInfoTimeSymbol = "License Manager status on ";
        private static string featureSymbol = "Users of ";
        private static string errorSymbol = "Error getting status: ";

        string Vendor { get; set; } = "";
        string Feature { get; set; } = "";

        internal string Server { get;set; }

        internal List<BorrowState> BorrowStates { get; } = new List<BorrowState>();

        private string error;
        internal string Error { get => error; }
        internal bool HasError => !string.IsNullOrEmpty(error);

        private string lmutilPath { get => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lmutil.exe"); }

        private string GetArguments(string server)
        {
            // Quotes are removed so the server text stays inside one quoted argument, and null
            // becomes an empty string; for example 27000@host gives lmstat -c "27000@host" -asec.
            return string.Format("lmstat -c \"{0}\" -asec", (server ?? string.Empty).Replace("\"", string.Empty));
        }

        private string GetPrevColon(string s)
        {
            var colon = s.IndexOf(':');
            // A colon at index 0 or no colon yields an empty string, so "vendor: UP" gives
            // "vendor" but ": x" gives "".
            if (0 < colon)
            {
                return s.Substring(0, colon);
            }
            return string.Empty;
        }
        
        private string GetVendor(string line)
        {
            var l = line.TrimStart();
            return GetPrevColon(l);
        }
        
        private string GetFeature(string line)
        {
            // The caller has already checked that the line starts with featureSymbol, so "Users of
            // F1:  (Total ...)" becomes "F1".
            var l = line.Substring(featureSymbol.Length);
            return GetPrevColon(l);
        }

        private bool GetGetInfoTime(string line, out DateTime getInfoTime)
        {
            int ind = line.IndexOf(getInfoTimeSymbol);
            if (0 <= ind)
            {
                var s = line.Substring(ind + getInfoTimeSymbol.Length);
                // The first word after the symbol is skipped; words 1 and 2 must match M/d/yyyy
                // and HH:mm:ss, and the result is treated as local time.
                var words = s.Split(' ');
                if (3 <= words.Length)
                {
                    return DateTime.TryParseExact(
                        string.Format("{0} {1}", words[1], words[2]),
                        "M/d/yyyy HH:mm:ss",
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal,
                        out getInfoTime);
                }
            }
            // On failure the out value is the default DateTime, which also overwrites any earlier
            // time held by the caller.
            getInfoTime = new DateTime();
            return false;
        }

        private void ParseOutput(string output)
        {
            if (string.IsNullOrEmpty(output))
            {
                return;
            }
            string prevLine = "";
            // Stays at the default DateTime if no status line comes before the linger lines, so
            // those entries get times near year one.
            DateTime getInfoTime = new DateTime();
            // Splitting on both characters leaves empty entries between CR and LF, which are
            // skipped below.
            var lines = output.Split('\r', '\n');
            foreach(var line in lines)
            {
                if(string.IsNullOrEmpty(line))
                {
                    continue;
                }
                if(line.Contains(getInfoTimeSymbol))
                {
                    GetGetInfoTime(line, out getInfoTime);
                }
                // The vendor comes from the previous line, which is why prevLine is updated for
                // every non-empty line, even lines that match no branch.
                if(line.StartsWith("Feature usage info:"))
                {
                    Vendor = GetVendor(prevLine);
                }
                else if(line.StartsWith(featureSymbol))
                {
                    Feature = GetFeature(line);
                }
                else if(line.Contains("linger:"))
                {
                    var bs  = new BorrowState(Vendor, Feature);
                    if(bs.Parse(line, getInfoTime))
                    {
                        BorrowStates.Add(bs);
                    }
                }
                else if(line.StartsWith(errorSymbol))
                {
                    // Error keeps only the last error line found.
                    error = line.Substring(errorSymbol.Length);
                }

                prevLine = line;
            }
        }

        internal void GetBorrowInfo(string server)
        {
            Server = server;
            var psi = new ProcessStartInfo(lmutilPath, GetArguments(server));
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = new Process())
            {
                p.StartInfo = psi;
                p.Start();
                // ReadToEnd blocks until the process closes its output, and only then are the
                // lines parsed.
                ParseOutput(p.StandardOutput.ReadToEnd());
            }
        }
    }
}
