/*
 * Builds the tooltip text for one of up to four custom phone buttons on a contact card. The bound
 * value is the contact's read-only collection of custom phone numbers. The parameter CustomZero to
 * CustomThree selects index 0 to 3, and GetToolTipText turns that entry into text. The result is
 * an empty string in several cases: the value is null, unset or not that collection type; the
 * parameter names no slot; the index is past the end; or the entry is null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Collections.ObjectModel;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converts the text to be used for the tool tip of a Phone button
    /// </summary>
    public class ContactButtonCustomPhoneNumberTooltipConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnString = string.Empty;

            if ((value != null) && (value != DependencyProperty.UnsetValue))
            {
                ReadOnlyObservableCollection<PhoneNumber> customPhones = value as ReadOnlyObservableCollection<PhoneNumber>;

                if (customPhones != null)
                {
                    // Each slot checks the count before indexing. A collection of two numbers
                    // gives text for CustomZero and CustomOne and an empty string for CustomTwo
                    // and CustomThree.
                    if (parameter.Equals("CustomZero"))
                    {
                        if (customPhones.Count > 0)
                        {
                            if (customPhones[0] != null)
                            {
                                returnString = GetToolTipText(customPhones[0]);
                            }
                        }
                    }
                    else if (parameter.Equals("CustomOne"))
                    {
                        if (customPhones.Count > 1)
                        {
                            if (customPhones[1] != null)
                            {
                                returnString = GetToolTipText(customPhones[1]);
                            }
                        }
                    }
                    else if (parameter.Equals("CustomTwo"))
                    {
                        if (customPhones.Count > 2)
                        {
                            if (customPhones[2] != null)
                            {
                                returnString = GetToolTipText(customPhones[2]);
                            }
                        }
                    }
                    else if (parameter.Equals("CustomThree"))
                    {
                        if (customPhones.Count > 3)
                        {
                            if (customPhones[3] != null)
                            {
                                returnString = GetToolTipText(customPhones[3]);
                            }
                        }
                    }
                }
            }

            return returnString;
        }

        /// <summary>
        /// The labels Work2, Mobile2, Home2 and Other2 select a localized template in which every
        /// "$1" is replaced by the number. For example, label "Mobile2" with number "123" turns a
        /// template "Mobile: $1" into "Mobile: 123". Any other label, matched case-sensitively, is
        /// returned as the tooltip itself without the number.
        /// </summary>
        public static string GetToolTipText(PhoneNumber customPhoneNumber)
        {
            string toolTipValue = string.Empty;

            switch (customPhoneNumber.Label)
            {
                case "Work2":
                    // ToString is called directly on the lookup result, so each template resource
                    // must be defined.
                    toolTipValue = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.Work2Button.Tooltip").ToString()).Replace("$1", customPhoneNumber.Number);
                    break;
                case "Mobile2":
                    toolTipValue = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.Mobile2Button.Tooltip").ToString()).Replace("$1", customPhoneNumber.Number);
                    break;
                case "Home2":
                    toolTipValue = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.Home2Button.Tooltip").ToString()).Replace("$1", customPhoneNumber.Number);
                    break;
                case "Other2":
                    toolTipValue = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.Other2Button.Tooltip").ToString()).Replace("$1", customPhoneNumber.Number);
                    break;
                default:
                    toolTipValue = customPhoneNumber.Label;
                    break;
            }

            return toolTipValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; writing back from the target throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
