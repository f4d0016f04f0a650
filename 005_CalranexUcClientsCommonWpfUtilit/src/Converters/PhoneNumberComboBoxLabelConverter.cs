namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Contains a converter for the phone number combo box
    /// </summary>
    public class PhoneNumberComboBoxLabelConverter : IValueConverter
    {
        /// <summary>
        /// Converts the contact and parameter into a phone number label
        /// </summary>
        /// <param name="value">A Contact</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Parameter such as HomePhone, BusinessPhone, OtherPhone or MobilePhone</param>
        /// <param name="culture">Culture information</param>
        /// <returns>A space separated string for the phone number label</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Contact contact = value as Contact;
            if (contact != null)
            {
                string phoneType = parameter as string;
                // A missing phone type returns an empty string, not a partial label.
                if (!string.IsNullOrEmpty(phoneType))
                {
                    // Each phone property is dereferenced through Length, so the contact's phone
                    // properties are assumed non-null here. A type whose number is empty falls
                    // through to an empty string.
                    if (phoneType.Equals("BusinessPhone") && contact.BusinessPhone.Length > 0)
                    {
                        // The label words are fixed English text and are not taken from resources,
                        // e.g. "Business 555 1234".
                        return "Business" + " " + contact.BusinessPhone;
                    }
                    else if (phoneType.Equals("HomePhone") && contact.HomePhone.Length > 0)
                    {
                        return "Home" + " " + contact.HomePhone;
                    }
                    else if (phoneType.Equals("MobilePhone") && contact.MobilePhone.Length > 0)
                    {
                        return "Mobile" + " " + contact.MobilePhone;
                    }
                    else if (phoneType.Equals("OtherPhone") && contact.OtherPhone.Length > 0)
                    {
                        return "Other" + " " + contact.OtherPhone;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Converts back not implemented
        /// </summary>
        /// <param name="value">The value being converted</param>
        /// <param name="targetType">The target type to convert to</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>No implementation</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
