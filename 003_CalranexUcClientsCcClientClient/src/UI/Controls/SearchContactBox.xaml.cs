using System.Windows;
using System.Windows.Controls;

using Calranex.Uc.Clients.CcClient.Client.Services;

using Calranex.Uc.Clients.CcClient.Client.Util;


namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for SearchContactBox.xaml
    /// </summary>
    public partial class SearchContactBox : ContactBox
    {
        /// <summary>
        /// <list type="bullet">
        /// <item>
        /// <description>Holds the value of SearchString property</description>
        /// </item>
        /// <item>
        /// <description>SearchString holds the search criteria by which the avaliable contacts are filtered</description>
        /// </item>
        /// </list>        
        /// </summary>
        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register("SearchString", typeof(string), typeof(ContactBoxBase), new UIPropertyMetadata(new PropertyChangedCallback(OnSearchStringChanged)));

        /// <summary>
        /// <list type="bullet">
        /// <item>
        /// <description>Holds the value of DirectorySearchString property</description>
        /// </item>
        /// <item>
        /// <description>DirectorySearchString holds the search criteria by which the avaliable contacts are filtered</description>
        /// </item>
        /// </list>      
        /// </summary>
        public static readonly DependencyProperty DirectorySearchStringProperty = DependencyProperty.Register("DirectorySearchString", typeof(string), typeof(ContactBoxBase), new UIPropertyMetadata(null));

        /// <summary>
        /// <list type="bullet">
        /// <item>
        /// <description>Gets/Sets the value of SearchString</description>
        /// </item>
        /// <item>
        /// <description>SearchString holds the search criteria by which the avaliable contacts are filtered</description>
        /// </item>
        /// </list>       
        /// </summary>
        public string SearchString
        {
            // The property is registered with ContactBoxBase as owner, so these accessors read the
            // value stored under that registration.
            get { return (string)this.GetValue(SearchStringProperty); }
            set { this.SetValue(SearchStringProperty, value); }
        }

        /// <summary>
        /// <list type="bullet">
        /// <item>
        /// <description>Gets/Sets the value of DirectorySearchString</description>
        /// </item>
        /// <item>
        /// <description>DirectorySearchString holds the search criteria by which the avaliable contacts are filtered</description>
        /// </item>
        /// </list>
        /// </summary>
        public string DirectorySearchString
        {
            get { return (string)this.GetValue(DirectorySearchStringProperty); }
            set { this.SetValue(DirectorySearchStringProperty, value); }
        }

        /// <summary>
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// Initializes a new instance of the <see cref="SearchContactBox" /> class.</description>
        /// </item>
        /// </list>
        /// </summary>
        public SearchContactBox()
        {
            this.InitializeComponent();
            // The search variant uses its own display-name style, set after InitializeComponent so
            // NameAndPresenceTextControl exists.
            NameAndPresenceTextControl.DisplayNameStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameStyle.Search");
        }

        /// <summary>
        /// Called when the SearchString property changes.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <param name="args">The event arg.</param>
        private static void OnSearchStringChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The callback only does work on a SearchContactBox; on another owner searchContact is
            // null and the next line throws.
            SearchContactBox searchContact = obj as SearchContactBox;

            // check if the numbers in the search box can be a phone number 
            if (SearchViewModel.IsStringPhoneNumber(searchContact.SearchString))
            {
                //// set the style of the  auxTextbox 
                searchContact.NameAndPresenceTextControl.DisplayNameAuxilaryTextStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameAuxilaryTextStyle.Search");
                // The aux text control is found by name in the visual tree; this returns null if
                // the template has not been applied yet, in which case it is left as is.
                UserControl auxTextControl = VisualTreeNavigator.FindVisualTreeDecendent(typeof(UserControl), "AuxilaryTextControl", searchContact.NameAndPresenceTextControl) as UserControl;
                if (auxTextControl != null)
                {
                    auxTextControl.Visibility = Visibility.Visible;
                }
            }
            else
            {
                //// revert style of the auxTextbox to whatever it was using in the nameandtext CONTROL
                searchContact.NameAndPresenceTextControl.DisplayNameAuxilaryTextStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.PresenceTextStyle.Default");
            }
        }

        /// <summary>
        /// Search Results Multiselect handler.
        /// </summary>
        /// <param name="sender">searchContact UI element object</param>
        /// <param name="e">The event args.</param>
        private void SearchResultsListBox_ApplySyle(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded so the visual tree holds AuxilaryTextControl, which the property
            // callback may fire before.
            SearchContactBox searchContact = sender as SearchContactBox;
            // An empty or null directory string leaves the current style untouched.
            if (!string.IsNullOrEmpty(searchContact.DirectorySearchString))
            {
                // check if the numbers in the search box can be a phone number 
                if (SearchViewModel.IsStringPhoneNumber(searchContact.DirectorySearchString))
                {
                    //// set the style of the  auxTextbox 
                    searchContact.NameAndPresenceTextControl.DisplayNameAuxilaryTextStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameAuxilaryTextStyle.Search");

                    // Same lookup as in OnSearchStringChanged; a visible aux line shows the
                    // matched number for phone-like searches.
                    UserControl auxTextControl = VisualTreeNavigator.FindVisualTreeDecendent(typeof(UserControl), "AuxilaryTextControl", searchContact.NameAndPresenceTextControl) as UserControl;
                    auxTextControl.Visibility = Visibility.Visible;
                }
                else
                {
                    //// revert style of the auxTextbox to whatever it was using in the nameandtext CONTROL
                    searchContact.NameAndPresenceTextControl.DisplayNameAuxilaryTextStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.PresenceTextStyle.Default");
                }
            }
        }

    }
}
