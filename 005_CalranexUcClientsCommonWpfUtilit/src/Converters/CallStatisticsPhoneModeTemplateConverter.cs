using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// A converter to set the data template of the Call Statistics window based upon the phone mode
    /// Deskphone and BiB mode will be regarded as Deskphone mode
    /// Client Services will always be in BiB mode when a session with sessionId is established
    /// Even in the scenario where if we consider it as Deskphone and applying a Deskphone Dt which is exactly same as in BiB mode
    /// This will not be an issue, the actual issue is because of Client Services Id which is not used to support the Deskphone mode Call Statistics
    /// Any item added or removed from the deskphone Dt in Call Statistics window should be affected in the BiB mode CS window
    /// This should take care of the issue of DE 1332
    /// </summary>
    class CallStatisticsPhoneModeTemplateConverter : IMultiValueConverter
    {
        #region public fields

        /// <summary>
        /// Only SoftPhone mode uses the softphone template. Every other mode gets the
        /// deskphone template.
        /// </summary>
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unchecked cast throws if value[0] is unset or is not a PhoneMode.
            PhoneMode phonemode = (PhoneMode)value[0];
            UserControl callstatisticswindow = value[1] as UserControl;
            // The template is looked up from the given control's own resources. Without a
            // UserControl the result is null.
            if (callstatisticswindow != null)
            {
                if (phonemode.Equals(PhoneMode.SoftPhone))
                {
                    return callstatisticswindow.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.CallStatistic.CallStatisticsSoftphoneMode") as System.Windows.DataTemplate;
                }
                else
                {
                    return callstatisticswindow.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.CallStatistic.CallStatisticsDeskphoneMode") as System.Windows.DataTemplate;
            }
            }
            return null;
        }

        /// <summary>
        /// set the datatemplate to call statistics window    
        /// </summary>
        /// <param name="value"> phonemode </param>
        /// <param name="targetTypes">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>null </returns>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
