using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// This class implements converter class for groupListComboboxToVisibility.
    /// this class converts the selected combo box item to a visibility string.
    /// </summary>
    public class GroupListComboBoxToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Called to convert the selected item into a visibility string.
        /// </summary>
        /// <param name="value">The selected item of the group list combo box.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">This converter takes no parameter.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>"Visible" when the item is a ComboBoxItem; otherwise "Collapsed".</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The exact-type check excludes subclasses of ComboBoxItem and bound data items.
            if (value == null || value.GetType() != typeof(ComboBoxItem))
            {
                // Returns strings, which WPF converts to Visibility on the target property.
                return "Collapsed";
            }

            return "Visible";           
        }

        /// <summary>
        /// Not implemented, not needed.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
