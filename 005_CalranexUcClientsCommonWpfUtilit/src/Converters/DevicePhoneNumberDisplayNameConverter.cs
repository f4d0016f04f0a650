using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Device and line pair cast to a display name represantation.
    /// </summary>
    internal class DevicePhoneNumberDisplayNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts device and line pair to the device line only if there the responsible device is same.
        /// </summary>
        /// <param name="values">[Device, [Device, Line]]</param>
        /// <returns>String representation of the first valid answer from left to right, or <c>DependencyProperty.UnsetValue</c> if no valid answer is returned.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter selects the layout of values: "Deskphone" expects a label source, an
            // NA response and two line texts, while "Softphone" expects two devices and a line.
            string tag = parameter as string;
            if ("Deskphone".Equals(tag))
            {
                DisplayLabelSource deviceDisplayNameSource = DisplayLabelSource.UsePrimaryLineThenSecondary;

                // An unset or null source keeps the primary-then-secondary default.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
                {
                    deviceDisplayNameSource = (DisplayLabelSource)values[0];
                }

                // Display NA Response
                if (deviceDisplayNameSource == DisplayLabelSource.UseNA)
                {
                    // If the NA text is missing, execution does not return here; it falls to the
                    // final UnsetValue because the mode is not the primary-then-secondary one.
                    if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                    {
                        return values[1] as string;
                    }
                }

                // Display phone label
                else if (deviceDisplayNameSource == DisplayLabelSource.UsePhoneLabel)
                {
                    if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                    {
                        return values[2] as string;
                    }
                }

                // Display primary line at least and the secondary line if it exists
                if (deviceDisplayNameSource == DisplayLabelSource.UsePrimaryLineThenSecondary)
                {
                    // The secondary text is appended in parentheses, for example "100" and "200"
                    // give "100 (200)".
                    if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                    {
                        if (values[3] != null && values[3] != DependencyProperty.UnsetValue)
                        {
                            return (values[2] as string) + " " + "(" + values[3] + ")";
                        }
                        return values[2] as string;
                    }
                }
            }
            else if ("Softphone".Equals(tag))
            {
                // All three values must be present; otherwise the result is UnsetValue so the
                // binding can use its fallback.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue && values[2] != null && values[2] != DependencyProperty.UnsetValue)
                {
                    Device macDevice = values[0] as Device;
                    Device windowsDevice = values[1] as Device;

                    if (macDevice != null && windowsDevice != null && !String.IsNullOrEmpty(macDevice.Name) && !String.IsNullOrEmpty(windowsDevice.Name))
                    {
                        // The line number is shown only when both devices carry the same,
                        // non-empty name, compared with case-sensitive ordinal equality.
                        if (macDevice.Name.Equals(windowsDevice.Name))
                        {
                            Line line = values[2] as Line;
                            if (line != null)
                            {
                                return line.DirectoryNumber;
                            }
                        }
                    }
                }
            }

            // UnsetValue, not null, is returned so WPF applies the binding's FallbackValue.
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Not implemented because it's not necessary for this binding.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetTypes">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
