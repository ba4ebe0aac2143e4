using Xunit;

namespace FileCleaner.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Each type is tried on a line with edge spaces, with trim on and off; trimming applies to
        /// the line only, and the comparison is case-sensitive.
        /// </summary>
        [Theory]
        [InlineData(FilterType.StartsWith, "abc", true, false)]
        [InlineData(FilterType.EndsWith, "xyz", true, false)]
        [InlineData(FilterType.Equals, "abc xyz", true, false)]
        [InlineData(FilterType.DoesNotEqual, "abc xyz", false, true)]
        [InlineData(FilterType.Contains, "c x", true, true)]
        public void MatchesEachTypeWithAndWithoutTrim(FilterType type, string filterString,
            bool matchesTrimmed, bool matchesUntrimmed)
        {
            Filter filter = new Filter();
            filter.typeOfFilter = type;
            filter.filterString = filterString;

            filter.trim = true;
            Assert.Equal(matchesTrimmed, filter.matches("  abc xyz  "));
            // Case differs: only DoesNotEqual matches.
            Assert.Equal(type == FilterType.DoesNotEqual, filter.matches("  ABC XYZ  "));

            filter.trim = false;
            Assert.Equal(matchesUntrimmed, filter.matches("  abc xyz  "));
        }
    }
}
