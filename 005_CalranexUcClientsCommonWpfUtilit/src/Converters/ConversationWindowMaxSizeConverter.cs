/*
 * Adds the padding reported by MultipleConversationWindow.GetPadding to a bound size, so a
 * conversation window's maximum height or width can account for that padding. values[0] is the
 * size as a boxed double and values[1] is the window. The parameter "Height" or "Width" picks the
 * padding axis. Every path that does not find a positive padding returns double.NaN.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    class ConversationWindowMaxSizeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
            {
                string property = parameter as string;

                if (string.Equals(property, "Height"))
                {
                    try
                    {
                        // Unboxing needs a boxed double; any other type throws
                        // InvalidCastException, which is caught below and gives NaN. For example,
                        // a height of 600 with padding.Y of 40 returns 640.
                        double height = (double)values[0];
                        MultipleConversationWindow convWindow = values[1] as MultipleConversationWindow;
                  
                        Point padding = MultipleConversationWindow.GetPadding(convWindow);

                        // A zero or negative padding does not return the plain height; control
                        // falls through to the NaN result.
                        if (padding.Y > 0)
                        {
                            return height + padding.Y;
                        }
                    }
                    catch (InvalidCastException)
                    {
                    }
                }

                if (string.Equals(property, "Width"))
                {
                    try
                    {
                        double width = (double)values[0];
                        MultipleConversationWindow convWindow = values[1] as MultipleConversationWindow;
                        // Unlike the height branch, this branch skips GetPadding when values[1] is
                        // not a MultipleConversationWindow.
                        if (convWindow != null)
                        {
                            Point padding = MultipleConversationWindow.GetPadding(convWindow);

                            if (padding.X > 0)
                            {
                                return width + padding.X;
                            }
                        }
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
            }

            // Also the result for unset inputs and for a parameter other than "Height" or "Width".
            return double.NaN;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
