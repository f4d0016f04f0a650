/*
 * Returns the phone number a contact card button carries, chosen by the string ConverterParameter.
 * Business, Mobile, Home and Other return the matching Contact property as stored, which can be
 * null. CustomZero to CustomThree return the number at index 0 to 3 of the contact's custom phone
 * numbers, provided the list exists, the index is in range and the number is not null. Any other
 * case returns an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Contact Card Control Converter converts data to value to be displayed on screen
    /// </summary>
    class ContactButtonTagConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnString = string.Empty;

            if ((value != null) && (value != DependencyProperty.UnsetValue))
            {
                // The value must be a Contact, since contact is used below without a null check.
                Contact contact = value as Contact;

                if (parameter.Equals("Business"))
                {
                    returnString = contact.BusinessPhone;
                }
                else if (parameter.Equals("Mobile"))
                {
                    returnString = contact.MobilePhone;
                }
                else if (parameter.Equals("Home"))
                {
                    returnString = contact.HomePhone;
                }
                else if (parameter.Equals("Other"))
                {
                    returnString = contact.OtherPhone;
                }
                else if (contact.CustomPhoneNumbers != null)
                {
                    if (parameter.Equals("CustomZero"))
                    {
                        if (contact.CustomPhoneNumbers.Count > 0)
                        {
                            // A null Number leaves the empty-string default rather than returning
                            // null.
                            if (contact.CustomPhoneNumbers[0].Number != null)
                            {
                                returnString = contact.CustomPhoneNumbers[0].Number;
                            }
                        }
                    }
                    else if (parameter.Equals("CustomOne"))
                    {
                        if (contact.CustomPhoneNumbers.Count > 1)
                        {
                            if (contact.CustomPhoneNumbers[1].Number != null)
                            {
                                returnString = contact.CustomPhoneNumbers[1].Number;
                            }
                        }
                    }
                    else if (parameter.Equals("CustomTwo"))
                    {
                        if (contact.CustomPhoneNumbers.Count > 2)
                        {
                            if (contact.CustomPhoneNumbers[2].Number != null)
                            {
                                returnString = contact.CustomPhoneNumbers[2].Number;
                            }
                        }
                    }
                    else if (parameter.Equals("CustomThree"))
                    {
                        if (contact.CustomPhoneNumbers.Count > 3)
                        {
                            if (contact.CustomPhoneNumbers[3].Number != null)
                            {
                                returnString = contact.CustomPhoneNumbers[3].Number;
                            }
                        }
                    }
                }
            }

            return returnString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; writing back from the target throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
