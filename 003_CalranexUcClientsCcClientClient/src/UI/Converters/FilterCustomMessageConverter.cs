/*
 * Binding converter that wraps a list of presence options in a filtered view, keeping only options
 * whose presence carries a non-empty custom message; converting back is not supported.
 */
using System;
using System.Collections;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class FilterCustomMessageConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IList collection = value as IList;
            // A value that is not an IList becomes null through the as cast and fails this
            // assertion.
            Assertion.Assert(collection != null, "Collection is null");

            ListCollectionView customMessageResults = ConverterHelper.SetupPresenceOptionCollection(collection);
            customMessageResults.Filter = new Predicate<object>(FilterCustomMessage);

            return customMessageResults;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private bool FilterCustomMessage(object item)
        {
            PresenceOption pOption = item as PresenceOption;
            // For example, of three options with custom messages null, empty and "Busy", only the
            // "Busy" one stays visible.
            return (pOption.Presence.CustomMessage != null && pOption.Presence.CustomMessage != string.Empty);
        }

        #endregion
    }
}
