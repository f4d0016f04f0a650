namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    ///     Provides a SearchResultsBox.
    /// </summary>
    public partial class SearchResultsBox : ListView
    {
        /// <summary>
        ///     ConversationRequestedEvent routed event.
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent = EventManager.RegisterRoutedEvent("ConversationRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchResultsBox));

        /// <summary>
        ///     SearchResults DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty SearchResultsProperty = DependencyProperty.Register("SearchResults", typeof(SearchResultsObservableCollection<Contact>), typeof(SearchResultsBox), new UIPropertyMetadata(null));

        /// <summary>
        ///     SearchTerm DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty SearchTermProperty = DependencyProperty.Register("SearchTerm", typeof(string), typeof(SearchResultsBox), new UIPropertyMetadata(string.Empty));

        /// <summary>
        ///     ListSurnameFirst DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ListSurnameFirstProperty = DependencyProperty.Register("ListSurnameFirst", typeof(bool), typeof(SearchResultsBox), new UIPropertyMetadata(false));

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultsBox" /> class.
        /// </summary>
        public SearchResultsBox()
        {
            // Set per instance, not in the metadata default, so each box gets its own collection
            // rather than sharing one across all instances. Setting it here means a binding or
            // local value from XAML can still replace it afterwards.
            this.SearchResults = new SearchResultsObservableCollection<Contact>();
            this.InitializeComponent();
        }

        /// <summary>
        ///     Conversation requested event.
        /// </summary>
        public event RoutedEventHandler ConversationRequested
        {
            add
            {
                // Handlers go through the routed event system, so they attach to this element's
                // handler store and also run for listeners further up the tree.
                this.AddHandler(ConversationRequestedEvent, value);
            }

            remove
            {
                this.RemoveHandler(ConversationRequestedEvent, value);
            }
        }

        /// <summary>
        ///     Gets or sets SearchResults.
        /// </summary>
        public SearchResultsObservableCollection<Contact> SearchResults
        {
            get
            {
                // The cast assumes the stored value is the registered type; a null is returned as
                // null.
                return (SearchResultsObservableCollection<Contact>)this.GetValue(SearchResultsProperty);
            }

            set
            {
                this.SetValue(SearchResultsProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets Search term.
        /// </summary>
        public string SearchTerm
        {
            get
            {
                return (string)this.GetValue(SearchTermProperty);
            }

            set
            {
                this.SetValue(SearchTermProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether List items surname first.
        /// </summary>
        public bool ListSurnameFirst
        {
            get
            {
                return (bool)this.GetValue(ListSurnameFirstProperty);
            }

            set
            {
                this.SetValue(ListSurnameFirstProperty, value);
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the SearchResultsListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void OnSearchResultsListBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    // Enter is marked handled whether or not an item is selected, so the
                    // ListView's own Enter handling never runs while this control has focus.
                    e.Handled = true;

                    // Enter key pressed for an item; same as double click
                    if (this.SelectedItem != null)
                    {
                        // The source is left unset, so RaiseEvent sets it to this control.
                        var evt = new RoutedEventArgs();
                        evt.RoutedEvent = SearchResultsBox.ConversationRequestedEvent;
                        // Raised from this control, not from the item, so the event carries no
                        // contact; handlers read SelectedItem and must do so before selection
                        // changes. It bubbles, so ancestors can handle it with no reference to
                        // this box.
                        this.RaiseEvent(evt);
                    }

                    break;
            }
        }
    }
}
