/*
 * Checks how TargetPages.SetTargetPages parses page text against a page count of 5. One-based
 * pages and ranges become zero-based indexes in order of first appearance, with duplicates and
 * empty items dropped. Bad text or a page past the count returns an error code and keeps the pages
 * set earlier.
 */
using Xunit;

namespace GarroRen.Tests
{
    public class TargetPagesTests
    {
        [Fact]
        public void PagesAndRangesBecomeZeroBasedIndexesWithoutDuplicates()
        {
            var target = new TargetPages();
            // "3,1-3,,5": 3 gives 2, 1-3 adds 0 and 1 (2 is already there), the empty item is
            // skipped, and 5 gives 4.
            Assert.Equal(SetTargetPagesResult.OK, target.SetTargetPages("3,1-3,,5", 5));
            Assert.Equal(TargetPage.Specified, target.TargetPage);
            Assert.Equal(new[] { 2, 0, 1, 4 }, target.SpecifiedPages);
        }

        [Theory]
        [InlineData("6", "InvalidPage")]
        [InlineData("4-6", "InvalidPage")]
        [InlineData("a", "InvalidFormat")]
        [InlineData("3-3", "InvalidFormat")]
        [InlineData("1-2-3", "InvalidFormat")]
        public void BadTextOrAPageOutOfRangeIsRefusedAndKeepsTheEarlierPages(string text, string expected)
        {
            var target = new TargetPages();
            target.SetTargetPages("2", 5);
            Assert.Equal(expected, target.SetTargetPages(text, 5).ToString());
            Assert.Equal(new[] { 1 }, target.SpecifiedPages);
        }
    }
}
