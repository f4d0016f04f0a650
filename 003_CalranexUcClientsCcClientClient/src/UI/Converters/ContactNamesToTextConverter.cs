using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Provides methods for converting contact name into a string for TabControl.
    /// </summary>
    public class ContactNamesToTextConverter : IMultiValueConverter
    {
        #region IMultiTypeConverter Members

        /// <summary>
        /// Converts the DTOs into a string for display in TabControl.
        /// </summary>
        /// <param name="values">The list of contact in a conversation(only two-on-two converstaion).</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The formatted string.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first value is used; the others are ignored.
            Assertion.Assert(values.Length > 0, "Converter requires at least one contact");
            
            Contact contact = values[0] as Contact;

            if (contact == null)
            {
                // Returns null, not an empty string, while the first binding has no contact yet.
                return null;
            }

            return ContactDisplayNameSelector.GetDisplayName(contact);
        }

        /// <summary>
        /// Should not be called.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetTypes">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Nothing.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
