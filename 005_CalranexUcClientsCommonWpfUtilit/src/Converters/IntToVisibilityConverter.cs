using System;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// This class will take an int and convert it into a visibility value.  When an int is passed and specified via
    /// a paremeter, it will determine the visibility.  By default, the visibility will be hidden.  However, there is
    /// a mode where when the int is sent in, it can be set to collapsed based upon a parameter passed in.
    /// </summary>
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class IntToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a boxed int; null throws before the assertion can report it.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Assertion.Assert(value.GetType() == typeof(int), "bound value must be an int");
            int integer = (int)value;
            int maxIntToShow = 1;
            Visibility visibility = Visibility.Hidden;

            // determine if we have a parameter sent in to determine the visibility
            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                String checkValue = parameter as String;
                if (checkValue != null)
                {
                    // The parameter takes the form "Mode,Threshold", for example "Collapsed,3".
                    String[] parts = checkValue.Split(',');
                    if (parts[0].Equals("Hidden"))
                    {
                        visibility = Visibility.Hidden;
                    }
                    else if (parts[0].Equals("Collapsed"))
                    {
                        visibility = Visibility.Collapsed;
                    }
                    
                    // determine if there is a number to compare against the wpf passed in
                    if (parts.Length > 1)
                    {
                        // short.Parse throws on non-numeric text and on numbers outside the short
                        // range.
                        maxIntToShow = short.Parse(parts[1]);
                    }
                }
            }

            // Example: with "Collapsed,3", a value of 2 gives Collapsed and 3 gives Visible; with
            // no parameter, 0 gives Hidden and 1 gives Visible.
            return (integer < maxIntToShow) ? visibility : Visibility.Visible;
        }

        public Object ConvertBack(Object value, Type targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
