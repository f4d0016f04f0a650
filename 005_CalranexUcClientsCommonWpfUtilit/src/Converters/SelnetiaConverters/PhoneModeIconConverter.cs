using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;

//<summary>
// Description: Converter that returns the icon based on the phone mode
//</summary>
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    using System.Xml.Serialization;

    /// <summary>
    /// Multi-value converter that picks the phone-mode icon from a PhoneMode in values[0] and a
    /// foreground brush in values[1]. Any mode other than PhoneControl or SoftPhone, including
    /// the Unknown default, gets the plain softphone icon.
    /// </summary>
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PhoneModeIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PhoneModeIconConverter")]
    public class PhoneModeIconConverter : IMultiValueConverter
    {
        #region Public methods

        /// <summary>
        /// Method for converting data provided in binding to Image source
        /// </summary>
        /// <param name="values">Array of Objects [0] used to transfer PhoneMode objects
        /// </param>
        /// <param name="targetType">The System Type for which the conversion is done</param>
        /// <param name="parameter">Parameter user level extra parameter that is passed in , Not currently being used</param>
        /// <param name="culture">The Culture that is being used for converting the values</param>
        /// <returns>Returns an Icon depending on the phone mode</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Defaults used when a binding value is unset, null or of the wrong type. The row is
            // treated as unselected and the mode as Unknown.
            bool isSelected = false;
            //set the default to an unknown mode
            Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode phoneMode = 
                Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.Unknown;

            //will be set as the return type for the converter
            ImageSource returnImage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;

            //if the value passed in by the binding is of the type PhoneMode
            //convert it back to PhoneMode
            if (values[0] != DependencyProperty.UnsetValue && values[0] != null)
            {
                // Get PhoneMode
                if (values[0] is Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode)
                {
                    // Values of any other type are ignored, so the Unknown default stays in
                    // place.
                    phoneMode = (Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode)values[0];
                }
            }

            // Get Selection Criteria
            if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
            {
                // Selection is found by comparing this brush by reference with the shared
                // active-foreground brush resource. A brush with the same color from another
                // source does not count as selected.
                Brush activeBrushColor = (values[1] as Brush);
                // if the active row foreground, then the item is selected
                if (activeBrushColor == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as Brush)
                {
                    isSelected = true;
                }
            }

            // Desk phone mode Icon
            if (phoneMode == Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.PhoneControl)
            {
                // Selected - White phone
                if (isSelected)
                {
                    returnImage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneSelected") as ImageSource;
                }
            }
            // The selected and unselected checks are separate ifs, not an else. Each mode ends up
            // with exactly one of its two images.
            if ((phoneMode == Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.PhoneControl) && !isSelected)
            {
                // Non Selected - Dark phone
                returnImage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneNormal") as ImageSource;
            }
            // Soft phone mode Icon
            if (phoneMode == Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.SoftPhone)
            {
                // Selected - White soft phone
                if (isSelected)
                {
                    returnImage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphoneSelected") as ImageSource;
                }
            }
            // Non selected - Already set earlier as the default
            if (phoneMode == Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.SoftPhone && !isSelected)
            {
                // This sets again the softphone image already loaded as the default. The returned
                // value is the same either way.
                returnImage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;
            }
            // This can be null when the resource key is missing, because TryFindResource does not
            // throw.
            return returnImage;
        }

        /// <summary>
        /// Not used
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <param name="targetTypes">The target types to convert to</param>
        /// <param name="parameter">The parameter to use if any</param>
        /// <param name="culture">The culture of the converter</param>
        /// <returns>Throws an exception because conversion back is not supported</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
