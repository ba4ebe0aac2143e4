/*
 * Display-only row in the filter list: the three setters write text into the row's controls, and
 * CleanerWindow creates one per Filter; the row keeps no reference to the Filter it shows.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FileCleaner
{
    /// <summary>
    /// Interaction logic for FilterListItem.xaml
    /// </summary>
    public partial class FilterListItem : UserControl
    {
        public FilterListItem()
        {
            InitializeComponent();
        }

        public void SetFilterType(String value)
        {
            FilterTypeValue.Content = value;
        }

        public void SetFilterString(String value)
        {
            FilterStringValue.Content = value;
        }

        public void SetTrim(Boolean enabled)
        {
            // The flag is shown as the text True or False, the same form used in saved filter
            // files.
            TrimValue.Content = enabled.ToString();
        }
    }
}
