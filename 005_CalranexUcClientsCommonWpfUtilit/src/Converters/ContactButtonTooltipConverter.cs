/*
 * Builds the tool tip for a contact card's communication buttons from a localized template and the
 * bound value, such as a number or address. The converter parameter picks the button kind.
 * Business, Mobile, Home and Other fill a "$1" placeholder with the value, while IM and Email
 * append the value after a space. An empty or non-string value gives the same templates with the
 * placeholder removed and nothing appended. Resource failures are logged and fall back to the raw
 * value, and null or unset input yields an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ContactButtonTooltipConverter : IValueConverter
    {
        /// <summary>
        /// Class-wide logger used only to record resource failures in Convert.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(typeof(ContactButtonTooltipConverter));
        
        #region IValueConverter methods implementation

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts empty, so null or unset input, or a parameter matching none of the six kinds,
            // returns an empty string.
            String tooltip = String.Empty;
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A non-string value becomes null here and takes the empty-value branch below.
                string stringValue = value as string;
                if (!String.IsNullOrEmpty(stringValue))
                {
                    try
                    {
                        // If a template key is absent, TryFindResource returns null and ToString
                        // throws NullReferenceException, which the catch turns into the raw value.
                        // For example, a template "Call $1" with value "555" becomes "Call 555".
                        if (parameter.Equals("Business"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.BusinessButton.Tooltip").ToString().
                                Replace("$1", stringValue);
                        }
                        else if (parameter.Equals("Mobile"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.MobileButton.Tooltip").ToString().
                                Replace("$1", stringValue);
                        }
                        else if (parameter.Equals("Home"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.HomeButton.Tooltip").ToString().
                                Replace("$1", stringValue);
                        }
                        else if (parameter.Equals("Other"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.OtherButton.Tooltip").ToString().
                                Replace("$1", stringValue);
                        }
                        else if (parameter.Equals("IM"))
                        {
                            // The direct cast throws InvalidCastException for a non-string
                            // resource. A missing resource casts to null, and the concatenation
                            // still yields a space followed by the value.
                            tooltip = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.IMButton.Tooltip") + " " + stringValue;
                        }
                        else if (parameter.Equals("Email"))
                        {
                            tooltip = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.EmailButton.Tooltip") + " " + stringValue;
                        }
                    }
                    catch (NullReferenceException)
                    {
                        log.Error("Could not find resource.");
                        // Falling back to the bound value keeps the button showing its number or
                        // address when the localized text cannot be used.
                        tooltip = stringValue;
                    }
                    catch (InvalidCastException)
                    {
                        log.Error("Could not cast resource to string.");
                        tooltip = stringValue;
                    }
                }
                else
                {
                    try
                    {
                        // The same lookups as above, with the placeholder replaced by nothing.
                        if (parameter.Equals("Business"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.BusinessButton.Tooltip").ToString().
                                Replace("$1", String.Empty);
                        }
                        else if (parameter.Equals("Mobile"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.MobileButton.Tooltip").ToString().
                                Replace("$1", String.Empty);
                        }
                        else if (parameter.Equals("Home"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.HomeButton.Tooltip").ToString().
                                Replace("$1", String.Empty);
                        }
                        else if (parameter.Equals("Other"))
                        {
                            tooltip =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.OtherButton.Tooltip").ToString().
                                Replace("$1", String.Empty);
                        }
                        else if (parameter.Equals("IM"))
                        {
                            // With no value to append, the resource is used as is, so a missing
                            // resource makes the tool tip null.
                            tooltip = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.IMButton.Tooltip");
                        }
                        else if (parameter.Equals("Email"))
                        {
                            tooltip = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ContactCardControl.EmailButton.Tooltip");
                        }
                    }
                    catch (NullReferenceException)
                    {
                        log.Error("Could not find resource.");
                        // stringValue is null or empty here, so a failed lookup leaves the tool
                        // tip null or empty.
                        tooltip = stringValue;
                    }
                    catch (InvalidCastException)
                    {
                        log.Error("Could not cast resource to string.");
                        tooltip = stringValue;
                    }
                }
            }

            return tooltip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
