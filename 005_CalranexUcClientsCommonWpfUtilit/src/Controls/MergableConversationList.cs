using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Globalization;

    /// <summary>
    /// The MergableConversationList was add to the WPF version of the Common dll to make it usable by WPF.
    /// This has nearly the same functionality as the WinForms version of MenuConversationList.
    /// Any changes made need to be made in both.
    /// </summary>
    public class MergableConversationList : Separator
    {
        #region Dependency Properties
        /// <summary>
        /// currentSelectedConversation
        /// </summary>
        public static readonly DependencyProperty CurrentSelectedConversationProperty =
            DependencyProperty.Register(
                    "CurrentSelectedConversation",
                    typeof(Conversation),
                    typeof(MergableConversationList),
                    new UIPropertyMetadata((PropertyChangedCallback)null)
                );
        #endregion

        #region Private Members
        /// <summary>
        /// Instance of the logging class, setup for deriving types
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof (MergableConversationList));
        #endregion

        #region Private Fields
        /// <summary>
        /// This event fires when one of the menu items in the 'MergableConversationList' popup menu is clicked
        /// The clients must listen to this event and do the work of merging their conversations.
        /// </summary>
        private EventHandler<MergeMenuClickEventArgs> menuClick;

        /// <summary>
        /// This is the actual Menu separator
        /// It will appear in the menu where this control is spawned
        /// </summary>
        private Separator _Separator;

        /// <summary>
        /// This holds onto a list of the Conversation menu items
        /// </summary>
        private List<MergableConversation> _listOfMergableConversations;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets what is the maximum number of conversations we will allow to be merged together in
        /// a conference call.  Typically this is 9.
        /// </summary>
        public int MaxNumberOfConversations { get; set; }

        /// <summary>
        /// Gets the parent menu item
        /// </summary>
        public MenuItem ConferenceWithMenu { get; private set; }

        /// <summary>
        /// Gets or sets the format for the menu items that have access keys - this can be overridden to add other characters
        /// </summary>
        public string MenuItemFormatOneToNine { get; set; }

        /// <summary>
        /// Gets or sets the format for the menu items that do not have acces keys
        /// </summary>
        public string MenuItemFormatTenPlus { get; set; }

        /// <summary>
        /// We introduce this property so that we can call a delegate to get the menu item text.
        /// If we don't set this, then we use the defaults.
        /// </summary>
        private GetMenuItemTextDelegate GetMenuItemTextHandler { get; set; }
        #endregion

        #region Public Events
        /// <summary>
        /// This event is the one that the client must listen for.  When we call this event, the value of CurrentDisplayedConversation
        /// is sent to us.
        /// </summary>
        public event EventHandler<MergeMenuClickEventArgs> MenuClick
        {
            add { this.menuClick += value; }
            remove { this.menuClick -= value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets The current displayed conversation.
        /// This is used when checking the status of the conversation
        /// Some feature's UI availability can be affected by the call state of the local party.
        /// </summary>
        public Conversation CurrentSelectedConversation
        {
            get { return (Conversation)GetValue(CurrentSelectedConversationProperty); }
            set { SetValue(CurrentSelectedConversationProperty, value); }
        }
        #endregion
        
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MergableConversationList"/> class with the default formats.
        /// </summary>
        public MergableConversationList()
        {
            // At most nine items get a single-digit access key with the default formats.
            this.MaxNumberOfConversations = 9;

            // The leading underscore marks the number as the WPF access key.
            this.MenuItemFormatOneToNine = "_{0}  {1}";
            this.MenuItemFormatTenPlus = "{0}  {1}";

            // The parent menu is only known once we are loaded, so hook it up then.
            this.Loaded += (s, e) => HookConferenceWithMenu();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Hook Up Conference With Menu
        /// </summary>
        private void HookConferenceWithMenu()
        {
            MenuItem parentItem = this.Parent as MenuItem;

            // set the parent item if not null
            if (parentItem != null)
            {
                // remove event if it has been hooked up
                if (this.ConferenceWithMenu != null && this.ConferenceWithMenu != parentItem)
                {
                    this.ConferenceWithMenu.SubmenuOpened -= this.ConferenceWithSubMenuOpened;
                }

                // hook up event
                this.ConferenceWithMenu = parentItem;
                // Loaded can fire more than once; the handler rebuilds the items every time the
                // submenu opens.
                this.ConferenceWithMenu.SubmenuOpened += this.ConferenceWithSubMenuOpened;
                // The first opening raises SubmenuOpened before this control is loaded.
                if (this.ConferenceWithMenu.IsSubmenuOpen)
                {
                    this.SetMenuItems();
                }
            }
        }

        /// <summary>
        /// This method is Called When Conference menu is opened
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ConferenceWithSubMenuOpened(object sender, RoutedEventArgs e)
        {
            // The list is rebuilt on each open so it reflects calls started or ended since the
            // last time.
            this.SetMenuItems();
        }

        /// <summary>
        /// Set Menu Items
        /// </summary>
        private void SetMenuItems()
        {
            // remove old items if they exist
            this.RemoveMenuItems();

            // load the mergeable conversations
            this.LoadMergeableConversations();

            // add new items
            this.InsertMenuItems();
        }
        
        /// <summary>
        /// Remove any MenuItems in MergableConversationList
        /// </summary>
        private void RemoveMenuItems()
        {
            if (this._Separator != null)
            {
                // Items are removed by reference, so this relies on the same instances that were
                // inserted last time.
                this.ConferenceWithMenu.Items.Remove(this._Separator);
            }

            if (this._listOfMergableConversations != null)
            {
                // Remove the menu items from the menu
                foreach (MergableConversation mc in this._listOfMergableConversations)
                {
                    if (mc.MenuItem != null)
                    {
                        this.ConferenceWithMenu.Items.Remove(mc.MenuItem);
                    }
                }
            }

            // Clear out these items so that the next time we can recreate them.
            this._Separator = null;
            // Cleared after removal so a later open never removes stale items twice.
            this._listOfMergableConversations = null;
        }

        /// <summary>
        /// Actually insert the menu items in the parent menu
        /// </summary>
        private void InsertMenuItems()
        {
            // Make sure we have at least one mergeable conversation.
            if (this._listOfMergableConversations != null && this._listOfMergableConversations.Count > 0)
            {
                // Start inserting to the menu just below the menu item that was used to open it.
                int indexOfTheConferenceWithItem = this.ConferenceWithMenu.Items.IndexOf(this);

                // Used to determine state for Conference with a paused call or an active call
                bool IsPausedCall = false;

                // if there is an active call then lets check that its not on hold
                if (ServicesClient.Instance.ConversationManager.CurrentVoiceConversation != null && !ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.OnHold)
                {
                    // The flag is set when there is a current voice call that is not on hold,
                    // despite its name; only then are held calls filtered below.
                    IsPausedCall = true;
                }

                // Insert these menu items below the Conference With item.
                foreach (MergableConversation mergableConversation in this._listOfMergableConversations)
                {
                    // We do not want to add a paused call to a paused call in 'Conference With' menu.
                    if (!(mergableConversation.theMergableConversation.OnHold && this.CurrentSelectedConversation.OnHold && IsPausedCall))
                    {
                        // Number is zero-based, so the first item is shown as 1; with the default
                        // format it gets the access key "_1".
                        string menuText = this.GetMenuItemText(mergableConversation.Number + 1, mergableConversation.ConversationMenuText);

                        // Wire up each menu item to the MergeConversations command and send it the joined conversation
                        mergableConversation.MenuItem = new MenuItem { Header = menuText };
                        mergableConversation.MenuItem.Command = ConversationCommands.MergeConversationsCommand;
                        mergableConversation.MenuItem.CommandParameter = new MergeConversationCommandParameter(this.CurrentSelectedConversation, mergableConversation.theMergableConversation, null, "Menu");
                        mergableConversation.MenuItem.Click += (sender, e) => this.OnMenuClick((MenuItem)sender);

                        // Insert it at position N+1
                        this.ConferenceWithMenu.Items.Insert(++indexOfTheConferenceWithItem, mergableConversation.MenuItem);
                    }
                }
            }
        }

        /// <summary>
        /// This loads eligible mergable conversation
        /// </summary>
        private void LoadMergeableConversations()
        {
            this._listOfMergableConversations = null;
            this._listOfMergableConversations = this.ConstructMergableConversationList();
        }

        /// <summary>
        /// Constructs Mergable Conversation list
        /// This implements a default restriction of only include distinct conversations in the Phone Conversation list.
        /// </summary>
        private List<MergableConversation> ConstructMergableConversationList()
        {
            // Stays null when the manager has no voice conversations or none qualify; callers
            // treat null and empty alike.
            List<MergableConversation> retVal = null;

            // See how many mergeable conversations we actually have
            if (ServicesClient.Instance.ConversationManager.LocalVoiceConversations != null)
            {
                // First count
                int validCount = 0;
                foreach (Conversation c in ServicesClient.Instance.ConversationManager.LocalVoiceConversations)
                {
                    if (c != null)
                    {
                        if (this.CurrentSelectedConversation != null)
                        {
                            if (c.ConversationId != this.CurrentSelectedConversation.ConversationId)
                            {
                                validCount++;
                            }
                        }
                        else
                        {
                            // Counting still proceeds without a selected conversation, so the
                            // control becomes visible but the second pass adds nothing.
                            log.Warn("Conversation to exclude was not specified, mergeable conversation list may include the local conversation");

                            // assume its not local conversation
                            validCount++;
                        }
                    }
                }

                // Now add items
                if (validCount > 0)
                {
                    // Make sure we're visible
                    this.Visibility = Visibility.Visible;

                    // validCount is only a capacity hint; the list may end up with fewer entries
                    // than counted.
                    retVal = new List<MergableConversation>(validCount); // More or less than 9 doesn't matter
                    if (retVal != null)
                    {
                        int i = 0;
                        foreach (Conversation c in ServicesClient.Instance.ConversationManager.LocalVoiceConversations)
                        {
                            // Unlike the counting loop, this pass drops every conversation when no
                            // selected conversation is set, so the list can be empty even though
                            // the control was made visible.
                            if (c != null && this.CurrentSelectedConversation != null && c.ConversationId != this.CurrentSelectedConversation.ConversationId)
                            {
                                retVal.Add(new MergableConversation(i++, c));
                            }
                        }
                    }
                }
                else
                {
                    // Make sure we're not visible
                    this.Visibility = Visibility.Collapsed;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the menu item's text
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="displayMenuText">The display menu text.</param>
        /// <returns>The text for the menu item</returns>
        private string GetMenuItemText(int index, string displayMenuText)
        {
            // prefer a handler
            var handler = this.GetMenuItemTextHandler;
            // A handler, when set, replaces both default formats entirely.
            if (handler != null)
            {
                return handler(index, displayMenuText);
            }

            // otherwise use defaults
            string format = index < 10
                        ? this.MenuItemFormatOneToNine
                        : this.MenuItemFormatTenPlus;

            // Invariant culture keeps the number formatting the same regardless of the user's
            // locale.
            return string.Format(CultureInfo.InvariantCulture, format, index, displayMenuText);
        }

        /// <summary>
        /// Called when [menu click].
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        protected virtual void OnMenuClick(MenuItem menuItem)
        {
            Conversation RequestedConversion = this.GetTargetConversation(menuItem);
            if (RequestedConversion != null)
            {
                // Copied to a local so a concurrent unsubscribe cannot null it between the check
                // and the call.
                var handler = this.menuClick;
                if (handler != null)
                {
                    handler(menuItem, new MergeMenuClickEventArgs(RequestedConversion));
                }
            }
        }

        /// <summary>
        /// This method is Called to get the Target Conversation for Menu item
        /// </summary>
        /// <param name="menuItem">The Menu item for which we required Target Conversation </param>
        /// <returns>Returns the target Conversation for <see cref="MenuItem"/></returns>
        private Conversation GetTargetConversation(MenuItem menuItem)
        {
            // The list is null after a rebuild with no candidates, so this loop requires at least
            // one prior successful load.
            foreach (MergableConversation mergableConversation in this._listOfMergableConversations)
            {
                if (mergableConversation.MenuItem == menuItem)
                {
                    return mergableConversation.theMergableConversation;
                }
            }

            return null;
        }
        #endregion

        #region Private Class
        /// <summary>
        /// This holds information about each mergable conversation and the menu item it is attached to
        /// </summary>
        private class MergableConversation
        {
            /// <summary>
            /// This is the index of the conversation in our list - used for hot key indices.
            /// </summary>
            public int Number;

            /// <summary>
            /// This is the actual conversation object
            /// </summary>
            public Conversation theMergableConversation;

            /// <summary>
            /// This is the WPF menu item it is attached to
            /// </summary>
            public MenuItem MenuItem;

            /// <summary>
            /// This the text to be displayed for the conversation
            /// </summary>
            public string ConversationMenuText
            {
                get
                {
                    if (this.theMergableConversation != null)
                    {
                        // the number is displayed at a higher level
                        return this.theMergableConversation.GetListOfParticipantsString();
                    }

                    return string.Empty;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="MergableConversation"/> class.
            /// </summary>
            /// <param name="number">The number.</param>
            /// <param name="theConversation">The conversation.</param>
            public MergableConversation(int number, Conversation theConversation)
            {
                this.Number = number;
                this.theMergableConversation = theConversation;
            }
        }
        #endregion

        #region Private Delegate
        /// <summary>
        /// Delegate -- GetMenuItemTextDelegate
        /// </summary>
        /// <param name="index">Index of Element</param>
        /// <param name="filepath">File Path of the Element</param>
        /// <returns>Returns string valu</returns>
        private delegate string GetMenuItemTextDelegate(int index, string filepath);
        #endregion
    }
}
