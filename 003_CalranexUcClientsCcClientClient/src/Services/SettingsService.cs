/*
 * Holds the client's user settings as WPF dependency properties, so bound UI updates whenever a
 * value changes, and reads and writes them through the string-keyed ServicesClient.Instance.Config
 * store. The constructor builds the custom tab list from the registry straight away, while
 * LoadSettings must be called afterwards to fill every other property from the store. Each Save
 * method sets the property and writes its string form under a fixed key, and the private Load
 * helpers turn those strings back into typed values, falling back to a default when the key is
 * absent. Auto-start, DVO defaults and custom tab descriptions come from the current user's
 * registry, and custom tab icons and content are checked with HEAD requests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using log4net;
using Calranex.Uc.Clients.CcClient.Client.Data;
using Calranex.Uc.Clients.CcClient.Client.Logging;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Text.RegularExpressions;
using Calranex.Uc.Clients.Common;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// Contains client wide setttings and APIs to persist last used settings
    /// </summary>
    public class SettingsService : DependencyObject
    {
        ILog logger = LogManager.GetLogger(typeof(SettingsService));

        /// <summary>
        /// Static, so every SettingsService instance shares it; it stays null until the first
        /// LoadSettings call reads it from the localization resources, and it then serves as the
        /// default for both the incoming and outgoing text colour.
        /// </summary>
        public static Brush DEFAULT_TEXT_COLOUR;

        /// <summary>
        /// Custom tabs are built here, before LoadSettings runs, so constructing the service
        /// already reads the registry and sends HEAD requests for tab icons.
        /// </summary>
        public SettingsService()
        {
            InitialiseCustomTabs();
        }

        /// <summary>
        /// Load all client wide settings
        /// </summary>
        public void LoadSettings()
        {
            // Runs first so the log level from the store, or the default log file set up on first
            // run, is in force before the remaining settings are loaded.
            InitEnableDetailLogging();

            // This value goes to ConfigHelper rather than to a dependency property on this class,
            // and nothing in this class saves it back.
            ConfigHelper.Instance.IsShowContactPhotos = LoadBoolProperty("ShowContactPhotos", true);
            // The resource is looked up only once per process; later LoadSettings calls reuse the
            // brush already stored in the static field.
            if (DEFAULT_TEXT_COLOUR == null)
            {
                DEFAULT_TEXT_COLOUR = ServiceLocator.Instance.Localization.
                    GetResource("Calranex.Uc.Clients.CcClient.Sytles.ConversationWindow.DefaultTextColour") as System.Windows.Media.Brush;
                Assertion.Assert(DEFAULT_TEXT_COLOUR != null, "Default Text Colour resource incorrect");
            }

            // Until this point every message format property still holds its registration default
            // (null font, size 0, no brush, false flags). The colour lines below rely on
            // DEFAULT_TEXT_COLOUR having been set just above.
            OutgoingMessageFontFace = LoadFontFamilyProperty(OUTGOING_MESSAGE_FONT_FACE, DEFAULT_FONT_FACE);
            OutgoingMessageTextSize = LoadIntProperty(OUTGOING_MESSAGE_TEXT_SIZE, DEFAULT_TEXT_SIZE);
            OutgoingMessageTextColour = LoadColourProperty(OUTGOING_MESSAGE_TEXT_COLOUR, DEFAULT_TEXT_COLOUR);
            OutgoingMessagesIsBold = LoadBoolProperty(OUTGOING_MESSAGES_IS_BOLD, DEFAULT_IS_BOLD);
            OutgoingMessagesIsItalic = LoadBoolProperty(OUTGOING_MESSAGES_IS_ITALIC, DEFAULT_IS_ITALIC);
            OutgoingMessagesIsUnderline = LoadBoolProperty(OUTGOING_MESSAGES_IS_UNDERLINE, DEFAULT_IS_UNDERLINE);
            ReformatIncomingMessages = LoadBoolProperty(REFORMAT_INCOMING_MESSAGES, DEFAULT_REFORMAT_INCOMING_MESSAGES);
            IncomingMessageFontFace = LoadFontFamilyProperty(INCOMING_MESSAGE_FONT_FACE, DEFAULT_FONT_FACE);
            IncomingMessageTextSize = LoadIntProperty(INCOMING_MESSAGE_TEXT_SIZE, DEFAULT_TEXT_SIZE);
            IncomingMessageTextColour = LoadColourProperty(INCOMING_MESSAGE_TEXT_COLOUR, DEFAULT_TEXT_COLOUR);
            IncomingMessagesIsBold = LoadBoolProperty(INCOMING_MESSAGES_IS_BOLD, DEFAULT_IS_BOLD);
            IncomingMessagesIsItalic = LoadBoolProperty(INCOMING_MESSAGES_IS_ITALIC, DEFAULT_IS_ITALIC);
            IncomingMessagesIsUnderline = LoadBoolProperty(INCOMING_MESSAGES_IS_UNDERLINE, DEFAULT_IS_UNDERLINE);
            UseSeparateWindowsForChats = LoadBoolProperty(USE_SEPARATE_WINDOWS_FOR_CHATS, DEFAULT_USE_NEW_WINDOWS);
            // A stored value other than "left" or "bottom" falls back to Dock.Left here instead of
            // throwing.
            TabPlacement = LoadTabPlacement();
            // These Init methods each read their own keys. Contact list order and chat
            // notification entries are parsed strictly, so a malformed stored value throws and
            // stops LoadSettings at that point.
            InitContactListOrderProperty();
            InitChatNotifications();
            InitCallWindowOnTop();
            InitDVOSettings();
            InitLastLoginUsername();
            CachedPersistentGroupChat = LoadBoolProperty(CACHED_PERSISTENT_GROUP_CHAT, DEFAULT_CACHED_PERSISTENT_GROUP_CHAT);
            CachedMeetingList = LoadBoolProperty(CACHED_MEETING_LIST, DEFAULT_CACHED_MEETING_LIST);
        }

        #region user contact list

        private const string ACTIVE_CONTACT_LIST_GROUPS = "ActiveContactListGroups";
        /// <summary>
        /// Lazily filled cache behind ActiveContactListGroupNames; SaveActiveContactListGroups
        /// edits this same instance in place, so callers holding the returned collection see the
        /// change.
        /// </summary>
        private Collection<string> activeContactListGroupName;

        public Collection<string> ActiveContactListGroupNames
        {
            get
            {
                // Reads the store only on first access; later calls return the cached collection
                // even if the stored value has changed since.
                if (activeContactListGroupName == null)
                {
                    activeContactListGroupName = GetActiveContactListGroups();
                }

                return activeContactListGroupName;
            }
        }

        /// <summary>
        /// Stored value "Friends\nWork" gives the collection ["Friends", "Work"]. An absent key
        /// gives an empty collection, but a stored empty string splits into one entry, an empty
        /// group name.
        /// </summary>
        private static Collection<string> GetActiveContactListGroups()
        {
            Collection<string> activeGroups = new Collection<string>();

            if (ServicesClient.Instance.Config.ContainsKey(ACTIVE_CONTACT_LIST_GROUPS))
            {
                string storedValue = ServicesClient.Instance.Config[ACTIVE_CONTACT_LIST_GROUPS];
                string[] groups = storedValue.Split('\n');
                foreach (string group in groups)
                    activeGroups.Add(group);
            }
            return activeGroups;
        }

        /// <summary>
        /// save the current user groups setting
        /// </summary>
        /// <param name="activeGroups"></param>
        public void SaveActiveContactListGroups(Collection<String> activeGroups)
        {
            // Copies the input first because the caller may pass ActiveContactListGroupNames
            // itself, and clearing that collection on the next line would otherwise empty the list
            // being copied from.
            activeGroups = new Collection<String>(new List<String>(activeGroups));
            ActiveContactListGroupNames.Clear();

            foreach (string groupName in activeGroups)
            {
                ActiveContactListGroupNames.Add(groupName);
            }

            // Joins the names with '\n' and no trailing separator, matching the split in
            // GetActiveContactListGroups: ["Friends", "Work"] is stored as "Friends\nWork". A name
            // containing '\n' would read back as two names.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < activeGroups.Count; i++)
            {
                sb.Append(activeGroups[i]);
                if (i != activeGroups.Count - 1)
                    sb.Append("\n");
            }

            ServicesClient.Instance.Config[ACTIVE_CONTACT_LIST_GROUPS] = sb.ToString();
        }

        #endregion user contact list

        #region Call Windows On Top Setting
        private const string CALLWINDOWS_ONTOP_KEY = "CallWindowOnTop";
        private const bool DEFAULT_CALLWINDOWS_ONTOP_VALUE = true;

        /// <summary>
        /// Unlike most properties here, this one registers a default of true, so it reads true even
        /// before LoadSettings runs.
        /// </summary>
        readonly public static DependencyProperty CallWindowsOnTopProperty =
            DependencyProperty.Register("CallWindowsOnTop", typeof(bool), typeof(SettingsService), new UIPropertyMetadata(true)); 

        private void InitCallWindowOnTop()
        {
            // Reading goes through LoadBoolProperty, so only the exact text "True" counts as true
            // once the key exists.
            CallWindowsOnTop = LoadBoolProperty(CALLWINDOWS_ONTOP_KEY, true);
        }

        public void SaveCallWindowOnTop(bool value)
        {
            CallWindowsOnTop = value;
            SaveCallWindowOnTop();
        }

        /// <summary>
        /// Writes the current property value without changing it; the overload taking a bool sets
        /// the property first and then calls this.
        /// </summary>
        public void SaveCallWindowOnTop()
        {
            ServicesClient.Instance.Config[CALLWINDOWS_ONTOP_KEY] = CallWindowsOnTop.ToString();
        }

        public bool CallWindowsOnTop
        {
            get
            {
                return (bool)GetValue(CallWindowsOnTopProperty);
            }
            private set
            {
                SetValue(CallWindowsOnTopProperty, value);
            }
        }
        #endregion

        #region Contact List Order
        private const string CONTACT_LIST_ORDER = "ContactListOrder";
        private const ContactListOrder DEFAULT_CONTACT_LIST_ORDER = ContactListOrder.OrderByName;

        public ContactListOrder ContactListOrder
        {
            get
            {
                return (ContactListOrder)GetValue(ContactListOrderProperty);
            }
            private set
            {
                SetValue(ContactListOrderProperty, value);
            }
        }

        private void InitContactListOrderProperty()
        {
            // With no stored key the order stays OrderByName.
            ContactListOrder order = ContactListOrder.OrderByName;

            if (ServicesClient.Instance.Config.ContainsKey(CONTACT_LIST_ORDER))
            {
                // The stored text must be an exact ContactListOrder member name, as written by
                // SaveContactListOrder through ToString; any other text makes Enum.Parse throw
                // ArgumentException.
                order = (ContactListOrder)Enum.Parse(typeof(ContactListOrder),
                         ServicesClient.Instance.Config[CONTACT_LIST_ORDER]);
            }

            ContactListOrder = order;
        }

        public void SaveContactListOrder(ContactListOrder order)
        {
            ContactListOrder = order;
            // Persists the enum name, for example OrderByName is stored as "OrderByName", which
            // InitContactListOrderProperty parses back.
            ServicesClient.Instance.Config[CONTACT_LIST_ORDER] = order.ToString();
        }

        /// <summary>
        /// Changed static ContactListOrderProperty into a dependency property for instant refreshing of the contact list
        /// when the setting is changed in optios window.
        /// </summary>
        public static DependencyProperty ContactListOrderProperty =
                DependencyProperty.Register("ContactListOrder", typeof(ContactListOrder), typeof(SettingsService));
        #endregion

        #region Chat Notifications
        private const string PLAY_SOUNDS_FOR_ALL = "PlaySoundsForAllChatAlerts";
        private const string RECEIVE_FIRST_CHAT = "ReceiveFirstChat";
        private const string RECEIVE_ANY_CHAT = "ReceiveAnyChat";
        private const string SEND_CHAT = "SendChat";

        /// <summary>
        /// Null until LoadSettings runs InitChatNotifications, so GetCopyOfNotificationSettings
        /// depends on LoadSettings having run first.
        /// </summary>
        public NotificationSettings NotificationSettings { get; private set; }

        /// <summary>
        /// Get a copy of the current notification settings
        /// Useful for settings window so that if the user cancels the
        /// settings it is easy to get back to the original settings
        /// </summary>
        /// <returns></returns>
        public NotificationSettings GetCopyOfNotificationSettings()
        {
            // Callers edit the copy and hand it back through SaveNotificationSettings, leaving the
            // live settings untouched until then.
            return NotificationSettings.DeepCopy();
        }

        /// <summary>
        /// Save Notification Settings
        /// </summary>
        /// <param name="ns">New Notification Settings</param>
        public void SaveNotificationSettings(NotificationSettings ns)
        {
            // Keeps the passed object itself as the live settings, so later changes the caller
            // makes to it show up here without being written to the store.
            NotificationSettings = ns;
            ServicesClient.Instance.Config[PLAY_SOUNDS_FOR_ALL] = ns.PlaySoundsForAllChatAlerts.ToString();
            ServicesClient.Instance.Config[RECEIVE_FIRST_CHAT] = ns.ReceiveFirstChat.ToString();
            ServicesClient.Instance.Config[RECEIVE_ANY_CHAT] = ns.ReceiveAnyChat.ToString();
            ServicesClient.Instance.Config[SEND_CHAT] = ns.SendChat.ToString();
        }

        private void InitChatNotifications()
        {
            // Starts from a fresh NotificationSettings, so any key missing from the store keeps
            // that object's own default for that field.
            NotificationSettings ns = new NotificationSettings();
            if (ServicesClient.Instance.Config.ContainsKey(PLAY_SOUNDS_FOR_ALL))
            {
                // Boolean.Parse accepts "true" or "false" in any letter case but throws
                // FormatException on other text, which differs from LoadBoolProperty's exact match
                // on "True".
                ns.PlaySoundsForAllChatAlerts = Boolean.Parse(ServicesClient.Instance.Config[PLAY_SOUNDS_FOR_ALL]);
            }

            if (ServicesClient.Instance.Config.ContainsKey(RECEIVE_FIRST_CHAT))
            {
                ns.ReceiveFirstChat = GetChatNotificationFromConfigEntry(RECEIVE_FIRST_CHAT);
            }

            if (ServicesClient.Instance.Config.ContainsKey(RECEIVE_ANY_CHAT))
            {
                ns.ReceiveAnyChat = GetChatNotificationFromConfigEntry(RECEIVE_ANY_CHAT);
            }

            if (ServicesClient.Instance.Config.ContainsKey(SEND_CHAT))
            {
                ns.SendChat = GetChatNotificationFromConfigEntry(SEND_CHAT);
            }

            NotificationSettings = ns;
        }

        private ChatNotification GetChatNotificationFromConfigEntry(string configEntry)
        {
            // Expects a ChatNotification member name as written by SaveNotificationSettings; an
            // unknown name throws ArgumentException.
            return (ChatNotification)Enum.Parse(typeof(ChatNotification),
                ServicesClient.Instance.Config[configEntry]);
        }

        #endregion

        #region Message Format Settings

        /// <summary>
        /// Shared defaults for both incoming and outgoing message formatting, used when a key is
        /// absent from the store.
        /// </summary>
        public static readonly FontFamily DEFAULT_FONT_FACE = new FontFamily("Segoe UI");
        public static readonly int DEFAULT_TEXT_SIZE = 10;
        public static readonly bool DEFAULT_IS_BOLD = false;
        public static readonly bool DEFAULT_IS_ITALIC = false;
        public static readonly bool DEFAULT_IS_UNDERLINE = false;

        #region Outgoing Message Settings
        private const string OUTGOING_MESSAGE_FONT_FACE = "OutgoingMessageFontFace";
        private const string OUTGOING_MESSAGE_TEXT_SIZE = "OutgoingMessageTextSize";
        private const string OUTGOING_MESSAGE_TEXT_COLOUR = "OutgoingMessageTextColour";
        private const string OUTGOING_MESSAGES_IS_BOLD = "OutgoingMessagesIsBold";
        private const string OUTGOING_MESSAGES_IS_ITALIC = "OutgoingMessagesIsItalic";
        private const string OUTGOING_MESSAGES_IS_UNDERLINE = "OutgoingMessagesIsUnderline";

        /// <summary>
        /// These registrations give no metadata, so their defaults are the type defaults (null
        /// font, 0 size, null brush, false) until LoadSettings replaces them.
        /// </summary>
        public static readonly DependencyProperty OutgoingMessageFontFaceProperty =
            DependencyProperty.Register("OutgoingMessageFontFace", typeof(FontFamily), typeof(SettingsService));
        public static readonly DependencyProperty OutgoingMessageTextSizeProperty =
            DependencyProperty.Register("OutgoingMessageTextSize", typeof(int), typeof(SettingsService));
        public static readonly DependencyProperty OutgoingMessageTextColourProperty =
            DependencyProperty.Register("OutgoingMessageTextColour", typeof(Brush), typeof(SettingsService));
        public static readonly DependencyProperty OutgoingMessagesIsBoldProperty =
            DependencyProperty.Register("OutgoingMessagesIsBold", typeof(bool), typeof(SettingsService));
        public static readonly DependencyProperty OutgoingMessagesIsItalicProperty =
            DependencyProperty.Register("OutgoingMessagesIsItalic", typeof(bool), typeof(SettingsService));
        public static readonly DependencyProperty OutgoingMessagesIsUnderlineProperty =
            DependencyProperty.Register("OutgoingMessagesIsUnderline", typeof(bool), typeof(SettingsService));

        public FontFamily OutgoingMessageFontFace
        {
            get { return (FontFamily)GetValue(OutgoingMessageFontFaceProperty); }
            private set { SetValue(OutgoingMessageFontFaceProperty, value); }
        }

        public void SaveOutgoingMessageFontFace(FontFamily newValue)
        {
            OutgoingMessageFontFace = newValue;

            SaveFontFamilyProperty(OUTGOING_MESSAGE_FONT_FACE, newValue);
        }

        public int OutgoingMessageTextSize
        {
            get { return (int)GetValue(OutgoingMessageTextSizeProperty); }
            private set { SetValue(OutgoingMessageTextSizeProperty, value); }
        }

        public void SaveOutgoingMessageTextSize(int newValue)
        {
            OutgoingMessageTextSize = newValue;

            // Written with the invariant culture to match the invariant int.Parse in
            // LoadIntProperty, so the value reads back the same under any user locale.
            ServicesClient.Instance.Config[OUTGOING_MESSAGE_TEXT_SIZE] = newValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public Brush OutgoingMessageTextColour
        {
            get { return (Brush)GetValue(OutgoingMessageTextColourProperty); }
            private set { SetValue(OutgoingMessageTextColourProperty, value); }
        }

        public void SaveOutgoingMessageTextColour(Brush newValue)
        {
            OutgoingMessageTextColour = newValue;

            // SaveColourProperty handles only SolidColorBrush values and stores just their colour,
            // so the brush read back later is a new SolidColorBrush with that colour.
            SaveColourProperty(OUTGOING_MESSAGE_TEXT_COLOUR, newValue);
        }

        public bool OutgoingMessagesIsBold
        {
            get { return (bool)GetValue(OutgoingMessagesIsBoldProperty); }
            private set { SetValue(OutgoingMessagesIsBoldProperty, value); }
        }

        public void SaveOutgoingMessagesIsBold(bool newValue)
        {
            OutgoingMessagesIsBold = newValue;

            ServicesClient.Instance.Config[OUTGOING_MESSAGES_IS_BOLD] = newValue.ToString();
        }

        public bool OutgoingMessagesIsItalic
        {
            get { return (bool)GetValue(OutgoingMessagesIsItalicProperty); }
            private set { SetValue(OutgoingMessagesIsItalicProperty, value); }
        }

        public void SaveOutgoingMessagesIsItalic(bool newValue)
        {
            OutgoingMessagesIsItalic = newValue;

            ServicesClient.Instance.Config[OUTGOING_MESSAGES_IS_ITALIC] = newValue.ToString();
        }

        public bool OutgoingMessagesIsUnderline
        {
            get { return (bool)GetValue(OutgoingMessagesIsUnderlineProperty); }
            private set { SetValue(OutgoingMessagesIsUnderlineProperty, value); }
        }

        public void SaveOutgoingMessagesIsUnderline(bool newValue)
        {
            OutgoingMessagesIsUnderline = newValue;

            ServicesClient.Instance.Config[OUTGOING_MESSAGES_IS_UNDERLINE] = newValue.ToString();
        }
        #endregion

        #region Incoming Message Settings
        private const string REFORMAT_INCOMING_MESSAGES = "ReformatIncomingMessages";
        private const string INCOMING_MESSAGE_FONT_FACE = "IncomingMessageFontFace";
        private const string INCOMING_MESSAGE_TEXT_SIZE = "IncomingMessageTextSize";
        private const string INCOMING_MESSAGE_TEXT_COLOUR = "IncomingMessageTextColour";
        private const string INCOMING_MESSAGES_IS_BOLD = "IncomingMessagesIsBold";
        private const string INCOMING_MESSAGES_IS_ITALIC = "IncomingMessagesIsItalic";
        private const string INCOMING_MESSAGES_IS_UNDERLINE = "IncomingMessagesIsUnderline";

        /// <summary>
        /// Default for ReformatIncomingMessages when the key is absent.
        /// </summary>
        private static bool DEFAULT_REFORMAT_INCOMING_MESSAGES = false;

        public static readonly DependencyProperty ReformatIncomingMessagesProperty =
            DependencyProperty.Register("ReformatIncomingMessages", typeof(bool), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessageFontFaceProperty =
            DependencyProperty.Register("IncomingMessageFontFace", typeof(FontFamily), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessageTextSizeProperty =
            DependencyProperty.Register("IncomingMessageTextSize", typeof(int), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessageTextColourProperty =
            DependencyProperty.Register("IncomingMessageTextColour", typeof(Brush), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessagesIsBoldProperty =
            DependencyProperty.Register("IncomingMessagesIsBold", typeof(bool), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessagesIsItalicProperty =
            DependencyProperty.Register("IncomingMessagesIsItalic", typeof(bool), typeof(SettingsService));
        public static readonly DependencyProperty IncomingMessagesIsUnderlineProperty =
            DependencyProperty.Register("IncomingMessagesIsUnderline", typeof(bool), typeof(SettingsService));

        public bool ReformatIncomingMessages
        {
            get { return (bool)GetValue(ReformatIncomingMessagesProperty); }
            private set { SetValue(ReformatIncomingMessagesProperty, value); }
        }

        public void SaveReformatIncomingMessages(bool newValue)
        {
            ReformatIncomingMessages = newValue;

            ServicesClient.Instance.Config[REFORMAT_INCOMING_MESSAGES] = newValue.ToString();
        }

        public FontFamily IncomingMessageFontFace
        {
            get { return (FontFamily)GetValue(IncomingMessageFontFaceProperty); }
            private set { SetValue(IncomingMessageFontFaceProperty, value); }
        }

        public void SaveIncomingMessageFontFace(FontFamily newValue)
        {
            IncomingMessageFontFace = newValue;

            SaveFontFamilyProperty(INCOMING_MESSAGE_FONT_FACE, newValue);
        }

        public int IncomingMessageTextSize
        {
            get { return (int)GetValue(IncomingMessageTextSizeProperty); }
            private set { SetValue(IncomingMessageTextSizeProperty, value); }
        }

        public void SaveIncomingMessageTextSize(int newValue)
        {
            IncomingMessageTextSize = newValue;

            ServicesClient.Instance.Config[INCOMING_MESSAGE_TEXT_SIZE] = newValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public Brush IncomingMessageTextColour
        {
            get { return (Brush)GetValue(IncomingMessageTextColourProperty); }
            private set { SetValue(IncomingMessageTextColourProperty, value); }
        }

        public void SaveIncomingMessageTextColour(Brush newValue)
        {
            IncomingMessageTextColour = newValue;

            SaveColourProperty(INCOMING_MESSAGE_TEXT_COLOUR, newValue);
        }

        public bool IncomingMessagesIsBold
        {
            get { return (bool)GetValue(IncomingMessagesIsBoldProperty); }
            private set { SetValue(IncomingMessagesIsBoldProperty, value); }
        }

        public void SaveIncomingMessagesIsBold(bool newValue)
        {
            IncomingMessagesIsBold = newValue;

            ServicesClient.Instance.Config[INCOMING_MESSAGES_IS_BOLD] = newValue.ToString();
        }

        public bool IncomingMessagesIsItalic
        {
            get { return (bool)GetValue(IncomingMessagesIsItalicProperty); }
            private set { SetValue(IncomingMessagesIsItalicProperty, value); }
        }

        public void SaveIncomingMessagesIsItalic(bool newValue)
        {
            IncomingMessagesIsItalic = newValue;

            ServicesClient.Instance.Config[INCOMING_MESSAGES_IS_ITALIC] = newValue.ToString();
        }

        public bool IncomingMessagesIsUnderline
        {
            get { return (bool)GetValue(IncomingMessagesIsUnderlineProperty); }
            private set { SetValue(IncomingMessagesIsUnderlineProperty, value); }
        }

        public void SaveIncomingMessagesIsUnderline(bool newValue)
        {
            IncomingMessagesIsUnderline = newValue;

            ServicesClient.Instance.Config[INCOMING_MESSAGES_IS_UNDERLINE] = newValue.ToString();
        }
        #endregion

        #region Uses Multiple Windows
        private const string USE_SEPARATE_WINDOWS_FOR_CHATS = "UseSeparateWindowsForChats";
        public static readonly bool DEFAULT_USE_NEW_WINDOWS = false;

        public static readonly DependencyProperty UseSeparateWindowsForChatsProperty =
            DependencyProperty.Register("UseSeparateWindowsForChats", typeof(bool), typeof(SettingsService));

        public bool UseSeparateWindowsForChats
        {
            get { return (bool)GetValue(UseSeparateWindowsForChatsProperty); }
            private set { SetValue(UseSeparateWindowsForChatsProperty, value); }
        }

        public void SaveUseSeparateWindowsForChats(bool newValue)
        {
            UseSeparateWindowsForChats = newValue;
            ServicesClient.Instance.Config[USE_SEPARATE_WINDOWS_FOR_CHATS] = newValue.ToString();
        }

        #endregion


        #region Tab placement
        private const string TAB_PLACEMENT = "TabPlacement";
        private static readonly Dock DEFAULT_TAB_PLACEMENT = Dock.Left;

        public static readonly DependencyProperty TabPlacementProperty =
            DependencyProperty.Register("TabPlacement", typeof(Dock), typeof(SettingsService));

        public Dock TabPlacement
        {
            get { return (Dock)GetValue(TabPlacementProperty); }
            private set { SetValue(TabPlacementProperty, value); }
        }

        public void SaveTabPlacement(Dock newValue)
        {
            // Only Left and Bottom are supported placements; the stored text uses lower-case names
            // rather than Dock.ToString.
            Assertion.Assert(newValue != Dock.Right, "Right is not a supported TabPlacement in SettingsService");
            Assertion.Assert(newValue != Dock.Top, "Top is not a supported TabPlacement in SettingsService");

            TabPlacement = newValue;
            // Dock.Left is stored as "left" and every other value as "bottom", which are the only
            // two strings LoadTabPlacement recognises.
            string placement = (Dock.Left == newValue) ? "left" : "bottom";
            ServicesClient.Instance.Config[TAB_PLACEMENT] = placement;
        }


        /// <summary>
        /// Returns the default Left when the key is absent or holds unknown text.
        /// </summary>
        private Dock LoadTabPlacement()
        {
            if (!ServicesClient.Instance.Config.ContainsKey(TAB_PLACEMENT))
            {
                return DEFAULT_TAB_PLACEMENT;
            }

            string value = ServicesClient.Instance.Config[TAB_PLACEMENT];

            // The comparison is case-sensitive: "bottom" gives Dock.Bottom, but "Bottom" is
            // unknown and falls back to Left.
            if (value.Equals("left"))
            {
                return Dock.Left;
            }
            if (value.Equals("bottom"))
            {
                return Dock.Bottom;
            }

           return DEFAULT_TAB_PLACEMENT;
        }
        #endregion

        #endregion

        #region Auto-start
        /// <summary>
        /// Per-user Windows Run key; programs listed here with a command line start at user logon.
        /// </summary>
        private const String AUTOSTART_REG_RUN_LOCATION = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const String AUTOSTART_REG_RUN_VALUE_NAME = "Calranex Unified Personal Communicator";

        /// <summary>
        /// Get an string of the assembly path with beginning and trailing double-quotes.
        /// Useful for using as a command line.
        /// </summary>
        /// <returns></returns>
        private static String GetQuotedAssemblyLocation()
        {
            // Wraps the running assembly's path in double quotes so a path containing spaces still
            // reads as one command: C:\Program Files\App\App.exe becomes "C:\Program
            // Files\App\App.exe".
            StringBuilder sb = new StringBuilder("\"");
            sb.Append(Assembly.GetExecutingAssembly().Location);
            sb.Append("\"");
            return sb.ToString();
        }

        /// <summary>
        /// Enable or disable talrerio autostart
        /// </summary>
        /// <param name="enable"></param>
        public void SetAutoStart(bool enable)
        {
            // CreateSubKey opens the Run key for writing, creating it if needed; the null check
            // below only logs, and no value is written or removed without a key.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(AUTOSTART_REG_RUN_LOCATION);
            if ((null != logger) && logger.IsErrorEnabled && (null == rk))
            {
                logger.Error("SetAutoStart failed to greate key " + AUTOSTART_REG_RUN_LOCATION);
            }

            if (rk != null)
            {
                if (enable)
                {
                    rk.SetValue(AUTOSTART_REG_RUN_VALUE_NAME, GetQuotedAssemblyLocation());
                }
                else
                {
                    // DeleteValue throws ArgumentException when the value does not exist, so
                    // disabling an already disabled auto-start is caught and has no effect.
                    try
                    {
                        rk.DeleteValue(AUTOSTART_REG_RUN_VALUE_NAME);
                    }
                    catch (ArgumentException)
                    {
                        // didn't exist and we would be runtime exception - just ignore
                    }
                }
            }
        }

        /// <summary>
        /// check talrerio auto-start
        /// </summary>
        public bool IsAutoStartEnabled
        {
            get
            {
                bool isAutoStartEnabled = false;
                // Opens the Run key read-only; a missing key means auto-start is reported as
                // disabled.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(AUTOSTART_REG_RUN_LOCATION);
                if (rk != null)
                {
                    string fullPath = rk.GetValue(AUTOSTART_REG_RUN_VALUE_NAME) as string;

                    if (!string.IsNullOrEmpty(fullPath))
                    {
                        // Counts as enabled only when the stored command matches the quoted path
                        // of this assembly exactly, so an entry pointing at another install
                        // location, or stored without quotes, reads as disabled.
                        isAutoStartEnabled = fullPath == GetQuotedAssemblyLocation();
                    }
                }
                if ((null != logger) && logger.IsInfoEnabled)
                {
                    logger.Info("IsAutoStartEnabled = " + isAutoStartEnabled);
                }
                return isAutoStartEnabled;
            }
        }

        #endregion Auto-start

        #region Recent usernames

        public static readonly DependencyProperty LastLoginUsernameProperty =
            DependencyProperty.Register("LastLoginUsername", typeof(string), typeof(SettingsService));

        public string LastLoginUsername
        {
            get
            {
                return (string)GetValue(LastLoginUsernameProperty);
            }
            private set
            {
                SetValue(LastLoginUsernameProperty, value);
            }
        }
        const string LAST_LOGIN_USERNAME_KEY = "LastLoginUsername";
        const string DEFAULT_LAST_LOGIN_USERNAME = "";

        public void SaveLastLoginUsername(string userName)
        {
            LastLoginUsername = userName;
            ServicesClient.Instance.Config[LAST_LOGIN_USERNAME_KEY] = userName;
        }

        private void InitLastLoginUsername()
        {
            LastLoginUsername = LoadStringProperty(LAST_LOGIN_USERNAME_KEY, DEFAULT_LAST_LOGIN_USERNAME);
        }
        #endregion

        #region DVO initialization

        /// <summary>
        /// Initialize the DVO settings from registry.
        /// The policy value is used if present, otherwise the user value, otherwise the default.
        /// </summary>
        private void InitDVOSettings()
        {
            // DVO mode stays enabled unless a registry value says otherwise.
            bool dvoDefault = true;

            // The policy key is read first; a non-empty string there decides the value and the
            // per-user key is not consulted.
            object TmpValueFromAdmin = RegistryHelper.ReadSubKeyValue(
                                        RegistryBaseKey.HKEY_CURRENT_USER,
                                        "SOFTWARE\\Policies\\Calranex Systems, Inc.\\Unified Communications\\TALRERIO8\\",
                                        "DVOModeEnabled");

            try
            {

                // Values that are not strings, such as DWORD entries, become null here and are
                // treated as absent.
                string strValueFromAdmin = TmpValueFromAdmin as string;
                if (!String.IsNullOrEmpty(strValueFromAdmin))
                {
                    dvoDefault = Boolean.Parse(strValueFromAdmin);
                }
                else
                {
                    
                    // Consulted only when the policy value is missing or empty.
                    object TmpValueFromUser = RegistryHelper.ReadSubKeyValue(
                                                RegistryBaseKey.HKEY_CURRENT_USER,
                                                "SOFTWARE\\Calranex Systems, Inc.\\Unified Communications\\TALRERIO8\\",
                                                "DVOModeEnabled");

                    string strValueFromUser = TmpValueFromUser as string;

                    // Only "true" or "false" in any letter case parse. Other text throws
                    // FormatException, which the handler below swallows, leaving the default true;
                    // a malformed policy value therefore also skips the per-user check.
                    if (!String.IsNullOrEmpty(strValueFromUser))
                    {
                        dvoDefault = Boolean.Parse(strValueFromUser);
                    }
                }
            }
            catch (FormatException)
            {
            }

            // Whether DVO mode is available comes from the registry, while whether the user has it
            // on and the callback number come from the config store below.
            ServicesClient.Instance.DVOModeEnabled = dvoDefault;

            ServicesClient.Instance.DVOMode = LoadBoolProperty("DVOMode", false);
            ServicesClient.Instance.DVOCallbackNumber = LoadStringProperty("DVOCallbackNumber", String.Empty);
        }
        #endregion

        #region Out Of Office
        public bool IsIgnoreUserCheckForOutOfOfficeOnLogOut { get; set; }
        #endregion

        #region User specific log settings
        private const string DETAILED_LOGGING_KEY = "TALRERIODetailedLogging";
        private const bool DEFAULT_DETAILED_LOGGING_VALUE = false;

        private void InitEnableDetailLogging()
        {
            // On first run, when the key is absent, a default log file setup is created and false
            // is saved, which also applies the log level through SaveEnableDetailLogging.
            if (!ServicesClient.Instance.Config.ContainsKey(DETAILED_LOGGING_KEY))
            {
                LogFileManager.CreateDefaultClientLogFileContents();
                SaveEnableDetailLogging(false);
                return;
            }

            // Once the key exists, only the exact text "True" turns detailed logging on.
            IsEnableDetailLogging = LoadBoolProperty(DETAILED_LOGGING_KEY, false);
            LogFileManager.SetLogLevel(IsEnableDetailLogging);
        }
        public void SaveEnableDetailLogging(bool value)
        {
            IsEnableDetailLogging = value;
            ServicesClient.Instance.Config[DETAILED_LOGGING_KEY] = value.ToString();
            // Applies the new log level immediately, so the change takes effect without a restart.
            LogFileManager.SetLogLevel(IsEnableDetailLogging);
        }

        /// <summary>
        /// Registered with a default of false, matching the value saved on first run.
        /// </summary>
        public static readonly DependencyProperty IsEnableDetailLoggingProperty =
            DependencyProperty.Register("IsEnableDetailLogging", typeof(bool), typeof(SettingsService), new UIPropertyMetadata(false));
        public bool IsEnableDetailLogging
        {
            get
            {
                return (bool)GetValue(IsEnableDetailLoggingProperty);
            }
            private set
            {
                SetValue(IsEnableDetailLoggingProperty, value);
            }
        }

        #endregion

        #region Group/Meeting Chat
        private const string CACHED_MEETING_LIST = "CachedMeetingList";
        private const string CACHED_PERSISTENT_GROUP_CHAT = "CachedPersistentGroupChat";

        /// <summary>
        /// Default for CachedMeetingList when its key is absent;
        /// DEFAULT_CACHED_PERSISTENT_GROUP_CHAT plays the same role for group chat.
        /// </summary>
        public static readonly bool DEFAULT_CACHED_MEETING_LIST = false;
        public static readonly DependencyProperty CachedMeetingListProperty =
            DependencyProperty.Register("CachedMeetingList", typeof(bool), typeof(SettingsService));
        public bool CachedMeetingList
        {
            get
            {
                return (bool)GetValue(CachedMeetingListProperty);
            }
            private set
            {
                SetValue(CachedMeetingListProperty, value);
            }
        }

        public void SaveCachedMeetingList(bool newValue)
        {
            CachedMeetingList = newValue;
            ServicesClient.Instance.Config[CACHED_MEETING_LIST] = newValue.ToString();
        }


        public static readonly bool DEFAULT_CACHED_PERSISTENT_GROUP_CHAT = false;
        public static readonly DependencyProperty CachedPersistentGroupChatProperty =
            DependencyProperty.Register("CachedPersistentGroupChat", typeof(bool), typeof(SettingsService));
        public bool CachedPersistentGroupChat
        {
            get
            {
                return (bool)GetValue(CachedPersistentGroupChatProperty);
            }
            private set
            {
                SetValue(CachedPersistentGroupChatProperty, value);
            }
        }

        public void SaveCachedPersistentGroupChat(bool newValue)
        {
            CachedPersistentGroupChat = newValue;
            ServicesClient.Instance.Config[CACHED_PERSISTENT_GROUP_CHAT] = newValue.ToString();
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Matches the stored text against Boolean.TrueString ("True") exactly: "True" gives true,
        /// while "true", "False" or any other text gives false. The default applies only when the
        /// key is absent, so a stored "yes" yields false rather than the default.
        /// </summary>
        private static bool LoadBoolProperty(string key, bool defaultValue)
        {
            bool value = defaultValue;

            if (ServicesClient.Instance.Config.ContainsKey(key))
            {
                string stringValue = ServicesClient.Instance.Config[key];
                value = stringValue.Equals(Boolean.TrueString);
            }

            return value;
        }

        /// <summary>
        /// Returns the default only for an absent key. Stored text is parsed with the invariant
        /// culture, and text that is not a valid int, such as "10.5" or "", makes int.Parse throw.
        /// </summary>
        private static int LoadIntProperty(string key, int defaultValue)
        {
            int value = defaultValue;

            if (ServicesClient.Instance.Config.ContainsKey(key))
            {
                string stringValue = ServicesClient.Instance.Config[key];
                value = int.Parse(stringValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            return value;
        }

        /// <summary>
        /// Converts stored text such as "#FFFF0000" into a Color through the WPF colour converter
        /// and wraps it in a new SolidColorBrush. Text the converter cannot read throws, and an
        /// absent key returns the default brush itself.
        /// </summary>
        private static Brush LoadColourProperty(string key, Brush defaultValue)
        {
            Brush value = defaultValue;

            if (ServicesClient.Instance.Config.ContainsKey(key))
            {
                string stringValue = ServicesClient.Instance.Config[key];
                System.Windows.Media.Color colour = (System.Windows.Media.Color)colourConverter.ConvertFromString(stringValue);
                value = new SolidColorBrush(colour);
            }

            return value;
        }

        /// <summary>
        /// Returns the stored text as is, including an empty string, and falls back to the default
        /// only when the key is absent.
        /// </summary>
        private static string LoadStringProperty(string key, string defaultValue)
        {
            string value = defaultValue;

            if (ServicesClient.Instance.Config.ContainsKey(key))
            {
                value = ServicesClient.Instance.Config[key];
            }

            return value;
        }

        /// <summary>
        /// Only SolidColorBrush values are supported; the brush's Color is stored in the
        /// converter's text form, for example opaque red as "#FFFF0000", which LoadColourProperty
        /// reads back.
        /// </summary>
        private static void SaveColourProperty(string key, Brush newValue)
        {
            SolidColorBrush brush = newValue as SolidColorBrush;
            Assertion.Assert(brush != null, "Invalid Colour supplied to SaveColourProperty");

            string stringValue = colourConverter.ConvertToString(brush.Color);
            ServicesClient.Instance.Config[key] = stringValue;
        }

        /// <summary>
        /// Converts the stored family name back into a FontFamily and keeps it only when the
        /// installed system font families contain it, so a font removed since it was saved falls
        /// back to the default.
        /// </summary>
        private static FontFamily LoadFontFamilyProperty(string key, FontFamily defaultValue)
        {
            FontFamily value = defaultValue;

            if (ServicesClient.Instance.Config.ContainsKey(key))
            {
                string stringValue = ServicesClient.Instance.Config[key];
                FontFamily loadedFontFamily = (FontFamily)fontFamilyConverter.ConvertFromString(stringValue);
                if (System.Windows.Media.Fonts.SystemFontFamilies.Contains(loadedFontFamily))
                {
                    value = loadedFontFamily;
                }
            }

            return value;
        }

        /// <summary>
        /// Stores the converter's text form of the family, the same form LoadFontFamilyProperty
        /// passes back to the converter.
        /// </summary>
        private static void SaveFontFamilyProperty(string key, FontFamily newValue)
        {
            string value = fontFamilyConverter.ConvertToString(newValue);
            ServicesClient.Instance.Config[key] = value;
        }

        /// <summary>
        /// Shared converters for the colour and font helpers; static so they are created once for
        /// the type.
        /// </summary>
        private static TypeConverter colourConverter = TypeDescriptor.GetConverter(typeof(Color));
        private static TypeConverter fontFamilyConverter = TypeDescriptor.GetConverter(typeof(FontFamily));
        #endregion
        
        #region Custom Tabs

        /// <summary>
        /// Initialise the custom tab descriptions
        /// This will attempt to read them from the registry, and verify them.
        /// Up to 3 Custom Tabs are allowed
        /// Currently this happens at startup
        /// Extra code to re-read the registry would be needed if the settings are changed dynamically
        /// </summary>
        public void InitialiseCustomTabs()
        {
            // Every call replaces CustomTabDescriptors with a fresh collection of three
            // placeholders before reading the registry.
            logger.Info("Custom Tabs: InitialiseCustomTabs starting.");

            // Create dummy values so that CustomTabDescriptors are non-null
            CustomTabDescriptor dummyCustomTabDescriptor = new CustomTabDescriptor("Custom", defaultTabImageUrl, defaultContentUrl, needsToRefresh, true);

            // The placeholder descriptor is marked as a dummy, so its content is never checked and
            // stays at the default URL; the three slots keep it until a registry entry replaces
            // them.
            CustomTabDescriptors = new Collection<CustomTabDescriptor>
            {
                dummyCustomTabDescriptor, 
                dummyCustomTabDescriptor, 
                dummyCustomTabDescriptor
            };
            
            // Gets the first string array found among the registry locations, or null when none
            // holds one or reading fails.
            object valueObject = GetCustomTabValuesFromRegistry();
       
            // With no registry data the three placeholders remain and IsValidCustomTabAvailable
            // keeps its current value.
            if (valueObject == null)
            {
                 logger.Info("Custom Tabs: InitialiseCustomTabs - no correctly formatted Custom Tab description found in the registry.");
            }
            else
            {
                logger.Info("Custom Tabs: InitialiseCustomTabs - processing Custom Tab description found in the registry."); 
                ProcessCustomTabRegistryValue(valueObject);
            } 
        }
        /// <summary>
        /// This function retrieves a field list (sub key) from the registry. 
        /// Its fields are the description for custom tabs.
        /// Will be null if no sub key is present (fully valid).
        /// If it is present, value will not be null, but it could contain an empty array.
        /// </summary>
        /// <returns></returns>
        private object GetCustomTabValuesFromRegistry()
        {
            // Any of the registry errors caught below turns into a logged warning and a null
            // result instead of propagating.
            try
            {
                object tabDescriptionObject = null;
                RegistryKey talrerioBaseKey = null;

                logger.Debug("Custom Tabs: Looking for custom tab descriptions in the registry.");
                // look in the policy key
                talrerioBaseKey = Registry.CurrentUser.OpenSubKey(REG_PATH_FOR_ADMIN, false);
                // A string array here means a multi-string value, one custom tab description per
                // line; a value of any other type is ignored and the next location is tried.
                if (talrerioBaseKey != null)
                {
                    tabDescriptionObject = talrerioBaseKey.GetValue(REG_PATH_FOR_CUSTOM_TABS);
                    if (tabDescriptionObject != null && tabDescriptionObject is string[])
                    {
                        return tabDescriptionObject;
                    }
                    else
                    {
                        logger.Debug(@"Custom Tabs: Custom tab descriptions not found in POLICY location.");
                    }
                }

                // look one layer deeper
                talrerioBaseKey = Registry.CurrentUser.OpenSubKey(REG_PATH_FOR_USER, false);
                // Reached only when the policy key is missing or has no multi-string value.
                if (talrerioBaseKey != null)
                {
                    tabDescriptionObject = talrerioBaseKey.GetValue(REG_PATH_FOR_CUSTOM_TABS);
                    if (tabDescriptionObject != null && tabDescriptionObject is string[])
                    {
                        return tabDescriptionObject;
                    }
                    else
                    {
                        logger.Debug(@"Custom Tabs: Custom tab descriptions not found in CURRENT USER location.");
                    }
                }

                // look for WINDOWS 64 BIT ENTRIES
                talrerioBaseKey = Registry.CurrentUser.OpenSubKey(REG_PATH_FOR_USER_64, false);
                // Last location, the 32-bit registry view under Wow6432Node.
                if (talrerioBaseKey != null)
                {
                    tabDescriptionObject = talrerioBaseKey.GetValue(REG_PATH_FOR_CUSTOM_TABS);
                    if (tabDescriptionObject != null && tabDescriptionObject is string[])
                    {
                        return tabDescriptionObject;
                    }
                    else
                    {
                        logger.Debug(@"Custom Tabs: Custom tab descriptions not found in WIN 64 location.");
                    }
                }

                // Reaching here means no location held a string array. The last value read may be
                // of another registry type, or null; a non-array value is returned as null.
                return tabDescriptionObject as string[];
            }
            catch (ArgumentNullException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - ArgumentNullException: " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - ArgumentException: " + ex.Message);
            }
            catch (ObjectDisposedException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - ObjectDisposedException: " + ex.Message);
            }
            catch (System.Security.SecurityException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - SecurityException: " + ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - IOException: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Warn("Exception when reading Custom tab descriptions Key - UnauthorizedAccessException: " + ex.Message);
            }

            // Reached only after one of the caught registry exceptions.
            logger.Info("Exiting - Could not read Custom tab descriptions from the registry, using a default of null");
            return null;
        }

        /// <summary>
        /// Take the valueObject from the registry read.
        /// Break this into array values. Parse each one and attempt to initialise the custom tabs.
        /// Pass fields as parameters and check resulting values
        /// </summary>
        /// <param name="valueObject"></param>
        private void ProcessCustomTabRegistryValue(object valueObject)
        {
            // A null value leaves the placeholders in place and marks no tab as valid.
            if (valueObject == null)
            {
                logger.Debug("Custom Tabs: null value passed in as registry value.");

                IsValidCustomTabAvailable = false;
                return;
            }

            string[] valueCollection = null;
            // Reset before parsing so the flag reflects only the entries processed in this call.
            IsValidCustomTabAvailable = false;

            // we can only cast and extract values if it's a string collection, will crash otherwise.
            valueCollection = (string[])valueObject;

            // At most three entries are used; extra lines are ignored, and entry i always goes to
            // slot i, so a skipped entry leaves its slot with the placeholder.
            for (int i = 0; (i < 3) && (i < valueCollection.Length); i++)
            {
                logger.Debug("Custom Tabs: Custom tab descriptions are found in the registry.");
                // Must be a string, turn each line into a tab.
                string stringValue = valueCollection[i];
                logger.Debug("Custom Tabs: Custom description: " + stringValue);

                string[] valueList = stringValue.Split(',');
                if ((valueList.Length != 3) && (valueList.Length != 4))
                {
                    logger.Error("Custom Tabs: Custom tab description must be consist of 3 or 4 strings. Skipping this description.");
                    continue;
                }
                // Reset for every entry so a refresh flag from an earlier entry does not carry
                // over; TryParse also leaves false for an unreadable fourth field.
                needsToRefresh = false;
                if (valueList.Length == 4)
                { 
                    bool.TryParse(valueList[3], out needsToRefresh);
                }
                // We mark Registry CustomTabDescriptor as needing refresh.
                // Refresh will be called (via another flag) from contact list window after custom tab object is created.
                
                CustomTabDescriptor customTabDescriptor = new CustomTabDescriptor(valueList[0], valueList[1], valueList[2], needsToRefresh, false);
                 
                // Building the descriptor already checks its icon URL with a HEAD request and
                // swaps in the default icon when that fails.
                CustomTabDescriptors[i] = customTabDescriptor;

                // Reading IsProperContent sends the content HEAD requests. Because the flag is
                // tested first, once one entry is valid later entries are not checked here and are
                // checked on first read elsewhere.
                if (!this.IsValidCustomTabAvailable && customTabDescriptor.IsProperContent)
                {
                    IsValidCustomTabAvailable = true;
                    logger.Debug("Custom Tabs: This is a valid custom tag description.");
                }
            }   
        }

        /// <summary>
        /// Checks whether a resource can be reached with a HEAD request.
        /// </summary>
        public static bool IsLocalResourceAccessible(string url)
        {
            ILog logger = LogManager.GetLogger(typeof(SettingsService));
            // check to see if this is a data template
            Match match = Regex.Match(url, @"\${.*}", RegexOptions.IgnoreCase);
            // A URL containing a "${...}" placeholder counts as reachable without sending any
            // request.
            if (match.Success)
            {
                // This is master template
                return true;
            }
            bool returnValue = false;
            try
            {
                // Any failure, including a malformed URL or a scheme WebRequest cannot create, is
                // caught below and reported as false.
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                // Sends a HEAD request with a 5000 ms timeout so only headers are fetched; any
                // response without an exception counts as reachable.
                request.Method = "HEAD";
				request.Timeout = 5000;
                request.GetResponse().Close();
                returnValue = true;
            }
            catch (Exception e)
            {
                logger.Error("IsLocalResourceAccessible failed with exception:", e);
            }

            return returnValue;
        }

        /// <summary>
        /// Checks whether a web resource can be reached with a HEAD request,
        /// retrying with default credentials and then with proxy credentials.
        /// </summary>
        public static bool IsWebResourceAccessible(string url)
        {
            // Same placeholder rule as IsLocalResourceAccessible, followed by up to three HEAD
            // attempts.
            ILog logger = LogManager.GetLogger(typeof(SettingsService));
            // check to see if this is a data template
            Match match = Regex.Match(url, @"\${.*}", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                // This is master template
                return true;
            }

            // Stays false unless one of the three attempts gets a response.
            bool returnValue = false;
            try
            {
                // First attempt: plain request with no credentials set. Each attempt can wait up
                // to its 5000 ms timeout, so an unreachable URL may hold the caller for roughly 15
                // seconds.
                logger.Debug("CustomTab : Sending normal request to test URL [" + url + "]");
                // try a normal web request
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "HEAD";
				request.Timeout = 5000;
                request.GetResponse().Close();
                returnValue = true;
                logger.Debug("CustomTab : Normal request to test URL [" + url + "] succeeded");
            }
            catch (Exception e1)
            {
                try
                {
                    // Second attempt sends the current Windows user's default credentials to the
                    // server.
                    logger.Error("CustomTab : Normal request to test URL [" + url + "] failed - trying default credentials", e1);
                    // normal web request fails, try default credentials
                    System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                    request.Method = "HEAD";
					request.Timeout = 5000;
                    request.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    request.GetResponse().Close();
                    returnValue = true;
                    logger.Debug("CustomTab : Secondary request with default creds to test URL [" + url + "] succeeded");
                }
                catch (Exception e2)
                {
                    try
                    {
                        // Third attempt goes through the system proxy, carrying the default
                        // credentials on that proxy.
                        logger.Error("CustomTab : Secondary request to test URL [" + url + "] failed - trying proxy credentials", e2);
                        // try proxy credentials as last resort
                        System.Net.IWebProxy defaultProxy = WebRequest.GetSystemWebProxy();
                        defaultProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                        request.Method = "HEAD";
						request.Timeout = 5000;
                        request.Proxy = defaultProxy;
                        request.GetResponse().Close();
                        returnValue = true;
                        logger.Debug("CustomTab : Final request with proxy creds to test URL [" + url + "] succeeded");
                    }
                    catch (Exception e3)
                    {
                        // all failed - resource not accessible
                        logger.Error("CustomTab : Final request to test URL [" + url + "] failed ", e3);
                    }
                }
            }

            // True when any attempt received a response; otherwise false, with every failure
            // logged.
            return returnValue;
        }

        /// <summary>
        /// Always three entries after InitialiseCustomTabs, each a placeholder or a descriptor
        /// parsed from the registry.
        /// </summary>
        public Collection<CustomTabDescriptor> CustomTabDescriptors { get; private set; }
        /// <summary>
        /// True once at least one registry descriptor's content was found reachable during
        /// ProcessCustomTabRegistryValue.
        /// </summary>
        public bool IsValidCustomTabAvailable { get; private set; }

        //
        // Constants for default Custom Tab values
        //
        // This is the visual icon for the unit tab. Set constant as this should always be accessible and not be inherited from reg/config values
        private const string defaultTabImageUrl = @"pack://application:,,,/Calranex.Uc.Clients.Common.WpfResourceLibrary;component/Resources/Images/SelnetiaImages/webshare_16x16.png";
        // Fallback content used when the configured content is not accessible.
        private const string defaultContentUrl = @"http://localhost";
        // this value is to tell the custom tab to load again or not
        private bool needsToRefresh = false;

        /// <summary>
        /// Describes a custom tab: its label, icon and content.
        /// </summary>
        public class CustomTabDescriptor
        {
            /// <summary>
            /// Null means the content has not been checked yet; once set it caches the result, so
            /// the network check runs at most once per descriptor.
            /// </summary>
            private bool? isProperContent = null;

            public CustomTabDescriptor(string label, string icon, string content, bool needsToRefresh, bool isDummy)
            {
                Label = label;
                IconUrl = icon;
                ContentUrl = content;
                NeedsToRefresh = needsToRefresh;

                // fall back to the default icon if the given one cannot be reached
                if (!SettingsService.IsLocalResourceAccessible(IconUrl))
                {
                    // The icon check runs in the constructor for every descriptor, placeholders
                    // included, so construction can wait on a HEAD request.
                    IconUrl = defaultTabImageUrl;
                }

                // Placeholders are fixed as not proper content so IsProperContent never checks
                // their URL.
                if (isDummy)
                {
                    isProperContent = false;
                }
            }

            public string Label { get; private set; }
            public string IconUrl { get; private set; }
            public string ContentUrl { get; private set; }
            public bool NeedsToRefresh { get; private set; }

            /// <summary>
            /// Whether the content can be reached; checked once on first use.
            /// Unreachable content is replaced by the default content.
            /// </summary>
            public bool IsProperContent
            {
                get
                {
                    // The first read checks the content URL over the network; later reads return
                    // the cached answer.
                    if (!isProperContent.HasValue)
                    {
                        if (!SettingsService.IsWebResourceAccessible(ContentUrl))
                        {
                            isProperContent = false;
                            // Replaces unreachable content with the default URL, so ContentUrl can
                            // change on the first IsProperContent read and should be read after
                            // it.
                            ContentUrl = defaultContentUrl;
                        }
                        else
                        {
                            isProperContent = true;
                        }
                    }
                    return isProperContent.Value;
                }
            }
        }
        #endregion

        #region Registry path
        /// <summary>
        /// Registry locations searched for custom tab descriptions in order: policy key, per-user
        /// key, then the 32-bit view under Wow6432Node; the value name read from each is
        /// REG_PATH_FOR_CUSTOM_TABS.
        /// </summary>
        private const String REG_PATH_FOR_ADMIN = "Software\\Policies\\Calranex Systems, Inc.\\Unified Communications\\TALRERIO";
        private const String REG_PATH_FOR_USER = "SOFTWARE\\Calranex Systems, Inc.\\Unified Communications\\TALRERIO";
        private const String REG_PATH_FOR_USER_64 = "Software\\Wow6432Node\\Calranex Systems, Inc.\\Unified Communications\\TALRERIO";
        private const String REG_PATH_FOR_64 = "Software\\Wow6432Node";
        private const String REG_PATH_FOR_CUSTOM_TABS = "CustomTabDescriptions";
        #endregion
    }
}
