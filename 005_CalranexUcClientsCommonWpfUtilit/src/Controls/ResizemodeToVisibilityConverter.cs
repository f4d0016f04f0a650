/*
 * Turns a window's ResizeMode into a Visibility for bindings: CanResize and CanResizeWithGrip give
 * Visible, and every other mode gives Collapsed. The incoming value is unboxed directly as a
 * ResizeMode.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public class ResizeModeToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            ResizeMode source = (ResizeMode)value;
            switch (source)
            {
                case ResizeMode.CanResize:
                case ResizeMode.CanResizeWithGrip:
                    return Visibility.Visible;
                default:
                    return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way only; a binding that writes back through this converter gets
            // this exception.
            throw new NotImplementedException();
        }

        #endregion
    }
}
