/*
 * Main window that keeps the working filter list in memory, shows it in a list box, and drives
 * loading, saving and running the cleaner. The filters field is the source of truth: Add appends
 * to it and to the list box in step, while Delete, Clear All and Load change the field and then
 * rebuild the list box from it, so list box positions line up with list indexes. Clean checks that
 * filters and an input path exist, supplies a default output path if asked, then hands everything
 * to Cleaner.CleanFile and reports success or the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;

namespace FileCleaner
{
    /// <summary>
    /// Interaction logic for CleanerWindow.xaml
    /// </summary>
    public partial class CleanerWindow : Window
    {
        /// <summary>
        /// Appended after a dot to the input path to form the default output path, so log.txt
        /// becomes log.txt.cleaned.
        /// </summary>
        private const String DEFAULT_OUTPUT_FILE_EXT = "cleaned";
        /// <summary>
        /// Passed to the save dialog as its default extension, matching the *.filters pattern that
        /// both filter-file dialogs show.
        /// </summary>
        private const String DEFAULT_FILTER_FILE_EXT = "filters";

        /// <summary>
        /// Each entry lines up by index with one item in FilterList, which Delete_Click relies on
        /// when it removes by SelectedIndex.
        /// </summary>
        private List<Filter> filters;

        public CleanerWindow()
        {
            InitializeComponent();


            filters = new List<Filter>();
        }

        /// <summary>
        /// Regenerates every list item from filters so the list box matches the field after a
        /// removal, a clear or a reload, and leaves nothing selected so Delete does nothing until
        /// the user picks a row again.
        /// </summary>
        private void BuildFilterList()
        {
            this.FilterList.Items.Clear();
            this.FilterList.SelectedIndex = -1;

            foreach (Filter filter in filters)
            {
                FilterListItem item = new FilterListItem();
                item.SetFilterType(filter.typeOfFilter.ToString());
                item.SetFilterString(filter.filterString);
                item.SetTrim(filter.trim);

                this.FilterList.Items.Add(item);
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            AddFilter dlg = new AddFilter();
            // ShowDialog blocks until the dialog closes; the dialog's properties are only filled
            // in when OK_Click has set DialogResult to true.
            dlg.ShowDialog();

            if (dlg.DialogResult.HasValue && dlg.DialogResult.Value == true)
            {
                Filter newFilter = new Filter();
                newFilter.typeOfFilter = dlg.typeOfFilter;
                newFilter.filterString = dlg.filterString;
                newFilter.trim = dlg.trim;

                // The filter and its list item are appended together, which keeps their indexes
                // aligned without a full rebuild.
                filters.Add(newFilter);

                FilterListItem item = new FilterListItem();
                item.SetFilterType(newFilter.typeOfFilter.ToString());
                item.SetFilterString(newFilter.filterString);
                item.SetTrim(newFilter.trim);

                this.FilterList.Items.Add(item);
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, so the removal is skipped instead of
            // calling RemoveAt with -1.
            if (this.FilterList.SelectedIndex > -1)
            {
                filters.RemoveAt(this.FilterList.SelectedIndex);
                BuildFilterList();
            }
        }

        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Clear the entire list?", "Clear List?", MessageBoxButton.YesNo, MessageBoxImage.Question)
                == MessageBoxResult.Yes)
            {
                filters.Clear();
                BuildFilterList();
            }
        }

        private void Load_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Filter Files (.filters)|*.filters";

            Nullable<bool> result = dlg.ShowDialog();

            if (result.HasValue && result.Value == true)
            {
                try
                {
                    // The field is replaced only after the whole file parses; on any exception the
                    // old filters and list box stay as they were, and a loaded file replaces the
                    // list rather than merging with it.
                    this.filters = Cleaner.LoadFilterFile(dlg.FileName);
                    BuildFilterList();
                }
                catch (Exception e1)
                {
                    MessageBox.Show("Unable to open file.  Error: " + e1.Message, "Unable to Open File", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                }
            }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "My Filters"; // Default file name
            dlg.DefaultExt = DEFAULT_FILTER_FILE_EXT; // Default file extension
            dlg.Filter = "Filter Files (.filters)|*.filters"; // Filter files by extension

            Nullable<bool> result = dlg.ShowDialog();

            if (result.HasValue && result.Value == true)
            {
                try
                {
                    // An empty list is saved as an empty file, which LoadFilterFile reads back as
                    // an empty list.
                    Cleaner.SaveFilters(this.filters, dlg.FileName);
                    MessageBox.Show("Filters successfully saved to " + dlg.FileName + "!", "Filters Saved", MessageBoxButton.OK,
                        MessageBoxImage.Asterisk);
                }
                catch (Exception e1)
                {
                    MessageBox.Show("Unable to save file.  Error: " + e1.Message, "Unable to Open File", MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                }
            }

        }

        private void InputFileBrowser_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "All Files (*.*)|*.*";

            Nullable<bool> result = dlg.ShowDialog();

            if (result.HasValue && result.Value == true)
            {
                this.InputFilePath.Text = dlg.FileName;
                // The default output path is filled in only when the box is empty, so an output
                // path the user already chose survives a change of input file.
                if (this.OutputFilePath.Text.Equals(String.Empty))
                {
                    this.OutputFilePath.Text = dlg.FileName + "." + DEFAULT_OUTPUT_FILE_EXT;
                }
            }
        }

        private void OutputFileBrowser_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = "All Files (*.*)|*.*";

            Nullable<bool> result = dlg.ShowDialog();

            if (result.HasValue && result.Value == true)
            {
                this.OutputFilePath.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Checks run in order (filters, input path, output path), and each failing check shows a
        /// message and returns before any file is opened.
        /// </summary>
        private void Clean_Click(object sender, RoutedEventArgs e)
        {
            if (this.filters.Count == 0)
            {
                MessageBox.Show("No filters have been specified.  Click the Add button to create a new filter.", "No Filters Exists",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (this.InputFilePath.Text.Equals(String.Empty))
            {
                MessageBox.Show("No input file has been selected.", "No Input File Specified", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (this.OutputFilePath.Text.Equals(String.Empty))
            {
                MessageBoxResult input =  MessageBox.Show("No output file has been selected.  Use default name and continue?", 
                    "No Output File Specified", 
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (input.Equals(MessageBoxResult.Yes))
                {
                    // Declining the default cancels the clean; accepting writes the derived path
                    // into the box so the user can see where the output went.
                    this.OutputFilePath.Text = this.InputFilePath.Text + "." + DEFAULT_OUTPUT_FILE_EXT;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // Paths come straight from the text boxes, so typed paths work as well as browsed
                // ones; any read, write or filter exception is shown as a message instead of
                // escaping the handler.
                Cleaner.CleanFile(this.filters, this.InputFilePath.Text, this.OutputFilePath.Text);
                MessageBox.Show("File successfully cleaned!", "File Cleaned", MessageBoxButton.OK);
            }
            catch (Exception e1)
            {
                MessageBox.Show("Unable to clean file.  Error: " + e1.Message, "Unable to Clean File",
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder about = new StringBuilder();
            about.Append("File Cleaner").Append(Environment.NewLine);
            about.Append(Properties.Resources.Version).Append(" - ").Append(Properties.Resources.ReleaseDate).Append(Environment.NewLine);
            about.Append(Environment.NewLine);
            about.Append(Properties.Resources.Copyright).Append(Environment.NewLine);
            about.Append(Properties.Resources.WebSiteURL).Append(Environment.NewLine);
            about.Append(Environment.NewLine);
            about.Append("Icons from the nuoveXT Icon Theme: http://nuovext.pwsp.net/").Append(Environment.NewLine);
            about.Append(Environment.NewLine);
            about.Append("By using this program, you are bound by the Terms and Agreements outlined when you installed this program.");

            MessageBox.Show(about.ToString(), "About File Cleaner", MessageBoxButton.OK);
        }

        private void Website_Click(object sender, RoutedEventArgs e)
        {
            GoToWebsite(Properties.Resources.WebSiteURL);
        }

        private void GoToWebsite(String url)
        {
            Process pro = new Process();

            // Nothing waits on or reacts to the started process, so no Exited event is needed.
            pro.EnableRaisingEvents = false;
            pro.StartInfo.FileName = url;
            pro.Start();
        }
    }
}
