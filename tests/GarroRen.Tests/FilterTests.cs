/*
 * Tests NWFilter, which matches users against one of three name sets chosen by its type and saves
 * and reloads those sets. Also tests NWUserPropertyManager, which loads per-user property rows
 * from a file whose keys may be a full user@pc name, a user alone or a PC alone. Reload feeds the
 * manager a temporary file, and Dept reads the first property for a key.
 */
using System;
using System.IO;
using Xunit;
using FilterType = GarroRen.NWFilter.FilterType;

namespace GarroRen.Tests
{
    public class FilterTests
    {
        static readonly User Alice = new User("alice@ws1");
        static readonly User Bob = new User("bob@ws2");

        /// <summary>
        /// Each set names a different user, so each type matches a user of its own.
        /// </summary>
        static NWFilter MakeFilter(FilterType type)
        {
            // alice@ws1 is in the full set, bob in the user set, and ws1, alice's PC, in the PC
            // set, so each type selects one of the two users.
            var filter = new NWFilter { Type = type };
            filter.GetTargetFilter(FilterType.Full).Add("alice@ws1");
            filter.GetTargetFilter(FilterType.User).Add("bob");
            filter.GetTargetFilter(FilterType.PC).Add("ws1");
            return filter;
        }

        [Theory]
        [InlineData(FilterType.Full, true, false)]
        [InlineData(FilterType.User, false, true)]
        [InlineData(FilterType.PC, true, false)]
        public void OnlyTheSetOfTheFilterTypeMatches(FilterType type, bool alice, bool bob)
        {
            var filter = MakeFilter(type);
            Assert.Equal(alice, filter.IsTargetUser(Alice));
            Assert.Equal(bob, filter.IsTargetUser(Bob));
            // Matching is case-sensitive.
            Assert.False(filter.IsTargetUser(new User("ALICE@WS1")));
        }

        [Fact]
        public void SavedFilterAndTypeComeBackOnLoad()
        {
            var before = new NWFilter();
            // The saved filter is read first so the finally block can restore it, because the test
            // changes saved data that outlives the run.
            before.LoadLastData();
            try
            {
                MakeFilter(FilterType.User).SaveLastData();

                var loaded = new NWFilter();
                // Loading replaces this stale entry, as the exact sets checked below show.
                loaded.GetTargetFilter(FilterType.Full).Add("stale");
                loaded.LoadLastData();

                Assert.Equal(FilterType.User, loaded.Type);
                Assert.Equal(new[] { "alice@ws1" }, loaded.GetTargetFilter(FilterType.Full));
                Assert.Equal(new[] { "bob" }, loaded.GetTargetFilter(FilterType.User));
                Assert.Equal(new[] { "ws1" }, loaded.GetTargetFilter(FilterType.PC));
                // The loaded type is User, so bob matches through the user set and alice does not.
                Assert.True(loaded.IsTargetUser(Bob));
                Assert.False(loaded.IsTargetUser(Alice));
            }
            finally
            {
                before.SaveLastData();
            }
        }

        static bool Reload(NWUserPropertyManager manager, params string[] lines)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, lines);
                // The file is deleted in finally even when Reload throws, and the return value
                // tells whether the file was accepted.
                return manager.Reload(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        static string Dept(NWUserPropertyManager manager, string key, FilterType type)
        {
            // Returns the first property column for the key, or null when no row answers it.
            return manager.GetUserProperty(key, type)?[0];
        }

        [Fact]
        public void PropertyFileMustStartWithUserPC()
        {
            var manager = new NWUserPropertyManager();
            // The header must begin with USER/PC in capitals, so a lowercase header is refused,
            // while both tab and comma work as separators.
            Assert.False(Reload(manager, "NAME,Dept", "alice@ws1,Sales"));
            Assert.False(Reload(manager, "user/pc,Dept", "alice@ws1,Sales"));
            Assert.True(Reload(manager, "USER/PC\tDept\tRoom", "alice@ws1\tSales\t101"));

            // A refused file keeps what was loaded before.
            Assert.False(Reload(manager, "NAME,Team", "alice@ws1,Other"));
            // Headers list only the columns after the key.
            Assert.Equal(new[] { "Dept", "Room" }, manager.Headers);
            Assert.Equal("Sales", Dept(manager, "alice@ws1", FilterType.Full));
        }

        [Fact]
        public void EachKeyFormFillsItsOwnLookups()
        {
            var manager = new NWUserPropertyManager();
            Assert.True(Reload(manager,
                "USER/PC,Dept,Room",
                "alice@ws1,\"Sales\",101",
                "bob,Dev,202",
                "@ws9,Lab,303"));
            Assert.Equal(new[] { "Dept", "Room" }, manager.Headers);
            // Quotes around a cell are removed.
            Assert.Equal(new[] { "Sales", "101" }, manager.GetUserProperty("alice@ws1", FilterType.Full));

            // "user@pc" fills the full-name, user and PC lookups.
            Assert.Equal("Sales", Dept(manager, "alice", FilterType.User));
            // Asking for WS1 finds the row that was loaded under ws1.
            Assert.Equal("Sales", Dept(manager, "WS1", FilterType.PC));
            // "user" is a user key only, "@pc" a PC key only.
            Assert.Equal("Dev", Dept(manager, "bob", FilterType.User));
            Assert.Null(Dept(manager, "bob", FilterType.PC));
            Assert.Equal("Lab", Dept(manager, "ws9", FilterType.PC));
            Assert.Null(Dept(manager, "ws9", FilterType.User));
        }

        [Fact]
        public void FullNameFallsBackToUserThenPC()
        {
            var manager = new NWUserPropertyManager();
            // The file has a valid header, and Reload's result is not checked here.
            Reload(manager,
                "USER/PC,Dept",
                "bob,Dev",
                "bob@ws5,Exact",
                "@ws9,Lab");
            Assert.Equal("Exact", Dept(manager, "bob@ws5", FilterType.Full));
            // bob@ws9 has no row of its own, so the user row for bob answers. carol@ws9 has
            // neither, so the PC row for ws9 answers. carol@ws7 matches nothing and gives null.
            Assert.Equal("Dev", Dept(manager, "bob@ws9", FilterType.Full));
            Assert.Equal("Lab", Dept(manager, "carol@ws9", FilterType.Full));
            Assert.Null(Dept(manager, "carol@ws7", FilterType.Full));
            // The first row for a key wins: "bob@ws5" does not replace "bob".
            Assert.Equal("Dev", Dept(manager, "bob", FilterType.User));
        }
    }
}
