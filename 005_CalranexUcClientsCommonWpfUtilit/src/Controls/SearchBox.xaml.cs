/*
 * Provides a contact search box in which text that is only digits, '+' and whitespace is treated
 * as a number to dial and any other text as a name search. Each edit either shows the phone-number
 * row or queues a local contact search on the Dispatcher, which fills ResultsBox.SearchResults.
 * Changes to that collection preselect the first hit into MatchingResult. When nothing matches,
 * the first item of LDAPSearchListView is selected, so Enter starts an LDAP search; that item's
 * text switches to a Loading resource and back when results or completion arrive. Enter, or a
 * request from ResultsBox, raises the bubbling ConversationRequested event and then clears the
 * box, and a dialpad popup appends digits while playing a tone for each.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Reflection;
    using System.Diagnostics;
    using System.Media;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;
    using log4net;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using System.IO;

    /// <summary>
    /// Interaction logic for SearchBox.xaml
    /// </summary>
    public partial class SearchBox : UserControl, IContactSearchCompletionCallback
    {
        /// <summary>
        /// The logger is keyed to the declaring type, and only the DTMF playback path writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Characters dropped before phone numbers are compared, so "+44 20-1" and "44201" both
        /// clean to "44201"; DoesResultMatch is the only user.
        /// </summary>
        private static readonly char[] ignoreablePhoneNumberChars = { ' ', ',', '.', '-', '+' };
        /// <summary>
        /// Characters dropped before names are compared, so "Smith, John" and "SmithJohn" clean to
        /// the same string whichever separator the user typed.
        /// </summary>
        private static readonly char[] ignoreableNameChars = { ' ', ',' };
        /// <summary>
        /// The comma form joins surname-first names ("Smith, John") and the space form joins
        /// forename-first names ("John Smith"); either is used only when both name parts are
        /// non-empty.
        /// </summary>
        private const string commaSeparator = ", ";
        private const string spaceSeparator = " ";

        /// <summary>
        /// Identifies a routed event that signals that a Conversation should be set up with the selected search result
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "ConversationRequested",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(SearchBox));

        /// <summary>
        /// Identifies the <see cref="ResultsPlacementProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResultsPlacementProperty =
            DependencyProperty.Register(
                "ResultsPlacement",
                typeof(PlacementMode),
                typeof(SearchBox),
                new UIPropertyMetadata(PlacementMode.Bottom));

        /// <summary>
        /// Identifies the <see cref="MatchingResultProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MatchingResultProperty =
            DependencyProperty.Register(
                "MatchingResult",
                typeof(Contact),
                typeof(SearchBox),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="SelectionModeProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty =
            DependencyProperty.Register(
                "SelectionMode",
                typeof(SelectionMode),
                typeof(SearchBox),
                new UIPropertyMetadata(SelectionMode.Single));

        /// <summary>
        /// Initializes a new instance of the SearchBox class.
        /// </summary>
        public SearchBox()
        {
            // The handlers are attached after InitializeComponent because the named parts from the
            // XAML exist only once it has run.
            InitializeComponent();
            ResultsBox.SelectionChanged += OnResultsSelectionChanged;
            ResultsBox.ConversationRequested += OnResultsBoxConversationRequested;
            ResultsBox.SearchResults.CollectionChanged += OnSearchResultsCollectionChanged;
        }

        /// <summary>
        /// Called when the <see cref="RoutedEvent"/> <see cref="ConversationRequestedEvent"/> is raised on this element.
        /// </summary>
        public event RoutedEventHandler ConversationRequested
        {
            add { AddHandler(ConversationRequestedEvent, value); }
            remove { RemoveHandler(ConversationRequestedEvent, value); }
        }

        /// <summary>
        /// Gets or sets the option place the results in the popup.
        /// </summary>
        public PlacementMode ResultsPlacement
        {
            get { return (PlacementMode)GetValue(ResultsPlacementProperty); }
            set { SetValue(ResultsPlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the contact matching results.
        /// </summary>
        public Contact MatchingResult
        {
            get { return (Contact)GetValue(MatchingResultProperty); }
            set { SetValue(MatchingResultProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selectionMode.
        /// </summary>
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Runs after every edit. It drops any autocomplete selection, then shows either the
        /// phone-number row for a dial string or the search pane with a queued local search.
        /// </summary>
        private void OnQueryBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            
            // With no selection, ExtractSearchTerm returns the whole text, so the queued search
            // uses everything the user has typed.
            QueryBox.SelectionLength = 0;
            if (!isDialString(QueryBox.Text))
            {
                PhoneNumberResult.Visibility = Visibility.Collapsed;
                SearchPane.Visibility = Visibility.Visible;
                InitiateSearch(false);
            }
            else
            {
                SearchPane.Visibility = Visibility.Collapsed;
                PhoneNumberResult.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Preview input fires before the typed character reaches Text, so this check sees the
        /// previous text; OnQueryBoxTextChanged evaluates the new text afterwards.
        /// </summary>
        private void OnQueryBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            checkIfSearchRequired();
        }

        /// <summary>
        /// Switches the panes to match the current text. For a dial string it also deselects every
        /// result, selects the phone row, empties the results and clears MatchingResult, so Enter
        /// acts on the number and not on an old contact.
        /// </summary>
        private void checkIfSearchRequired()
        {
            if (!isDialString(QueryBox.Text))
            {
                PhoneNumberResult.Visibility = Visibility.Collapsed;
                SearchPane.Visibility = Visibility.Visible;
                LDAPSearchSeperator.Visibility = Visibility.Visible;
                LDAPSearchListView.Visibility = Visibility.Visible;
            }
            else
            {
                SearchPane.Visibility = Visibility.Collapsed;
                PhoneNumberResult.Visibility = Visibility.Visible;
                ResultsBox.SelectedIndex = -1;
                PhoneNumberResult.SelectedItem = PhoneNumberItem;
                // Clearing only a non-empty collection avoids a change notification into
                // OnSearchResultsCollectionChanged when there is nothing to remove.
                if (ResultsBox.SearchResults.Count > 0)
                {
                    ResultsBox.SearchResults.Clear();
                }
                MatchingResult = null;    
            }
            // The first entry of LDAPSearchListView is the LDAP trigger item. Its Content is
            // compared by reference with the looked-up resource object, so it is put back to the
            // StartSearch text only while it holds exactly the Loading resource.
            ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
            if (item.Content == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading"))
            {
                item.Content = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch");
            }            
        }

        /// <summary>
        /// Returns true only for non-empty text in which every character is a digit, '+' or
        /// whitespace: "+44 20" gives true, "12a" gives false, "" gives false, and "   " gives
        /// true.
        /// </summary>
        private static bool isDialString(string p)
        {
            bool isDialString = true;
            if (p.Length < 1)
            {
                return false;
            }
            
            foreach (char ch in p)
            {
                if (!Char.IsDigit(ch) && !ch.Equals('+') && !Char.IsWhiteSpace(ch))
                {
                    isDialString = false;
                }
            }
            return isDialString;
        }

        /// <summary>
        /// Refreshes the panes first, then decides which keys to swallow while an autocompleted
        /// tail is selected in QueryBox.
        /// </summary>
        private void OnQueryBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Let Esc bubble up to the search bars to clear field

            checkIfSearchRequired();

            // Stop the Enter keypress bubbling up to parent controls

            switch (e.Key)
            {
                // With a suggested tail selected, Delete is swallowed and the text stays as it is.
                case Key.Delete:
                    if (QueryBox.SelectionLength > 0)
                    {
                        e.Handled = true;
                    }
                    break;
                // With a suggestion selected, Backspace removes the selected tail and one typed
                // character. For "Smith, John" with the selection starting at 4, the term is
                // "Smit" and the text becomes "Smi". The event is not marked handled here.
                case Key.Back:
                    if (QueryBox.SelectionLength > 0)
                    {
                        string searchTerm = ExtractSearchTerm();
                        if (searchTerm.Length > 0)
                        {
                            QueryBox.Text = searchTerm.Substring(0, searchTerm.Length - 1);
                            return;
                        }
                    }
                    break;
                // While a suggested tail is selected, these keys are swallowed so they neither
                // move the caret off the suggestion nor, for Space, replace it.
                case Key.Space:
                case Key.PageUp:
                case Key.PageDown:
                case Key.End:
                case Key.Home:
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    if (QueryBox.SelectionLength > 0)
                    {
                        e.Handled = true;
                    }
                    break;

                // Two independent checks follow: a selected result or the selected visible phone
                // row requests a conversation, and a selected LDAP trigger item starts an LDAP
                // search. Both can run on the same key press.
                case Key.Return:
                    e.Handled = true;
                    if (ResultsBox.SelectedIndex != -1 || (PhoneNumberItem.IsSelected && PhoneNumberItem.IsVisible))
                    {
                        RequestConversation();
                    }
                    if (LDAPSearchListView.SelectedIndex==0)
                    {
                        InitiateSearch(true);
                    }
                    break;
                default:
                    break;
            }



        }

        /// <summary>
        /// Updates the selection state of the two lists. A selection change coming from
        /// LDAPSearchListView clears the results selection so that only one list holds a choice.
        /// </summary>
        private void OnResultsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender.Equals(LDAPSearchListView))
            {
                ResultsBox.SelectedIndex = -1;
                return;
            }
            // MatchingResult follows the results selection only when QueryBox lacks keyboard
            // focus, for example after the user moves into the list to pick a contact.
            if (!QueryBox.Equals(Keyboard.FocusedElement))
            {
                MatchingResult = (Contact)ResultsBox.SelectedItem;
            }
            // A pick in ResultsBox deselects the LDAP item, so Enter does not also start an LDAP
            // search, and it takes that item back from Loading to StartSearch.
            if (sender.Equals(ResultsBox))
            {
                LDAPSearchListView.SelectedIndex = -1;
                ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
                if (item.Content == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading"))
                {
                    item.Content = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch");
                }
            }
        }

        private void OnResultsBoxConversationRequested(object sender, RoutedEventArgs e)
        {
            RequestConversation();
        }

        /// <summary>
        /// Each branch raises the bubbling ConversationRequested event and then clears the box.
        /// RaiseEvent calls handlers synchronously, so while they run MatchingResult and
        /// QueryBox.Text still hold the chosen contact or number. The event arguments carry only
        /// the event identifier.
        /// </summary>
        private void RequestConversation()
        {
            if (MatchingResult != null)
            {
                var routedEventArgs = new RoutedEventArgs { RoutedEvent = ConversationRequestedEvent };
                RaiseEvent(routedEventArgs);
                ClearSearch();
            }

            if (PhoneNumberItem.IsVisible && PhoneNumberItem.IsSelected)
            {
                var routedEventArgs = new RoutedEventArgs { RoutedEvent = ConversationRequestedEvent };
                RaiseEvent(routedEventArgs);
                ClearSearch();
            }
        }

        /// <summary>
        /// Returns the text the user typed. When an autocompleted tail is selected, this is the
        /// text before SelectionStart: for "Smith, John" with the selection at 4 it returns "Smit".
        /// Otherwise it returns the whole text.
        /// </summary>
        private String ExtractSearchTerm()
        {
            String searchTerm;

            if (QueryBox.SelectionLength > 0)
            {
                searchTerm = QueryBox.Text.Substring(0, QueryBox.SelectionStart);
            }
            else
            {
                searchTerm = QueryBox.Text;
            }                                

            return searchTerm;
        }

        /// <summary>
        /// Clears this search box.
        /// </summary>
        public void ClearSearch()
        {
            MatchingResult = null;
            QueryBox.Text = String.Empty;
            LDAPSearchSeperator.Visibility = Visibility.Collapsed;
            LDAPSearchListView.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Writes the contact's name in the order ResultsBox currently lists names. First "John"
        /// and Last "Smith" give "Smith, John" or "John Smith"; with an empty first name the result
        /// is "Smith". A null contact empties the box, and the caret ends up after the last
        /// character.
        /// </summary>
        private void FillQueryBoxWithResult(Contact searchResult)
        {
            String displayText = String.Empty;
            if (searchResult != null)
            {
                if (ResultsBox.ListSurnameFirst)
                {
                    if (searchResult.FirstName.Length > 0 && searchResult.LastName.Length > 0)
                    {
                        displayText = searchResult.LastName + commaSeparator + searchResult.FirstName;
                    }
                    else
                    {
                        displayText = searchResult.LastName + searchResult.FirstName;
                    }
                }
                else
                {
                    if (searchResult.FirstName.Length > 0 && searchResult.LastName.Length > 0)
                    {
                        displayText = searchResult.FirstName + spaceSeparator + searchResult.LastName;
                    }
                    else
                    {
                        displayText = searchResult.FirstName + searchResult.LastName;
                    }
                }    
            }

            QueryBox.Text = displayText;                       
            QueryBox.SelectionLength = 0;
            QueryBox.CaretIndex = QueryBox.Text.Length;
        }

        /// <summary>
        /// Compares the cleaned typed prefix with surname+forename first and forename+surname
        /// second. On a match it writes the formatted name, selects the part not typed yet and sets
        /// ResultsBox.ListSurnameFirst to that order. Because surname order is tested first, an
        /// empty term (which every name starts with) picks surname order and selects the whole
        /// name. A null contact writes the typed term back with no selection.
        /// </summary>
        private void AutoFillQueryBoxWithResult(Contact searchResult, bool caseSensitive)
        {
            String searchTerm = ExtractSearchTerm();
            if (searchResult != null)
            {
                // First check if the contact is saved in surname, forename order
                String cleanSearchTerm;
                String cleanFullname;
                String cleanReverseName;
                // In case-sensitive mode no lowercasing takes place, so "smi" does not match
                // "Smith".
                if (caseSensitive)
                {
                    cleanSearchTerm = RemoveIgnoreableChars(searchTerm, ignoreableNameChars, caseSensitive);
                    cleanFullname = RemoveIgnoreableChars(searchResult.FirstName + searchResult.LastName, ignoreableNameChars, caseSensitive);
                    cleanReverseName = RemoveIgnoreableChars(searchResult.LastName + searchResult.FirstName, ignoreableNameChars, caseSensitive);
                }
                else
                {
                    cleanSearchTerm = RemoveIgnoreableChars(searchTerm, ignoreableNameChars, caseSensitive).ToLower();
                    cleanFullname = RemoveIgnoreableChars(searchResult.FirstName + searchResult.LastName, ignoreableNameChars, caseSensitive).ToLower();
                    cleanReverseName = RemoveIgnoreableChars(searchResult.LastName + searchResult.FirstName, ignoreableNameChars, caseSensitive).ToLower();
                }

                if (cleanReverseName.StartsWith(cleanSearchTerm))
                {
                    String displayText;
                    if (searchResult.FirstName.Length > 0 && searchResult.LastName.Length > 0)
                    {
                        displayText = searchResult.LastName + commaSeparator + searchResult.FirstName;
                    }
                    else
                    {
                        displayText = searchResult.LastName + searchResult.FirstName;
                    }
                    AutoFillQueryBoxWithText(displayText, GetAutoFillIndex(displayText, cleanSearchTerm, ignoreableNameChars, caseSensitive));
                    ResultsBox.ListSurnameFirst = true;
                }
                else if (cleanFullname.StartsWith(cleanSearchTerm))
                {
                    String displayText;
                    if (searchResult.FirstName.Length > 0 && searchResult.LastName.Length > 0)
                    {
                        displayText = searchResult.FirstName + spaceSeparator + searchResult.LastName;
                    }
                    else
                    {
                        displayText = searchResult.FirstName + searchResult.LastName;
                    }
                    AutoFillQueryBoxWithText(displayText, GetAutoFillIndex(displayText, cleanSearchTerm, ignoreableNameChars, caseSensitive));
                    ResultsBox.ListSurnameFirst = false;
                }
                else
                {
                    ResultsBox.ListSurnameFirst = false;
                }
            }
            else
            {
                AutoFillQueryBoxWithText(searchTerm, -1);
            }
        }

        /// <summary>
        /// Walks the display text, skipping separator characters without using up any of the match
        /// text, and returns the index just past the last display character that matched; it stops
        /// at the first mismatch. "Smith, John" against "smithj", case-insensitive: positions 0–4
        /// match, the comma and space are skipped, 'J' at 7 matches, so the result is 8 and the
        /// untyped tail is "ohn".
        /// </summary>
        private static int GetAutoFillIndex(string displayText, string matchingText, char[] ignoreableChars, bool caseSensitive)
        {       
            int displayedCharsMatched = 0;
            int matchedChars = 0;
            for (int index = 0; index < displayText.Length; index++)
            {
                if (matchedChars >= matchingText.Length) { break; }
                char displayChar = displayText[index];
                char matchingChar = matchingText[matchedChars];

                // Skip ignorable characters
                if (IsCharIgnoreable(displayChar, ignoreableChars, caseSensitive)) { continue; }

                if (caseSensitive && !displayChar.Equals(matchingChar)) { break; }
                if (!caseSensitive && !Char.ToLower(displayChar).Equals(Char.ToLower(matchingChar))) { break; }
                matchedChars++;
                displayedCharsMatched = index + 1;
            }
            return displayedCharsMatched;
        }

        /// <summary>
        /// A set-membership test for characters; case folding matters only if a letter is ever
        /// added to one of the ignorable sets.
        /// </summary>
        private static bool IsCharIgnoreable(Char ch, char[] ignoreableChars, bool caseSensitive)
        {
            foreach (Char ignoreableChar in ignoreableChars)
            {
                if (caseSensitive && !ignoreableChar.Equals(ch)) { continue; }
                if (!caseSensitive && !Char.ToLower(ignoreableChar).Equals(Char.ToLower(ch))) { continue; }

                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-negative index selects everything from that index to the end, so the next typed
        /// character replaces the suggestion; -1 leaves no selection. Selection is set after Text
        /// because assigning Text raises TextChanged, and OnQueryBoxTextChanged collapses the
        /// selection. Finally the typed prefix is pushed to ResultsBox.SearchTerm.
        /// </summary>
        private void AutoFillQueryBoxWithText(String displayText, int autoFillIndex)
        {
            if (autoFillIndex >= 0)
            {
                QueryBox.Text = displayText;
                QueryBox.SelectionStart = autoFillIndex;
                QueryBox.SelectionLength = displayText.Length - autoFillIndex;
            }
            else
            {
                QueryBox.Text = displayText;
                QueryBox.SelectionLength = 0;
            }
            ResultsBox.SearchTerm = ExtractSearchTerm();           
        }

        private delegate void SearchCallback();

        /// <summary>
        /// The search is posted to the Dispatcher instead of being run inline, so it runs after the
        /// current input handler returns and reads the text and selection as they stand then.
        /// Passing true runs LDAPSearch, and false runs the local Search.
        /// </summary>
        private void InitiateSearch(bool ldap)
        {
            SearchCallback searchCallback=null;
            if (ldap)
            {
                searchCallback = LDAPSearch;
            }
            else
            {
                searchCallback = Search;
            }
                     
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, searchCallback);
        }

        private delegate void OnSearchResultsUpdatedCallback(SearchResultsObservableCollection<Contact> searchResults);

        /// <summary>
        /// If called from a thread other than the control's, re-posts itself with the same
        /// collection to the Dispatcher and returns. On the UI thread it swaps in the new
        /// collection and search term and takes the LDAP item back from Loading.
        /// </summary>
        private void OnSearchResultsUpdated(SearchResultsObservableCollection<Contact> searchResults)
        {
            // Make sure this runs in the arbitrator (viewModel) thread
            if (!Dispatcher.CheckAccess())
            {
                OnSearchResultsUpdatedCallback callback = OnSearchResultsUpdated;
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, callback, searchResults);
                return;
            }

            ResultsBox.SearchResults = searchResults;
            ResultsBox.SearchTerm = ExtractSearchTerm();
            ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
            if (item.Content == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading"))
            {
                item.Content = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch");
            }
        }

        /// <summary>
        /// A Reset puts the LDAP item text back. After any change, a non-empty list preselects its
        /// first contact into MatchingResult so Enter starts a conversation with it; an empty list
        /// selects the LDAP item instead, so Enter starts an LDAP search (see the Return case).
        /// </summary>
        private void OnSearchResultsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
                if (item.Content == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading"))
                {
                    item.Content = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch");
                }
            }


            if (ResultsBox.Items.Count > 0)
            {
                ResultsBox.SelectedIndex = 0;
                MatchingResult = (Contact)ResultsBox.Items[0];
            }
            else
            {
                LDAPSearchListView.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Passes the lowercased typed prefix to the contact manager along with
        /// ResultsBox.SearchResults to fill; the true flag here is the difference from LDAPSearch.
        /// </summary>
        private void Search()
        {
            String searchTerm = ExtractSearchTerm().ToLower();
            ServicesClient.Instance.ContactManager.SearchContacts(searchTerm, 50, ResultsBox.SearchResults, true);
           
        }

        /// <summary>
        /// Same call with false, passing this control as the IContactSearchCompletionCallback. The
        /// trigger item is then switched to the Loading text, which OnContactSearchComplete,
        /// OnSearchResultsUpdated or a Reset switches back.
        /// </summary>
        private void LDAPSearch()
        {
            String searchTerm = ExtractSearchTerm().ToLower();
            ServicesClient.Instance.ContactManager.SearchContacts(searchTerm, 50, ResultsBox.SearchResults, false, this);
            ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
            if (item.Content == Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch"))
            {
                item.Content = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading");
            }
        }

        /// <summary>
        /// A contact matches when the cleaned term is a prefix of its name in either order, or its
        /// phone digits contain the cleaned term. "555 12" becomes "55512", which "020-555 1234",
        /// cleaned to "0205551234", contains. A term that cleans to empty cannot match on that
        /// path.
        /// </summary>
        private static bool DoesResultMatch(Contact searchResult, String searchTerm)
        {
            String cleanSearchText = RemoveIgnoreableChars(searchTerm, ignoreableNameChars, false).ToLower();
            String cleanPhoneNumberText = RemoveIgnoreableChars(searchTerm, ignoreablePhoneNumberChars, false).ToLower();

            String cleanFullname = RemoveIgnoreableChars(searchResult.FirstName + searchResult.LastName, ignoreableNameChars, false).ToLower();
            String cleanReverseName = RemoveIgnoreableChars(searchResult.LastName + searchResult.FirstName, ignoreableNameChars, false).ToLower();
            String cleanPhoneNumber = RemoveIgnoreableChars(searchResult.BusinessPhone.ToLower(), ignoreablePhoneNumberChars, false);

            return (cleanSearchText.Length > 0 && cleanFullname.StartsWith(cleanSearchText)) ||
                        (cleanSearchText.Length > 0 && cleanReverseName.StartsWith(cleanSearchText)) ||
                        (cleanPhoneNumberText.Length > 0 && cleanPhoneNumber.Contains(cleanPhoneNumberText));
        }

        /// <summary>
        /// Copies every character that is not in the given set and keeps the original case: "Smith,
        /// John" with the name set becomes "SmithJohn".
        /// </summary>
        private static String RemoveIgnoreableChars(String text, char[] ignoreableChars, bool caseSensitive)
        {
            var cleanText = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (!IsCharIgnoreable(text[i], ignoreableChars, caseSensitive))
                {
                    cleanText.Append(text[i]);
                }
            }
            return cleanText.ToString();
        }

        /// <summary>
        /// Leaving the results list re-runs the local search for the current typed prefix.
        /// </summary>
        private void OnResultsBoxLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            InitiateSearch(false);
        }

        /// <summary>
        /// StaysOpen is false, so a click outside the popup closes it again.
        /// </summary>
        private void OnDialpadButtonClick(object sender, RoutedEventArgs e)
        {
            DialerPopup.IsOpen = true;
            DialerPopup.StaysOpen = false;
        }

        /// <summary>
        /// Handles clicks bubbling up from DialerButtons. "B" removes the last character, and any
        /// other button plays its tone and appends its text; both edits raise TextChanged, so the
        /// dial-string check runs.
        /// </summary>
        private void OnDialerButtonClick(object sender, RoutedEventArgs e)
        {
            DialerButton currentButton = e.OriginalSource as DialerButton;
            string dialNum = currentButton.ButtonNumber;

            if (currentButton.ButtonNumber.Equals("B"))
            {
                if (QueryBox.Text.Length > 0)
                {
                    QueryBox.Text = QueryBox.Text.Remove(QueryBox.Text.Length - 1, 1);
                }
            }
            else
            {
                PlayDtmfWavFileOnClient(dialNum);
                QueryBox.AppendText(dialNum);
            }
        }

        /// <summary>
        /// Maps a dial key to a resource key holding a relative wav path, resolves it against the
        /// directory of the executing assembly and plays it. Keys other than 0–9, '*' and '#' leave
        /// dtmfTone null and only log that no tone is needed.
        /// </summary>
        internal static void PlayDtmfWavFileOnClient(string digit)
        {
            log.Info("Entering SearchBox PlayDtmfWavFileOnClient");
            System.Media.SoundPlayer player = new System.Media.SoundPlayer();
            string dtmfTone = null;

            try
            {
                switch (digit)
                {
                    case "0":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone0").ToString();
                        break;
                    case "1":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone1").ToString();
                        break;
                    case "2":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone2").ToString();
                        break;
                    case "3":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone3").ToString();
                        break;
                    case "4":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone4").ToString();
                        break;
                    case "5":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone5").ToString();
                        break;
                    case "6":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone6").ToString();
                        break;
                    case "7":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone7").ToString();
                        break;
                    case "8":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone8").ToString();
                        break;
                    case "9":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfTone9").ToString();
                        break;
                    case "*":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfToneAterix").ToString();
                        break;
                    case "#":
                        dtmfTone = Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Sounds.FileLocation.DtmfToneHash").ToString();
                        break;
                    default:
                        dtmfTone = null;
                        break;
                }
            }
            catch (ResourceReferenceKeyNotFoundException ex)
            {
                log.Error("Resource key not found while looking for wav files for dtmf - SearchBox" + ex);
            }

            // Now we have matching wav file from resource, play that
            log.Debug("Starting to play the dtmf wav file - SearchBox");
            if (dtmfTone != null)
            {
                try
                {

                    // Path.Combine returns dtmfTone unchanged when the resource already holds a
                    // rooted path; otherwise the file is looked up next to the assembly.
                    string applicationDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString());
                    string fileLocation = Path.Combine(applicationDirectory, dtmfTone);
                    player.SoundLocation = fileLocation;

                    // SoundPlayer.Play loads and plays the file without blocking the UI thread; a
                    // missing file surfaces as the FileNotFoundException handled below.
                    player.Play();

                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Playing [" + fileLocation + "] - SearchBox");
                    }
                }
                catch (ArgumentException ex)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Could not join the exe and sound file location - SearchBox" + " [" + dtmfTone + "] " + ex.Message,
                        ex);
                    }
                }
                catch (PathTooLongException pathEx)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The sound file path is too long - SearchBox " + pathEx.Message,
                        pathEx);
                    }
                }
                catch (FileNotFoundException fnf)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Could not find DTMF sound file in location- SearchBox" + " [" + dtmfTone + "] " + fnf.Message,
                        fnf);
                    }
                }

            }
            else
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Not a DTMF character pressed - no need to play sound - SearchBox");
                }
            }
            log.Info("Exiting PlayDtmfWavFileOnClient - SearchBox");
        }

        /// <summary>
        /// Double-clicking the LDAP trigger item starts an LDAP search for the current typed
        /// prefix.
        /// </summary>
        private void OnLDAPSearchDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InitiateSearch(true);
        }

        /// <summary>
        /// Enter on the LDAP trigger item starts the same search as a double-click.
        /// </summary>
        private void OnLDAPSearchItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return )
            {
                InitiateSearch(true);
            }
        }

        /// <summary>
        /// checkIfSearchRequired shows the LDAP row for any text that is not a dial string,
        /// including empty text, so once the box is empty after a key press the row is hidden
        /// again.
        /// </summary>
        private void OnQueryBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (QueryBox.Text.Length == 0)
            {
                LDAPSearchSeperator.Visibility = Visibility.Collapsed;
                LDAPSearchListView.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Completion callback for the search started by LDAPSearch. The item update goes through
        /// the Dispatcher helper RunWithAccess, and it replaces only the Loading text, matched by
        /// reference, with StartSearch.
        /// </summary>
        public void OnContactSearchComplete()
        {
            this.Dispatcher.RunWithAccess(() =>
                                              {
                                                  ListViewItem item = LDAPSearchListView.Items[0] as ListViewItem;
                                                  if (item.Content == Application.Current.TryFindResource(
                                                          "Calranex.Uc.Clients.Common.WpfUtilities.Common.Loading"))
                                                  {
                                                      item.Content =
                                                          Application.Current.TryFindResource(
                                                              "Calranex.Uc.Clients.Common.WpfUtilities.Searchbox.StartSearch");
                                                  }
                                              });
        }
    }
}
