/*
 * Reads and writes filter lists as plain text and applies them to a text file line by line. Each
 * filter is stored as three consecutive lines: the FilterType name, the filter string, and the
 * trim flag as True or False. SaveFilters writes this layout and LoadFilterFile reads it back.
 * CleanFile copies each source line to the destination unless some filter matches it, so the
 * filters act as removal rules joined by OR.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FileCleaner
{

    /// <summary>
    /// These member names are the saved text for a filter's type and the labels in the add-filter
    /// drop-down, so renaming one makes files saved under the old name fail to load.
    /// </summary>
    public enum FilterType { StartsWith, EndsWith, Equals, DoesNotEqual, Contains }

    internal static class Cleaner
    {

        public static List<Filter> LoadFilterFile(String filepath)
        {
            StreamReader reader = null;
            List<Filter> filters = new List<Filter>();

            try
            {
                reader = new StreamReader(filepath);

                String temp;

                // Each pass consumes three lines; for example the lines Contains, temp, True
                // produce one Filter of type Contains with string temp and trimming on.
                while ((temp = reader.ReadLine()) != null)
                {
                    Filter filter = new Filter();
                    // A blank type line ends the load early and any records after it are ignored;
                    // a blank filter string is still accepted because only the type line is
                    // checked here.
                    if (temp.Equals(String.Empty))
                    {
                        break;
                    }
                    bool isEnumFound = false;
                    foreach (FilterType type in Enum.GetValues(typeof(FilterType)))
                    {
                        if (type.ToString().Equals(temp))
                        {
                            filter.typeOfFilter = type;
                            isEnumFound = true;
                            break;
                        }
                    }
                    if (!isEnumFound)
                    {
                        throw new Exception("File is corrupt: Invalid filter type found.");
                    }

                    // Reaching end of file after a type line but before its filter string means
                    // the record is truncated.
                    if ((temp = reader.ReadLine()) == null)
                    {
                        throw new Exception("File is corrupt: Unable to load filter string.");
                    }

                    filter.filterString = temp;

                    if ((temp = reader.ReadLine()) == null)
                    {
                        throw new Exception("File is corrupt: Unable to load trim option.");
                    }

                    bool trimOption;
                    // Boolean.TryParse accepts True and False without regard to case, which
                    // matches what bool.ToString writes in SaveFilters.
                    if (!Boolean.TryParse(temp, out trimOption))
                    {
                        throw new Exception("File is corrupt: Unable to load trim option.");
                    }
                    filter.trim = trimOption;

                    filters.Add(filter);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {  //Close the file handle.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return filters;
        }

        public static void SaveFilters(List<Filter> filters, String filename)
        {
            StreamWriter writer = null;
            try
            {
                // Constructing a StreamWriter from a path creates or overwrites the file, so
                // saving replaces any earlier contents rather than appending.
                writer = new StreamWriter(filename);

                foreach (Filter filter in filters)
                {
                    writer.WriteLine(filter.typeOfFilter.ToString());
                    writer.WriteLine(filter.filterString);
                    writer.WriteLine(filter.trim.ToString());
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {  //Close the file handle.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public static void CleanFile(List<Filter> filters, String source, String dest)
        {
            StreamReader reader = null;
            StreamWriter writer = null;
            try
            {
                reader = new StreamReader(source);
                // The source is opened first, so a missing source file throws before the
                // destination is created or truncated.
                writer = new StreamWriter(dest);

                String temp;
                while ((temp = reader.ReadLine()) != null)
                {
                    bool append = true;
                    // The first matching filter drops the line; with filters StartsWith # and
                    // Contains debug, the line "# debug" is dropped by the first and never tested
                    // against the second.
                    foreach (Filter filter in filters)
                    {
                        if (filter.matches(temp))
                        {
                            append = false;
                            break;
                        }
                    }
                    if (append)
                    {
                        // Lines are rewritten with WriteLine, so the output uses the platform
                        // newline whatever line endings the source had.
                        writer.WriteLine(temp);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {  //Close the file handle.
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
