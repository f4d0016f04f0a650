using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

using Microsoft.Win32;
using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Client consumable Conversation Manager capabilities based on what the back end implementation can do
    /// 
    /// This currently maps to the "public" capabilities in the Client Services Framework Com Facade library
    /// </summary>
    public class ConversationManagerCapabilities : DependencyObject
    {
        /// <summary>
        /// A single logger shared by all instances and keyed to this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
        
        /// <summary>
        /// Administrative Data Registry path
        /// </summary>
        public const string ADMIN_DATA_REG_PATH = "SOFTWARE\\Calranex Systems, Inc.\\Client Services Framework\\AdminData";

        #region Start Audio Conversation

        /// <summary>
        /// The property key for StartAudioConversation
        /// </summary>
        static readonly DependencyPropertyKey StartAudioConversationPropertyKey = DependencyProperty.RegisterReadOnly( "StartAudioConversation", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Start Audio Conversation
        /// </summary>
        public static readonly DependencyProperty StartAudioConversationProperty = StartAudioConversationPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if an audio conversation can be started
        /// </summary>
        public Boolean StartAudioConversation
        {
            get { return (Boolean)GetValue( StartAudioConversationProperty ); }
            // Setting a DependencyObject value from a thread other than the one that created the
            // object throws InvalidOperationException, so updates must run on that thread.
            private set { SetValue( StartAudioConversationPropertyKey, value ); }
        }

        #endregion Start Audio Conversation

        #region Start Video Conversation

        /// <summary>
        /// The property key for StartVideoConversation
        /// </summary>
        internal static readonly DependencyPropertyKey StartVideoConversationPropertyKey = DependencyProperty.RegisterReadOnly( "StartVideoConversation", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Start Video Conversation
        /// </summary>
        public static readonly DependencyProperty StartVideoConversationProperty = StartVideoConversationPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a video conversation can be started
        /// </summary>
        public Boolean StartVideoConversation
        {
            get { return (Boolean)GetValue( StartVideoConversationProperty ); }
            internal set { SetValue( StartVideoConversationPropertyKey, value ); }
        }

        #endregion Start Video Conversation

        #region Start Instant Message Conversation

        /// <summary>
        /// The property key for StartInstantMessageConversation
        /// </summary>
        static readonly DependencyPropertyKey StartInstantMessageConversationPropertyKey = DependencyProperty.RegisterReadOnly( "StartInstantMessageConversation", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Start Instant Message Conversation
        /// </summary>
        public static readonly DependencyProperty StartInstantMessageConversationProperty = StartInstantMessageConversationPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if an instant message conversation can be started
        /// </summary>
        public Boolean StartInstantMessageConversation
        {
            get { return (Boolean)GetValue( StartInstantMessageConversationProperty ); }
            private set { SetValue( StartInstantMessageConversationPropertyKey, value ); }
        }

        #endregion Start Instant Message Conversation

        #region Call Voicemail

        /// <summary>
        /// The property key for CallVoicemail
        /// </summary>
        static readonly DependencyPropertyKey CallVoicemailPropertyKey = DependencyProperty.RegisterReadOnly( "CallVoicemail", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Call Voicemail
        /// </summary>
        public static readonly DependencyProperty CallVoicemailProperty = CallVoicemailPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if voicemail can be called
        /// </summary>
        public Boolean CallVoicemail
        {
            get { return (Boolean)GetValue( CallVoicemailProperty ); }
            private set { SetValue( CallVoicemailPropertyKey, value ); }
        }

        #endregion Call Voicemail

        #region Merge Supported

        /// <summary>
        /// The property key for MergeSupported
        /// </summary>
        internal static readonly DependencyPropertyKey MergeSupportedPropertyKey = DependencyProperty.RegisterReadOnly( "MergeSupported", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Merge Supported
        /// </summary>
        public static readonly DependencyProperty MergeSupportedProperty = MergeSupportedPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if merge is supported
        /// </summary>
        public Boolean MergeSupported
        {
            get { return (Boolean)GetValue( MergeSupportedProperty ); }
            internal set { SetValue( MergeSupportedPropertyKey, value ); }
        }

        #endregion Merge Supported

        #region Disable Do Not Disturb

        /// <summary>
        /// The property key for DisableDoNotDisturb
        /// </summary>
        static readonly DependencyPropertyKey DisableDoNotDisturbPropertyKey = DependencyProperty.RegisterReadOnly( "DisableDoNotDisturb", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Disable Do Not Disturb
        /// </summary>
        public static readonly DependencyProperty DisableDoNotDisturbProperty = DisableDoNotDisturbPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if do not disturb can be disabled
        /// </summary>
        public Boolean DisableDoNotDisturb
        {
            get { return (Boolean)GetValue( DisableDoNotDisturbProperty ); }
            private set { SetValue( DisableDoNotDisturbPropertyKey, value ); }
        }

        #endregion Disable Do Not Disturb

        #region Enable Do Not Disturb

        /// <summary>
        /// The property key for EnableDoNotDisturb
        /// </summary>
        static readonly DependencyPropertyKey EnableDoNotDisturbPropertyKey = DependencyProperty.RegisterReadOnly( "EnableDoNotDisturb", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Enable Do Not Disturb
        /// </summary>
        public static readonly DependencyProperty EnableDoNotDisturbProperty = EnableDoNotDisturbPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if do not disturb can be enabled
        /// </summary>
        public Boolean EnableDoNotDisturb
        {
            get { return (Boolean)GetValue( EnableDoNotDisturbProperty ); }
            private set { SetValue( EnableDoNotDisturbPropertyKey, value ); }
        }

        #endregion Enable Do Not Disturb

        #region Set Mobility

        /// <summary>
        /// The property key for SetMobility
        /// </summary>
        static readonly DependencyPropertyKey SetMobilityPropertyKey = DependencyProperty.RegisterReadOnly( "SetMobility", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Set Mobility
        /// </summary>
        public static readonly DependencyProperty SetMobilityProperty = SetMobilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if mobility can be set
        /// </summary>
        public Boolean SetMobility
        {
            get { return (Boolean)GetValue( SetMobilityProperty ); }
            private set { SetValue( SetMobilityPropertyKey, value ); }
        }

        #endregion Set Mobility

        #region Set Phone Mode

        /// <summary>
        /// The property key for SetPhoneMode
        /// </summary>
        static readonly DependencyPropertyKey SetPhoneModePropertyKey = DependencyProperty.RegisterReadOnly( "SetPhoneMode", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Set Phone Mode
        /// </summary>
        public static readonly DependencyProperty SetPhoneModeProperty = SetPhoneModePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if phone mode can be set
        /// </summary>
        public Boolean SetPhoneMode
        {
            get { return (Boolean)GetValue( SetPhoneModeProperty ); }
            private set { SetValue( SetPhoneModePropertyKey, value ); }
        }

        #endregion Set Phone Mode

        #region P2P Instant Messaging

        /// <summary>
        /// The property key for SendInstantMessage
        /// </summary>
        static readonly DependencyPropertyKey SendInstantMessagePropertyKey = DependencyProperty.RegisterReadOnly( "SendInstantMessage", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Send Instant Message
        /// </summary>
        public static readonly DependencyProperty SendInstantMessageProperty = SendInstantMessagePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if and instant message can be sent
        /// </summary>
        public Boolean P2PInstantMessaging
        {
            // The CLR property is named P2PInstantMessaging, but the dependency property is
            // registered as "SendInstantMessage". Anything that looks up the registered name must
            // use the latter.
            get { return (Boolean)GetValue( SendInstantMessageProperty ); }
            private set { SetValue( SendInstantMessagePropertyKey, value ); }
        }

        #endregion P2P Instant Messaging

        #region Ad Hoc Group Chat

        /// <summary>
        /// The property key for AdHocGroupChat
        /// </summary>
        static readonly DependencyPropertyKey AdHocGroupChatPropertyKey = DependencyProperty.RegisterReadOnly( "AdHocGroupChat", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Ad Hoc Group Chat
        /// </summary>
        public static readonly DependencyProperty AdHocGroupChatProperty = AdHocGroupChatPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if an ad hoc group chat can be started
        /// </summary>
        public Boolean AdHocGroupChat
        {
            get { return (Boolean)GetValue( AdHocGroupChatProperty ); }
            private set { SetValue( AdHocGroupChatPropertyKey, value ); }
        }

        #endregion Ad Hoc Group Chat

        #region Persistent Group Chat

        /// <summary>
        /// The property key for PersistentGroupChat
        /// </summary>
        static readonly DependencyPropertyKey PersistentGroupChatPropertyKey = DependencyProperty.RegisterReadOnly( "PersistentGroupChat", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Persistent Group Chat
        /// </summary>
        public static readonly DependencyProperty PersistentGroupChatProperty = PersistentGroupChatPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a persistent group chat can be started
        /// </summary>
        public Boolean PersistentGroupChat
        {
            get { return (Boolean)GetValue( PersistentGroupChatProperty ); }
            private set { SetValue( PersistentGroupChatPropertyKey, value ); }
        }

        #endregion Persistent Group Chat

        #region Persistent Group Chat History

        /// <summary>
        /// The property key for PersistentGroupChatHistory
        /// </summary>
        static readonly DependencyPropertyKey PersistentGroupChatHistoryPropertyKey = DependencyProperty.RegisterReadOnly( "PersistentGroupChatHistory", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Persistent Group Chat History
        /// </summary>
        public static readonly DependencyProperty PersistentGroupChatHistoryProperty = PersistentGroupChatHistoryPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if history can be retrieved for a persistent group chat
        /// </summary>
        public Boolean PersistentGroupChatHistory
        {
            get { return (Boolean)GetValue( PersistentGroupChatHistoryProperty ); }
            private set { SetValue( PersistentGroupChatHistoryPropertyKey, value ); }
        }

        #endregion Persistent Group Chat History

        #region Send Is Typing

        /// <summary>
        /// The property key for SendIsTyping
        /// </summary>
        static readonly DependencyPropertyKey SendIsTypingPropertyKey = DependencyProperty.RegisterReadOnly( "SendIsTyping", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Send Is Typing
        /// </summary>
        public static readonly DependencyProperty SendIsTypingProperty = SendIsTypingPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine tfthe attendees of an instant message can
        /// be informed that a participant is typing a message
        /// </summary>
        public Boolean SendIsTyping
        {
            get { return (Boolean)GetValue( SendIsTypingProperty ); }
            private set { SetValue( SendIsTypingPropertyKey, value ); }
        }

        #endregion Send Is Typing

        #region Select Device

        /// <summary>
        /// The property key for SelectDevice
        /// </summary>
        static readonly DependencyPropertyKey SelectDevicePropertyKey = DependencyProperty.RegisterReadOnly( "SelectDevice", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Select Device
        /// </summary>
        public static readonly DependencyProperty SelectDeviceProperty = SelectDevicePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a device can be selected
        /// </summary>
        public Boolean SelectDevice
        {
            get { return (Boolean)GetValue( SelectDeviceProperty ); }
            private set { SetValue( SelectDevicePropertyKey, value ); }
        }

        #endregion Select Device

        #region Set Device Alias

        /// <summary>
        /// The property key for SetDeviceAlias
        /// </summary>
        static readonly DependencyPropertyKey SetDeviceAliasPropertyKey = DependencyProperty.RegisterReadOnly( "SetDeviceAlias", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Set Device Alias
        /// </summary>
        public static readonly DependencyProperty SetDeviceAliasProperty = SetDeviceAliasPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a device alias can be set
        /// </summary>
        public Boolean SetDeviceAlias
        {
            get { return (Boolean)GetValue( SetDeviceAliasProperty ); }
            private set { SetValue( SetDeviceAliasPropertyKey, value ); }
        }

        #endregion Set Device Alias

        #region Set Line

        /// <summary>
        /// The property key for SetLine
        /// </summary>
        internal static readonly DependencyPropertyKey SetLinePropertyKey = DependencyProperty.RegisterReadOnly( "SetLine", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Set Line
        /// </summary>
        public static readonly DependencyProperty SetLineProperty = SetLinePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a line can be set
        /// </summary>
        public Boolean SetLine
        {
            get { return (Boolean)GetValue( SetLineProperty ); }
            internal set { SetValue( SetLinePropertyKey, value ); }
        }

        #endregion Set Line

        #region Set Line Alias

        /// <summary>
        /// The property key for SetLineAlias
        /// </summary>
        internal static readonly DependencyPropertyKey SetLineAliasPropertyKey = DependencyProperty.RegisterReadOnly( "SetLineAlias", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Set Line Alias
        /// </summary>
        public static readonly DependencyProperty SetLineAliasProperty = SetLineAliasPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a line alias can be set
        /// </summary>
        public Boolean SetLineAlias
        {
            get { return (Boolean)GetValue( SetLineAliasProperty ); }
            internal set { SetValue( SetLineAliasPropertyKey, value ); }
        }

        #endregion Set Line Alias

        #region Mute

        /// <summary>
        /// The property key for Mute
        /// </summary>
        static readonly DependencyPropertyKey MutePropertyKey = DependencyProperty.RegisterReadOnly( "Mute", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Mute
        /// </summary>
        public static readonly DependencyProperty MuteProperty = MutePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if audio can be muted
        /// </summary>
        public Boolean Mute
        {
            get { return (Boolean)GetValue( MuteProperty ); }
            private set { SetValue( MutePropertyKey, value ); }
        }

        #endregion Mute

        #region Unmute

        /// <summary>
        /// The property key for Unmute
        /// </summary>
        static readonly DependencyPropertyKey UnmutePropertyKey = DependencyProperty.RegisterReadOnly( "Unmute", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );

        /// <summary>
        /// Unmute
        /// </summary>
        public static readonly DependencyProperty UnmuteProperty = UnmutePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if audio can be unmuted
        /// </summary>
        public Boolean Unmute
        {
            get { return (Boolean)GetValue( UnmuteProperty ); }
            private set { SetValue( UnmutePropertyKey, value ); }
        }

        #endregion Unmute

        #region Mute Video

        /// <summary>
        /// The property key for Mute Video
        /// </summary>
        internal static readonly DependencyPropertyKey MuteVideoPropertyKey = DependencyProperty.RegisterReadOnly( "MuteVideo", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Mute Video
        /// </summary>
        public static readonly DependencyProperty MuteVideoProperty = MuteVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if video can be muted
        /// </summary>
        public Boolean MuteVideo
        {
            get { return (Boolean)GetValue( MuteVideoProperty ); }
            internal set { SetValue( MuteVideoPropertyKey, value ); }
        }

        #endregion Mute Video
        #region Unmute Video

        /// <summary>
        /// The property key for Unmute Video
        /// </summary>
        internal static readonly DependencyPropertyKey UnmuteVideoPropertyKey = DependencyProperty.RegisterReadOnly( "UnmuteVideo", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Unmute Video
        /// </summary>
        public static readonly DependencyProperty UnmuteVideoProperty = UnmuteVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine unmute video
        /// </summary>
        public Boolean UnmuteVideo
        {
            get { return (Boolean)GetValue( UnmuteVideoProperty ); }
            internal set { SetValue( UnmuteVideoPropertyKey, value ); }
        }

        #endregion Unmute Video

        #region Pause Video

        /// <summary>
        /// The property key for Pause Video
        /// </summary>
        internal static readonly DependencyPropertyKey PauseVideoPropertyKey = DependencyProperty.RegisterReadOnly( "PauseVideo", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Pause Video
        /// </summary>
        public static readonly DependencyProperty PauseVideoProperty = PauseVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to pause video
        /// </summary>
        public Boolean PauseVideo
        {
            get { return (Boolean)GetValue( PauseVideoProperty ); }
            internal set { SetValue( PauseVideoPropertyKey, value ); }
        }

        #endregion Pause Video

        #region Resume Video

        /// <summary>
        /// The property key for Resume Video
        /// </summary>
        internal static readonly DependencyPropertyKey ResumeVideoPropertyKey = DependencyProperty.RegisterReadOnly( "ResumeVideo", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Resume Video
        /// </summary>
        public static readonly DependencyProperty ResumeVideoProperty = ResumeVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to resume video
        /// </summary>
        public Boolean ResumeVideo
        {
            get { return (Boolean)GetValue( ResumeVideoProperty ); }
            internal set { SetValue( ResumeVideoPropertyKey, value ); }
        }

        #endregion Resume Video

        #region Deskphone Video

        /// <summary>
        /// The property key for Deskphone Video
        /// </summary>
        internal static readonly DependencyPropertyKey DeskphoneVideoPropertyKey = DependencyProperty.RegisterReadOnly( "DeskphoneVideo", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Deskphone Video
        /// </summary>
        public static readonly DependencyProperty DeskphoneVideoProperty = DeskphoneVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if serivce was started with resident video capabilities
        /// </summary>
        public Boolean DeskphoneVideo
        {
            get { return (Boolean)GetValue( DeskphoneVideoProperty ); }
            internal set { SetValue( DeskphoneVideoPropertyKey, value ); }
        }

        #endregion Deskphone Video

        #region Video Enabled

        /// <summary>
        /// The property key for Video Enabled
        /// </summary>
        internal static readonly DependencyPropertyKey VideoEnabledPropertyKey = DependencyProperty.RegisterReadOnly( "VideoEnabled", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false, OnVideoEnabledChanged ) );
        /// <summary>
        /// Video Enabled
        /// </summary>
        public static readonly DependencyProperty VideoEnabledProperty = VideoEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if video is enabled.  For example this may be false if the user has set their preference notto display video.
        /// </summary>
        public Boolean VideoEnabled
        {
            get { return (Boolean)GetValue( VideoEnabledProperty ); }
            internal set { SetValue( VideoEnabledPropertyKey, value ); }
        }

        /// <summary>
        /// OnVideoEnabledChanged - handle the Video Enabled Changed event
        /// </summary>
        static void OnVideoEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs argst)
        {
            // Runs only when VideoEnabled actually changes value. Turning video on switches off
            // the MuteVideoOnAudioMute preference on the singleton conversation manager, because
            // muting video along with audio only applies while video is off. Turning video off
            // leaves that preference unchanged.
            if (((Boolean)argst.NewValue) && ServicesClient.Instance.ConversationManager.MuteVideoOnAudioMute)
            {
                // if video is enabled.  make sure set mute video on audio mute is disabled.  (One is enabled, the other isn't appropriate(
                ServicesClient.Instance.ConversationManager.MuteVideoOnAudioMute = false ;
            }
        }
        #endregion Video Enabled

        #region Set Mute Video Preferences

        /// <summary>
        /// The property key for Set Mute Video Preferences
        /// </summary>
        internal static readonly DependencyPropertyKey SetMuteVideoPreferencesPropertyKey = DependencyProperty.RegisterReadOnly( "SetMuteVideoPreferences", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        
        /// <summary>
        /// Set Mute Video Preferences  = when audio muted, video to be muted as well
        /// </summary>
        public static readonly DependencyProperty SetMuteVideoPreferencesProperty = SetMuteVideoPreferencesPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if set mute video preferences are allowed
        /// </summary>
        public Boolean SetMuteVideoPreferences
        {
            get { return (Boolean)GetValue( SetMuteVideoPreferencesProperty ); }
            internal set { SetValue( SetMuteVideoPreferencesPropertyKey, value ); }
        }

        #endregion Set Mute Video Preferences

        #region Set Enable Video Preferences

        /// <summary>
        /// The property key for Set Enable Video Preferences
        /// </summary>
        internal static readonly DependencyPropertyKey SetEnableVideoPreferencesPropertyKey = DependencyProperty.RegisterReadOnly("SetEnableVideoPreferences", typeof(Boolean), typeof(ConversationManagerCapabilities), new UIPropertyMetadata(true));

        /// <summary>
        /// Set Enable Video Preferences  = On is set and video preference can be allowed to change
        /// </summary>
        public static readonly DependencyProperty SetEnableVideoPreferencesProperty = SetEnableVideoPreferencesPropertyKey.DependencyProperty;
        
        /// <summary>
        /// Read only property to determine if set enable video preferences are allowed.  This is set only by OEM applications.  
        /// By default, SetEnableVideoPreferences from CucmCapabilities is set to true.
        /// OEM applications will set to false and it will be set in Capabilities by reading from Windows registry "SetVideoEnablePref": "true/false"
        /// </summary>
        public Boolean SetEnableVideoPreferences
        {
            get { return (Boolean)GetValue( SetEnableVideoPreferencesProperty ); }
            internal set { SetValue( SetEnableVideoPreferencesPropertyKey, value ); }
        }

        /// <summary>
        /// following 2 sets of fields are to update SetEnableVideoPreferences only at the first time OR after UC Clients Services are stopped and re-started.  Because this will be set through OEM settings, after it is first time 
        /// change, changes by OEM app shouldn't affect update the capability
        /// </summary>
        private static bool videoRegInitialized = false;
        /// <summary>
        /// These are static, so every instance shares one cached registry result.
        /// </summary>
        private static bool enableVideoRegValue = false;
        private const string SET_ENABLE_VIDEO_REG_KEY = "SetVideoEnablePref";

        /// <summary>
        /// following 2 sets of fields are to update SetStaticThrottlingPreferences only at the first time OR after UC Clients Services are stopped and re-started.  Because this will be set through OEM settings, after it is first time 
        /// change, changes by OEM app shouldn't affect update the capability
        /// </summary>
        private const string SET_VIDEO_STATIC_THROTTLING_REG_KEY = "SetVideoStaticThrottlingPref";
        /// <summary>
        /// Static and shared with the video value, and filled in by the same single registry read.
        /// </summary>
        private static bool enableStaticThrottlingRegValue = false;

        #endregion Set Enable Video Preferences

        #region Set Static Throttling Preferences

        /// <summary>
        /// The property key for Set Static Throttling Preferences
        /// </summary>
        internal static readonly DependencyPropertyKey SetStaticThrottlingPreferencesPropertyKey = DependencyProperty.RegisterReadOnly("SetStaticThrottlingPreferences", typeof(Boolean), typeof(ConversationManagerCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Set Static Throttling Preferences  = On is set and video preference can be allowed to change
        /// </summary>
        public static readonly DependencyProperty SetStaticThrottlingPreferencesProperty = SetStaticThrottlingPreferencesPropertyKey.DependencyProperty;
        
        /// <summary>
        /// Read only property to determine if set Static Throttling preferences are allowed.  This is set only by OEM applications.  By default, SetStaticThrottlingPreferences from CucmCapabilities is set to false.
        /// OEM applications will set to true and it will be set in Capabilities by reading from Windows registry "SetVideoStaticThrottlingPref": "true/false"
        /// </summary>
        public bool SetStaticThrottlingPreferences
        {
            get { return (Boolean)GetValue( SetStaticThrottlingPreferencesProperty ); }
            internal set { SetValue( SetStaticThrottlingPreferencesPropertyKey, value ); }
        }

        #endregion Set Static Throttling Preferences

        #region Create Web Conference

        /// <summary>
        /// The property key for Create Web Conference
        /// </summary>
        internal static readonly DependencyPropertyKey CreateWebConferencePropertyKey = DependencyProperty.RegisterReadOnly( "CreateWebConference", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Create Web Conference
        /// </summary>
        public static readonly DependencyProperty CreateWebConferenceProperty = CreateWebConferencePropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if create web conference is supported
        /// </summary>
        public Boolean CreateWebConference
        {
            get { return (Boolean)GetValue( CreateWebConferenceProperty ); }
            internal set { SetValue( CreateWebConferencePropertyKey, value ); }
        }

        #endregion Create Web Conference

        #region Meeting List

        /// <summary>
        /// The property key for Meeting List
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingListPropertyKey = DependencyProperty.RegisterReadOnly( "MeetingList", typeof( Boolean ), typeof( ConversationManagerCapabilities ), new UIPropertyMetadata( false ) );
        /// <summary>
        /// Meeting List
        /// </summary>
        public static readonly DependencyProperty MeetingListProperty = MeetingListPropertyKey.DependencyProperty;

        /// <summary>
        /// Read only property to determine if a list of the most popular meeting are supported
        /// </summary>
        public Boolean MeetingList
        {
            get { return (Boolean)GetValue( MeetingListProperty ); }
            internal set { SetValue( MeetingListPropertyKey, value ); }
        }

        #endregion Meeting List

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( ConversationServiceCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so every capability owned by this overload becomes
            // false rather than keeping its previous value.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new ConversationServiceCapability[]{};
            }

            // Each flag is true only if its enum value is present. Duplicates and order in the
            // array make no difference.
            StartAudioConversation = adaptorCapabilities.Contains( ConversationServiceCapability.START_AUDIO_CONVERSATION );
            StartVideoConversation = adaptorCapabilities.Contains( ConversationServiceCapability.START_VIDEO_CONVERSATION );
            StartInstantMessageConversation = adaptorCapabilities.Contains( ConversationServiceCapability.START_INSTANT_MESSAGE_CONVERSATION );
            CallVoicemail = adaptorCapabilities.Contains( ConversationServiceCapability.CALL_VOICEMAIL );
            MergeSupported = adaptorCapabilities.Contains( ConversationServiceCapability.MERGE_SUPPORTED );

            // Each update logs the full multi-line capability dump at debug level.
            log.DebugFormat( "{0}", this );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( PhoneCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so the Do Not Disturb and mobility capabilities all
            // become false.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new PhoneCapability[]{};
            }
            // The service-reported Do Not Disturb values are always stored, even while Do Not
            // Disturb is marked as not implemented. Clearing that mark can then restore what the
            // service last reported.
            actualDisableDoNotDisturb = adaptorCapabilities.Contains( PhoneCapability.DISABLE_DO_NOT_DISTURB );
            actualEnableDoNotDisturb = adaptorCapabilities.Contains( PhoneCapability.ENABLE_DO_NOT_DISTURB );
            // While Do Not Disturb is marked as not implemented, both public Do Not Disturb
            // capabilities stay false whatever the service reports.
            if( !doNotDisturbNotImplemented )
            {
                DisableDoNotDisturb = actualDisableDoNotDisturb;
                EnableDoNotDisturb = actualEnableDoNotDisturb;
            }
            else
            {
                DisableDoNotDisturb = false;
                EnableDoNotDisturb = false;
            }
            // SetMobility is not affected by the Do Not Disturb mark.
            SetMobility = adaptorCapabilities.Contains( PhoneCapability.SET_MOBILITY );

            log.DebugFormat( "{0}", this );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( InstantMessageCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so all instant message capabilities become false.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new InstantMessageCapability[]{};
            }

            P2PInstantMessaging = adaptorCapabilities.Contains( InstantMessageCapability.P2P_INSTANT_MESSAGING );
            AdHocGroupChat = adaptorCapabilities.Contains( InstantMessageCapability.AD_HOC_GROUP_CHAT );
            PersistentGroupChat = adaptorCapabilities.Contains( InstantMessageCapability.PERSISTENT_GROUP_CHAT );
            PersistentGroupChatHistory = adaptorCapabilities.Contains( InstantMessageCapability.PERSISTENT_GROUP_CHAT_HISTORY );
            SendIsTyping = adaptorCapabilities.Contains( InstantMessageCapability.SEND_IS_TYPING );

            log.DebugFormat( "{0}", this );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( DeviceCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so all device and line capabilities become false.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new DeviceCapability[]{};
            }

            SelectDevice = adaptorCapabilities.Contains( DeviceCapability.SELECT_DEVICE );
            SetDeviceAlias = adaptorCapabilities.Contains( DeviceCapability.SET_DEVICE_ALIAS );
            SetPhoneMode = adaptorCapabilities.Contains( DeviceCapability.SET_PHONE_MODE );
            SetLine = adaptorCapabilities.Contains( DeviceCapability.SET_LINE );
            SetLineAlias = adaptorCapabilities.Contains( DeviceCapability.SET_LINE_ALIAS );

            log.DebugFormat( "{0}", this );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( AudioCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so Mute and Unmute become false.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new AudioCapability[]{};
            }

            Mute = adaptorCapabilities.Contains( AudioCapability.Mute );
            Unmute = adaptorCapabilities.Contains( AudioCapability.Unmute );

            log.DebugFormat( "{0}", this );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( VideoCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so all video capabilities become false. The two
            // registry-driven preferences are still applied below.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new VideoCapability[]{};
            }

            SetMuteVideoPreferences = adaptorCapabilities.Contains( VideoCapability.SET_MUTE_VIDEO_PREFERENCES );
            MuteVideo = adaptorCapabilities.Contains( VideoCapability.MUTE_VIDEO );
            UnmuteVideo = adaptorCapabilities.Contains( VideoCapability.UNMUTE_VIDEO );
            PauseVideo = adaptorCapabilities.Contains( VideoCapability.PAUSE_VIDEO );
            ResumeVideo = adaptorCapabilities.Contains( VideoCapability.RESUME_VIDEO );
            DeskphoneVideo = adaptorCapabilities.Contains( VideoCapability.DESKPHONE_VIDEO );
            // Assigning VideoEnabled may trigger OnVideoEnabledChanged, which changes a setting on
            // the conversation manager singleton.
            VideoEnabled = adaptorCapabilities.Contains( VideoCapability.VIDEO_ENABLED );

            // The registry is read only on the first video update in the process, because the flag
            // and cached values are static and shared by every instance. Later registry changes
            // are not seen until the process restarts. Clear does not reset this flag.
            if( !videoRegInitialized )
            {
                VideoRegValuesInitialize();
            }

            // Applied on every video update from the cached registry values, so these two
            // properties are determined by the registry and not by the service's video capability
            // list.
            SetEnableVideoPreferences = enableVideoRegValue;
            SetStaticThrottlingPreferences = enableStaticThrottlingRegValue;

            log.Debug( ToString() );
        }

        /// <summary>
        /// Update the capabilities according to the data provided from the service
        /// 
        /// Note: All capabilities will be initialized, everything not listed will be set to false
        /// </summary>
        /// <param name="adaptorCapabilities">Capabilities</param>
        internal void Update( WebConfCapability[] adaptorCapabilities )
        {
            // A null list is treated as empty, so both web conference capabilities become false.
            if( adaptorCapabilities == null )
            {
                adaptorCapabilities = new WebConfCapability[]{};
            }

            CreateWebConference = adaptorCapabilities.Contains( WebConfCapability.CREATE_CONFERENCE );
            MeetingList = adaptorCapabilities.Contains( WebConfCapability.MEETING_LIST );

            log.DebugFormat( "{0}", this );
        }
        /// <summary>
        /// Instance state for the Do Not Disturb override. The two actual fields hold the values to
        /// restore while the public properties are held at false.
        /// </summary>
        bool doNotDisturbNotImplemented = false;
        bool actualDisableDoNotDisturb = false;
        bool actualEnableDoNotDisturb = false;
        /// <summary>
        /// Switches between hiding and exposing the Do Not Disturb capabilities. Setting it to true
        /// hides them and setting it to false brings back the remembered values.
        /// </summary>
        internal void SetDoNotDisturbNotImplemented( bool state )
        {
            doNotDisturbNotImplemented = state;
            if( state )
            {
                // Takes a snapshot of the visible values before forcing them to false, so they can
                // be restored when the state is later set to false.
                actualDisableDoNotDisturb = DisableDoNotDisturb;
                actualEnableDoNotDisturb = EnableDoNotDisturb;
                EnableDoNotDisturb = false;
                DisableDoNotDisturb = false;
            }
            else
            {
                // Restores the values that were saved when the state was set to true, or the
                // values from the latest phone update, whichever was written last.
                DisableDoNotDisturb = actualDisableDoNotDisturb;
                EnableDoNotDisturb = actualEnableDoNotDisturb;
            }
        }

        /// <summary>
        /// Clear the capabilities
        /// </summary>
        internal void Clear()
        {
            // Resets the service-reported call, device, audio and video flags to false.
            // Registry-driven values are not re-read here; the next video update reapplies the
            // cached ones.
            StartAudioConversation = false;
            StartVideoConversation = false;
            CallVoicemail = false;
            DisableDoNotDisturb = false;
            EnableDoNotDisturb = false;
            SetMobility = false;
            SelectDevice = false;
            SetDeviceAlias = false;
            SetPhoneMode = false;
            SetLine = false;
            SetLineAlias = false;
            Mute = false;
            Unmute = false;
            SetMuteVideoPreferences = false;
            MuteVideo = false;
            VideoEnabled = false;
            UnmuteVideo = false;
            PauseVideo = false;
            ResumeVideo = false;
            DeskphoneVideo = false;

            // Returned to the value registered as this property's default, which is true, rather
            // than to false like the others.
            SetEnableVideoPreferences = true;
            // Matches the registered default of false. The next video update replaces it with the
            // cached registry value.
            SetStaticThrottlingPreferences = false;
            log.Debug( ToString() );
        }

        /// <summary>
        /// Display the current state of the Conversation Capabilities
        /// </summary>
        /// <returns>state</returns>
        public override string ToString()
        {
            // Produces one line per capability, and every update logs it. Any new capability
            // should be added here to appear in the logs.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( "-- Conversation Manager Capabilities --" );
            sb.AppendLine( "StartAudioConversation          : " + StartAudioConversation );
            sb.AppendLine( "StartVideoConversation          : " + StartVideoConversation );
            sb.AppendLine( "StartInstantMessageConversation : " + StartInstantMessageConversation );
            sb.AppendLine( "CallVoicemail              : " + CallVoicemail );
            sb.AppendLine( "DisableDoNotDisturb        : " + DisableDoNotDisturb );
            sb.AppendLine( "EnableDoNotDisturb         : " + EnableDoNotDisturb );
            sb.AppendLine( "SetMobility                : " + SetMobility );
            sb.AppendLine( "SetPhoneMode               : " + SetPhoneMode );
            sb.AppendLine( "SelectDevice               : " + SelectDevice );
            sb.AppendLine( "SetDeviceAlias             : " + SetDeviceAlias );
            sb.AppendLine( "SetLine                    : " + SetLine );
            sb.AppendLine( "SetLineAlias               : " + SetLineAlias );
            sb.AppendLine( "Mute                       : " + Mute );
            sb.AppendLine( "Unmute                     : " + Unmute );
            sb.AppendLine( "SetMuteVideoPreferences    : " + SetMuteVideoPreferences );
            sb.AppendLine( "MuteVideo                  : " + MuteVideo );
            sb.AppendLine( "UnmuteVideo                : " + UnmuteVideo );
            sb.AppendLine( "PauseVideo                 : " + PauseVideo );
            sb.AppendLine( "ResumeVideo                : " + ResumeVideo );
            sb.AppendLine( "DeskphoneVideo             : " + DeskphoneVideo );
            sb.AppendLine( "VideoEnabled               : " + VideoEnabled );
            sb.AppendLine( "P2PInstantMessaging        : " + P2PInstantMessaging );
            sb.AppendLine( "AdHocGroupChat             : " + AdHocGroupChat );
            sb.AppendLine( "PersistentGroupChat        : " + PersistentGroupChat );
            sb.AppendLine( "PersistentGroupChatHistory : " + PersistentGroupChatHistory );
            sb.AppendLine( "SendIsTyping               : " + SendIsTyping );
            sb.AppendLine( "CreateWebConference        : " + CreateWebConference );
            sb.AppendLine( "MeetingList                : " + MeetingList );
            sb.AppendLine( "SetEnableVideoPreferences    : " + SetEnableVideoPreferences );
            sb.AppendLine( "SetStaticThrottlingPreferences    : " + SetStaticThrottlingPreferences );

            return sb.ToString();
        }

        /// <summary>
        /// Only read enableVideoRegValue, enableStaticThrottlingRegValue at the first time.   Because this will be set 
        /// through OEM settings, after it is first time change, changes by OEM app shouldn't affect update the capability
        /// </summary>
        private void VideoRegValuesInitialize()
        {
            // These locals have the same names as the static cache fields, so the assignments
            // below must qualify the fields with the class name. An unqualified name would refer
            // to the local string.
            string enableVideoRegValue = null;
            string enableStaticThrottlingRegValue = null;
            
            try
            {
                // Reads from HKEY_CURRENT_USER, so the value is per user. OpenSubKey returns null
                // when the key is absent, and both values then stay null.
                RegistryKey adminDataRegKey =  Registry.CurrentUser.OpenSubKey( ADMIN_DATA_REG_PATH );
                if( adminDataRegKey != null )
                {
                    // GetValue returns null when the named value does not exist, and the parsing
                    // rules below treat null as "not set".
                    enableVideoRegValue = (string)adminDataRegKey.GetValue( SET_ENABLE_VIDEO_REG_KEY );
                    enableStaticThrottlingRegValue = (string)adminDataRegKey.GetValue( SET_VIDEO_STATIC_THROTTLING_REG_KEY );
                }
            }
            catch( ArgumentException ae )
            {
                // These are logged and swallowed, so a registry problem never stops the video
                // capability update. The defaults then apply.
                log.Warn( "ArgumentException - Couldn't get video regKey from Admin Registry. Path = " + ADMIN_DATA_REG_PATH, ae );
            }
            catch( System.Security.SecurityException se )
            {
                log.Warn( "SecurityException - Couldn't get video regKey from Admin Registry. Path = " + ADMIN_DATA_REG_PATH, se );
            }
            catch( ObjectDisposedException ode )
            {
                log.Warn( "ObjectDisposedException - Couldn't get video regKey from Admin Registry. Path = " + ADMIN_DATA_REG_PATH, ode );
            }

            // Only an explicit "false", in any letter case, turns SetEnableVideoPreferences off. A
            // missing key, a missing value, an empty string or any other text leaves it true. For
            // example "FALSE" gives false, while "no" or "" gives true.
            if( !string.IsNullOrEmpty( enableVideoRegValue ) && enableVideoRegValue.ToLower().Equals( "false" ) )
            {
                ConversationManagerCapabilities.enableVideoRegValue = false;
            }
            else
            {
                ConversationManagerCapabilities.enableVideoRegValue = true;
            }

            // The static throttling value follows a different rule from the video value above. A
            // missing value gives false, "true" in any case gives true, and anything else gives
            // false, including an empty string. For example "" gives false here, although "" gives
            // true for the video value.
            if( enableStaticThrottlingRegValue == null )
            {
                ConversationManagerCapabilities.enableStaticThrottlingRegValue = false;
            }
            else if( enableStaticThrottlingRegValue.ToLower().Equals( "true" ) ) 
            {         
                ConversationManagerCapabilities.enableStaticThrottlingRegValue = true;
            }
            else
            {
                ConversationManagerCapabilities.enableStaticThrottlingRegValue = false;
            }

            // Set even when the registry read failed or threw one of the caught exceptions. A
            // failed read is therefore not retried, and both cached values keep the defaults that
            // null input produced, which is true for video and false for static throttling.
            videoRegInitialized = true;
        }
    }
}
