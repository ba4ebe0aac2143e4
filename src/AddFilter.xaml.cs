/*
 * Modal dialog that collects one filter definition. On load it fills the drop-down with the name
 * of each FilterType value. On OK it maps the chosen name back to the enum, copies the text box
 * and check box into the public properties, and sets DialogResult true so the caller can read them
 * after ShowDialog returns. Cancel sets DialogResult false and leaves the properties unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FileCleaner
{
    /// <summary>
    /// Interaction logic for AddFilter.xaml
    /// </summary>
    public partial class AddFilter : Window
    {
        public FilterType typeOfFilter { get; set; }
        public string filterString { get; set; }
        public bool trim { get; set; }

        public AddFilter()
        {
            InitializeComponent();
        }

        private void AddFilter_Loaded(object sender, RoutedEventArgs e)
        {
            foreach(FilterType type in Enum.GetValues(typeof(FilterType)))
            {
                this.FilterTypeDropDown.Items.Add(type.ToString());
            }

            // Preselecting the first entry keeps SelectedItem non-null, so OK_Click can call
            // ToString on it without a null check.
            this.FilterTypeDropDown.SelectedIndex = 0;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            foreach (FilterType type in Enum.GetValues(typeof(FilterType)))
            {
                // Matching by name works because the drop-down holds exactly the strings produced
                // by ToString on each enum value in the load handler.
                if(type.ToString().Equals(this.FilterTypeDropDown.SelectedItem.ToString()))
                {
                    this.typeOfFilter = type;
                    break;
                }
            }

            this.filterString = this.FilterStringValue.Text;

            // IsChecked is a nullable bool, so this comparison treats both false and null
            // (indeterminate) as no trim.
            if (this.TrimCheckBox.IsChecked == true)
            {
                this.trim = true;
            }
            else
            {
                this.trim = false;
            }

            this.DialogResult = true;
            this.Close();
        }
    }
}
