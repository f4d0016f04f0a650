/*
 * Gives a WPF binding a sorted view over a list of groups. The view is ordered by each item's Name
 * property, ascending. The conversion only works one way.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.ComponentModel;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    [ValueConversion(typeof(Contact), typeof(string))]
    public class GroupsInAscendingOrderConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// The value must be an IList; anything else becomes null and fails the assertion. The
        /// ListCollectionView wraps the list and sorts only what the view shows, so the source
        /// list's order is unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IList groups = value as IList;

            Utilities.Assertion.Assert(groups != null, "Collection is null");

            ListCollectionView view = new ListCollectionView(groups);
            SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
            view.SortDescriptions.Add(sd);

            return view; 
        }

        /// <summary>
        /// Going back from the sorted view to the source is not supported, so bindings using this
        /// converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
