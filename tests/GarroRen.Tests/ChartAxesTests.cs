/*
 * Tests ChartAxes on a chart that spans three months. EditAxes opens the axes dialog, a callback
 * sets its controls by name, and OK is pressed. The tests then check how the chosen range splits
 * the span into scroll bar pages, which window each page shows, and the page marker added to the
 * chart title. ScrollChart moves between pages either from the scroll bar's value or from a page
 * index and count. Every test gets a fresh chart, scroll bar and ChartAxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace GarroRen.Tests
{
    public class ChartAxesTests
    {
        private static readonly DateTime Start = new DateTime(2026, 1, 1);
        private static readonly DateTime End = new DateTime(2026, 4, 1);

        private readonly Chart chart = new Chart();
        private readonly HScrollBar bar = new HScrollBar();
        private readonly ChartAxes axes;

        /// <summary>
        /// A chart of three months set up as ChangeOverTimeForm does before the axes are edited.
        /// </summary>
        public ChartAxesTests()
        {
            // The line break in the title matters, because paging adds a third line, ( page /
            // count ), and the tests count breaks to see that it is replaced rather than stacked.
            chart.Titles.Add("Feature\n2026/01/01 00:00 - 2026/04/01 00:00");
            ChartArea ca = chart.ChartAreas.Add("ChartArea1");
            ca.AxisX.Minimum = Start.ToOADate();
            ca.AxisX.Maximum = End.ToOADate();
            ChartUtilities.SetAxisXInterval(ca.AxisX);
            axes = new ChartAxes(ca.AxisX);
            // The scroll bar starts with a single page, and editing the axes resets its range from
            // the chosen window.
            bar.Minimum = bar.Maximum = 0;
            bar.LargeChange = bar.SmallChange = 1;
        }

        private Axis AxisX => chart.ChartAreas[0].AxisX;

        private string Title => chart.Titles[0].Text;

        /// <summary>
        /// Runs ChartAxes.EditAxes, lets <paramref name="edit"/> set the dialog's controls (found
        /// by name) and presses its OK button.
        /// </summary>
        private void EditAxes(Action<Func<string, Control>> edit)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The dialog is open while EditAxes waits, so it is found from the timer tick,
                    // which keeps polling until the dialog is visible.
                    var form = Application.OpenForms.OfType<ChartAxesForm>().FirstOrDefault();
                    if (form == null || !form.Visible)
                    {
                        return;
                    }
                    timer.Stop();
                    // Find searches nested controls too, and Single throws if a name is missing or
                    // found twice.
                    edit(name => form.Controls.Find(name, true).Single());
                    ((Button)form.Controls.Find("button_ok", true).Single()).PerformClick();
                };
                timer.Start();
                axes.EditAxes(chart, bar);
            }
        }

        [Fact]
        public void MonthRangePagesThroughThreeMonths()
        {
            // Unchecking the default with the other settings left alone gives one-month windows:
            // three months make three pages, and the first page ends where February starts.
            EditAxes(find => ((CheckBox)find("checkBox_default")).Checked = false);

            Assert.Equal(3, ChartUtilities.GetPageCount(bar));
            Assert.EndsWith("\n( 1 / 3 )", Title);
            Assert.Equal(Start.ToOADate(), AxisX.Minimum);
            Assert.Equal(new DateTime(2026, 2, 1).ToOADate(), AxisX.Maximum);

            bar.Value = 1;
            axes.ScrollChart(chart, bar);
            Assert.EndsWith("\n( 2 / 3 )", Title);
            Assert.Equal(new DateTime(2026, 2, 1).ToOADate(), AxisX.Minimum);

            // The page index here is zero-based, so index 2 of 3 shows the third month with the
            // marker ( 3 / 3 ).
            axes.ScrollChart(chart, 2, 3);
            Assert.EndsWith("\n( 3 / 3 )", Title);
            // Two line breaks mean the new marker replaced the old one.
            Assert.Equal(2, Title.Count(c => c == '\n'));
            Assert.Equal(new DateTime(2026, 3, 1).ToOADate(), AxisX.Minimum);
        }

        [Fact]
        public void APagePastTheDataShowsTheLastWindowAndAnEditStartsOnTheFirstPage()
        {
            EditAxes(find => ((CheckBox)find("checkBox_default")).Checked = false);
            // Index 3 is past the last page, yet the window stays on the last month.
            axes.ScrollChart(chart, 3, 3);
            Assert.Equal(new DateTime(2026, 3, 1).ToOADate(), AxisX.Minimum);

            bar.Value = 1;
            axes.ScrollChart(chart, bar);
            // Turning the default on and then off again puts the scroll bar back at 0 and the
            // first page, even though it was left on page two.
            EditAxes(find => ((CheckBox)find("checkBox_default")).Checked = true);
            EditAxes(find => ((CheckBox)find("checkBox_default")).Checked = false);
            Assert.Equal(0, bar.Value);
            Assert.EndsWith("\n( 1 / 3 )", Title);
            Assert.Equal(Start.ToOADate(), AxisX.Minimum);
        }

        [Fact]
        public void TwoWeekRangeThenDefaultShowsTheWholeRange()
        {
            EditAxes(find =>
            {
                ((CheckBox)find("checkBox_default")).Checked = false;
                ((RadioButton)find("radioButton_rangeWeek")).Checked = true;
                find("comboBox_rangeWeek").Text = "2";
            });

            // The week unit and the count typed into the combo box are kept in AxisRange.
            Assert.Equal(ShowResultSettings.Unit.Week, axes.AxisRange.Unit);
            Assert.Equal(2, axes.AxisRange.Value);
            // 90 days in windows of two weeks, one week a step: 7 pages.
            Assert.Equal(7, ChartUtilities.GetPageCount(bar));
            Assert.EndsWith("\n( 1 / 7 )", Title);
            // The first window is two weeks long, ending fourteen days after the start.
            Assert.Equal(new DateTime(2026, 1, 15).ToOADate(), AxisX.Maximum);

            EditAxes(find => ((CheckBox)find("checkBox_default")).Checked = true);

            // With the default back on, the chart has one page and no marker, and the axis covers
            // the whole three months again.
            Assert.Equal(1, ChartUtilities.GetPageCount(bar));
            Assert.DoesNotContain("(", Title);
            Assert.Equal(Start.ToOADate(), AxisX.Minimum);
            Assert.Equal(End.ToOADate(), AxisX.Maximum);
        }
    }
}
