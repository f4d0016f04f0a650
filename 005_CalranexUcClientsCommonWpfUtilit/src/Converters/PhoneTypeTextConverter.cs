namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Converts the type of a phone to a nicely formatted text, that should be displayed
    /// </summary>
    public class PhoneTypeTextConverter : IValueConverter
    {
        /// <summary>
        /// Get the text representing the type of phone that should be shown
        /// </summary>
        /// <param name="value">The Phone Number</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>Text representing the phone type that should be shown</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The Unknown text is the default for null input and for any phone type not listed
            // below.
            string phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Unknown") as string;
            
            PhoneNumber phoneNumber = value as PhoneNumber;
            if (phoneNumber != null)
            {
                switch (phoneNumber.Type)
                {
                    case PhoneType.BUSINESS:
                        phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Business") as string;
                        break;

                    case PhoneType.HOME:
                        phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Home") as string;
                        break;

                    case PhoneType.MOBILE:
                        phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Mobile") as string;
                        break;

                    case PhoneType.OTHER:
                        phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Other") as string;
                        break;

                    // Custom numbers with one of these four known labels map to localized
                    // custom-phone texts from the contact editor resources; any other label is
                    // shown as it is.
                    case PhoneType.Custom:
                        switch (phoneNumber.Label)
                        {
                            case "Work2":
                                phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone1") as string;
                                break;
                            case "Mobile2":
                                phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone2") as string;
                                break;
                            case "Home2":
                                phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone3") as string;
                                break;
                            case "Other2":
                                phoneTypeString = Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone4") as string;
                                break;
                            default:
                                phoneTypeString = phoneNumber.Label;
                                break;
                        }
                        break;
                }
            }
            
            return phoneTypeString;
        }


        /// <summary>
        /// Converting back is not supported and will always throw an exception
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
