using System;
using System.Text;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that returns the appropriate allow or block message for a contact, depending on wether its federated or not
    /// </summary>
    public class ContactToAllowOrBlockDomainMessageConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the contact information to the appropriate AlowOrBlockDomain message
        /// </summary>
        /// <param name="value">The contact.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The message type string; "Allow" selects the allow message, anything else the block message.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns> The appropriate message.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Contact contact = value as Contact;
            Assertion.Assert(contact != null, "Converter requires a valid contact");
            Assertion.Assert(parameter != null && parameter.GetType() == typeof(string), "Converter requires a string parameter");

            // The comparison is case sensitive: only "Allow" exactly picks the allow prompt.
            bool allow = (string)parameter == "Allow";
            string returnedmessage = string.Empty;

            if (contact.Type == ContactType.Federated)
            {
                //// UM for federated contacts
                string domainName = contact.Uri.Substring(contact.Uri.LastIndexOf("@") + 1); //// remove the "@" char
                string rscString = allow ? @"Calranex.Uc.Clients.CcClient.Client.UI.Strings.PresSub.FedAllowPrompt" : @"Calranex.Uc.Clients.CcClient.Client.UI.Strings.PresSub.FedBlockPrompt";
                // Only the federated prompts take the @DOMAIN@ replacement.
                returnedmessage = ServiceLocator.Instance.Localization.GetString(rscString).Replace("@DOMAIN@", domainName);
            }
            else
            {
                //// UM  for non-federated contacts
                string rscString = allow ? @"Calranex.Uc.Clients.CcClient.Client.UI.Strings.PresSub.AllowPrompt" : @"Calranex.Uc.Clients.CcClient.Client.UI.Strings.PresSub.BlockPrompt";
                returnedmessage = ServiceLocator.Instance.Localization.GetString(rscString);
            }

            return returnedmessage;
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
