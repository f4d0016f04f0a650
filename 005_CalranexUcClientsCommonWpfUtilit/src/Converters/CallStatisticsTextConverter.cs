/*
 * Turns a pair of bound values from the call statistics window into display text. value[0] holds
 * the statistic and value[1] an int gate that must be positive. The string converter parameter
 * picks one of five formats: plain text, jitter with its unit, bit rate scaled to a plain, K or M
 * unit, the raw value, or a codec name mapped to a localized resource. The unit strings and the
 * fallback text are read from application resources once, into static fields, when the class is
 * first used. A failed gate or an unrecognized parameter yields the fallback text, and ConvertBack
 * throws.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Converter used for CallStatistics window
    // </summary>
    internal class CallStatisticsTextConverter : System.Windows.Data.IMultiValueConverter
    {
        // <summary>
        // Gets bit rate unit from resource
        // </summary>
        private static string bitRateUnit = (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.BitrateUnitText");

        // <summary>
        // Gets bit rate K unit from resource
        // </summary>
        private static string bitRateUnitK = (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.BitrateUnitTextK");

        // <summary>
        // Gets bit rate M unit from resource
        // </summary>
        private static string bitRateUnitM = (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.BitrateUnitTextM");

        // <summary>
        // Gets jitter unit from resource
        // </summary>
        private static string jitterUnit = (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.JitterUnitText");

        // <summary>
        // Gets empty string from resource
        // </summary>
        private static string emptyText = (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.EmptyText");

        // <summary>
        // Converts a call statistics value to display text according to the converter parameter.
        // Bit rate and jitter values get their unit appended and codec names are mapped
        // to their display names.
        // </summary>
        // <param name="value">Message data</param>
        // <param name="targetType">unused</param>
        // <param name="parameter">converter parameter</param>
        // <param name="culture">culture used to lower case codec names</param>
        // <returns>A formatted string to be displayed</returns>
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both entries must be bound and not UnsetValue. value[1] is unboxed to int, so it
            // must hold a boxed int, and the null checks before it keep the cast from running on
            // null. A gate of zero or less means there is no statistic to show and falls through
            // to emptyText.
            if (value[1] != null && value[1] != System.Windows.DependencyProperty.UnsetValue && (int)value[1] > 0 && value[0] != null && value[0] != System.Windows.DependencyProperty.UnsetValue)
            {
                // A parameter that is not a string becomes null here, so it ends at emptyText just
                // like a missing parameter.
                string param = parameter as string;

                if (string.IsNullOrEmpty(param) == false)
                {
                    if (param.Equals("IntToStringConverter"))
                    {
                        return value[0].ToString();
                    }

                    if (param.Equals("JitterUnitConverter"))
                    {
                        return value[0].ToString() + " " + jitterUnit;
                    }

                    if (param.Equals("BitRateUnitConverter"))
                    {
                        // The unboxing cast requires value[0] to be a boxed int for this
                        // parameter.
                        int bitrate = (int)value[0];

                        // Values below 1000 keep the plain unit with two decimals, e.g. 640 gives
                        // "640.00" plus bitRateUnit.
                        if (bitrate < 1000)
                        {
                            return string.Format("{0:F2}", bitrate) + " " + bitRateUnit;
                        }

                        // Values from 1000 up to 999999 are scaled to the K unit.
                        if (bitrate >= 1000 && bitrate < 1000000)
                        {
                            // Copying into a double before dividing keeps the fraction: 64500
                            // becomes 64.5 and is shown as "64.50", where integer division would
                            // give 64.
                            double before = bitrate;
                            double after = before / 1000;
                            return string.Format("{0:F2}", after) + " " + bitRateUnitK;
                        }

                        // Values of one million and above use the M unit, e.g. 1500000 gives
                        // "1.50" plus bitRateUnitM.
                        if (bitrate >= 1000000)
                        {
                            double before = bitrate;
                            double after = before / 1000000;
                            return string.Format("{0:F2}", after) + " " + bitRateUnitM;
                        }

                        return value[0].ToString() + " " + bitRateUnit;
                    }

                    // Returns the object itself rather than a string, so the binding target
                    // handles any conversion.
                    if (param.Equals("NormalConverter"))
                    {
                        // return the value regardless
                        return value[0];
                    }

                    if (param.Equals("CodecConverter"))
                    {
                        string codecString = value[0] as string;

                        // Names shorter than three characters are returned unchanged, which also
                        // guarantees that the three-character prefix tests further down have
                        // enough characters.
                        if (codecString.Length < 3)
                        {
                            return codecString;
                        }

                        // Lower-casing with the binding culture makes the prefix tests
                        // case-insensitive, e.g. "G711 A-law" becomes "g711 a-law" and matches
                        // "g711 a".
                        codecString = codecString.ToLower(culture);

                        // Only check the first 6 and 4 chars from the "switch" values string otherwise checking will fail.
                        if (codecString.Length >= 6)
                        {
                            // The six-character prefixes are tested first so that "g729 a..." maps
                            // to G729a before the four-character "g729" test below can claim it.
                            if (codecString.Substring(0, 6).Equals("g711 a"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G711a");
                            }

                            if (codecString.Substring(0, 6).Equals("g711 µ"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G711u");
                            }

                            if (codecString.Substring(0, 6).Equals("g729 a"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G729a");
                            }
                        }

                        // The spaceless "g729a" form also maps to G729a; this test has to stay
                        // ahead of the plain "g729" check.
                        if (codecString.Length >= 5 && codecString.Substring(0, 5).Equals("g729a"))
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G729a");
                        }

                        // Each four-character test is guarded by this length check because
                        // Substring(0, 4) would throw on a three-character string.
                        if (codecString.Length >= 4)
                        {
                            if (codecString.Substring(0, 4).Equals("g723"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G723");
                            }

                            if (codecString.Substring(0, 4).Equals("g729"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G729");
                            }

                            if (codecString.Substring(0, 4).Equals("g722"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.G722");
                            }

                            // Names starting with ilbc and with g728 both map to the ILBC
                            // resource.
                            if (codecString.Substring(0, 4).Equals("ilbc") || codecString.Substring(0, 4).Equals("g728"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.ILBC");
                            }

                            if (codecString.Substring(0, 4).Equals("isac"))
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.ISAC");
                            }
                        }

                        // The earlier early return guarantees at least three characters here, so
                        // the Substring call is in range.
                        if (codecString.Substring(0, 3).Equals("gsm"))
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.GSM");
                        }

                        // The "wideband" prefix is tested only when the name has eight or more
                        // characters, and it shares the AAC resource with names starting with
                        // "aac".
                        if (codecString.Substring(0, 3).Equals("aac") || (codecString.Length >= 8 && codecString.Substring(0, 8).Equals("wideband")))
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.AAC");
                        }

                        //reaching this point means the codec is unknown
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Codec.Unknown");
                    }
                }
            }

            // Reached when the gate fails, when the parameter is null, empty or not recognized, or
            // when a bit rate matches none of the three ranges.
            return CallStatisticsTextConverter.emptyText;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Message data</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter only works one way; a two-way binding that writes back would hit this
            // exception.
            throw new System.NotImplementedException();
        }
    }
}
