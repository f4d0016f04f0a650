namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Contains a converter for the DeviceSelectionIcon 
    /// </summary>
    public class DeviceSelectionIconConverter : IValueConverter
    {
        /// <summary>
        /// Converts PhoneMode value to corresponding icon 
        /// </summary>
        /// <param name="value">Value will be casted to PhoneMode</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Returns icon corresponding to: 
        /// - Deskphone if PhoneMode returns Deskphone
        /// - Softphone otherwise</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue arrives while a binding has not yet resolved, so it is excluded along
            // with null before the unboxing cast to PhoneMode.
            if (value != DependencyProperty.UnsetValue && value != null)
            {
                PhoneMode phoneMode = (PhoneMode)value;

                if (phoneMode == PhoneMode.PhoneControl)
                {
                    return Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneSelected") as ImageSource;
                }
                else if (phoneMode == PhoneMode.SoftPhone)
                {
                    return Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;
                }
                else
                {
                    return Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;
                }
            }

            // A missing or unresolved mode also shows the softphone icon, so the control always
            // has an image.
            return Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;            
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
