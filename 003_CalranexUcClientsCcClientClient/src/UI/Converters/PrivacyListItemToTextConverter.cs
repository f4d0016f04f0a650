/*
 * Produces the display text for a PrivacyListItem: a domain item shows its Domain string, a
 * contact item shows the text from ContactDisplayNameWithDomainIfFederatedConverter, and any other
 * item type gives an empty string; conversion back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts a PrivacyListItem into a string to display as the name of the item
    /// </summary>
    public class PrivacyListItemToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var privacyListItem = value as PrivacyListItem;
            Assertion.Assert(privacyListItem != null, "Converter requires a valid PrivacyListItem");

            // Stays empty for item types other than Domain and Contact.
            var displayName = string.Empty;
            if (privacyListItem.Type == PrivacyListItem.PrivacyItemType.Domain)
            {
                displayName = privacyListItem.Domain;
            }
            else if (privacyListItem.Type == PrivacyListItem.PrivacyItemType.Contact)
            {
                Assertion.Assert(privacyListItem.Contact != null, "PrivacyListItem of type Contact must have a contact object");
                // A fresh converter instance is used on each call with null targetType and
                // parameter; the as-cast yields null if it returns a non-string.
                displayName = new ContactDisplayNameWithDomainIfFederatedConverter().Convert(privacyListItem.Contact, null, null, culture) as string;
            }

            return displayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
