namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// This converter returns a user friendly string representation of the given presence value.
    /// </summary>
    public class ContactPresenceTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts presence value to localised string.
        /// Converter parameter is optional - can be used to indicate whether status text should be 
        /// removed or not from the presence string;
        /// </summary>
        /// <param name="values">presence value.</param>
        /// <param name="targetType">Target ype for the coverter - string.</param>
        /// <param name="parameter">Optional flag whether the status text is hidden.</param>
        /// <param name="culture">Culture info.</param>
        /// <returns>Presence string value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An unset value is checked before the asserts, so a binding that is not yet resolved
            // returns null instead of failing the type check.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return null;
            }

            // Make sure that the value was Presence object
            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length >= 1, "Values length should be greater than or equal to 1 : " + values.Length);
            // The exact type is required; a subclass of Presence would fail this check.
            Assertion.Assert(values[0].GetType() == typeof(Presence), "values[0] is not a Presence object");

            Presence presence = (Presence)values[0];
            bool shouldHideStatus = false;
            // Only "true" or "false" parse. Null, a non-string or any other text leaves the status
            // shown.
            bool.TryParse(parameter as string, out shouldHideStatus);
            return presence.GetLocalisedPresenceText(shouldHideStatus);
        }

        /// <summary>
        /// Converts back the value. corresponding to the binding
        /// the convert function sets with a need to convert back to the source
        /// Not needed for presence string conversion.
        /// </summary>
        /// <param name="value">value to be converted back.</param>
        /// <param name="targetTypes">target type.</param>
        /// <param name="parameter">optional parameter.</param>
        /// <param name="culture">CultureInfo for formating.</param>
        /// <returns>back converted value.</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
