/*
 * Chooses the text shown for a device in a multi-binding: a non-blank alias wins, then a non-blank
 * name, otherwise an empty string. Converting back hands the edited text to the alias slot only,
 * with the name slot left null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Device name converter. Provides default device name generation for cases, when device alias is not set.
    /// </summary>
    public class DeviceNameOrAliasConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string deviceAlias = string.Empty;
            string deviceName = string.Empty;

            // Expects at least two bound values, with the alias at index 0 and the name at index
            // 1. An unset or null entry keeps the empty default.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                deviceAlias = values[0] as string;
            }

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                deviceName = values[1] as string;
            }
            
            // A non-string or whitespace-only alias counts as missing, so alias "  " with name
            // "Desk 1" gives "Desk 1". The chosen text is returned untrimmed.
            if (deviceAlias == null || deviceAlias.Trim().Length == 0)
            {
                if (deviceName == null || deviceName.Trim().Length == 0)
                {
                    return "";
                }
                else
                {
                    return deviceName;
                }
            }
            else
            {
                return deviceAlias;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            string[] strings = new string[2];
            string nameOrAlias = value as string;
            if (nameOrAlias == null)
            {
                strings[0] = null;
                strings[1] = null;
            }
            else
            {
                strings[0] = nameOrAlias;
                strings[1] = null;
            }
            return strings;
        }
    }
}
