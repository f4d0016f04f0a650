using System;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converter that returns the display name of a contact
    /// </summary>
    public class ContactDisplayNameConverter : IValueConverter
    {
        #region IValueConverter methods implementation
        /// <summary>
        /// Anything other than a Contact gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Contact contact = value as Contact;
            return contact != null ? contact.DisplayName : null;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
