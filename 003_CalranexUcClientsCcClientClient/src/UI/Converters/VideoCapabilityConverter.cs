using System;
using System.Windows.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Maps true to "Visible" and false to "Collapsed". WPF turns these strings into Visibility
    /// values when the target is a Visibility property. A null or non-bool value throws on the
    /// cast.
    /// </summary>
    public class VideoCapabilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the values
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
            {
                return "Visible";
            }
            else
            {
                return "Collapsed";
            }
        }

        /// <summary>
        /// Convert back the value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Throws Exception</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; a binding that writes back gets NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion
    }
}
