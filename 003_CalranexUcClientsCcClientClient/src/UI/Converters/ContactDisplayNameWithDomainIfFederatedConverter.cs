using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that formats a contacts display name with the domain once it is federated
    /// </summary>
    /// <example>
    /// <code lang="XML">
    /// &lt;TextBlock x:Name="DisplayNameControl" TextAlignment="Left"&gt;
    ///     &lt;TextBlock.DataContext&gt;
    ///         &lt;MultiBinding Converter="{StaticResource contactsDisplayNameWithDomainIfFederatedConverter}"&gt;
    ///             &lt;Binding Path ="SelectedContact"/&gt;
    ///         &lt;/MultiBinding&gt;
    ///     &lt;/TextBlock.DataContext&gt;
    ///     &lt;TextBlock.Text&gt;
    ///         &lt;MultiBinding Converter="{StaticResource contactsDisplayNameWithDomainIfFederatedConverter}" Mode="OneWay"&gt;
    ///             &lt;Binding Path="SelectedContact"/&gt;
    ///         &lt;/MultiBinding&gt;
    ///     &lt;/TextBlock.Text&gt;
    /// &lt;/TextBlock&gt;
    /// </code>
    /// </example>
    public class ContactDisplayNameWithDomainIfFederatedConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the contact displayname to displayname with domain if it is federated
        /// </summary>
        /// <param name="value">The contact.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns> The DisplayName with domain.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Contact contact = value as Contact;
            // A null contact fails the assertion and then throws on contact.Type below.
            Assertion.Assert(contact != null, "Converter requires a valid contact");

            string displayName = ContactDisplayNameSelector.GetDisplayName(contact);
            // A name that equals the URI, in any case, gets no domain suffix because the domain is
            // already shown.
            if (contact.Type == ContactType.Federated && !displayName.Equals(contact.Uri, StringComparison.InvariantCultureIgnoreCase))
            {
                string domainName = contact.Uri.Substring(contact.Uri.LastIndexOf("@"));
                // The localized template sets where the name and domain appear, so word order can
                // vary by language.
                displayName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Strings.Contacts.NameWithDomain")
                                .Replace("@NAME@", displayName)
                                .Replace("@DOMAIN@", domainName);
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
