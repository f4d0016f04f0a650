/*
 * Turns a Presence, bound as the first value, into the visibility of its localized presence text.
 * The decision is handed to Presence.GetLocalisedPresenceTextVisibility. Any further bound values
 * are accepted but ignored.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class PresenceToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is read before the null assertion below. An unresolved binding collapses
            // the text.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return Visibility.Collapsed;
            }

            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length >= 1, "Values length should be greater than or equal to 1 : " + values.Length);
            Assertion.Assert(values[0].GetType() == typeof(Presence), "values[0] is not a Presence object");

            var presence = (Presence)values[0];
            // The away fallback is fixed to false, so no binding can ask for it through this
            // converter.
            bool showAwayFallbackIfNeeded = false;

            // The Presence method's result is returned as is, with no further conversion.
            return presence.GetLocalisedPresenceTextVisibility(showAwayFallbackIfNeeded);
        }

        /// <summary>
        /// This is not supported so will always throw a NotSupportedException;
        /// </summary>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
