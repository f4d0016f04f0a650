/*
 * Formats call statistics values for display, choosing the format from the string parameter: plain
 * text, text with a jitter or bit-rate unit, or the value unchanged. A null value, a null or empty
 * parameter, or an unrecognized parameter all yield the empty text resource.
 */
using System;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System.Windows;

    /// <summary>
    /// Call Statistics empty value and unit converter
    /// If the value is zero then empty string will be returned. Otherwise, 
    /// the value with unit will be returned.
    /// </summary>
    class CallStatisticsConverter : IValueConverter
    {
        /// <summary>
        /// These unit and empty texts are read once, when the type is first initialized, so later
        /// changes to the application resources are not picked up.
        /// </summary>
        private static string bitRateUnit = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.BitrateUnitText");
        private static string jitterUnit = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.JitterUnitText");
        private static string emptyText = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.EmptyText");
       
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Console.WriteLine("Coming to the Converter");
            // A value of 0 gets no special handling here; it is formatted like any other number.
            if (value != null)
            {
                string parameterAString = parameter as string;

                if (!String.IsNullOrEmpty(parameterAString))
                {
                    if (parameterAString.Equals("IntToStringConverter"))
                    {
                        return value.ToString();
                    }
                    else if (parameterAString.Equals("JitterUnitConverter"))
                    {
                        // For example, a value of 12 with JitterUnitConverter becomes "12", a
                        // space, and the jitter unit text.
                        return value.ToString() + " " + jitterUnit;
                    }
                    else if (parameterAString.Equals("BitRateUnitConverter"))
                    {
                        return value.ToString() + " " + bitRateUnit;
                    }
                    else if (parameterAString.Equals("NormalConverter"))
                    {
                        // Returns the bound object itself, without calling ToString.
                        return value;
                    }
                }
            }
            return emptyText;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
