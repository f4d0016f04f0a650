/*
 * Picks the call duration brush by comparing a bound brush's color with the inactive conversation
 * foreground color. A match yields the inactive duration brush, and anything else yields the
 * active one.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class CallDurationBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SolidColorBrush valueBrush=value as SolidColorBrush;
            SolidColorBrush inactiveForeground = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ConversationWindow.InactiveConversation.Foreground") as SolidColorBrush;
            // Only colors are compared, so a different brush instance with the same color still
            // counts as inactive; a null or non-SolidColorBrush value takes the active branch.
            if (valueBrush!=null && valueBrush.Color==inactiveForeground.Color)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.CallDurationInactiveBrush") as Brush;
            }
            else
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.CallDurationActiveBrush") as Brush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
