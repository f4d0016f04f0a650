/*
 * Builds and maintains the Windows Forms context menu for the tray icon of a WPF hub window.
 * Create must run first. It builds the top-level items and keeps them in fields. It also
 * subscribes to the hub window's state and visibility, to changes in the presence option
 * collection, to changes in the presence capability properties, and to the session's startup
 * event. RespondToSuccessfulLogin then shows the logged-in items and fills the status submenu,
 * which is rebuilt whenever the presence option collection changes. FreeResources removes the
 * presence and session subscriptions and disposes the bold font.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Data;
    using System.Windows.Forms;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Windows;

    public class SystemTrayMenu
    {
        /// <summary>
        /// One converter instance is reused every time the status submenu is rebuilt, to order the
        /// presence options.
        /// </summary>
        private PresenceOptionInAscendingOrderConverter presenceOptionInAscendingOrderConverter = new PresenceOptionInAscendingOrderConverter();

        /// <summary>
        /// Stays null until Create runs; AddMenuOption appends to it.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;

        private HubWindow hubWindow;

        private System.Windows.Forms.ToolStripMenuItem showHideMenu;

        private System.Windows.Forms.ToolStripMenuItem showOptionsMenu;

        private System.Windows.Forms.ToolStripMenuItem showConversationListMenu;

        private System.Windows.Forms.ToolStripMenuItem changeStatusMenu;

        private System.Windows.Forms.ToolStripMenuItem signInOutMenu;

        /// <summary>
        /// This field and createCustomPresenceMenuItem are set to null whenever the status submenu
        /// is cleared. The capability handlers skip them until the next rebuild assigns new items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem outOfOfficeMenuItem;

        private System.Windows.Forms.ToolStripMenuItem createCustomPresenceMenuItem;

        private System.Drawing.Font defaultFont;

        private System.Drawing.Font boldFont;

        public SystemTrayMenu(HubWindow hubWindow)
        {
            this.hubWindow = hubWindow;
            // Control.DefaultFont is a shared font, so only the bold copy made from it belongs to
            // this instance, and FreeResources disposes only that one.
            defaultFont = System.Windows.Forms.Control.DefaultFont;
            boldFont = new System.Drawing.Font(defaultFont, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// The top-level items appear in the order they are added: show/hide, change status,
        /// conversation list, options, sign in/out and exit. Options, conversation list and change
        /// status start hidden.
        /// </summary>
        public ContextMenuStrip Create()
        {
            contextMenuStrip = new ContextMenuStrip();

            // Follows the localised flow direction so the menu is mirrored for right-to-left
            // languages.
            if (CcClientLocalisedResourceLoader.DefaultFlowDirection == System.Windows.FlowDirection.RightToLeft)
            {
                contextMenuStrip.RightToLeft = RightToLeft.Yes;
            }

            AddMenuOption(CreateShowHideMenu());
            AddMenuOption(CreateChangeStatusMenu());
            AddMenuOption(CreateConversationListMenuOption());
            AddMenuOption(CreateOptionsMenuOption());
            AddMenuOption(CreateSignInOutMenu());
            AddMenuOption(CreateExitMenu());

            // Subscribed after CreateOptionsMenuOption has run, which is what the assertion in
            // ServiceStartupCompleted relies on.
            ServiceLocator.Instance.SessionService.ServiceStartupCompleted += ServiceStartupCompleted;
            return contextMenuStrip;
        }

        private void ServiceStartupCompleted()
        {
            Assertion.Assert(!(showOptionsMenu == null), "ServiceStartupCompleted shouldn't be called before showOptionsMenu is initialized");
            // Enabling is only half of what Options needs; it also stays hidden until
            // ToggleMenuBasedOnLoginStatus makes it visible after login.
            showOptionsMenu.Enabled = true;
        }

        /// <summary>
        /// Needs Create to have run, because it sets the visibility of fields that Create assigns
        /// and fills the changeStatusMenu dropdown.
        /// </summary>
        public void RespondToSuccessfulLogin()
        {
            ToggleMenuBasedOnLoginStatus(loggedIn: true);
            AddStatusOptions();
        }

        public void ShowMissedEvents(int numberOfMissedEvents)
        {
            if (numberOfMissedEvents == 0)
            {
                showConversationListMenu.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ConversationListMenuOption");
            }
            else
            {
                showConversationListMenu.Text =
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ConversationListMissedItems")
                        .Replace("@MISSED@", numberOfMissedEvents.ToString());
            }
        }

        /// <summary>
        /// The true argument is passed on to PresenceExtensions unchanged; this method only wraps
        /// that call.
        /// </summary>
        public static string GetPresenceText(Presence presence)
        {
            return PresenceExtensions.GetLocalisedPresenceText(presence, true);
        }

        public void FreeResources()
        {
            // These unsubscribe from the same collection and capability objects that
            // CreateChangeStatusMenu subscribed to.
            StopListeningForPresenceOptionChanges();
            StopListeningForChangesToPresenceCaps();

            boldFont.Dispose();

            ServiceLocator.Instance.SessionService.ServiceStartupCompleted -= ServiceStartupCompleted;
        }

        /// <summary>
        /// When signed out, the Sign In label is shown in bold. When signed in, the Sign Out label
        /// uses the default font.
        /// </summary>
        private void ToggleSignInOutMenuOption(bool signedIn)
        {
            if (signedIn)
            {
                signInOutMenu.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.SignOutMenuOption");
                signInOutMenu.Font = defaultFont;
            }
            else
            {
                signInOutMenu.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.SignInMenuOption");
                signInOutMenu.Font = boldFont;
            }
        }

        /// <summary>
        /// Every kind of collection change, whether add, remove or reset, rebuilds the whole
        /// submenu rather than applying only the change.
        /// </summary>
        private void PresenceOptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AddStatusOptions();
        }

        /// <summary>
        /// The submenu is laid out as the sorted presence options, each checked if it is current,
        /// then a separator, then the out-of-office item and the create-custom item.
        /// </summary>
        private void AddStatusOptions()
        {
            ClearChangeStatusMenu();

            var presenceOptionInAscendingOrder = this.GetSortedListOfPresenceOptions();

            foreach (PresenceOption presenceOption in presenceOptionInAscendingOrder)
            {
                AddMenuOptionToChangeStatusMenu(CreateMenuItemForPresenceOption(presenceOption));
            }

            AddMenuOptionToChangeStatusMenu(new ToolStripSeparator());
            AddMenuOptionToChangeStatusMenu(CreateOutOfOfficeMenuOption());
            AddMenuOptionToChangeStatusMenu(CreateCustomPresenceMenuOption());
        }

        private void ClearChangeStatusMenu()
        {
            // Cleared before the items are removed so the capability handlers never update items
            // that are no longer in the menu.
            outOfOfficeMenuItem = null;
            createCustomPresenceMenuItem = null;

            changeStatusMenu.DropDown.Items.Clear();
        }

        private bool PresenceOptionIsCurrentlySelected(PresenceOption presenceOption)
        {
            // Compares with PresenceOption's == operator against the contact manager's current
            // option.
            return ServicesClient.Instance.ContactManager.CurrentPresenceOption == presenceOption;
        }

        private System.Collections.Generic.List<PresenceOption> GetSortedListOfPresenceOptions()
        {
            var sortedPresenceOptions =
                new System.Collections.Generic.List<PresenceOption>();

            // The converter's result is cast to ListCollectionView, so any other return type
            // throws InvalidCastException here. The view's items are then copied into a plain list
            // in the view's order.
            var presenceOptionInAscendingOrder =
                (ListCollectionView)this.presenceOptionInAscendingOrderConverter.Convert(
                ServicesClient.Instance.ContactManager.PresenceOptions,
                null,
                null,
                null);

            for (int i = 0; i < presenceOptionInAscendingOrder.Count; i++)
            {
                sortedPresenceOptions.Add(
                    (PresenceOption)presenceOptionInAscendingOrder.GetItemAt(i));
            }

            return sortedPresenceOptions;
        }

        private void PresenceOptionSelected(object sender, EventArgs e)
        {
            // The sender is the clicked item, whose Tag holds the PresenceOption set in
            // CreateMenuItemForPresenceOption. Assigning it makes that option current.
            ServicesClient.Instance.ContactManager.CurrentPresenceOption = this.GetPresenceAssocicatedWithMenuOption((System.Windows.Forms.ToolStripMenuItem)sender);
        }

        private PresenceOption GetPresenceAssocicatedWithMenuOption(System.Windows.Forms.ToolStripMenuItem menuOption)
        {
            return (PresenceOption)menuOption.Tag;
        }

        private void CreateCustomPresenceClicked(object sender, EventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowCustomMessageWindow();
        }

        private void OutOfOfficeClicked(object sender, EventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowOutOfOfficeSetWindow();
        }

        /// <summary>
        /// This overload chain resolves the localisation key into text, then attaches the click
        /// handler, then sets the visibility.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem CreateMenuOption(string name, string localizationKey, System.EventHandler clickEventHandler, bool initialVisibility)
        {
            var menuOption = CreateMenuOption(name, ServiceLocator.Instance.Localization.GetString(localizationKey), clickEventHandler);
            menuOption.Visible = initialVisibility;
            return menuOption;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateMenuOption(string name, string text, System.EventHandler clickEventHandler)
        {
            var menuOption = CreateMenuOption(name, text);
            menuOption.Click += clickEventHandler;
            return menuOption;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateMenuOption(string name, string text)
        {
            var menuOption = new System.Windows.Forms.ToolStripMenuItem()
            {
                Name = name,
                Text = text,
            };

            return menuOption;
        }


        private System.Windows.Forms.ToolStripMenuItem CreateMenuItemForPresenceOption(PresenceOption presenceOption)
        {
            string presenceText = GetPresenceText(presenceOption.Presence);

            // The localised presence text is used as both the item Name and its Text.
            var presenceMenu = this.CreateMenuOption(
                presenceText,
                presenceText,
                PresenceOptionSelected);

            presenceMenu.Tag = presenceOption;
            presenceMenu.Checked = PresenceOptionIsCurrentlySelected(presenceOption);

            return presenceMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateCustomPresenceMenuOption()
        {
            // Kept in a field so HandlePresenceCapChange can update it later. The current
            // BasicPresence value is applied at once.
            this.createCustomPresenceMenuItem = CreateMenuOption(
                "CreateCustomPresence",
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Presence.CreateCustom"),
                CreateCustomPresenceClicked);

            this.SetCreateCustomPresenceMenuOptionEnabledStatus();

            return this.createCustomPresenceMenuItem;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateOutOfOfficeMenuOption()
        {
            // Kept in a field for the capability handler. Its enabled state follows
            // AdvancedPresence, not BasicPresence.
            this.outOfOfficeMenuItem = CreateMenuOption(
                "CreateOutOfOffice",
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.MenuOption"),
                OutOfOfficeClicked);

            this.SetOutOfOfficeMenuOptionEnabledStatus();

            return this.outOfOfficeMenuItem;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateSignInOutMenu()
        {
            this.signInOutMenu = this.CreateMenuOption(
                "SignInOrOutMenu",
                "Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.SignInMenuOption",
                this.SignInOutButtonClicked,
                initialVisibility: true);

            // The item is created with the sign-in text, and this call then sets the signed-out
            // text and the bold font.
            this.ToggleSignInOutMenuOption(signedIn: false);

            return this.signInOutMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateOptionsMenuOption()
        {
            this.showOptionsMenu = this.CreateMenuOption("ShowOptions", "Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.OptionsWindowMenuOption", ShowOptionsMenuClicked, initialVisibility: false);
            // Options needs two events before it can be used: login makes it visible, and
            // ServiceStartupCompleted enables it.
            this.showOptionsMenu.Enabled = false;

            return this.showOptionsMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateConversationListMenuOption()
        {
            // Hidden until login. Its text is later replaced by ShowMissedEvents.
            this.showConversationListMenu = this.CreateMenuOption("ShowConversationList", "Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ConversationListMenuOption", ShowConversationListClicked, initialVisibility: false);

            return this.showConversationListMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateShowHideMenu()
        {
            // Starts with empty text, which is set at once from the window's current state. The
            // two subscriptions keep the label in step with later changes to the window.
            this.showHideMenu = this.CreateMenuOption("ShowOrHideHubWindow", string.Empty, ShowHideButtonClicked);
            this.SetTextOfShowHideMenuOptionBasedOnVisibilityOfHubWindow();

            this.hubWindow.StateChanged += this.HubWindowStateChanged;
            this.hubWindow.IsVisibleChanged += this.HubWindowVisibilityChanged;

            return this.showHideMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateExitMenu()
        {
            return this.CreateMenuOption("Exit", "Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ExitMenuOption", this.ExitButtonClicked, initialVisibility: true);
        }

        private System.Windows.Forms.ToolStripMenuItem CreateChangeStatusMenu()
        {
            this.changeStatusMenu = this.CreateMenuOption("ChangeStatus", ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ChangeStatusMenuOption"));
            // The status options live in their own dropdown strip, so ClearChangeStatusMenu can
            // empty it without touching the top-level menu.
            this.changeStatusMenu.DropDown = new System.Windows.Forms.ContextMenuStrip();
            this.changeStatusMenu.Visible = false;

            // These subscriptions are made once, when Create runs, and are what FreeResources
            // later removes.
            this.ListenForPresenceOptionChanges();
            this.ListenForChangesToPresenceCaps();

            return this.changeStatusMenu;
        }

        private void ListenForChangesToPresenceCaps()
        {
            // BasicPresence and AdvancedPresence share one handler, which re-evaluates every
            // capability-dependent item.
            this.ListenForPropertyChange(ServicesClient.Instance.ContactManager.Capabilities, ContactManagerCapabilities.BasicPresenceProperty, HandlePresenceCapChange);
            this.ListenForPropertyChange(ServicesClient.Instance.ContactManager.Capabilities, ContactManagerCapabilities.AdvancedPresenceProperty, HandlePresenceCapChange);
        }

        public void StopListeningForChangesToPresenceCaps()
        {
            this.StopListeningForPropertyChange(ServicesClient.Instance.ContactManager.Capabilities, ContactManagerCapabilities.BasicPresenceProperty, HandlePresenceCapChange);
            this.StopListeningForPropertyChange(ServicesClient.Instance.ContactManager.Capabilities, ContactManagerCapabilities.AdvancedPresenceProperty, HandlePresenceCapChange);
        }

        private void ListenForPropertyChange(object objectToListenOn, System.Windows.DependencyProperty property, EventHandler eventHandler)
        {
            // The descriptor is looked up for the object's runtime type, and the handler is
            // attached to that one instance.
            var capDescriptor = DependencyPropertyDescriptor.FromProperty(property, objectToListenOn.GetType());
            capDescriptor.AddValueChanged(objectToListenOn, eventHandler);
        }

        private void StopListeningForPropertyChange(object objectToListenOn, System.Windows.DependencyProperty property, EventHandler eventHandler)
        {
            var capDescriptor = DependencyPropertyDescriptor.FromProperty(property, objectToListenOn.GetType());
            // Removal finds the handler because delegates built from the same target and method
            // compare equal.
            capDescriptor.RemoveValueChanged(objectToListenOn, eventHandler);
        }

        private void HandlePresenceCapChange(object sender, EventArgs e)
        {
            // The submenu always exists after Create. The other two items may be null between
            // rebuilds, and their setters check for that.
            SetPresenceMenuEnabledStatus();
            SetOutOfOfficeMenuOptionEnabledStatus();
            SetCreateCustomPresenceMenuOptionEnabledStatus();
        }

        private void SetPresenceMenuEnabledStatus()
        {
            // BasicPresence governs the whole status submenu as well as the create-custom item.
            this.changeStatusMenu.Enabled = ServicesClient.Instance.ContactManager.Capabilities.BasicPresence;
        }

        private void SetCreateCustomPresenceMenuOptionEnabledStatus()
        {
            if (this.createCustomPresenceMenuItem != null)
            {
                this.createCustomPresenceMenuItem.Enabled = ServicesClient.Instance.ContactManager.Capabilities.BasicPresence;
            }
        }

        private void SetOutOfOfficeMenuOptionEnabledStatus()
        {
            if (this.outOfOfficeMenuItem != null)
            {
                this.outOfOfficeMenuItem.Enabled = ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence;
            }
        }

        /// <summary>
        /// PresenceOptions is cast to INotifyCollectionChanged, which throws if it does not
        /// implement it. The unsubscribe below works because a newly built delegate for the same
        /// method equals this one.
        /// </summary>
        private void ListenForPresenceOptionChanges()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.PresenceOptions).CollectionChanged += new NotifyCollectionChangedEventHandler(PresenceOptionsCollectionChanged);
        }

        private void StopListeningForPresenceOptionChanges()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.PresenceOptions).CollectionChanged -= new NotifyCollectionChangedEventHandler(PresenceOptionsCollectionChanged);
        }

        private void AddMenuOptionToChangeStatusMenu(System.Windows.Forms.ToolStripItem item)
        {
            changeStatusMenu.DropDown.Items.Add(item);
        }

        private void AddMenuOption(System.Windows.Forms.ToolStripMenuItem item)
        {
            contextMenuStrip.Items.Add(item);
        }

        private void ShowOptionsMenuClicked(object sender, EventArgs e)
        {
            MenuCommands.ShowOptionsCommand.Execute(null);
        }

        private void ShowConversationListClicked(object sender, EventArgs e)
        {
            MenuCommands.ShowConvHistoryCommand.Execute(null);
        }

        private void HubWindowVisibilityChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Visibility changes and window state changes both lead to the same label update.
            this.SetTextOfShowHideMenuOptionBasedOnVisibilityOfHubWindow();
        }

        private void HubWindowStateChanged(object sender, EventArgs e)
        {
            this.SetTextOfShowHideMenuOptionBasedOnVisibilityOfHubWindow();
        }

        private void SetTextOfShowHideMenuOptionBasedOnVisibilityOfHubWindow()
        {
            // A minimized window counts as not visible even when its Visibility is Visible, so the
            // label reads Show.
            this.showHideMenu.Text = this.HubWindowIsNotCurrentlyVisible() ?
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.ShowMenuOption") :
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.HideMenuOption");
        }

        private void SignInOutButtonClicked(object sender, EventArgs e)
        {
            // When signed out, the click restores the hub window. When signed in, it logs out.
            if (!ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                this.hubWindow.RestoreFromSystemTray();
            }
            else
            {
                ServiceLocator.Instance.SessionService.Logout();
            }
        }

        private void ShowHideButtonClicked(object sender, EventArgs e)
        {
            // Uses the same test as the label, so the action always matches the text the user
            // clicked.
            if (this.HubWindowIsNotCurrentlyVisible())
            {
                this.hubWindow.RestoreFromSystemTray();
            }
            else
            {
                this.hubWindow.Hide();
            }
        }

        private bool HubWindowIsNotCurrentlyVisible()
        {
            // True when the window is minimized or its Visibility is Hidden or Collapsed.
            return this.hubWindow.WindowState == System.Windows.WindowState.Minimized || this.hubWindow.Visibility != System.Windows.Visibility.Visible;
        }

        private void ExitButtonClicked(object sender, EventArgs e)
        {
            MenuCommands.ExitApplicationCommand.Execute(null);
        }

        private void ToggleMenuBasedOnLoginStatus(bool loggedIn)
        {
            // The three session-dependent items are shown or hidden together, and the sign in/out
            // label is toggled to match.
            this.showOptionsMenu.Visible = loggedIn;
            this.showConversationListMenu.Visible = loggedIn;
            this.changeStatusMenu.Visible = loggedIn;
            ToggleSignInOutMenuOption(loggedIn);
        }
    }
}
