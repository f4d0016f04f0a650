using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Reports whether the bound contact's default number matches the phone type named by the
    /// parameter.
    /// </summary>
    public class PhoneNumberIsDefaultConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the supplied phone number's type into a boolean if the phone number is the default for
        /// advanced presence-enabled contacts. Returns false for basic presence data sources.
        /// </summary>
        /// <param name="value">The phone number</param>
        /// <param name="targetType">NOT USED</param>
        /// <param name="parameter">The phone type string</param>
        /// <param name="culture">NOT USED</param>
        /// <returns>True if the phone number supplied is the user's default number</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //nulls are false, it's never going to happen and it shouldn't keep things from rendering
            if (value == null || value == DependencyProperty.UnsetValue || !ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence)
            {
                // This is checked first, so without advanced presence the result is false even for
                // a valid contact.
                return false;
            }

            Contact contact = value as Contact;
            //need to know if the phone is the default phone
            if (contact != null && contact.DefaultPhoneNumber != null && contact.DefaultPhoneNumber.Number != null && contact.DefaultPhoneNumber.Number.Length > 0)
            {
                // The Work type matches the parameter "Business", not "Work". A null parameter
                // throws NullReferenceException once a default number exists.
                if (contact.DefaultPhoneNumber.Type == PhoneType.BUSINESS && parameter.Equals("Business"))
                {
                    return true;
                }
                else if (contact.DefaultPhoneNumber.Type == PhoneType.MOBILE && parameter.Equals("Mobile"))
                {
                    return true;
                }
                else if (contact.DefaultPhoneNumber.Type == PhoneType.HOME && parameter.Equals("Home"))
                {
                    return true;
                }
                else if (contact.DefaultPhoneNumber.Type == PhoneType.OTHER && parameter.Equals("Other"))
                {
                    return true;
                }
                else if (contact.DefaultPhoneNumber.Type == PhoneType.Custom)
                {
                    // customTracker is the position in CustomPhoneNumbers. Only positions 0 to 3
                    // map to the parameters CustomZero to CustomThree, so a default at position 4
                    // or beyond gives false.
                    int customTracker = 0;
                    foreach (PhoneNumber number in contact.CustomPhoneNumbers)
                    {
                        // The cast to object forces the virtual Equals call, so PhoneNumber's own
                        // Equals override, if it has one, decides the match.
                        if (((object)number).Equals(contact.DefaultPhoneNumber))
                        {
                            if (customTracker == 0 && parameter.Equals("CustomZero"))
                            {
                                return true;
                            }
                            else if (customTracker == 1 && parameter.Equals("CustomOne"))
                            {
                                return true;
                            }
                            else if (customTracker == 2 && parameter.Equals("CustomTwo"))
                            {
                                return true;
                            }
                            else if (customTracker == 3 && parameter.Equals("CustomThree"))
                            {
                                return true;
                            }
                        }
                        customTracker++;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Reached when the custom list contains no match at positions 0 to 3 for the
            // parameter.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
