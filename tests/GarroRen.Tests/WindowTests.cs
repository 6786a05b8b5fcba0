/*
 * Drives real forms and the user settings. Upgrade must clear its flag. SelectLogFilesForm must
 * show again, on its next Show, the paths and check states it held when it was closed.
 * ChangeOverTimeForm must plot a day-bucketed usage result. Field reads a form's private controls
 * by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace GarroRen.Tests
{
    public class WindowTests
    {
        static T Field<T>(object form, string name)
        {
            // A wrong field name makes GetField return null, and GetValue then throws.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void StartUpgradesTheSettingsOnce()
        {
            // The flag is set first so Upgrade has work to do; afterwards it must be cleared so
            // later starts skip it.
            Properties.Settings.Default.UpgradeRequired = true;
            SettingsUtilities.Upgrade();
            Assert.False(Properties.Settings.Default.UpgradeRequired);
        }

        [Fact]
        public void TheLogListAndItsChecksComeBackAtTheNextStart()
        {
            using (var form = new SelectLogFilesForm())
            {
                form.Show();
                var list = Field<ListView>(form, "listView_log");
                // The list is cleared so items restored from earlier runs do not mix with these
                // two.
                list.Items.Clear();
                list.Items.Add("/logs/a.log");
                list.Items.Add("/logs/b.log").Checked = true;
                form.Close();
            }
            // A new form must show the same two paths, with only the second one checked.
            using (var form = new SelectLogFilesForm())
            {
                form.Show();
                var items = Field<ListView>(form, "listView_log").Items.Cast<ListViewItem>().ToArray();
                Assert.Equal(new[] { "/logs/a.log", "/logs/b.log" }, items.Select(i => i.Text));
                Assert.Equal(new[] { false, true }, items.Select(i => i.Checked));
                form.Close();
            }
        }

        [Fact]
        public void TheUsageWindowPlotsEachBucket()
        {
            var results = TestLog.Replay(
                "2026-12-14,09:00:00,OUT,ven,cad,alice@pc1",
                "2026-12-14,09:30:00,DENIED,ven,cad,bob@pc2",
                "2026-12-16,17:00:00,IN,ven,cad,alice@pc1");
            var settings = new ShowResultSettings(null)
            {
                Feature = TestLog.Feature(results, "cad"),
                Start = new DateTime(2026, 12, 14),
                End = new DateTime(2026, 12, 17),
                AggUnit = ShowResultSettings.Unit.Day,
            };
            var result = results.GetResults(settings.Feature).GetUsageResult(settings.Start, settings.End, settings.AggUnit);
            using (var form = new ChangeOverTimeForm(settings, result, new ChartFonts()))
            {
                form.Show();
                var chart = Field<Chart>(form, "chart1");
                // Both series must have one point per day bucket, the 14th to the 16th.
                Assert.Equal(3, chart.Series[0].Points.Count());
                Assert.Equal(3, chart.Series[1].Points.Count());
                // The title starts with the feature name, a newline, and the start written as
                // yyyy/MM/dd HH:mm.
                Assert.StartsWith("cad\n2026/12/14 00:00", chart.Titles[0].Text);
                form.Close();
            }
        }
    }
}
