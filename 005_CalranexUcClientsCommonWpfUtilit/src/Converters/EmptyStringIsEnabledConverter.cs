/*
 * Returns true, meaning enabled, only when the bound value is a string with at least one
 * non-whitespace character. Null, the unset binding value, blank text and non-string values all
 * give false. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// 
    /// This is used to disable a button if the tbstatus string is null or empty
    /// 
    /// </summary>
    class EmptyStringIsEnabledConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Boolean ret = false;

            try
            {
                if (value != null && value != DependencyProperty.UnsetValue)
                {
                    // A value that is not a string makes this cast throw InvalidCastException,
                    // which the catch below turns into false.
                    String s = (String)value;
                    // Because of Trim, a string such as "   " counts as empty and gives false, the
                    // same as "".
                    if (!(String.IsNullOrEmpty(s.Trim())))
                    {
                        ret = true;
                    }
                }
            }
            catch (InvalidCastException)
            {
                return false;
            }

            return ret;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
