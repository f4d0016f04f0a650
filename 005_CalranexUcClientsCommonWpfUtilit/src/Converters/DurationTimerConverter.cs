namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Contains a converter for the timer shown in the call window
    /// </summary>
    public class DurationTimerConverter : IValueConverter 
    {
        /// <summary>
        /// Converts the passed duration timer value to format used in the call window
        /// </summary>
        /// <param name="value">duration timer value</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Formatted duration timer value</returns>
        /// <remarks>Example input: value is "1:2:3" -> output would be "01:02:03"</remarks> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A non-string value becomes null here and Split then throws, so the binding is
                // expected to supply a string.
                string value_now = value as string;
                string[] value_splitted = value_now.Split(new string[] { ":" }, StringSplitOptions.None);
                
                for (int i = 0; i < value_splitted.Length; i++)
                {
                    // Only one-character parts are padded, e.g. "1:2:3" becomes "01:02:03", while
                    // "1:23:45" becomes "01:23:45". Parts of two or more characters, and empty
                    // parts, are left as they are.
                    if (value_splitted[i].Length == 1)
                    {
                        value_splitted[i] = "0" + value_splitted[i];
                    }
                }

                return string.Join(":", value_splitted);
            }

            return string.Empty;
        }

        /// <summary>
        /// Convert back is not supported
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetTypes">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }        
    }
}
