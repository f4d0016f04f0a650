using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Checks a sort menu item when the current list order matches the item named by the converter
    /// parameter.
    /// </summary>
    public class ContactListSortIsCheckedMenuConverter : IValueConverter
    {
        /// <summary>
        /// Converts the menu item to a boolean
        /// </summary>
        /// <param name="value">Contact List Order</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>True or FALSE is menu item has been selected</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool shouldbeChecked = false;

            // Parameter has a string associated with it, that way it can be differentiated from other instances of this converter
            string shouldbeCheckedParameter = (string)parameter; 

            if (!string.IsNullOrEmpty(shouldbeCheckedParameter) && (value != null) && (value != DependencyProperty.UnsetValue))
            {
                ContactListOrder listOrder = (ContactListOrder)value;

                // Only the "SortByName" and "SortByStatus" parameters can ever produce a checked
                // item.
                if (("SortByName".Equals(shouldbeCheckedParameter) && listOrder == ContactListOrder.OrderByName)
                          || ("SortByStatus".Equals(shouldbeCheckedParameter) && listOrder == ContactListOrder.OrderByPresence))
                {
                    shouldbeChecked = true;
                }
            }

            return shouldbeChecked;
        }

        /// <summary>
        /// This is not supported so will always throw a NotSupportedException;
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
