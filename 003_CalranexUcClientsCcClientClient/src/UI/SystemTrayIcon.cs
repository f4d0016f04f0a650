/*
 * Runs the Windows Forms notification-area icon for the hub window. Initialize loads every icon
 * image, creates the NotifyIcon and its menu, and binds missed-event counts into a private
 * dependency property. After a successful login it also listens for presence changes. Login,
 * presence and missed-event changes all lead to the same two steps: SetIcon() picks the image and
 * UpdateSystemTrayMouseoverText rebuilds the tooltip. The public menu and icon accessors let
 * callers click options and read labels, fonts, tooltip and icon. Unload disposes the icon, images
 * and menu, and sets Unloaded so later icon changes are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Forms;
using System.IO;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// The class derives from DependencyObject so that it can be the target of the missed-events
    /// MultiBinding.
    /// </summary>
    public sealed class SystemTrayIcon : DependencyObject
    {
        /// <summary>
        /// SetIcon reads this flag so that changes arriving after Unload do not touch the disposed
        /// NotifyIcon.
        /// </summary>
        public bool Unloaded { get; private set; }

        private const string AVAILABLE_ICON = "Calranex.Uc.Clients.CcClient.Client.Resources.Images.Icons.TrayIconAvailable.ico";
        private const string AWAY_ICON = "Calranex.Uc.Clients.CcClient.Client.Resources.Images.Icons.TrayIconAway.ico";
        private const string DND_ICON = "Calranex.Uc.Clients.CcClient.Client.Resources.Images.Icons.TrayIconDND.ico";
        private const string OFFLINE_ICON = "Calranex.Uc.Clients.CcClient.Client.Resources.Images.Icons.TrayIconOffline.ico";
        private const string UNREAD_MESSAGES_ICON = "Calranex.Uc.Clients.CcClient.Client.Resources.Images.Icons.TrayIconMissedEvents.ico";

        /// <summary>
        /// The tooltip is kept to at most this many characters; UpdateSystemTrayMouseoverText
        /// shortens longer text.
        /// </summary>
        private const int MAXIMUM_MOUSEOVER_TEXT_LENGTH = 63;

        /// <summary>
        /// Presence states share images: Busy and Away both use the away icon, and Unavailable and
        /// DND_OSP both use the offline icon. Any state that can become current needs an entry
        /// here, or the dictionary lookup in SetIconBasedOnCurrentPresenceState throws.
        /// </summary>
        private static Dictionary<PresenceState, string> presenceIconMappings;

        static SystemTrayIcon()
        {
            // Icon resources to display depending on current presence state
            presenceIconMappings = new Dictionary<PresenceState, string>();
            presenceIconMappings[PresenceState.Available] = AVAILABLE_ICON;
            presenceIconMappings[PresenceState.Busy] = AWAY_ICON;
            presenceIconMappings[PresenceState.DoNotDisturb] = DND_ICON;
            presenceIconMappings[PresenceState.Away] = AWAY_ICON;
            presenceIconMappings[PresenceState.Unavailable] = OFFLINE_ICON;
            presenceIconMappings[PresenceState.DND_OSP] = OFFLINE_ICON;
        }

        private ILog logger = LogManager.GetLogger(typeof(SystemTrayIcon));

        private HubWindow hubWindow;

        private NotifyIcon trayIconContainer;

        private SystemTrayMenu systemTrayMenu;

        /// <summary>
        /// The icons are keyed by manifest resource name. They are filled once by LoadIcons and
        /// disposed together in Unload.
        /// </summary>
        private Dictionary<string, Icon> icons = new Dictionary<string, Icon>();

        public SystemTrayIcon(HubWindow window)
        {
            Utilities.Assertion.Assert(window != null, "Window object can't be null");
            hubWindow = window;
        }

        /// <summary>
        /// Creates system tray icon with its menu, and dependency listeners
        /// </summary>
        public void Initialize()
        {
            // The login subscription is made first. Later login responses call into
            // systemTrayMenu, which CreateMenu sets further down.
            ServiceLocator.Instance.SessionService.ReceivedLoginResponse += LoginResponseHandler;

            // Load icons into memory so they can be displayed quickly later
            LoadIcons();

            logger.Info("Setting up system tray icon");
            trayIconContainer = new NotifyIcon();

            // CreateMenu asserts that trayIconContainer exists, so it has to come after the
            // NotifyIcon is created.
            CreateMenu();

            // The binding comes after LoadIcons and CreateMenu because its change callback calls
            // SetIcon and systemTrayMenu.
            SetUpMissedEventsTextBinding();

            // Show menu to user when tray icon is clicked
            trayIconContainer.MouseClick += TrayIconClicked;

            trayIconContainer.Visible = true;
        }

        public void Unload()
        {
            // The NotifyIcon, the icon images and the menu are released in turn, and only then is
            // Unloaded set.
            AssertSystemTrayIconWasInitialized();

            trayIconContainer.Dispose();
            DisposeIcons();
            systemTrayMenu.FreeResources();
            Unloaded = true;
        }

        /// <summary>
        /// Perform a "click" of the specified menu option
        /// </summary>
        public void SelectMenuOption(string optionName)
        {
            FindItem(trayIconContainer.ContextMenuStrip.Items, optionName).PerformClick();
        }

        /// <summary>
        /// Perform a "click" of the specified child menu option
        /// </summary>
        public void SelectMenuOption(string optionName, string subOptionName)
        {
            FindItemInSubMenu(optionName, subOptionName).PerformClick();
        }

        /// <summary>
        /// Get whether a menu option is checked or not
        /// </summary>
        public bool IsSystemTrayMenuOptionChecked(string optionName, string subOptionName)
        {
            return FindItemInSubMenu(optionName, subOptionName).Checked;
        }

        /// <summary>
        /// The option is looked up among the top-level menu items and the sub-option among that
        /// option's drop-down items. Both results are cast to ToolStripMenuItem.
        /// </summary>
        private ToolStripMenuItem FindItemInSubMenu(string optionName, String subOptionName)
        {
            var option = (ToolStripMenuItem)FindItem(trayIconContainer.ContextMenuStrip.Items, optionName);
            return (ToolStripMenuItem)FindItem(option.DropDown.Items, subOptionName);
        }

        /// <summary>
        /// Names are matched exactly and case-sensitively, and the first match is returned. Null
        /// comes back when no item matches.
        /// </summary>
        private ToolStripItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name.Equals(name))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the font style of the specified menu option
        /// </summary>
        public System.Drawing.FontStyle GetFontStyleOfMenuOption(string menuOption)
        {
            var allMenuItems = trayIconContainer.ContextMenuStrip.Items;
            foreach (ToolStripItem item in allMenuItems)
            {
                if (item.Name.Equals(menuOption))
                {
                    return ((ToolStripMenuItem)item).Font.Style;
                }
            }
            // Unlike FindItem, a name that is not found here causes an exception rather than a
            // null.
            throw new Exception("Couldn't find menu option " + menuOption);
        }

        /// <summary>
        /// Get the text that appears in the system tray icon mouseover
        /// </summary>
        public string GetMouseoverText()
        {
            return trayIconContainer.Text;
        }

        /// <summary>
        /// Get an array of all the menu option labels
        /// </summary>
        public string[] GetTextOfMenuOptions()
        {
            List<string> optionNameList = new List<string>();

            ToolStripItemCollection allMenuOptions = trayIconContainer.ContextMenuStrip.Items;
            foreach (ToolStripItem item in allMenuOptions)
            {
                // Items that are hidden through Available are left out, so the array holds only
                // the labels a user could see.
                if (item.Available)
                {
                    optionNameList.Add(item.Text);
                }
            }
            return optionNameList.ToArray();
        }

        /// <summary>
        /// Simulate single left click on icon to bring up the menu
        /// </summary>
        public void ClickTrayIcon()
        {
            // Left is the only button TrayIconClicked acts on, so this restores the hub window.
            // The null sender is never read.
            TrayIconClicked(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }

        /// <summary>
        /// Get the icon that is displayed in the system tray
        /// </summary>
        public Icon GetCurrentIcon()
        {
            return trayIconContainer.Icon;
        }

        private void CreateMenu()
        {
            AssertSystemTrayIconWasInitialized();

            systemTrayMenu = new SystemTrayMenu(hubWindow);
            trayIconContainer.ContextMenuStrip = systemTrayMenu.Create();
        }

        private void TrayIconClicked(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                hubWindow.RestoreFromSystemTray();
            }
        }

        private void AssertSystemTrayIconWasInitialized()
        {
            Utilities.Assertion.Assert(trayIconContainer != null, "System tray icon hasn't been initialized");
        }

        /// <summary>
        /// The key must be one that LoadIcons loaded; the assertions check this before the lookup.
        /// </summary>
        private void SetIcon(string iconResourceLocation)
        {
            Utilities.Assertion.Assert(icons.ContainsKey(iconResourceLocation), "Icon " + iconResourceLocation + " doesn't exist");
            Utilities.Assertion.Assert(icons[iconResourceLocation] != null, "Icon " + iconResourceLocation + " is not valid");

            if (!Unloaded)
            {
                trayIconContainer.Icon = icons[iconResourceLocation];
            }
        }

        #region Icon Management

        private void LoadIcons()
        {
            LoadIcon(UNREAD_MESSAGES_ICON);
            LoadIcon(OFFLINE_ICON);
            LoadIcon(AVAILABLE_ICON);
            LoadIcon(AWAY_ICON);
            LoadIcon(DND_ICON);
        }

        private void LoadIcon(string key)
        {
            icons.Add(key, CreateIconFromResource(key));
        }

        /// <summary>
        /// The image is chosen in priority order: logged out gives offline, any unread events give
        /// the missed-events icon, and otherwise the presence state decides. For example, a
        /// logged-in user who is Available with 2 unread events sees the missed-events icon.
        /// </summary>
        private void SetIcon()
        {
            if (!ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                // Always show "Offline" icon when logged out
                SetIcon(OFFLINE_ICON);
            }
            else if (ServicesClient.Instance.CommunicationEventManager.EventCounts.UnreadEvents > 0)
            {
                // Always show missed events icon when there are new events
                SetIcon(UNREAD_MESSAGES_ICON);
            }
            else
            {
                SetIconBasedOnCurrentPresenceState();
            }
        }

        private Icon CreateIconFromResource(string resource)
        {
            // The resource name must match an embedded resource exactly. The stream is closed in
            // the finally block whether or not the Icon is built.
            Stream IconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
            try
            {
                return new Icon(IconStream);
            }
            finally
            {
                IconStream.Close();
                IconStream.Dispose();
            }
        }

        private void DisposeIcons()
        {
            foreach (Icon icon in icons.Values)
            {
                icon.Dispose();
            }
        }

        /// <summary>
        /// The same property descriptor and source as in ListenForPresenceStateChanges are used, so
        /// this removes the handler added there.
        /// </summary>
        public void StopListeningForPresenceStateChanges()
        {
            DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(ContactManager.CurrentPresenceOptionProperty, typeof(ContactManager));
            dpd.RemoveValueChanged(ServicesClient.Instance.ContactManager, HandlePresenceStateChange);
        }

        #endregion

        #region Presence State Listeners

        /// <summary>
        /// A failed login changes nothing. On success the menu is updated first, then presence is
        /// watched, then the icon and tooltip are refreshed.
        /// </summary>
        private void LoginResponseHandler(bool succeeded)
        {
            if (succeeded)
            {
                systemTrayMenu.RespondToSuccessfulLogin();
                ListenForPresenceStateChanges();

                SetIcon();
                UpdateSystemTrayMouseoverText();
            }
        }

        private void ListenForPresenceStateChanges()
        {
            DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(ContactManager.CurrentPresenceOptionProperty, typeof(ContactManager));
            dpd.AddValueChanged(ServicesClient.Instance.ContactManager, HandlePresenceStateChange);
        }

        private void HandlePresenceStateChange(object sender, EventArgs e)
        {
            SetIcon();
            UpdateSystemTrayMouseoverText();
        }

        private void SetIconBasedOnCurrentPresenceState()
        {
            // While no presence option is set, the icon stays as it was.
            if (ServicesClient.Instance.ContactManager.CurrentPresenceOption != null)
            {
                SetIcon(presenceIconMappings[ServicesClient.Instance.ContactManager.CurrentPresenceOption.Presence.State]);
            }
        }

        #endregion

        #region Mouseover Text

        /// <summary>
        /// The tooltip is shortened in steps. First the presence line is dropped, then the product
        /// name, and last the text is cut to 62 characters. For example, name 20 + newline 2 +
        /// presence 15 + newline 2 + events 40 gives 79, which is over 63. Dropping presence leaves
        /// 62, which fits.
        /// </summary>
        private void UpdateSystemTrayMouseoverText()
        {
            string mouseoverText = GetSystemTrayMouseoverText(true, true);

            if (mouseoverText.Length > MAXIMUM_MOUSEOVER_TEXT_LENGTH)
            {
                mouseoverText = GetSystemTrayMouseoverText(false, true);

                if (mouseoverText.Length > MAXIMUM_MOUSEOVER_TEXT_LENGTH)
                {
                    mouseoverText = GetSystemTrayMouseoverText(false, false);

                    if (mouseoverText.Length > MAXIMUM_MOUSEOVER_TEXT_LENGTH)
                    {
                        mouseoverText = mouseoverText.Substring(0, MAXIMUM_MOUSEOVER_TEXT_LENGTH - 1);
                    }
                }
            }

            trayIconContainer.Text = mouseoverText;
        }

        private string GetSystemTrayMouseoverText(bool includePresence, bool includeProductName)
        {
            StringBuilder tooltip = new StringBuilder();

            if (includeProductName)
            {
                tooltip.Append(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.TALRERIO"));
            }

            if (includePresence && ServicesClient.Instance.ContactManager.CurrentPresenceOption != null)
            {
                tooltip.Append(Environment.NewLine).Append(SystemTrayMenu.GetPresenceText(ServicesClient.Instance.ContactManager.CurrentPresenceOption.Presence));
            }

            // Add missed events
            if (!String.IsNullOrEmpty(MissedEventsText))
            {
                tooltip.Append(Environment.NewLine).Append(MissedEventsText);
            }

            // Trim removes the leading newline left when the product name is omitted.
            return tooltip.ToString().Trim();
        }

        private static readonly DependencyProperty MissedEventsTextProperty = DependencyProperty.Register("MissedEventsText", typeof(string), typeof(SystemTrayIcon), new PropertyMetadata(MissedEventsTextChanged));

        private string MissedEventsText
        {
            get
            {
                return (string)GetValue(MissedEventsTextProperty);
            }
            set
            {
                SetValue(MissedEventsTextProperty, value);
            }
        }

        /// <summary>
        /// WPF calls this only when the combined text actually changes. It refreshes the tooltip,
        /// passes the total unread count to the menu and reselects the icon, which may switch to or
        /// from the missed-events image.
        /// </summary>
        private static void MissedEventsTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SystemTrayIcon self = d as SystemTrayIcon;
            self.UpdateSystemTrayMouseoverText();

            self.systemTrayMenu.ShowMissedEvents(ServicesClient.Instance.CommunicationEventManager.EventCounts.UnreadEvents);
            self.SetIcon();
        }

        /// <summary>
        /// The three unread counts on ServicesClient.Instance are combined by the converter into a
        /// single text. The "SystemTray" parameter is passed on to the converter. A change to any
        /// of the counts recomputes MissedEventsText.
        /// </summary>
        private void SetUpMissedEventsTextBinding()
        {
            MultiBinding mb = new MultiBinding();
            AddBindingToMultiBinding("CommunicationEventManager.eventCounts.UnreadInstantMessageAndPresenceEvents", mb);
            AddBindingToMultiBinding("CommunicationEventManager.eventCounts.UnreadVoiceMailEvents", mb);
            AddBindingToMultiBinding("CommunicationEventManager.eventCounts.UnreadVoiceConversations", mb);
            mb.Converter = new CommunicationEventCountsTooltipConverter();
            mb.ConverterParameter = "SystemTray";
            BindingOperations.SetBinding(this, MissedEventsTextProperty, mb);
        }

        /// <summary>
        /// Each path is resolved against ServicesClient.Instance, the same source for all three
        /// bindings.
        /// </summary>
        private void AddBindingToMultiBinding(string path, MultiBinding multiBinding)
        {
            System.Windows.Data.Binding b = new System.Windows.Data.Binding();
            b.Source = ServicesClient.Instance;
            b.Path = new PropertyPath(path);
            multiBinding.Bindings.Add(b);
        }

        #endregion
    }
}
