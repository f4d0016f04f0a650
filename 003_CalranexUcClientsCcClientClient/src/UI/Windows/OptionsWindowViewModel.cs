namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Calranex.Uc.Clients.CcClient.Client.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.Util.Status;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// View Model class binding the PhoneOptionsWindow
    /// </summary>
    public class OptionsWindowViewModel : ViewModel
    {
        private DependencyPropertyDescriptor dpd;
        
        /// <summary>
        /// Initializes a new instance of the OptionsWindowViewModel class.
        /// </summary>
        public OptionsWindowViewModel()
        {
            this.LoadSettings();
        }

        /// <summary>
        /// Define enum of notification event type the UI supports
        /// </summary>
        public enum NotificationEventType
        {
            /// <summary>
            /// first inbound chat communication
            /// </summary>
            ReceiveFirstChat,
            
            /// <summary>
            /// subsequent inbound chats
            /// </summary>
            ReceiveAnyChat,
            
            /// <summary>
            /// outbound chats only
            /// </summary>
            SendChat
        }

        /// <summary>
        /// General - Load user setting
        /// </summary>
        private void LoadSettings()
        {
            // Loads every section into this view model's properties; nothing is written back until
            // SaveSettings runs.
            this.LoadPresenceSettings();
            this.SetupPrivacySettings();
            this.SetupGeneralSettings();
            this.SetupChatSettings();
            // Alert setup must run after the alert properties are registered and fills
            // NotificationSettings, which the alert change callbacks need.
            this.SetupAlertSettings();
            this.SetupCallSettings();
            // DVO setup runs last and reads DVOMode and DVOCallbackNumber from ServicesClient.
            this.SetupDVOModeSettings();
        }

        /// <summary>
        /// Define enum of settings privacy the UI supports
        /// </summary>
        public enum PrivacyOption
        {
            /// <summary>
            /// Toggle for ALLOW
            /// </summary>
            E_ALLOW,
            
            /// <summary>
            /// Toggle for BLOCK
            /// </summary>
            E_BLOCK,
            
            /// <summary>
            /// Toggle for ASK ME
            /// </summary>
            E_ASK_ME
        }
        
        /// <summary>
        /// Save user setting: Called when "Accept" button pressed
        /// </summary>
        public void SaveSettings()
        {
            // Sections are saved one by one; a failure in one section leaves those saved before it
            // already stored.
            this.SaveGeneralSettings();
            this.SavePresenceSettings();
            this.SaveChatSettings();
            this.SavePrivacySettings();
            this.SaveAlertSettings();           
            this.SaveCallSettings();
            // DVO settings are saved last; a rejected callback number turns DVO mode off here.
            this.SaveDVOModeSettings();
        }

        /// <summary>
        /// Detaches the preferred-number handler added in SetupCallSettings; call this when the
        /// window closes.
        /// </summary>
        public void CloseViewModel()
        {
            this.CloseCallSettings();
        }

        /// <summary>
        /// Gets or sets the Company Privacy Setting.
        /// </summary>
        public PrivacyOption PrivacyCompanySetting { get; set; }
        
        /// <summary>
        /// Gets or sets the Outside Company Privacy Setting.
        /// </summary>
        public PrivacyOption PrivacyOutsideCompanySetting { get; set; }
        
        /// <summary>
        /// Gets the show privacy exceptions window ICommand to present the set command for show privacy exceptions window.
        /// </summary>
        public ICommand PrivacyExceptionsCommand
        {
            get
            {
                return CreateCommand(ShowPrivacyExceptions);
            }
        }

        /// <summary>
        /// Show privacy exceptions window.
        /// </summary>
        /// <param name="parameter">ignored argument passed in from the Xaml binding</param>
        private void ShowPrivacyExceptions(object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowPrivacyOptionsExceptionsWindow();
        }
        
        /// <summary>
        /// Setting PrivacyCompanySetting and PrivacyOutsideCompanySetting
        /// </summary>
        private void SetupPrivacySettings()
        {
            // Loading maps only to ALLOW or BLOCK for the company; a stored E_ASK_ME for this
            // setting would save as not allowed.
            this.PrivacyCompanySetting = ServicesClient.Instance.ContactManager.PrivacyListCompanyAllowed ? PrivacyOption.E_ALLOW : PrivacyOption.E_BLOCK;
            // Outside the company maps only to ASK ME or BLOCK; E_ALLOW saves as not allowed
            // because only E_ASK_ME is tested.
            this.PrivacyOutsideCompanySetting = ServicesClient.Instance.ContactManager.PrivacyListAllOthersAllowed ? PrivacyOption.E_ASK_ME : PrivacyOption.E_BLOCK;
        }

        /// <summary>
        /// Save privacy settings
        /// </summary>
        private void SavePrivacySettings()
        {
            // Only E_ALLOW counts as allowed; E_BLOCK and E_ASK_ME both store false.
            ServicesClient.Instance.ContactManager.PrivacyListCompanyAllowed = this.PrivacyCompanySetting == PrivacyOption.E_ALLOW;
            ServicesClient.Instance.ContactManager.PrivacyListAllOthersAllowed = this.PrivacyOutsideCompanySetting == PrivacyOption.E_ASK_ME;
        }

        #region DependencyProperty

        /// <summary>
        /// Identified the InactivityStatus dependency property
        /// </summary>
        public static readonly DependencyProperty InactivityStatusProperty =
            DependencyProperty.Register(
            "InactivityStatus",
            typeof(bool),
            typeof(OptionsWindowViewModel));
        
        /// <summary>
        /// Gets or sets the InactivityStatusChecked
        /// </summary>
        public bool InactivityStatus
        {
            get { return (bool)this.GetValue(InactivityStatusProperty); }
            set { this.SetValue(InactivityStatusProperty, value); }
        }

        /// <summary>
        /// Idle presence Inactivity Minutes Property
        /// </summary>
        public static DependencyProperty IdlePresenceInactivityMinutesProperty = DependencyProperty.Register(
            "IdlePresenceInactivityMinutes", typeof(int), typeof(OptionsWindowViewModel));

        /// <summary>
        /// Idle presence Inactivity Minutes
        /// </summary>
        public int IdlePresenceInactivityMinutes
        {
            get { return (int)GetValue(IdlePresenceInactivityMinutesProperty); }
            set { SetValue(IdlePresenceInactivityMinutesProperty, value); }
        }

        /// <summary>
        /// Identified the Do Not Disturb property.
        /// </summary>
        public static readonly DependencyProperty InstantMessageDndEnabledProperty = DependencyProperty.Register(
            "InstantMessageDndEnabled",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the Do Not Disturb.
        /// </summary>
        public bool InstantMessageDndEnabled
        {
            get
            {
                return (bool)this.GetValue(InstantMessageDndEnabledProperty);
            }

            set
            {
                this.SetValue(InstantMessageDndEnabledProperty, value);
            }
        }

        /// <summary>
        /// Identified the In A Meeting property.
        /// </summary>
        public static readonly DependencyProperty InAMeetingEnabledProperty = DependencyProperty.Register(
            "InAMeetingEnabled",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the In A Meeting.
        /// </summary>
        public bool InAMeetingEnabled
        {
            get
            {
                return (bool)this.GetValue(InAMeetingEnabledProperty);
            }

            set
            {
                this.SetValue(InAMeetingEnabledProperty, value);
            }
        }
        
        /// <summary>
        /// Identified the OnThePhoneChecked property.
        /// </summary>
        public static readonly DependencyProperty OnThePhoneEnabledProperty = DependencyProperty.Register(
            "OnThePhoneEnabled",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the OnThePhoneChecked.
        /// </summary>
        public bool OnThePhoneEnabled
        {
            get
            {
                return (bool)this.GetValue(OnThePhoneEnabledProperty);
            }

            set
            {
                this.SetValue(OnThePhoneEnabledProperty, value);
            }
        }
        
        #endregion

        #region Summary
        /// <summary>
        /// Load Presence setting for InactivityStatus, InstantMessageDnd, InAMeeting, OnThePhone
        /// </summary>
        private void LoadPresenceSettings()
        {
            this.InactivityStatus = UserActivityMonitor.Instance.GetSavedIdleMonitorEnabled();
            this.IdlePresenceInactivityMinutes = UserActivityMonitor.Instance.GetSavedIdleMonitorMinutes();
            this.InstantMessageDndEnabled = ServicesClient.Instance.ConversationManager.InstantMessageDndEnabled;
            this.InAMeetingEnabled = ServicesClient.Instance.ContactManager.CalendarIntegration;
            // Either Always or WhenLoggedIn counts as on when loading.
            this.OnThePhoneEnabled = ServicesClient.Instance.ContactManager.PhonePresenceOption == PhonePresenceOptionType.Always
                || ServicesClient.Instance.ContactManager.PhonePresenceOption == PhonePresenceOptionType.WhenLoggedIn;
        }

        /// <summary>
        /// Save Presence setting for SetIdleMonitor, InstantMessageDnd, CalendarIntegration, PhonePresenceOption
        /// </summary>
        private void SavePresenceSettings()
        {
            // Enabled state and minutes are saved together in one call.
            UserActivityMonitor.Instance.SetIdleMonitor(this.InactivityStatus, this.IdlePresenceInactivityMinutes);
            ServicesClient.Instance.ConversationManager.InstantMessageDndEnabled = this.InstantMessageDndEnabled;
            ServicesClient.Instance.ContactManager.CalendarIntegration = this.InAMeetingEnabled;
            // Saving on always stores Always, so a stored WhenLoggedIn becomes
            // Always after a save with the box checked.
            ServicesClient.Instance.ContactManager.PhonePresenceOption = this.OnThePhoneEnabled ? PhonePresenceOptionType.Always : PhonePresenceOptionType.Never;
        }
        #endregion

        #region Chat
        #region Dependencys

        /// <summary>
        /// Identified the OutgoingFontFace dependency property
        /// </summary>
        public static readonly DependencyProperty OutgoingFontFaceProperty = DependencyProperty.Register(
            "OutgoingFontFace",
            typeof(FontFamily),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the OutgoingFontFace selection
        /// </summary>
        public FontFamily OutgoingFontFace
        {
            get
            {
                return (FontFamily)this.GetValue(OutgoingFontFaceProperty);
            }

            set
            {
                this.SetValue(OutgoingFontFaceProperty, value);
            }
        }

        /// <summary>
        /// Identified the OutgoingTextSize dependency property
        /// </summary>
        public static readonly DependencyProperty OutgoingTextSizeProperty = DependencyProperty.Register(
            "OutgoingTextSize",
            typeof(int),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the outgogin text size
        /// </summary>
        public int OutgoingTextSize
        {
            get
            {
                return (int)this.GetValue(OutgoingTextSizeProperty);
            }

            set
            {
                this.SetValue(OutgoingTextSizeProperty, value);
            }
        }

        /// <summary>
        /// Identified the outgoingTextColour dependency property
        /// </summary>
        public static readonly DependencyProperty OutgoingTextColourProperty = DependencyProperty.Register(
            "OutgoingTextColour",
            typeof(Brush),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the outgoingTextColour
        /// </summary>
        public Brush OutgoingTextColour
        {
            get
            {
                return (Brush)this.GetValue(OutgoingTextColourProperty);
            }

            set
            {
                this.SetValue(OutgoingTextColourProperty, value);
            }
        }

        /// <summary>
        /// Identified the OutgoingIsBold dependency property
        /// </summary>
        public static readonly DependencyProperty OutgoingIsBoldProperty = DependencyProperty.Register(
            "OutgoingIsBold",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the OutgoingIsBold 
        /// </summary>
        public bool OutgoingIsBold
        {
            get
            {
                return (bool)this.GetValue(OutgoingIsBoldProperty);
            }

            set
            {
                this.SetValue(OutgoingIsBoldProperty, value);
            }
        }

        /// <summary>
        /// Identified the OutgoingIsItalic dependency
        /// </summary>
        public static readonly DependencyProperty OutgoingIsItalicProperty = DependencyProperty.Register(
            "OutgoingIsItalic",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the OutgoingIsItalic 
        /// </summary>
        public bool OutgoingIsItalic
        {
            get
            {
                return (bool)this.GetValue(OutgoingIsItalicProperty);
            }

            set
            {
                this.SetValue(OutgoingIsItalicProperty, value);
            }
        }

        /// <summary>
        /// Identified the OutgoingIsUnderline dependency
        /// </summary>
        public static readonly DependencyProperty OutgoingIsUnderlineProperty = DependencyProperty.Register(
            "OutgoingIsUnderline",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the OutgoingIsUnderline 
        /// </summary>
        public bool OutgoingIsUnderline
        {
            get
            {
                return (bool)this.GetValue(OutgoingIsUnderlineProperty);
            }

            set
            {
                this.SetValue(OutgoingIsUnderlineProperty, value);
            }
        }

        /// <summary>
        /// Identified the OutgoingFontPopupShown dependency property
        /// </summary>
        public static readonly DependencyProperty OutgoingFontPopupShownProperty = DependencyProperty.Register(
            "OutgoingFontPopupShown",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the value indicating whether OutgoingFontPopup is shown
        /// </summary>
        public bool OutgoingFontPopupShown
        {
            get
            {
                return (bool)this.GetValue(OutgoingFontPopupShownProperty);
            }

            set
            {
                this.SetValue(OutgoingFontPopupShownProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingFontFace dependency property
        /// </summary>
        public static readonly DependencyProperty IncomingFontFaceProperty = DependencyProperty.Register(
            "IncomingFontFace",
            typeof(FontFamily),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingFontFace
        /// </summary>
        public FontFamily IncomingFontFace
        {
            get
            {
                return (FontFamily)this.GetValue(IncomingFontFaceProperty);
            }

            set
            {
                this.SetValue(IncomingFontFaceProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingTextSize dependency property
        /// </summary>
        public static readonly DependencyProperty IncomingTextSizeProperty = DependencyProperty.Register(
            "IncomingTextSize",
            typeof(int),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingTextSize
        /// </summary>
        public int IncomingTextSize
        {
            get
            {
                return (int)this.GetValue(IncomingTextSizeProperty);
            }

            set
            {
                this.SetValue(IncomingTextSizeProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingTextColour dependency property
        /// </summary>
        public static readonly DependencyProperty IncomingTextColourProperty = DependencyProperty.Register(
            "IncomingTextColour",
            typeof(Brush),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingTextColour
        /// </summary>
        public Brush IncomingTextColour
        {
            get
            {
                return (Brush)this.GetValue(IncomingTextColourProperty);
            }

            set
            {
                this.SetValue(IncomingTextColourProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingIsBold dependency property
        /// </summary>
        public static readonly DependencyProperty IncomingIsBoldProperty = DependencyProperty.Register(
            "IncomingIsBold",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingIsBold
        /// </summary>
        public bool IncomingIsBold
        {
            get
            {
                return (bool)this.GetValue(IncomingIsBoldProperty);
            }

            set
            {
                this.SetValue(IncomingIsBoldProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingIsItalic dependency
        /// </summary>
        public static readonly DependencyProperty IncomingIsItalicProperty = DependencyProperty.Register(
            "IncomingIsItalic",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingIsItalic
        /// </summary>
        public bool IncomingIsItalic
        {
            get
            {
                return (bool)this.GetValue(IncomingIsItalicProperty);
            }

            set
            {
                this.SetValue(IncomingIsItalicProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingIsUnderline dependency
        /// </summary>
        public static readonly DependencyProperty IncomingIsUnderlineProperty = DependencyProperty.Register(
            "IncomingIsUnderline",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the IncomingIsUnderline
        /// </summary>
        public bool IncomingIsUnderline
        {
            get
            {
                return (bool)this.GetValue(IncomingIsUnderlineProperty);
            }

            set
            {
                this.SetValue(IncomingIsUnderlineProperty, value);
            }
        }

        /// <summary>
        /// Identified the IncomingFontPopupShown dependency property
        /// </summary>
        public static readonly DependencyProperty IncomingFontPopupShownProperty = DependencyProperty.Register(
            "IncomingFontPopupShown",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the value indicating whether IncomingFontPopup is shown
        /// </summary>
        public bool IncomingFontPopupShown
        {
            get
            {
                return (bool)this.GetValue(IncomingFontPopupShownProperty);
            }

            set
            {
                this.SetValue(IncomingFontPopupShownProperty, value);
            }
        }

        /// <summary>
        /// Identified the ReformatIncoming dependency property
        /// </summary>
        public static readonly DependencyProperty ReformatIncomingProperty = DependencyProperty.Register(
            "ReformatIncoming",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the ReformatIncoming according to the senders settings
        /// </summary>
        public bool ReformatIncoming
        {
            get
            {
                return (bool)this.GetValue(ReformatIncomingProperty);
            }

            set
            {
                this.SetValue(ReformatIncomingProperty, value);
            }
        }

        /// <summary>
        /// Identified the UseSeparateWindowsForChats dependency property
        /// </summary>
        public static readonly DependencyProperty UseSeparateWindowsForChatsProperty = DependencyProperty.Register(
            "UseSeparateWindowsForChats",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the value indicating whether chats should be shown in separate windows
        /// </summary>
        public bool UseSeparateWindowsForChats
        {
            get
            {
                return (bool)this.GetValue(UseSeparateWindowsForChatsProperty);
            }

            set
            {
                this.SetValue(UseSeparateWindowsForChatsProperty, value);
            }
        }

        /// <summary>
        /// Gets the valid docks (valid for chat window docking)
        /// </summary>
        public ObservableCollection<Dock> ValidTabPlacements { get; private set; }
        
        /// <summary>
        /// Identified the TabPlacement dependency property
        /// </summary>
        public static readonly DependencyProperty TabPlacementProperty = DependencyProperty.Register(
            "TabPlacement",
            typeof(Dock),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the Tab Placement
        /// </summary>
        public Dock TabPlacement
        {
            get
            {
                return (Dock)this.GetValue(TabPlacementProperty);
            }

            set
            {
                this.SetValue(TabPlacementProperty, value);
            }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Gets the set command for show outgoing font popup
        /// </summary>
        public ICommand ShowOutgoingFontPopupCommand
        {
            get
            {
                return CreateCommand(DisplayOutgoingPopup);
            }
        }

        /// <summary>
        /// Gets the set command for show incoming font popup
        /// </summary>
        public ICommand ShowIncomingFontPopupCommand
        {
            get
            {
                return CreateCommand(DisplayIncomingPopup);
            }
        }

        /// <summary>
        /// Gets the set command for resetting outgoing font
        /// </summary>
        public ICommand ResetOutgoingFontCommand
        {
            get
            {
                return CreateCommand(ResetOutgoingFont);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Execute ShowOutgoingPopup command
        /// </summary>
        /// <param name="argument">ignored argument passed in from the Xaml binding</param>
        private void DisplayOutgoingPopup(object argument)
        {
            // Opens the popup only; the chosen values reach storage when SaveSettings runs.
            this.OutgoingFontPopupShown = true;
        }

        /// <summary>
        /// Execute ShowIncomingPopup command
        /// </summary>
        /// <param name="argument">ignored argument passed in from the Xaml binding</param>
        private void DisplayIncomingPopup(object argument)
        {
            this.IncomingFontPopupShown = true;
        }

        /// <summary>
        /// Execute reset outgoing font command
        /// </summary>
        /// <param name="argument">ignored argument passed in from the Xaml binding</param>
        private void ResetOutgoingFont(object argument)
        {
            // Resets only the outgoing style; incoming settings are left unchanged.
            this.OutgoingFontFace = SettingsService.DEFAULT_FONT_FACE;
            this.OutgoingTextColour = SettingsService.DEFAULT_TEXT_COLOUR;
            this.OutgoingTextSize = SettingsService.DEFAULT_TEXT_SIZE;
            this.OutgoingIsBold = SettingsService.DEFAULT_IS_BOLD;
            this.OutgoingIsItalic = SettingsService.DEFAULT_IS_ITALIC;
            this.OutgoingIsUnderline = SettingsService.DEFAULT_IS_UNDERLINE;
        }

        /// <summary>
        /// Perform the initial setup operations for chat settings
        /// </summary>
        private void SetupChatSettings()
        {
            // Only Left and Bottom are offered as tab placements; a stored value outside this list
            // is still assigned below.
            this.ValidTabPlacements = new ObservableCollection<Dock>();
            this.ValidTabPlacements.Add(Dock.Left);
            this.ValidTabPlacements.Add(Dock.Bottom);
            this.TabPlacement = ServiceLocator.Instance.SettingsService.TabPlacement;
            this.UseSeparateWindowsForChats = ServiceLocator.Instance.SettingsService.UseSeparateWindowsForChats;
            this.OutgoingFontFace = ServiceLocator.Instance.SettingsService.OutgoingMessageFontFace;
            this.OutgoingTextColour = ServiceLocator.Instance.SettingsService.OutgoingMessageTextColour;
            this.OutgoingTextSize = ServiceLocator.Instance.SettingsService.OutgoingMessageTextSize;
            this.OutgoingIsBold = ServiceLocator.Instance.SettingsService.OutgoingMessagesIsBold;
            this.OutgoingIsItalic = ServiceLocator.Instance.SettingsService.OutgoingMessagesIsItalic;
            this.OutgoingIsUnderline = ServiceLocator.Instance.SettingsService.OutgoingMessagesIsUnderline;
            this.ReformatIncoming = ServiceLocator.Instance.SettingsService.ReformatIncomingMessages;
            this.IncomingFontFace = ServiceLocator.Instance.SettingsService.IncomingMessageFontFace;
            this.IncomingTextColour = ServiceLocator.Instance.SettingsService.IncomingMessageTextColour;
            this.IncomingTextSize = ServiceLocator.Instance.SettingsService.IncomingMessageTextSize;
            this.IncomingIsBold = ServiceLocator.Instance.SettingsService.IncomingMessagesIsBold;
            this.IncomingIsItalic = ServiceLocator.Instance.SettingsService.IncomingMessagesIsItalic;
            this.IncomingIsUnderline = ServiceLocator.Instance.SettingsService.IncomingMessagesIsUnderline;
        }

        /// <summary>
        /// Save the chat setting changes
        /// </summary>
        private void SaveChatSettings()
        {
            ServiceLocator.Instance.SettingsService.SaveTabPlacement(this.TabPlacement);
            ServiceLocator.Instance.SettingsService.SaveUseSeparateWindowsForChats(this.UseSeparateWindowsForChats);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessageFontFace(this.OutgoingFontFace);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessageTextSize(this.OutgoingTextSize);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessageTextColour(this.OutgoingTextColour);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessagesIsBold(this.OutgoingIsBold);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessagesIsItalic(this.OutgoingIsItalic);
            ServiceLocator.Instance.SettingsService.SaveOutgoingMessagesIsUnderline(this.OutgoingIsUnderline);
            ServiceLocator.Instance.SettingsService.SaveReformatIncomingMessages(this.ReformatIncoming);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessageFontFace(this.IncomingFontFace);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessageTextSize(this.IncomingTextSize);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessageTextColour(this.IncomingTextColour);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessagesIsBold(this.IncomingIsBold);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessagesIsItalic(this.IncomingIsItalic);
            ServiceLocator.Instance.SettingsService.SaveIncomingMessagesIsUnderline(this.IncomingIsUnderline);
        }

        #endregion

        #endregion

        #region Call
        /// <summary>
        /// Identified the KeepCallWindowsOnTop dependency property
        /// </summary>
        private static DependencyProperty KeepCallWindowsOnTopProperty = DependencyProperty.Register(
            "KeepCallWindowsOnTop",
            typeof(bool),
            typeof(OptionsWindowViewModel),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating whether the call window should be kept on top
        /// </summary>
        public bool KeepCallWindowsOnTop
        {
            get
            {
                return (bool)this.GetValue(KeepCallWindowsOnTopProperty);
            }

            set
            {
                this.SetValue(KeepCallWindowsOnTopProperty, value);
            }
        }

        /// <summary>
        /// Setup call setting: Called from LoadSettings
        /// </summary>
        private void SetupCallSettings()
        {
            this.KeepCallWindowsOnTop = ServiceLocator.Instance.SettingsService.CallWindowsOnTop;
            // Before login there is no ClientUser to watch, so the descriptor first watches
            // ServicesClient.ClientUserProperty and moves to the user's DefaultPhoneNumber once a
            // user is set.
            if (ServicesClient.Instance.ClientUser == null)
            {
                // The same dpd field later holds the DefaultPhoneNumber descriptor, so it refers
                // to only one subscription at a time.
                this.dpd = DependencyPropertyDescriptor.FromProperty(ServicesClient.ClientUserProperty, typeof(ServicesClient));
                this.dpd.AddValueChanged(ServicesClient.Instance, this.UpdateClientUser);
            }
            else
            {
                this.RegisterForPreferredNumberDependencyDescriptorChanged();
            }
        }

        /// <summary>
        /// Save call settings: Called from saveSettings
        /// </summary>
        private void SaveCallSettings()
        {
            ServiceLocator.Instance.SettingsService.SaveCallWindowOnTop(this.KeepCallWindowsOnTop);
            // The conversation window is activated each time call settings are saved.
            ServiceLocator.Instance.WindowManager.ActivateConversationWindow();
        }
        #endregion

        #region Direct Voice Override (Dependency Properties)
        /// <summary>
        /// Identified the DVOMode property.
        /// </summary>
        public static readonly DependencyProperty DVOModeProperty = DependencyProperty.Register(
            "DVOMode",
            typeof(bool),
            typeof(OptionsWindowViewModel),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identified the DVOCallbackNumber property
        /// </summary>
        public static readonly DependencyProperty DVOCallbackNumberProperty = DependencyProperty.Register(
            "DVOCallbackNumber",
            typeof(string),
            typeof(OptionsWindowViewModel),
            new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets a value indicating whether Direct Voice Override mode is enabled
        /// </summary>
        public bool DVOMode
        {
            get
            {
                return (bool)GetValue(DVOModeProperty);
            }

            private set
            {
                SetValue(DVOModeProperty, value);
            }
        }

        /// <summary>
        /// Gets the DVOCallbackNumber.
        /// </summary>
        public string DVOCallbackNumber
        {
            get
            {
                return (string)GetValue(DVOCallbackNumberProperty);
            }

            private set
            {
                SetValue(DVOCallbackNumberProperty, value);
            }
        }

        #endregion

        #region Call Settings (Dependency Properties)

        /// <summary>
        /// Identified the selected preferred number property.
        /// </summary>
        private static DependencyProperty SelectedPreferredPhoneNumberProperty = DependencyProperty.Register(
            "SelectedPreferredPhoneNumber",
            typeof(PhoneNumber),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the SelectedPreferredPhoneNumber
        /// </summary>
        public PhoneNumber SelectedPreferredPhoneNumber
        {
            get
            {
                return (PhoneNumber)this.GetValue(SelectedPreferredPhoneNumberProperty);
            }

            set
            {
                this.SetValue(SelectedPreferredPhoneNumberProperty, value);
            }
        }
        #endregion

        #region Misc

        /// <summary>
        /// Register for preferred Number DependencyDescriptor Changed
        /// </summary>
        private void RegisterForPreferredNumberDependencyDescriptorChanged()
        {
            // Copies the current number before subscribing, so the selection is right even if no
            // change event follows.
            this.SelectedPreferredPhoneNumber = ServicesClient.Instance.ClientUser.DefaultPhoneNumber;
            this.dpd = DependencyPropertyDescriptor.FromProperty(Contact.DefaultPhoneNumberProperty, typeof(Contact));
            // Adds a handler on the user object held by ServicesClient at this moment;
            // CloseCallSettings removes it using the user held at close time.
            this.dpd.AddValueChanged(ServicesClient.Instance.ClientUser, this.UpdateSelection);
        }

        /// <summary>
        /// Close CallSettings
        /// </summary>
        private void CloseCallSettings()
        {
            // Assumes dpd has been assigned; it is set in both branches of SetupCallSettings. If
            // no user was ever set, dpd is the ClientUser descriptor and ClientUser is null here.
            if (this.dpd.DependencyProperty == ServicesClient.ClientUserProperty)
            {
                this.dpd.RemoveValueChanged(ServicesClient.Instance, this.UpdateClientUser);
            }
            else
            {
                this.dpd.RemoveValueChanged(ServicesClient.Instance.ClientUser, this.UpdateSelection);
            }
        }

        /// <summary>
        /// Update Client User
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void UpdateClientUser(object sender, EventArgs e)
        {
            // Ignores changes that leave ClientUser null, so the watch stays in place until a user
            // appears.
            if (ServicesClient.Instance.ClientUser != null)
            {
                // Unhooks the ClientUser watch before dpd is reassigned in
                // RegisterForPreferredNumberDependencyDescriptorChanged; after that the field no
                // longer refers to this descriptor.
                this.dpd.RemoveValueChanged(ServicesClient.Instance, this.UpdateClientUser);
                this.RegisterForPreferredNumberDependencyDescriptorChanged();
            }
        }

        /// <summary>
        /// Update Selection
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void UpdateSelection(object sender, EventArgs e)
        {
            // Runs for each DefaultPhoneNumber change on the watched user, keeping the shown
            // preferred number in step with it.
            this.SelectedPreferredPhoneNumber = ServicesClient.Instance.ClientUser.DefaultPhoneNumber;
        }
        
        /// <summary>
        /// Setup Dual Mode (Direct Voice Override) settings
        /// </summary>
        private void SetupDVOModeSettings()
        {
            this.DVOMode = ServicesClient.Instance.DVOMode;
            this.DVOCallbackNumber = ServicesClient.Instance.DVOCallbackNumber;
        }

        /// <summary>
        /// Save Dual Mode (Direct Voice Override) settings
        /// </summary>
        private void SaveDVOModeSettings()
        {
            // The callback number is checked only while DVO mode is on; with it off, the number is
            // saved as it stands.
            if (this.DVOMode)
            {
                // An empty or null number reports the error and turns DVO mode off, but the method
                // still goes on to the numeric check below.
                if (string.IsNullOrEmpty(this.DVOCallbackNumber))
                {
                    Utilities.PresenterBase.ShowDefaultMessageWindow(
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Error.Title"),
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.PhoneCallsOptionsControl.DVO.SettingsNotSaved"),
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.PhoneCallsOptionsControl.DVO.NoCallbackNumber"),
                    null,
                    false);

                    this.DVOMode = false;
                }

                // This dereferences DVOCallbackNumber, so a null number reaching here would throw;
                // the property defaults to an empty string.
                var number = Utilities.DialNumberFormatter.IsStringAllNumeric(this.DVOCallbackNumber.ToString());
                if (!number)
                {
                    Utilities.PresenterBase.ShowDefaultMessageWindow(
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Error.Title"),
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.PhoneCallsOptionsControl.DVO.SettingsNotSaved"),
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Controls.PhoneCallsOptionsControl.DVO.InvalidCallbackNumber"),
                    null,
                    false);

                    // A failed check leaves DVO mode off, so the saved state never pairs DVO mode
                    // on with a rejected number.
                    this.DVOMode = false;
                }

                // Runs whenever DVO mode was on at the start of the save, even if a check above
                // has just turned it off.
                if (ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.Webex)
                {
                    ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.PhoneControl;
                }
            }

            // The mode and number are always saved, whether or not a check failed.
            ServicesClient.Instance.SaveDVOMode(this.DVOMode);
            ServicesClient.Instance.SaveDVOCallbackNumber(this.DVOCallbackNumber);
        }
        #endregion

        #region General settings (Dependency Properties)
        /// <summary>
        /// Identified the IsShowContactPhotos property.
        /// </summary>
        public static DependencyProperty IsShowContactPhotosProperty = DependencyProperty.Register("IsShowContactPhotos", typeof(bool), typeof(OptionsWindowViewModel), new UIPropertyMetadata(false));

        /// <summary>
        /// Identified the IsAutoStart property.
        /// </summary>
        public static DependencyProperty IsAutoStartProperty = DependencyProperty.Register("IsAutoStart", typeof(bool), typeof(OptionsWindowViewModel), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating whether the contact photos is shown
        /// </summary>
        public bool IsShowContactPhotos
        {
            get
            {
                return (bool)GetValue(IsShowContactPhotosProperty);
            }

            set
            {
                SetValue(IsShowContactPhotosProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the autostart is checked
        /// </summary>
        public bool IsAutoStart
        {
            get
            {
                return (bool)GetValue(IsAutoStartProperty);
            }

            set
            {
                SetValue(IsAutoStartProperty, value);
            }
        }
        #endregion
        #region General settings (Methods)
        /// <summary>
        /// Sets up the general settings region
        /// </summary>
        private void SetupGeneralSettings()
        {
            this.IsShowContactPhotos = ConfigHelper.Instance.IsShowContactPhotos;
            this.IsAutoStart = ServiceLocator.Instance.SettingsService.IsAutoStartEnabled;
        }

        /// <summary>
        /// Saves the general settings
        /// </summary>
        private void SaveGeneralSettings()
        {
            ConfigHelper.Instance.IsShowContactPhotos = this.IsShowContactPhotos;
            ServiceLocator.Instance.SettingsService.SetAutoStart(this.IsAutoStart);
        }
        #endregion
        #region Alert settings (Dependency Properties)
        /// <summary>
        /// Identified the playSoundsForAllChatAlerts dependency property
        /// </summary>
        public static DependencyProperty PlaySoundsForAllChatAlertsProperty =
            DependencyProperty.Register(
            "PlaySoundsForAllChatAlerts",
            typeof(bool),
            typeof(OptionsWindowViewModel),
            new PropertyMetadata(PlaySoundsForAllChatAlertsPropertyChanged));

        /// <summary>
        /// Gets or sets whether sounds should be played for all chat alerts or 
        /// only for the first chat notification
        /// </summary>
        public bool PlaySoundsForAllChatAlerts
        {
            get
            {
                return (bool)this.GetValue(PlaySoundsForAllChatAlertsProperty);
            }

            set
            {
                this.SetValue(PlaySoundsForAllChatAlertsProperty, value);
            }
        }

        /// <summary>
        /// Action to perform when the PlaySoundsForAllChatAlerts property changes
        /// </summary>
        /// <param name="d">DependencyObject of property that changed</param>
        /// <param name="e">Arguments associated with property changed event</param>
        private static void PlaySoundsForAllChatAlertsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OptionsWindowViewModel viewModel = d as OptionsWindowViewModel;
            // PlaySoundEnabled follows PlaySoundsForAllChatAlerts, so the PlaySound box state and
            // this option are tied together whatever order the user toggles them in.
            viewModel.PlaySoundEnabled = viewModel.PlaySoundsForAllChatAlerts;
            // Only the working copy is updated; nothing is stored until SaveAlertSettings runs.
            viewModel.NotificationSettings.PlaySoundsForAllChatAlerts = viewModel.PlaySoundsForAllChatAlerts;
        }

        /// <summary>
        /// Identified the SelectedNotificationEventType property.
        /// </summary>
        public static DependencyProperty SelectedNotificationEventTypeProperty =
            DependencyProperty.Register(
            "SelectedNotificationEventType",
            typeof(NotificationEventType),
            typeof(OptionsWindowViewModel),
            new PropertyMetadata(SelectedNotificationEventTypePropertyChanged));

        /// <summary>
        /// Gets or sets the notification event type currently selected in the radio button
        /// set.
        /// </summary>
        public NotificationEventType SelectedNotificationEventType
        {
            get
            {
                return (NotificationEventType)this.GetValue(SelectedNotificationEventTypeProperty);
            }

            set
            {
                this.SetValue(SelectedNotificationEventTypeProperty, value);
            }
        }

        /// <summary>
        /// Identified the flashTaskBar dependency property.
        /// </summary>
        public static DependencyProperty FlashTaskBarProperty =
            DependencyProperty.Register(
            "FlashTaskBar",
            typeof(bool),
            typeof(OptionsWindowViewModel),
            new PropertyMetadata(NotificationCheckboxPropertyChanged));

        /// <summary>
        /// Gets or sets whether the application task bar icon should be flashed.
        /// </summary>
        public bool FlashTaskBar
        {
            get
            {
                return (bool)this.GetValue(FlashTaskBarProperty);
            }

            // The check box flags have private setters; they change by event type selection and by
            // the two-way binding.
            private set
            {
                this.SetValue(FlashTaskBarProperty, value);
            }
        }

        /// <summary>
        /// Identified the playSound dependency property.
        /// </summary>
        public static DependencyProperty PlaySoundProperty =
            DependencyProperty.Register(
            "PlaySound",
            typeof(bool),
            typeof(OptionsWindowViewModel),
            new PropertyMetadata(NotificationCheckboxPropertyChanged));

        /// <summary>
        /// Gets or sets whether a sound should be played upon the specific notification
        /// event.
        /// </summary>
        public bool PlaySound
        {
            get
            {
                return (bool)this.GetValue(PlaySoundProperty);
            }

            private set
            {
                this.SetValue(PlaySoundProperty, value);
            }
        }

        /// <summary>
        /// Identified the playSoundEnabled dependency property
        /// </summary>
        public static DependencyProperty PlaySoundEnabledProperty =
            DependencyProperty.Register(
            "PlaySoundEnabled",
            typeof(bool),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets whether sounds are enabled in the UI.  This should be bound
        /// to the PlaySound checkbox in the UI so that it doesn't matter what order the
        /// PlaySoundsForAllChatAlerts and PlaySound checkboxes are toggled in respect to
        /// each other since they are mutually exclusive.
        /// </summary>
        public bool PlaySoundEnabled
        {
            get
            {
                return (bool)this.GetValue(PlaySoundEnabledProperty);
            }

            private set
            {
                this.SetValue(PlaySoundEnabledProperty, value);
            }
        }

        /// <summary>
        /// Identified the flashWindowVisibility property.
        /// </summary>
        public static DependencyProperty FlashWindowVisibilityProperty =
            DependencyProperty.Register(
            "FlashWindowVisibility",
            typeof(Visibility),
            typeof(OptionsWindowViewModel));

        /// <summary>
        /// Gets or sets the visibility (Visible/Collapsed) of the flash window check box.
        /// This will be invisible when the user selects Send Chat because the mappings
        /// are arbitrary.  In the send chat case there are no mappings so there is not
        /// need to show the window.
        /// </summary>
        public Visibility FlashWindowVisibility
        {
            get
            {
                return (Visibility)this.GetValue(FlashWindowVisibilityProperty);
            }

            private set
            {
                this.SetValue(FlashWindowVisibilityProperty, value);
            }
        }
        #endregion
        #region Alert settings (Methods)
        /// <summary>
        /// Event handler called when the selected notification event type changes.  Updates
        /// check boxes in UI for notification type selected.
        /// </summary>
        /// <param name="d">Dependency object related to the event</param>
        /// <param name="e">Arguments for the event</param>
        private static void SelectedNotificationEventTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Unchecked "as" cast: the callback is registered only on this class's properties, so
            // d is expected to be an OptionsWindowViewModel.
            OptionsWindowViewModel viewModel = d as OptionsWindowViewModel;
            // Visibility is set before the check boxes are loaded from the stored entry.
            viewModel.SetFlashWindowVisibility();
            viewModel.SetNotificationCheckBoxesBasedOnEventType();
        }

        /// <summary>
        /// Sets the notification check box state based on the selected event type.
        /// </summary>
        private void SetNotificationCheckBoxesBasedOnEventType()
        {
            // Loads the stored flags of the entry now selected into the check boxes, so the two
            // boxes always show the entry of one event type at a time.
            ChatNotification selectedNotification = this.GetNotificationFromSelectedEventType();
            // Setting PlaySound and FlashTaskBar here fires NotificationCheckboxPropertyChanged,
            // which writes the entry back for the same event type; the first assignment stores the
            // entry with the second flag still holding its previous value, and the second
            // assignment then completes it.
            this.PlaySound = NotificationSettings.HasPlaySound(selectedNotification);
            this.FlashTaskBar = NotificationSettings.HasFlashTaskBar(selectedNotification);
        }

        /// <summary>
        /// Gets the chat notification of the selected event type.
        /// </summary>
        /// <returns>ChatNotification associated with the selected event type</returns>
        private ChatNotification GetNotificationFromSelectedEventType()
        {
            switch (this.SelectedNotificationEventType)
            {
                case NotificationEventType.ReceiveAnyChat: return this.NotificationSettings.ReceiveAnyChat;
                case NotificationEventType.ReceiveFirstChat: return this.NotificationSettings.ReceiveFirstChat;
                case NotificationEventType.SendChat: return this.NotificationSettings.SendChat;
                // Reached only if SelectedNotificationEventType holds a value outside the three
                // named members.
                default: throw new Exception("Invalid selection");
            }
        }

        /// <summary>
        /// Sets the visibility of the flash window based on the currently selected
        /// notification event type.
        /// </summary>
        private void SetFlashWindowVisibility()
        {
            // The flash option is hidden only for SendChat; both receive event types show it.
            this.FlashWindowVisibility =
                this.SelectedNotificationEventType != NotificationEventType.SendChat ?
                Visibility.Visible :
                Visibility.Collapsed;
        }

        /// <summary>
        /// Called when a notification check box value has been updated.  Updates
        /// the appropriate notification event (based on selection) with the current
        /// check box values.
        /// </summary>
        /// <param name="d">Dependency object related to the event</param>
        /// <param name="e">Arguments for the event</param>
        private static void NotificationCheckboxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OptionsWindowViewModel viewModel = d as OptionsWindowViewModel;
            viewModel.UpdateNotificationSettingsBasedOnCheckboxValues();
        }

        /// <summary>
        /// Updates the notification setting based on the check box values
        /// </summary>
        private void UpdateNotificationSettingsBasedOnCheckboxValues()
        {
            // Replaces the whole entry for the selected event type with the current state of both
            // check boxes; for example, PlaySound true and FlashTaskBar false gives
            // ChatNotification.PlaySound alone.
            ChatNotification newValue = this.CreateChatNotificationFromCheckboxValues();
            switch (this.SelectedNotificationEventType)
            {
                case NotificationEventType.ReceiveAnyChat: this.NotificationSettings.ReceiveAnyChat = newValue; break;
                case NotificationEventType.ReceiveFirstChat: this.NotificationSettings.ReceiveFirstChat = newValue; break;
                case NotificationEventType.SendChat: this.NotificationSettings.SendChat = newValue; break;
                default: throw new Exception("Invalid selection");
            }
        }

        /// <summary>
        /// Create ChatNotification from check boxes' values
        /// </summary>
        /// <returns>The generated ChatNotification</returns>
        private ChatNotification CreateChatNotificationFromCheckboxValues()
        {
            // Starts from None so that a flag left unchecked is cleared from the entry instead of
            // kept from before.
            ChatNotification chatNotification = ChatNotification.None;

            if (this.PlaySound)
            {
                chatNotification |= ChatNotification.PlaySound;
            }

            if (this.FlashTaskBar)
            {
                chatNotification |= ChatNotification.FlashTaskBar;
            }

            return chatNotification;
        }

        /// <summary>
        /// Setup alert setting
        /// </summary>
        private void SetupAlertSettings()
        {
            // NotificationSettings must be assigned before any alert property is set, because the
            // change callbacks for PlaySoundsForAllChatAlerts, PlaySound and FlashTaskBar all
            // dereference it.
            this.NotificationSettings = ServiceLocator.Instance.SettingsService.GetCopyOfNotificationSettings();
            // Setting this runs PlaySoundsForAllChatAlertsPropertyChanged when the value differs
            // from the default, which also sets PlaySoundEnabled and writes the same value back
            // into the copy.
            this.PlaySoundsForAllChatAlerts = this.NotificationSettings.PlaySoundsForAllChatAlerts;

            this.SelectedNotificationEventType = NotificationEventType.ReceiveFirstChat;
            // The line above sets the default value, so WPF raises no change callback and nothing
            // would load the check boxes; the handler is called directly here so PlaySound,
            // FlashTaskBar and FlashWindowVisibility match the ReceiveFirstChat entry on first
            // display.
            SelectedNotificationEventTypePropertyChanged(this, new DependencyPropertyChangedEventArgs());
        }

        /// <summary>
        /// Save alert setting
        /// </summary>
        private void SaveAlertSettings()
        {
            ServiceLocator.Instance.SettingsService.SaveNotificationSettings(this.NotificationSettings);
        }

        /// <summary>
        /// Gets or sets the NotificationSettings.
        /// </summary>
        private NotificationSettings NotificationSettings { get; set; }

        /// <summary>
        /// Gets a list of notification event types for data binding.
        /// </summary>
        public List<NotificationEventType> NotificationEventTypes
        {
            get
            {
                // A new list is built on each read, always in the order first chat, any chat, send
                // chat.
                return new List<NotificationEventType>
                {
                    NotificationEventType.ReceiveFirstChat,
                    NotificationEventType.ReceiveAnyChat,
                    NotificationEventType.SendChat
                };
            }
        }
        #endregion

    }
}
