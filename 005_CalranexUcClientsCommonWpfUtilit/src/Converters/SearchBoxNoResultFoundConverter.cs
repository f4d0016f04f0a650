/*
 * Shows a "no result found" message for a search box only when the bound search text is non-empty,
 * is not a dial string and the bound result count is zero. Any null or unset input, or a count
 * that is not an int, collapses the message.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class SearchBoxNoResultFoundConverter : IMultiValueConverter
    {
        #region IMultiValueConverter methods implementation

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values[0] != DependencyProperty.UnsetValue &&
                    values[0] != null &&
                    values[1] != DependencyProperty.UnsetValue &&
                    values[1] != null)
                {
                    string buddiesSearchText = values[0] as string;

                    if (buddiesSearchText != null && !buddiesSearchText.Equals(String.Empty))
                    {
                        // Text that looks like a number to dial keeps the message hidden even with
                        // zero results. For example, "+1 555" with a count of 0 is Collapsed,
                        // while "ann" with a count of 0 is Visible.
                        if (!isDialString(buddiesSearchText) && (int)values[1] == 0)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }
            catch (InvalidCastException)
            {
            }

            return Visibility.Collapsed;
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true for a non-empty string made only of digits, plus signs and whitespace, so
        /// an all-whitespace string also counts.
        /// </summary>
        private static bool isDialString(String p)
        {
            bool isValidNumber = true;

            if (p.Length < 1)
                return false;

            foreach (var c in p)
            {
                if (!Char.IsDigit(c) && !c.Equals('+') && !Char.IsWhiteSpace(c))
                {
                    isValidNumber = false;
                }
            }

            return isValidNumber;
        }

        #endregion
    }
}
