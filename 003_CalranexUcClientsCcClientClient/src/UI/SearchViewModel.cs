using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using log4net;

using UtilitiesConversationHelper = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// Base view model of the screens and windows that search contacts: the hub's predictive search
    /// (contact cache) and the directory searches of the add contact, directory search and select
    /// contact windows. The results of the latest search are kept in SortedSearchResults.
    /// </summary>
    public class SearchViewModel : BaseAddContactViewModel, IContactSearchCompletionCallback
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SearchViewModel));

        // Most results a single search returns.
        private const int SEARCH_UPPER_LIMIT = 50;

        #region Dependency properties

        public static readonly DependencyProperty SearchCompleteProperty =
            DependencyProperty.Register("SearchComplete", typeof(bool), typeof(SearchViewModel), new PropertyMetadata(false));

        public static readonly DependencyProperty SearchTermProperty =
            DependencyProperty.Register("SearchTerm", typeof(string), typeof(SearchViewModel), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty DirectorySearchTermProperty =
            DependencyProperty.Register("DirectorySearchTerm", typeof(string), typeof(SearchViewModel), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SearchStatusStringProperty =
            DependencyProperty.Register("SearchStatusString", typeof(string), typeof(SearchViewModel));

        public static readonly DependencyProperty IsDialStringProperty =
            DependencyProperty.Register("IsDialString", typeof(bool), typeof(SearchViewModel), new PropertyMetadata(false));

        public static readonly DependencyProperty IsSearchTermValidLengthProperty =
            DependencyProperty.Register("IsSearchTermValidLength", typeof(bool), typeof(SearchViewModel), new PropertyMetadata(false));

        public static readonly DependencyProperty SearchPaneProperty =
            DependencyProperty.Register("SearchPane", typeof(Visibility), typeof(SearchViewModel), new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty LDAPSearchListViewProperty =
            DependencyProperty.Register("LDAPSearchListView", typeof(Visibility), typeof(SearchViewModel), new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty LDAPSearchSeperatorProperty =
            DependencyProperty.Register("LDAPSearchSeperator", typeof(Visibility), typeof(SearchViewModel), new PropertyMetadata(Visibility.Collapsed));

        #endregion

        // Filled by the contact manager's background search.
        private SearchResultsObservableCollection<Contact> searchResults = new SearchResultsObservableCollection<Contact>();

        // Whether the running search is a directory search, whose completion moves the focus back
        // to the search field.
        private bool isDirectorySearch;

        /// <summary>
        /// Raised when the view should put the keyboard focus back on its search field.
        /// </summary>
        public event EventHandler<EventArgs> ChangeFocus;

        protected SearchViewModel()
        {
            IComparer presenceAndDisplayNameComparer = new ContactPresenceAndDisplayNameComparer();
            this.SortedSearchResults = new CustomListCollectionView<Contact>(
                new ReadOnlyObservableCollection<Contact>(this.searchResults),
                Comparer<Contact>.Create((x, y) => presenceAndDisplayNameComparer.Compare(x, y)),
                ListSortDirection.Ascending,
                "Presence.State",
                "DisplayName");
        }

        #region Properties

        /// <summary>
        /// The results of the latest search, sorted by presence and display name.
        /// </summary>
        public CustomListCollectionView<Contact> SortedSearchResults { get; private set; }

        public bool SearchComplete
        {
            get { return (bool)GetValue(SearchCompleteProperty); }
            set { SetValue(SearchCompleteProperty, value); }
        }

        /// <summary>
        /// The text of the hub's predictive search box.
        /// </summary>
        public string SearchTerm
        {
            get { return (string)GetValue(SearchTermProperty); }
            set { SetValue(SearchTermProperty, value); }
        }

        /// <summary>
        /// The text of a directory search field.
        /// </summary>
        public string DirectorySearchTerm
        {
            get { return (string)GetValue(DirectorySearchTermProperty); }
            set { SetValue(DirectorySearchTermProperty, value); }
        }

        public string SearchStatusString
        {
            get { return (string)GetValue(SearchStatusStringProperty); }
            set { SetValue(SearchStatusStringProperty, value); }
        }

        public bool IsDialString
        {
            get { return (bool)GetValue(IsDialStringProperty); }
            set { SetValue(IsDialStringProperty, value); }
        }

        public bool IsSearchTermValidLength
        {
            get { return (bool)GetValue(IsSearchTermValidLengthProperty); }
            set { SetValue(IsSearchTermValidLengthProperty, value); }
        }

        public Visibility SearchPane
        {
            get { return (Visibility)GetValue(SearchPaneProperty); }
            set { SetValue(SearchPaneProperty, value); }
        }

        public Visibility LDAPSearchListView
        {
            get { return (Visibility)GetValue(LDAPSearchListViewProperty); }
            set { SetValue(LDAPSearchListViewProperty, value); }
        }

        public Visibility LDAPSearchSeperator
        {
            get { return (Visibility)GetValue(LDAPSearchSeperatorProperty); }
            set { SetValue(LDAPSearchSeperatorProperty, value); }
        }

        /// <summary>
        /// Searches the directory for the command parameter (the search text).
        /// </summary>
        public ICommand SearchDirectoryCommand
        {
            get { return this.CreateCommand(this.SearchDirectory); }
        }

        /// <summary>
        /// Opens the directory search window for the command parameter (the hub's search text).
        /// </summary>
        public ICommand SearchDirectoryFromHubCommand
        {
            get { return this.CreateCommand(this.SearchDirectoryFromHub); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Whether a search text can be dialled as a phone number.
        /// </summary>
        public static bool IsStringPhoneNumber(string searchString)
        {
            return UtilitiesConversationHelper.IsPhoneNumber(searchString);
        }

        /// <summary>
        /// Whether a typed number is a valid dial string once formatted.
        /// </summary>
        public bool IsPhoneNumberValid(string phoneNumber)
        {
            return DialNumberFormatter.IsValidDialString(DialNumberFormatter.FormatToValidString(phoneNumber));
        }

        /// <summary>
        /// Searches the contact cache; SearchComplete turns true when the results are in.
        /// </summary>
        public void SearchCache(string searchTerm)
        {
            this.isDirectorySearch = false;
            this.SearchComplete = false;
            ServicesClient.Instance.ContactManager.SearchContacts(searchTerm, SEARCH_UPPER_LIMIT, this.searchResults, true, this);
        }

        /// <summary>
        /// Stores the items selected in a results list.
        /// </summary>
        public void SetSelectedSearchResults(IList selectedItems)
        {
            this.SelectedSearchResults.Clear();
            foreach (object item in selectedItems)
            {
                this.SelectedSearchResults.Add(item);
            }

            this.ContactSelected();
        }

        /// <summary>
        /// Empties the results of the latest search and their selection.
        /// </summary>
        public void ClearSearchResults()
        {
            this.SelectedSearchResults.Clear();
            this.searchResults.Clear();
            this.SearchComplete = false;
            this.ContactSelected();
        }

        /// <summary>
        /// Clears the hub's predictive search (Escape in its search box).
        /// </summary>
        /// <param name="parameter">the PredictiveSearch control whose text is cleared</param>
        public void ClearSearch(object parameter)
        {
            PredictiveSearch predictiveSearch = parameter as PredictiveSearch;
            if (predictiveSearch != null)
            {
                predictiveSearch.QueryBox.Clear();
            }

            this.SearchTerm = string.Empty;
            this.ClearSearchResults();
            this.SearchPane = Visibility.Collapsed;
            this.LDAPSearchListView = Visibility.Collapsed;
            this.LDAPSearchSeperator = Visibility.Collapsed;
        }

        #endregion

        #region IContactSearchCompletionCallback Members

        /// <summary>
        /// Called by the contact manager on its search thread.
        /// </summary>
        public void OnContactSearchComplete()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.SearchComplete = true;
                if (this.isDirectorySearch && this.ChangeFocus != null)
                {
                    this.ChangeFocus(this, EventArgs.Empty);
                }
            }));
        }

        #endregion

        #region Private methods

        private void SearchDirectory(object parameter)
        {
            if (parameter != null)
            {
                this.DirectorySearchTerm = parameter.ToString();
            }

            log.Debug("Directory search for " + this.DirectorySearchTerm);
            this.isDirectorySearch = true;
            this.SearchComplete = false;
            this.DisplayContactAddedMessage = false;
            ServicesClient.Instance.ContactManager.SearchContacts(this.DirectorySearchTerm, SEARCH_UPPER_LIMIT, this.searchResults, false, this);
        }

        private void SearchDirectoryFromHub(object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowDirectorySearchWindow(parameter);
        }

        #endregion
    }
}
