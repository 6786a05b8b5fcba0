/*
 * Static helpers for a Windows Forms chart that shows aggregated results over a date range. They
 * reset and style the chart, build header text, pick date label formats for the X axis, and map
 * the aggregation unit to an interval type. They also work out page counts from a scroll bar and
 * render chosen pages to EMF+ image streams through a ChartAxes object, which scrolls the chart
 * and is restored afterwards. SetChartTitlePage puts a "( n / total )" page line under each title
 * and replaces it on later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using C1.C1Pdf;

namespace GarroRen
{
    internal static class ChartUtilities
    {
        // Chartの初期化
        internal static void ClearChart(Chart chart)
        {
            // Series, legends, areas and titles are all removed, so callers must add a chart area
            // before styling or paging the chart.
            chart.Series.Clear();
            chart.Legends.Clear();
            chart.ChartAreas.Clear();
            chart.Titles.Clear();
        }

        /// <summary>
        /// Only styles chart areas that already exist, so it must run after areas are added; on an
        /// empty chart it only sets anti-aliasing.
        /// </summary>
        internal static void SetDefaultProperties(Chart chart)
        {
            chart.AntiAliasing = AntiAliasingStyles.All;
            foreach (var area in chart.ChartAreas)
            {
                area.AxisX.MajorGrid.Enabled = false;
                area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                area.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
                area.BorderColor = System.Drawing.Color.Black;
                area.BorderDashStyle = ChartDashStyle.Solid;

                foreach (Axis axis in area.Axes)
                {
                    // Staggered labels are turned off while font growing and shrinking are turned
                    // on, so long date labels fit by resizing instead of alternating rows.
                    axis.LabelAutoFitStyle &= ~(LabelAutoFitStyles.StaggeredLabels);
                    axis.LabelAutoFitStyle |= LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
                }
            }
        }

        internal static string GetHeaderText(ShowResultSettings settings)
        {
            // Gives two lines, the feature name and then the start and end times; this is the
            // one-newline form that SetChartTitlePage appends to.
            return string.Format("{0}\n{1:yyyy/MM/dd HH:mm} - {2:yyyy/MM/dd HH:mm}", settings.Feature.Display, settings.Start, settings.End);
        }

        internal static void SetAxisXInterval(Axis axis)
        {
            // Axis bounds are stored as OLE Automation dates, so they are converted back to
            // compare spans; a one-day range gives hourly labels, 30 days daily, one year monthly,
            // and ten years every third month.
            DateTime max = DateTime.FromOADate(axis.Maximum);
            DateTime min = DateTime.FromOADate(axis.Minimum);

            axis.LabelStyle.Interval = 1;
            if (min.AddDays(2) >= max)
            {
                axis.LabelStyle.Format = "MM/dd HH:mm";
                axis.LabelStyle.IntervalType = DateTimeIntervalType.Hours;
            }
            else if (min.AddMonths(2) >= max)
            {
                axis.LabelStyle.Format = "MM/dd";
                axis.LabelStyle.IntervalType = DateTimeIntervalType.Days;
            }
            else if (min.AddYears(5) >= max)
            {
                axis.LabelStyle.Format = "yyyy/MM";
                axis.LabelStyle.IntervalType = DateTimeIntervalType.Months;
            }
            else
            {
                axis.LabelStyle.Format = "yyyy/MM";
                axis.LabelStyle.IntervalType = DateTimeIntervalType.Months;
                axis.LabelStyle.Interval = 3;   // 3か月ごと。Qを表示したいが仕方なし...
            }
            // The axis interval follows the label interval, so grid and tick spacing match the
            // labels.
            axis.IntervalType = axis.LabelStyle.IntervalType;
            axis.Interval = axis.LabelStyle.Interval;
        }

        internal static DateTimeIntervalType GetAxisYIntervalType(ShowResultSettings settings)
        {
            switch (settings.AggUnit)
            {
                case ShowResultSettings.Unit.Day:
                    return DateTimeIntervalType.Days;
                case ShowResultSettings.Unit.Month:
                    return DateTimeIntervalType.Months;
                case ShowResultSettings.Unit.Week:
                    return DateTimeIntervalType.Weeks;
                case ShowResultSettings.Unit.Hour:
                    return DateTimeIntervalType.Hours;
            }
            // Any aggregation unit other than the four listed ends here.
            throw new IndexOutOfRangeException();
        }

        internal static bool IsXAxisVertical(Chart chart)
        {
            if (chart.Series.Count == 0)
            {
                return false;
            }
            // Bar and RangeBar charts draw the X axis vertically; only the first series is
            // checked.
            return (chart.Series[0].ChartType == SeriesChartType.Bar || chart.Series[0].ChartType == SeriesChartType.RangeBar);
        }

        internal static int GetPageCount(ScrollBar scrollBar)
        {
            // Counts pages of LargeChange width across Maximum + 1 positions, never fewer than
            // one; Maximum 99 and LargeChange 25 give ceil(100 / 25) = 4.
            return Math.Max((int)Math.Ceiling((scrollBar.Maximum + 1) / (double)scrollBar.LargeChange), 1);
        }

        internal static int GetPage(ScrollBar scrollBar)
        {
            // One-based page of the current Value; Value 30 with LargeChange 25 gives ceil(31 /
            // 25) = 2.
            return Math.Max((int)Math.Ceiling((scrollBar.Value + 1) / (double)scrollBar.LargeChange), 1);
        }

        // ページごとに出力するためのチャートの画像を作成
        internal static Stream[] GetChartImageStreams(Chart chart, ChartAxes chartAxes, List<int> pages, int pageCount)
        {
            // Sorts the caller's list in place, so pages are rendered and returned in ascending
            // order.
            pages.Sort();
            var imageStreams = new List<Stream>();
            // One buffer is reused for each page; every page is copied into its own stream because
            // the buffer is emptied and overwritten on the next page.
            using (var ms = new MemoryStream(18))
            {
                chartAxes.TargetAxis(chart.ChartAreas[0]);
                // The scroll position is saved so the on-screen view can be restored after each
                // page has been scrolled into view.
                int position = chartAxes.Position;
                foreach (var page in pages)
                {
                    chartAxes.ScrollChart(chart, page, pageCount);
                    chart.SaveImage(ms, ChartImageFormat.EmfPlus);
                    ms.Position = 0;
                    MemoryStream img = new MemoryStream((int)ms.Length);
                    ms.CopyTo(img);
                    ms.Position = 0;
                    ms.SetLength(0);
                    // Each copied stream is rewound so callers can read it from the start; the
                    // caller owns the returned streams.
                    img.Position = 0;
                    imageStreams.Add(img);
                }
                chartAxes.Position = position;
                chartAxes.UpdateChart(chart, pageCount);
            }
            return imageStreams.ToArray();
        }

        internal static string GetTitleStrings(Chart chart)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var title in chart.Titles)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" ");
                }
                // Titles are flattened to one line, with newlines made into spaces and titles
                // joined by single spaces.
                sb.Append(title.Text.Replace('\n', ' '));
            }
            return sb.ToString();
        }

        // ページ番号をタイトルに設定
        internal static void SetChartTitlePage(Chart chart, int page, int pageCount)
        {
            foreach (var title in chart.Titles)
            {
                string text;
                // Two newlines mean a page line was appended earlier, so it is cut off first; this
                // lets repeated calls replace the number instead of stacking it.
                if (2 == title.Text.Count(c => { return c == '\n'; }))
                {
                    // 前のページ番号をもとの文字からは削る
                    text = title.Text.Substring(0, title.Text.LastIndexOf('\n'));
                }
                else
                {
                    text = title.Text;
                }

                // ページ番号を新しくつける
                string titleText = text;
                // A negative page leaves only the base text, which removes any page line; page is
                // zero-based, so page 0 of 3 reads "( 1 / 3 )".
                if (page >= 0)
                {
                    titleText += string.Format("\n( {0} / {1} )", (page + 1), pageCount);
                }

                title.Text = titleText;
            }
        }
    }
}
