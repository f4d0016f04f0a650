using System;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that returns a string with the title and the company for a specified contract.
    /// </summary>
    public class ContactToTitleWithCompanyConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the contact information to title with company.
        /// </summary>
        /// <param name="value">The contact.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>title with company.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Contact contact = value as Contact;
            Assertion.Assert(contact != null, "Converter requires a valid contact");
            
            string displayName = string.Empty;
            // Both the title and the company must be present; when either is missing the result is
            // empty, not a partial string.
            if (!string.IsNullOrEmpty(contact.Title) && !string.IsNullOrEmpty(contact.CompanyName))
            {
                displayName = ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Strings.Contacts.TitleWithCompany",
                                                                                        new string[] { "@TITLE@", "@COMPANY@" },
                                                                                        new string[] { contact.Title, contact.CompanyName });                                                                        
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
