namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// This class has a visibility converter
    /// </summary>
    public class PhoneModeVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts the phone mode to a visibility, based on parameter
        /// </summary>
        /// <param name="value">Value will be casted to PhoneMode</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Returns visibility corresponding to: 
        /// - Softphone/Collapsed if device PhoneMode is DeskPhone
        /// - Softphone/Visible if device PhoneMode is SoftPhone
        /// - Deskphone/Collapsed if device PhoneMode is SoftPhone
        /// - Deskphone/Visible if device PhoneMode is DeskPhone
        /// If an unsupported combination is requested then collapsed is returned.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or UnsetValue yields Collapsed before the cast, which would otherwise throw on
            // an unresolved binding.
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                return Visibility.Collapsed;
            }

            PhoneMode phoneMode = (PhoneMode)value;
            string visibilityType = string.Empty;
            if (parameter != null)
            {
                // A parameter that is not a string becomes null here and then matches neither
                // keyword, which gives Collapsed.
                visibilityType = parameter as string;
            }

            // An element is visible only when the parameter names the current mode, e.g. parameter
            // "Deskphone" with mode Deskphone gives Visible; every other combination is Collapsed.
            if (phoneMode == PhoneMode.PhoneControl)
            {
                if ("Deskphone".Equals(visibilityType))
                {
                    return Visibility.Visible;
                }
                else if ("Softphone".Equals(visibilityType)) 
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            else if (phoneMode == PhoneMode.SoftPhone)
            {
                if ("Deskphone".Equals(visibilityType))
                {
                    return Visibility.Collapsed;
                }
                else if ("Softphone".Equals(visibilityType))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Convert back is not implemented
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
