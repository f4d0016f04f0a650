/*
 * Shows or hides an element depending on whether the bound DialpadType equals the type named in
 * the converter parameter. The parameter is an enum member name, optionally followed by ",Reverse"
 * to invert the result. For example, "CallDialpad,Reverse" gives Collapsed when the value is
 * CallDialpad and Visible otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class DialpadTypeVisibilityConverter : IValueConverter
    {
        #region IValueConverter methods implementation

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An unset binding value is treated as CallDialpad.
            DialpadType type = DialpadType.CallDialpad;

            if (value != DependencyProperty.UnsetValue)
            {
                type = (DialpadType)value;
            }

            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                string paramString = parameter as string;
                if (paramString != null)
                {
                    string[] subStr = paramString.Split(new char[] { ',' });
                    // The text before the first comma must exactly name a DialpadType member, or
                    // Enum.Parse throws.
                    DialpadType paramEnum = (DialpadType)Enum.Parse(typeof(DialpadType), subStr[0]);

                    if (subStr.Length > 1 && subStr[1].ToString().Equals("Reverse"))
                    {
                        return (type == paramEnum)
                            ? Visibility.Collapsed
                            : Visibility.Visible;
                    }

                    return (type == paramEnum)
                            ? Visibility.Visible
                            : Visibility.Collapsed;
                }
            }

            // A null, unset or non-string parameter collapses the element.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
