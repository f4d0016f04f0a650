/*
 * Decides the visibility of video-related menu items from a single boolean flag, with the
 * converter parameter naming the item. When the flag is true, each listed item, including the
 * separator, is collapsed; when it is false they are visible. Everything else is visible: an
 * unknown item name, a null parameter, a null or unset flag, or a binding that supplies other than
 * exactly one value.
 */
using System;
using WpfUtilities = Calranex.Uc.Clients.Common.WpfUtilities;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Returns a visibility modifier for the given menuItem based on the virtualization state of the application
    /// </summary>
    public class VirtualizedVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string menuItem = string.Empty;
            bool enableVideo = false;

            if (parameter != null)
            {
                menuItem = parameter as string;
            }

            // Exactly one bound value is expected. With any other count the flag is ignored and
            // the default below applies.
            if (values.Length == 1 && values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                enableVideo = (bool)values[0];

                if ("AddVideoToCallMenuItem".Equals(menuItem))
                {
                    // Hide the AddVideoToCall when virtualized
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("ShowFullScreenVideoMenuItem".Equals(menuItem))
                {
                    // Each remaining item uses the same rule as AddVideoToCall. For example,
                    // "ConnectionStatisticsMenuItem" with a true flag gives Collapsed.
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("ShowLocalVideoMenuItem".Equals(menuItem))
                {
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("ShowNoLocalVideoMenuItem".Equals(menuItem))
                {
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;

                }
                else if ("OpenVideoSettingsMenuItem".Equals(menuItem))
                {
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;

                }
                else if ("ConnectionStatisticsMenuItem".Equals(menuItem))
                {
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;

                }
                else if ("Separator".Equals(menuItem))
                {
                    return enableVideo ? Visibility.Collapsed : Visibility.Visible;
                }
                
            }

            // Visible is the default, so an item the converter does not name stays shown.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
