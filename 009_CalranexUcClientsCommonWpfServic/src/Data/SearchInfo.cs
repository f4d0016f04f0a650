using System;
using System.Linq;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents additional information about a search and its results.
    /// </summary>
    public class SearchInfo : DependencyObject
    {
        #region Properties

        /// <summary>
        /// TRUE if more results can be fetched from the server.
        /// </summary>
        public Boolean HasMoreResults
        {
            // Updated from each search response, so bindings see whether the server reported more
            // directory matches. It defaults to false until the first search.
            get { return (Boolean)GetValue(HasMoreResultsProperty); }
            internal set { SetValue(HasMoreResultsPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey HasMoreResultsPropertyKey =
                    DependencyProperty.RegisterReadOnly("HasMoreResults", typeof(Boolean), typeof(SearchInfo),
                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty HasMoreResultsProperty = HasMoreResultsPropertyKey.DependencyProperty;

        #endregion
    }
}
