/*
 * Wraps a bound IList of privacy list items in a new ListCollectionView whose CustomSort is a
 * PrivacyListItemComparer, so the bound control shows the items in that comparer's order without
 * reordering the source list; conversion back throws.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Provides a ListCollectionView that uses the PrivacyListItemComparer class to sort the collection
    /// </summary>
    public class PrivacyItemListSortConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var collection = value as IList;
            Assertion.Assert(collection != null, "Require a collection of PrivacyListItem");

            // A new view is built on every conversion, so sorting state is not shared between
            // bindings.
            var listCollectionView = new ListCollectionView(collection)
            {
                CustomSort = new PrivacyListItemComparer()
            };

            return listCollectionView;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
