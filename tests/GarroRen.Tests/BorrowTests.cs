/*
 * Tests how borrow information is read. BorrowInfo fills its list of BorrowState entries, or an
 * error, from the server it is given. The borrow tab of ShowResultForm passes its server text box
 * to that query and lists the borrows it finds. BorrowState.Parse refuses lines that are missing
 * pieces. In these tests the server is named by the path of a text file whose rows play the
 * server's answer. Each instance works in its own temporary directory, which Dispose deletes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarroRen.Tests
{
    public class BorrowTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "GarroRenBorrowTests-" + Guid.NewGuid().ToString("N"));

        public BorrowTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetBorrowInfoReadsEachBorrowUnderItsVendorAndFeature()
        {
            // The lmutil stand-in plays the server from this file: vendor feature user host display start end.
            string server = Path.Combine(dir, "server.txt");
            // The vendB row sits between the two vendA rows, so the expected order shows entries
            // grouped by vendor and feature, with file order kept within a feature.
            File.WriteAllLines(server, new[]
            {
                "vendA featX alice pc1 disp1 2026-12-01T09:00 2026-12-20T18:00",
                "vendB featY bob pc2 disp2 2026-12-10T08:30 2027-01-31T17:15",
                "vendA featX carol pc3 disp3 2026-11-05T10:00 2026-12-05T10:00",
            });
            var info = new BorrowInfo();

            info.GetBorrowInfo(server);

            Assert.False(info.HasError);
            // Times written to the minute come back with zero seconds.
            Assert.Equal(
                new[]
                {
                    "vendA featX alice pc1 disp1 2026-12-01T09:00:00 2026-12-20T18:00:00",
                    "vendA featX carol pc3 disp3 2026-11-05T10:00:00 2026-12-05T10:00:00",
                    "vendB featY bob pc2 disp2 2026-12-10T08:30:00 2027-01-31T17:15:00",
                },
                info.BorrowStates.Select(b => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5:yyyy-MM-ddTHH:mm:ss} {6:yyyy-MM-ddTHH:mm:ss}",
                    b.VendorName, b.FeatureName, b.UserName, b.HostName, b.DisplayName, b.Start, b.End)));
        }

        [Fact]
        public void TheBorrowTabAsksTheServerTheUserNamed()
        {
            string server = Path.Combine(dir, "named.txt");
            File.WriteAllLines(server, new[] { "vendA featX alice pc1 disp1 2026-12-01T09:00 2026-12-20T18:00" });
            string shown = null;
            // The form is built from one replayed checkout because it takes analyzed results.
            using (var form = new ShowResultForm(TestLog.Replay("2026-12-14,09:00:00,OUT,ven,cad,alice@pc1")))
            using (var timer = new Timer { Interval = 50 })
            {
                form.Show();
                // The tab control, tab page, text box and button are private fields reached by
                // reflection under their field names, so renaming any of them breaks this test.
                T Field<T>(string name) => (T)typeof(ShowResultForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Field<TabControl>("tabControl1").SelectedTab = Field<TabPage>("tabPage_borrow");
                Field<TextBox>("textBox_server").Text = server;
                // Closes the borrow list, or a message box, that the show button opens.
                timer.Tick += (s, e) =>
                {
                    // Each tick looks for a visible form other than the main one, and until one
                    // appears the tick returns and the timer keeps polling every 50 ms.
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    // Sub-items 1 and 2 of each list row are joined as user@host, and a window
                    // with no list gives an empty string.
                    shown = string.Join(" ", dialog.Controls.OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text + "@" + i.SubItems[2].Text));
                    dialog.Close();
                };
                timer.Start();
                Field<Button>("button_show").PerformClick();
                form.Close();
            }
            // shown stays null if no other window ever opened.
            Assert.Equal("alice@pc1", shown);
        }

        [Fact]
        public void GetBorrowInfoKeepsTheErrorLine()
        {
            var info = new BorrowInfo();

            info.GetBorrowInfo(Path.Combine(dir, "missing.txt"));

            // An unreadable server path keeps the error line word for word and leaves an empty,
            // non-null list.
            Assert.True(info.HasError);
            Assert.Equal("Cannot connect to license server system.", info.Error);
            Assert.Empty(info.BorrowStates);
        }

        [Theory]
        [InlineData("alice")]
        [InlineData("alice pc1")]
        [InlineData("alice pc1 disp")]
        [InlineData("alice pc1 disp (v1.0) start Mon 3/2 9:00")]
        [InlineData("alice pc1 disp (linger: 3600)")]
        [InlineData("alice pc1 disp (linger: soon / 7200)")]
        [InlineData("alice pc1 disp (linger: 3600 / none)")]
        [InlineData("alice pc1 disp (linger: 3600 / 7200")]
        [InlineData("alice pc1 disp (linger: 3600 / 72h00)")]
        public void ParseRefusesALineWithoutItsPieces(string line)
        {
            var state = new BorrowState("vendA", "featX");

            // Each case drops or spoils one piece: the host, the display, the parenthesized part,
            // the linger number, the number after the slash, or the closing parenthesis.
            Assert.False(state.Parse(line, new DateTime(2026, 3, 2, 12, 0, 0)));
        }
    }
}
