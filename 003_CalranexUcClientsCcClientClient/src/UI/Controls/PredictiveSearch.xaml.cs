namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    using log4net;

    /// <summary>
    /// Interaction logic for PredictiveSearch.xaml
    /// </summary>
    public partial class PredictiveSearch
    {
        /// <summary>
        /// Dependency property for PredictiveSearch.ConversationRequested 
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent = EventManager.RegisterRoutedEvent("ConversationRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PredictiveSearch));

        /// <summary>
        /// Dependency property for ResultsPlacement
        /// </summary>      
        public static readonly DependencyProperty ResultsPlacementProperty = DependencyProperty.Register("ResultsPlacement", typeof(PlacementMode), typeof(PredictiveSearch), new UIPropertyMetadata(PlacementMode.Bottom));

        /// <summary>
        /// Dependency property for MatchingResult
        /// </summary>      
        public static readonly DependencyProperty MatchingResultProperty = DependencyProperty.Register("MatchingResult", typeof(Contact), typeof(PredictiveSearch), new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for SelectionMode 
        /// </summary>      
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(PredictiveSearch), new UIPropertyMetadata(SelectionMode.Single));

        /// <summary>
        /// SearchTerm should be at least this length for the search to be initiated
        /// </summary>
        private const int SEARCHABLE_LENGTH = 1;

        /// <summary>
        /// Indicates if last processed key event is keydown
        /// </summary>
        private bool gotKeyDown = false;

        /// <summary>
        /// Logger named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Occurs when conversation requested.
        /// </summary>
        public event RoutedEventHandler ConversationRequested
        {
            add { AddHandler(ConversationRequestedEvent, value); }
            remove { RemoveHandler(ConversationRequestedEvent, value); }
        }

        /// <summary>
        /// Gets or sets the placement of an search results
        /// </summary>
        public PlacementMode ResultsPlacement
        {
            get { return (PlacementMode)GetValue(ResultsPlacementProperty); }
            set { SetValue(ResultsPlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the matching result from the search results
        /// </summary>
        public Contact MatchingResult
        {
            get { return (Contact)GetValue(MatchingResultProperty); }
            set { SetValue(MatchingResultProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selection mode of  a used query box
        /// </summary>
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredictiveSearch"/> class.
        /// </summary>
        public PredictiveSearch()
        {
            InitializeComponent();
        }

        private ContactsScreenViewModel ViewModel
        {
            get
            {
                return (ContactsScreenViewModel)DataContext;
            }
        }

        private void OnQueryBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Text can change before a DataContext is set; without one there is no view model to
            // update.
            if (DataContext == null)
            {
                return;
            }

            this.QueryBox.SelectionLength = 0;      // Prevent selection caused restore by .TEXT in XAML due to an odd bug, as explained in http://www.codeproject.com/cs/miscctrl/autocomplete2.asp

            // A null text is treated as not a dial string.
            this.ViewModel.IsDialString = (this.QueryBox.Text != null) && SearchViewModel.IsStringPhoneNumber(this.QueryBox.Text);
            this.ViewModel.SearchPane = Visibility.Visible;
            this.ViewModel.SearchComplete = false;
            // The search itself is queued on the dispatcher, so SearchTerm and the visibility
            // flags below are set before Search runs.
            this.InitiateSearch();

            this.ViewModel.SearchTerm = this.QueryBox.Text;
            // With SEARCHABLE_LENGTH of 1, any non-empty text counts as searchable and an empty
            // box hides the directory results.
            this.ViewModel.IsSearchTermValidLength = this.ViewModel.SearchTerm.Length >= SEARCHABLE_LENGTH;
            this.ViewModel.LDAPSearchListView = this.ViewModel.IsSearchTermValidLength ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnQueryBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marks that the key up which follows belongs to a press that began in this box.
            this.gotKeyDown = true;

            // Prevent default keydown behavior in children controls
            // Suppress return because KeyUp will handle the enter action
            // to make it consistent with handling button enter on the keyboard
            // Only handle up down and enter here
            switch (e.Key)
            {
                case Key.Up:
                    e.Handled = true;
                    this.HandleKeyPressEvent(Key.Up);
                    break;
                case Key.Down:
                    e.Handled = true;
                    this.HandleKeyPressEvent(Key.Down);
                    break;
                // Return is only suppressed here; the action runs on key up, matching how buttons
                // respond to Enter.
                case Key.Return:
                    e.Handled = true;
                    break;
            }
        }

        private void OnQueryBoxKeyUp(object sender, KeyEventArgs e)
        {
            // check the keydown
            if (!this.gotKeyDown)
            {
                return;
            }

            this.gotKeyDown = false;

            // if user clears SearchTerm in the QueryBox, display the default view
            if (this.QueryBox.Text.Length == 0)
            {
                this.ViewModel.LDAPSearchListView = Visibility.Collapsed;
                this.ViewModel.LDAPSearchSeperator = Visibility.Collapsed;
                return;
            }

            if (e.Key == Key.Escape)
            {
                ViewModel.ClearSearch(this);
            }
            else if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                this.HandleKeyPressEvent(Key.Return);
            }            
        }

        private void HandleKeyPressEvent(Key key)
        {
            if (key == Key.Up)
            {
                this.ViewModel.SelectPreviousSearchResult();
            }
            else if (key == Key.Down)
            {
                this.ViewModel.SelectNextSearchResult();
            }
            else if (key == Key.Return)
            {
                this.ViewModel.SearchBoxEnter();
            }
        }

        private void InitiateSearch()
        {
            // Deferring lets the text-changed handler finish updating the view model before the
            // cache is searched.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.Search));
        }

        private void Search()
        {
            // The cache search is given the lower-case text, so it is case-insensitive only if the
            // cached entries are also lower case.
            string searchTerm = this.QueryBox.Text.ToLower();
            this.ViewModel.SearchCache(searchTerm);
        }
    }
}
