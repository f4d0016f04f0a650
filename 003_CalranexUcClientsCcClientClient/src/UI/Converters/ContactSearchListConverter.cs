using System;
using System.Windows.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class ContactSearchListConverter : IValueConverter
    {
        /// <summary>
        /// Returns the bound height minus a fixed 140 pixels, matching the offsets described below;
        /// for example 500 becomes 360. The value must be a boxed double or the cast throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needed to offset the desired height of the list due to the absolutely positioned
            // Search text box [115]px search field [25]px load progress indicator. [17]px offset to change search message and change [17]px background height
            // We membeded a grid background in the listview style to get the scroll bar to be infront of the background
            return (double)value - 140d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; the height is never written back.
            throw new NotSupportedException();
        }
    }
}
