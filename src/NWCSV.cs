/*
 * Writes usage results as CSV. Each Output…CSV method either computes the result from
 * AnalyzedResults or takes it ready-made, then hands a writer callback to Output. Output asks for
 * a path and opens a UTF-8 StreamWriter over the file. It lets the Write… method emit a header
 * line and data lines through writeLine, then closes the writer and reports success. The writer
 * field is the shared state, so writeLine and the Write… methods work only between Open and
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarroRen
{
    /// <summary>
    /// Writes the results as CSV files chosen through a save dialog. Every CSV output of the
    /// program goes through this class.
    /// </summary>
    class NWCSV : IDisposable
    {
        /// <summary>
        /// Formatted with the invariant culture, so the separators stay / and : whatever the user's
        /// locale.
        /// </summary>
        const string DateTimeFormat = "yyyy/MM/dd HH:mm";

        internal IWin32Window Parent { get; set; }
        internal string OutputPath { get; set; }

        StreamWriter writer;

        internal NWCSV()
        {
        }

        internal NWCSV(IWin32Window parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Asks for the file; false when the dialog is cancelled.
        /// </summary>
        internal bool SelectPath(string title)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Title = title;
                dlg.Filter = Properties.Resources.SelectCSVFilter;
                dlg.DefaultExt = "csv";
                if (DialogResult.OK == dlg.ShowDialog(Parent))
                {
                    OutputPath = dlg.FileName;
                    return true;
                }
                // On cancel OutputPath is cleared, so it never keeps an earlier choice.
                OutputPath = null;
                return false;
            }
        }

        internal void Open()
        {
            // Passing false overwrites an existing file; Encoding.UTF8 also writes a byte order
            // mark at the start.
            writer = new StreamWriter(OutputPath, false, Encoding.UTF8);
        }

        /// <summary>
        /// A cell holding a comma, a quote or a line break is quoted, its quotes doubled.
        /// </summary>
        static string Quote(string cell)
        {
            cell = cell ?? string.Empty;
            // Example: a"b becomes "a""b", while plain text is left unquoted and null is written
            // as an empty cell.
            if (cell.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + cell.Replace("\"", "\"\"") + "\"";
            }
            return cell;
        }

        internal void writeLine(IEnumerable<string> cells)
        {
            writer.WriteLine(string.Join(",", cells.Select(Quote)));
        }

        static string ToText(DateTime time) => time.ToString(DateTimeFormat, CultureInfo.InvariantCulture);

        /// <summary>
        /// Example: a span of 90 minutes gives 1.50, with a point as the decimal separator in every
        /// locale.
        /// </summary>
        static string ToHours(TimeSpan span) => span.TotalHours.ToString("0.00", CultureInfo.InvariantCulture);

        /// <summary>
        /// Selects the file, writes the lines and tells the user; nothing is written when the
        /// dialog is cancelled.
        /// </summary>
        void Output(string title, System.Action<NWCSV> writeLines)
        {
            if (!SelectPath(title))
            {
                return;
            }
            Open();
            writeLines(this);
            // The writer is closed before the message, so the file is flushed and released by the
            // time the user is told it is ready.
            Dispose();
            MessageBox.Show(Parent, Properties.Resources.OutputCSVSucceeded);
        }

        internal void OutputUsageCSV(ShowResultSettings settings, AnalyzedResults results)
        {
            // The data is computed from the feature, period and aggregation unit in settings, then
            // passed to the overload that writes it.
            OutputUsageCSV(settings, results.GetResults(settings.Feature).GetUsageResult(settings.Start, settings.End, settings.AggUnit));
        }

        internal void OutputUsageCSV(ShowResultSettings settings, UsageResult result)
        {
            Output(Properties.Resources.OutputUsageCSVTitle, csv => csv.WriteUsage(settings, result));
        }

        /// <summary>
        /// One line per bucket: its start, the usage count and the denials.
        /// </summary>
        internal void WriteUsage(ShowResultSettings settings, UsageResult result)
        {
            writeLine(new[] { Properties.Resources.ProductName, Properties.Resources.StartTime, Properties.Resources.NumOfUse, Properties.Resources.DeniedCount });
            // A null result still yields a file holding only the header line.
            if (result == null)
            {
                return;
            }
            DateTime start = result.Start;
            // The shorter of the two lists limits the lines, so an extra usage or denial entry is
            // left out.
            int count = Math.Min(result.UsageCount.Count, result.DeniedCount.Count);
            for (int i = 0; i < count; i++)
            {
                writeLine(new[] { settings.Feature.Display, ToText(start), result.UsageCount[i].ToString(), result.DeniedCount[i].ToString() });
                // Each line's start is derived rather than stored: from a Start of 10:00 with
                // Hour, the lines carry 10:00, 11:00, 12:00 and so on.
                start = DateTimeHelper.GetNextBorder(start, settings.AggUnit);
            }
        }

        internal void OutputByUserCSV(ShowResultSettings settings, AnalyzedResults results)
        {
            OutputByUserCSV(settings, results.GetResults(settings.Feature).GetUsageByUserResult(settings.Start, settings.End, settings.Filter));
        }

        internal void OutputByUserCSV(ShowResultSettings settings, UsageByUserResult result)
        {
            Output(Properties.Resources.OutputByUserCSVTitle, csv => csv.WriteByUser(settings, result));
        }

        /// <summary>
        /// One line per span: user, PC, start, end and hours.
        /// </summary>
        internal void WriteByUser(ShowResultSettings settings, UsageByUserResult result)
        {
            writeLine(new[] { Properties.Resources.ProductName, Properties.Resources.UserName, Properties.Resources.ComputerName, Properties.Resources.StartTime, Properties.Resources.EndTime, Properties.Resources.UsageHours });
            if (result == null)
            {
                return;
            }
            foreach (var usage in result.UserUsageSpanList)
            {
                foreach (var span in usage.SpanList)
                {
                    // Hours are End minus Start for each span, so a user with several spans gets
                    // one line for each.
                    writeLine(new[] { settings.Feature.Display, usage.User.UserName, usage.User.ComputerName, ToText(span.Start), ToText(span.End), ToHours(span.End - span.Start) });
                }
            }
        }

        internal void OutputTotalByUserCSV(ShowResultSettings settings, AnalyzedResults results)
        {
            OutputTotalByUserCSV(settings, results.GetResults(settings.Feature).GetTotalUsageByUserResult(settings.Start, settings.End, settings.Filter));
        }

        internal void OutputTotalByUserCSV(ShowResultSettings settings, TotalUsageByUserResult result)
        {
            Output(Properties.Resources.OutputTotalByUserCSVTitle, csv => csv.WriteTotalByUser(settings, result));
        }

        /// <summary>
        /// One line per user: user, PC and total hours.
        /// </summary>
        internal void WriteTotalByUser(ShowResultSettings settings, TotalUsageByUserResult result)
        {
            writeLine(new[] { Properties.Resources.ProductName, Properties.Resources.UserName, Properties.Resources.ComputerName, Properties.Resources.UsageHours });
            if (result == null)
            {
                return;
            }
            foreach (var total in result.TotalUsageList)
            {
                // total.Span is already a duration and is written with the same two-decimal hours
                // format.
                writeLine(new[] { settings.Feature.Display, total.User.UserName, total.User.ComputerName, ToHours(total.Span) });
            }
        }

        public void Dispose()
        {
            writer?.Dispose();
            // Clearing the field makes a second Dispose do nothing.
            writer = null;
        }
    }
}
