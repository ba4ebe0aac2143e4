/*
 * Tests for Cleaner covering filtering a file, a save-and-load round trip of filters, and how
 * filter files are parsed. WriteTempFile puts text into a new temporary file, and NewFilter sets
 * all three Filter fields so each case states its type, string and trim. Each test then calls one
 * Cleaner method and checks either the file it wrote or the list and exception it returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FileCleaner.Tests
{
    public class CleanerTests
    {
        private static String WriteTempFile(String content)
        {
            String path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        private static Filter NewFilter(FilterType type, String filterString, Boolean trim)
        {
            Filter filter = new Filter();
            filter.typeOfFilter = type;
            filter.filterString = filterString;
            filter.trim = trim;
            return filter;
        }

        [Fact]
        public void CleanFileDropsLinesThatAnyFilterMatchesAndOverwritesTheOutput()
        {
            String source = WriteTempFile("# comment\nkeep one\n  debug: x\nkeep two\n");
            // The output file starts with five lines, so getting exactly two back shows CleanFile
            // overwrites it rather than appending.
            String dest = WriteTempFile("old line 1\nold line 2\nold line 3\nold line 4\nold line 5\n");
            List<Filter> filters = new List<Filter>();
            filters.Add(NewFilter(FilterType.StartsWith, "#", true));
            // Trace: "# comment" matches StartsWith "#", "  debug: x" matches Contains "debug"
            // without trimming, and only the two "keep" lines are left.
            filters.Add(NewFilter(FilterType.Contains, "debug", false));

            Cleaner.CleanFile(filters, source, dest);

            Assert.Equal(new[] { "keep one", "keep two" }, File.ReadAllLines(dest));
        }

        [Fact]
        public void SavedFiltersLoadBackAsTheSameList()
        {
            String path = Path.GetTempFileName();
            List<Filter> filters = new List<Filter>();
            // The leading and trailing spaces must survive saving for the ToString texts to match
            // after loading.
            filters.Add(NewFilter(FilterType.DoesNotEqual, " spaced ", false));
            filters.Add(NewFilter(FilterType.EndsWith, ";", true));

            Cleaner.SaveFilters(filters, path);
            List<Filter> loaded = Cleaner.LoadFilterFile(path);

            Assert.Equal(filters.ConvertAll(f => f.ToString()), loaded.ConvertAll(f => f.ToString()));
        }

        /// <summary>
        /// Each record is three lines (type, string, trim), so each case breaks one field; type
        /// names are case-sensitive.
        /// </summary>
        [Theory]
        [InlineData("Bogus\nx\nTrue\n", "File is corrupt: Invalid filter type found.")]
        [InlineData("startsWith\nx\nTrue\n", "File is corrupt: Invalid filter type found.")]
        [InlineData("Equals\n", "File is corrupt: Unable to load filter string.")]
        [InlineData("Equals\nx\n", "File is corrupt: Unable to load trim option.")]
        [InlineData("Equals\nx\nyes\n", "File is corrupt: Unable to load trim option.")]
        public void LoadFilterFileRejectsACorruptRecord(String content, String message)
        {
            // Assert.Throws<Exception> needs exactly Exception, not a subclass.
            Exception e = Assert.Throws<Exception>(() => Cleaner.LoadFilterFile(WriteTempFile(content)));
            Assert.Equal(message, e.Message);
        }

        [Fact]
        public void LoadFilterFileStopsAtAnEmptyTypeLine()
        {
            // The empty line after the first record ends loading, so "Bogus" is never parsed and
            // nothing is thrown.
            List<Filter> loaded = Cleaner.LoadFilterFile(WriteTempFile("Contains\nx\nFalse\n\nBogus\n"));

            Assert.Equal("Contains - x - Trim? False", Assert.Single(loaded).ToString());
        }
    }
}
