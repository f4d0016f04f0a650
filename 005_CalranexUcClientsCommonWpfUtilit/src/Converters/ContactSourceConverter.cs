namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Translate a <see cref="ContactSource"/> into a resource string.
    /// </summary>
    [ValueConversion(typeof(ContactSource), typeof(string))]
    public class ContactSourceConverter : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactSourceConverter"/> class.
        /// </summary>
        public ContactSourceConverter()
        {
        }

        /// <summary>
        /// Converts from a contact source to a resource.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type of the target.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">Culture info.</param>
        /// <returns>The converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string key = string.Empty;
            // The value is unboxed directly, so anything other than a ContactSource throws here.
            switch ((ContactSource)value)
            {
                case ContactSource.Directory:
                    key = "Calranex.Uc.Clients.Upc.UIUtilities.Converters.Strings.ContactGroups.Directory";
                    break;

                // Only these two sources have a key; other sources are looked up without one set
                // here.
                case ContactSource.Recent:
                    key = "Calranex.Uc.Clients.Upc.UIUtilities.Converters.Strings.ContactGroups.Recent";
                    break;
            }

            // Refer to resources with key.
            return Application.Current.TryFindResource(key);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Throws NotSupportedException.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
