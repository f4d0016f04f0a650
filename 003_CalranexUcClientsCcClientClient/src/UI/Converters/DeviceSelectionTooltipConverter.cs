using System;
using System.Windows.Data;
using System.Globalization;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class DeviceSelectionTooltipConverter : IValueConverter
    {
        /// <summary>
        /// Gets the contextual help tooltip string depending on the state of the various DeviceSelection Controls
        /// </summary>
        /// <param name="value">Three way bool - true if IsCheckBox is checked.  False if false.  Null otherwise</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>Contextual Help Tooltip</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool, or is null, becomes null here and produces an empty
            // tooltip.
            bool? isUseDeskPhoneChecked = value as bool?;

            if (isUseDeskPhoneChecked == null)
            {
                return string.Empty;
            }

            return this.GetTooltip((bool)isUseDeskPhoneChecked);
        }

        /// <summary>
        /// Picks the localized tooltip for the desk phone checkbox: the checked string when true,
        /// the unchecked string otherwise.
        /// </summary>
        private string GetTooltip(bool isUseDeskPhoneChecked)
        {
            if (!isUseDeskPhoneChecked)
            {
                return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UncheckedTooltip");
            }
            else
            {
                return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.CheckedTooltip");
            }
        }

        /// <summary>
        /// This is not supported so will always throw a NotImplementedException;
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
