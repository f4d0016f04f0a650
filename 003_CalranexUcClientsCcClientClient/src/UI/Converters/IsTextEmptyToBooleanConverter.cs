/*
 * Turns a bound value into true when it is a non-empty string and false otherwise, for one-way
 * bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Calranex.Uc.Clients.Common.Core.Constants;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    [ValueConversion(typeof(string), typeof(bool))]
    public class IsTextEmptyToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as-cast yields null for non-strings, so 5, null and "" all map to false while
            // "a" maps to true.
            return string.IsNullOrEmpty(value as string) == false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
