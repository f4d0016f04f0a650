/*
 * Returns true for any bound value except null and DependencyProperty.UnsetValue, and false for
 * those two. This lets an enabled state follow whether an object is present. Nothing inside the
 * try casts the value, so the result depends only on those two checks.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converter returns false if the object is null
    /// </summary>
    class NullObjectIsEnabledConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Boolean ret = false;

            try
            {
                if (value != null && value != DependencyProperty.UnsetValue)
                {
                    ret = true;
                }
            }
            catch (InvalidCastException)
            {
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Only one-way bindings are supported, because converting back throws
        /// NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
