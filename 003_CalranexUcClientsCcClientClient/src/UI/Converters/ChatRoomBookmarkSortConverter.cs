namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Sort converter to Sort MRU list
    /// </summary>
    public class ChatRoomBookmarkSortConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Convert the col of Chat room bookmarks to a sorted ListCollectionView
        /// </summary>
        /// <param name="value">The value the binding is sourcing</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter</param>
        /// <returns>Sorted col of chat room bookmark</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an IList becomes null here, and the assertion is the only guard
            // before the view is built on it.
            IList bookmarks = value as IList;
            Assertion.Assert(bookmarks != null, "Require a collection to sort");

            // Cascade to MRU list
            var sortedCollection = new ListCollectionView(bookmarks);

            // Use custom sort to define sort cols
            sortedCollection.CustomSort = new ChatRoomBookmarkItemComparer();

            return sortedCollection;
        }

        /// <summary>
        /// Convert Back is not supported
        /// </summary>
        /// <param name="value">The value that is produced by the binding target</param>
        /// <param name="targetTypes">The type to convert to</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter</param>
        /// <returns>No return, throws not supported exception</returns>
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }

    /// <summary>
    /// Sort Chat Room bookmarks based on the nickname if not use the URI
    /// </summary>
    internal class ChatRoomBookmarkItemComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Compare method
        /// </summary>
        /// <param name="x">the object to compare</param>
        /// <param name="y">the object to compare</param>
        /// <returns>the compare value</returns>
        public int Compare(object x, object y)
        {
            ChatRoomBookmark cb1 = x as ChatRoomBookmark;
            ChatRoomBookmark cb2 = y as ChatRoomBookmark;

            Assertion.Assert(cb1 != null && cb2 != null, "Require two valid chat room bookmarks");

            // An empty or null nickname falls back to the URI, so unnamed rooms sort among named
            // ones by address.
            string cb1Sort = string.IsNullOrEmpty(cb1.Nickname) ? cb1.Uri : cb1.Nickname;
            string cb2Sort = string.IsNullOrEmpty(cb2.Nickname) ? cb2.Uri : cb2.Nickname;

            // String.CompareTo is culture-sensitive and case-aware; a null nickname together with
            // a null URI makes cb1Sort null and throws here.
            return cb1Sort.CompareTo(cb2Sort);
        }

        #endregion
    }
}
