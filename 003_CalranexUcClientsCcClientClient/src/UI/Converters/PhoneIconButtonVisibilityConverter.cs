using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter for matching the combined visibility of all available phone numbers to visibility of Phone IconButton  
    /// </summary>
    public class PhoneIconButtonVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// matches the visibility of Phone IconButton with combined visibility of all available phone numbers
        /// </summary>
        /// <param name="values">contains a posibly valid first value representign the Presence and second value being the Contact.</param>
        /// <param name="targetType">The target property</param>
        /// <param name="parameter">Any parameter</param>
        /// <param name="culture">The culture information</param>
        /// <returns>visibility of Phone IconButton</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing presence or contact hides the button rather than asserting.
            if (values == null || values[0] == null || values[1] == null
                || values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return Visibility.Hidden;
            }

            var presence = values[0] as Presence;
            Assertion.Assert(presence != null, "first value passed in must be a presence");

            var contact = values[1] as Contact;
            Assertion.Assert(contact != null, "second value passed in must be a contact");

            // Visible when either the presence reports a phone or the contact has at least one
            // number.
            return presence.HasPhone || contact.PhoneNumbers.Count > 0 ? Visibility.Visible : Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
