/*
 * Round-trips values of several kinds through LastData stored under a name made only for this run.
 * The first block opens it with true and writes; the second opens it again with false and reads
 * back. The second test opens a name that was never written.
 */
using System;
using System.Drawing;
using Xunit;

namespace GarroRen.Tests
{
    public class LastDataTests
    {
        [Fact]
        public void ValuesComeBackAfterReopening()
        {
            // The Guid in the name keeps a run from reading values left by an earlier run.
            string name = "Test" + Guid.NewGuid().ToString("N");
            using (var ld = new LastData(name, true))
            {
                Assert.True(ld.IsOpen);
                ld.SetString("Text", "C:\\logs\\a b.log");
                ld.SetDWord("Int", -5);
                ld.SetDWord("UInt", 7u);
                ld.SetDWord("Enum", NWFilter.FilterType.PC);
                ld.SetDWord("Boxed", (object)12.0f);
                ld.SetMultiString("List", new[] { "alice", "bob" });
                ld.SetWindowRectangle(new Rectangle(10, 20, 300, 200));
                ld.SetString("Path0", "x");
                ld.SetString("Path1", "y");
                ld.SetDWord("Checked0", 1);
                ld.RemoveValues("Path");
            }
            using (var ld = new LastData(name, false))
            {
                Assert.True(ld.GetString("Text", out string s));
                Assert.Equal("C:\\logs\\a b.log", s);
                Assert.True(ld.GetUInt("Int", out uint i));
                // -5 comes back through GetUInt, and the unchecked cast gives -5 again, so the
                // bits must be kept.
                Assert.Equal(-5, unchecked((int)i));
                Assert.True(ld.GetUInt("UInt", out uint u));
                Assert.Equal(7u, u);
                Assert.True(ld.GetUInt("Enum", out uint e));
                Assert.Equal(NWFilter.FilterType.PC, (NWFilter.FilterType)e);
                Assert.True(ld.GetUInt("Boxed", out uint b));
                Assert.Equal(12u, b);
                Assert.True(ld.GetStringList("List", out string[] list));
                Assert.Equal(new[] { "alice", "bob" }, list);
                Assert.True(ld.GetWindowRectangle(out Rectangle rect));
                // Only the size is compared, not the position.
                Assert.Equal(new Size(300, 200), rect.Size);
                Assert.False(ld.GetString("Path0", out _));
                Assert.False(ld.GetString("Path1", out _));
                Assert.True(ld.GetUInt("Checked0", out _));
                Assert.False(ld.GetString("Missing", out _));
            }
        }

        [Fact]
        public void ReadingAMissingNameFindsNothing()
        {
            using (var ld = new LastData("Test" + Guid.NewGuid().ToString("N"), false))
            {
                // A name that was never written does not open, and each read returns false instead
                // of throwing.
                Assert.False(ld.IsOpen);
                Assert.False(ld.GetWindowRectangle(out _));
                Assert.False(ld.GetUInt("Checked0", out _));
            }
        }
    }
}
