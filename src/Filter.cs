/*
 * One removal rule: a comparison type, the text to compare with, and whether to trim the line
 * first; matches applies it to a single line and CleanFile drops any line for which it returns
 * true.
 */
using System;

namespace FileCleaner
{
    internal class Filter
    {
        public FilterType typeOfFilter { get; set; }

        public String filterString { get; set; }

        public Boolean trim { get; set; }

        public Filter()
        {
            // These defaults make an Equals filter on an empty string with trimming, which matches
            // blank or whitespace-only lines.
            typeOfFilter = FilterType.Equals;
            filterString = "";
            trim = true;
        }

        public Boolean matches(String test)
        {
            Boolean result = false;

            String operand1 = test;
            // Only the tested line is trimmed, never filterString; with trimming on, "  foo "
            // becomes "foo", so StartsWith "foo" and Equals "foo" both match.
            if (this.trim)
            {
                operand1 = operand1.Trim();
            }
            switch (typeOfFilter)
            {
                case FilterType.StartsWith:
                    result = operand1.StartsWith(filterString);
                    break;
                case FilterType.EndsWith:
                    result = operand1.EndsWith(filterString);
                    break;
                case FilterType.Equals:
                    result = operand1.Equals(filterString);
                    break;
                // DoesNotEqual matches every line except an exact match, so in CleanFile it
                // removes all lines but those equal to filterString.
                case FilterType.DoesNotEqual:
                    result = !operand1.Equals(filterString);
                    break;
                case FilterType.Contains:
                    result = operand1.Contains(filterString);
                    break;
                default:
                    // Only reachable for an integer cast to FilterType outside its five named
                    // values.
                    throw new Exception("Unknown filter type: " + typeOfFilter.ToString());
            }

            return result;
        }

        public override String ToString()
        {
            return typeOfFilter.ToString() + " - " + filterString + " - Trim? " + trim.ToString();
        }
    }
}
