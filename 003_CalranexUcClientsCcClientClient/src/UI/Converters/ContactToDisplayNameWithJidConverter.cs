using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that displays the contact displayname with jid, if it differs from the jid
    /// </summary>
    public class ContactToDisplayNameWithJidConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the contact displayname to displayname with jid
        /// </summary>
        /// <param name="value">The contact.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns> The DisplayName with jid.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Contact contact = value as Contact;
            Assertion.Assert(contact != null, "Converter requires a valid contact");

            string displayName = ContactDisplayNameSelector.GetDisplayName(contact);
            // Skips the suffix when the name already equals the URI, ignoring case, to avoid
            // showing "x (x)".
            if (!displayName.Equals(contact.Uri, StringComparison.InvariantCultureIgnoreCase))
            {
                // Reuses the NameWithDomain template but fills @DOMAIN@ with the whole URI, not
                // just the domain part.
                displayName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Strings.Contacts.NameWithDomain")
                                .Replace("@NAME@", displayName)
                                .Replace("@DOMAIN@", contact.Uri);
            }

            return displayName;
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
        #endregion
    }
}
