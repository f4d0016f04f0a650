using System;
using System.Windows.Data;
using System.Xml.Serialization;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters
{
    /// <summary>
    /// This converter is used to take a PhoneMode value and produce the appropriate Calranex IP Phone Call control button icon.
    /// </summary>
    [XmlRootAttribute( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:PhoneModeIconConverter" )]
    [XmlType( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:PhoneModeIconConverter" )]
    public class PhoneModeIconConverter : IMultiValueConverter
    {
        #region IMultiValueConverter methods implementation

        /// <summary>
        /// Converts a PhoneMode value to an ImageSource
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            // values[0] is PhoneMode type Object
            if( values[0] != DependencyProperty.UnsetValue && values[0] != null )
            {
                // values[0] must be a PhoneMode; any other type throws InvalidCastException.
                PhoneMode mode = (PhoneMode)values[0];

                if( mode == PhoneMode.PhoneControl )
                {
                    // Only PhoneControl gets the business phone icon.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneSelected") as System.Windows.Media.ImageSource;
                }
                else if( mode == PhoneMode.SoftPhone )
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as System.Windows.Media.ImageSource;
                }
                else
                {
                    // Any mode other than PhoneControl or SoftPhone shows the softphone icon.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as System.Windows.Media.ImageSource;
                }
            }
            else
            {
                // An unset or null mode also shows the softphone icon, so the button never lacks
                // an image unless the resource is missing.
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as System.Windows.Media.ImageSource;
            }
        }

        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
