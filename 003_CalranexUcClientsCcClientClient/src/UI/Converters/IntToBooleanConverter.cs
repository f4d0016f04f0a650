using System;
using System.Windows.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that transforms a count to true when it is greater than zero
    /// and to false otherwise.
    /// </summary>
    public class IntToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the value
        /// </summary>
        /// <returns>true if the value is an int greater than zero; otherwise, false</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value is int) && (int)value > 0;
        }

        /// <summary>
        /// Convert back the value
        /// </summary>
        /// <returns>Throws NotSupportedException Exception</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
