/*
 * Shows an element only while the viewport is taller than it is wide, fed by a multi-binding of
 * height and then width.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:ViewportToVisibilityConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:ViewportToVisibilityConverter")]
    public class ViewportToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Assertion.Assert(values.Length == 2, "ViewportToVisibilityConverter must be supplied with two arguments");

            // The as double? casts turn an unset, null or non-double value (for example a boxed
            // int) into null, which sends the code to the Collapsed return below.
            double? viewportHeigth = values[0] as double?;
            double? viewportWidth = values[1] as double?;

            if (viewportHeigth != null && viewportWidth != null)
            {
                // Strictly narrower means visible: height 800 and width 600 gives Visible, while
                // 800 by 800 or 600 by 800 gives Collapsed.
                if (viewportWidth < viewportHeigth)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
