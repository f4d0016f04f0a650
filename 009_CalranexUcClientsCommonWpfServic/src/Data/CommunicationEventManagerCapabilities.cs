/*
 * Holds one boolean flag for each capability reported by the Communication History Service (CHS),
 * the VoiceMail Service and the voicemail message player. Each flag is a read-only WPF dependency
 * property, so the UI can bind to it and be notified when it changes. Each of the three internal
 * Update overloads takes one service's capability array, treats null as empty, and recomputes its
 * own group of flags by testing whether each enum value is present; the other groups are left
 * untouched. Every flag starts as false through its metadata default. ToString renders the CHS and
 * VoiceMail groups one flag per line, and two of the Update overloads write that text to the debug
 * log. Because the type derives from DependencyObject, reads and writes belong on the thread that
 * created the instance.
 */
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// capabilities for managing events from the Communication History Service and/or VoiceMail Service
    /// </summary>
    public class CommunicationEventManagerCapabilities : DependencyObject
    {
        #region private fields ...

        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion ... private fields

        #region public properties ...

        #region Communication History Service

        #region ChsVoiceMailEventsAvailable

        // '_read-only public' dependency property registration
        private static readonly DependencyPropertyKey ChsVoiceMailEventsAvailablePropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailEventsAvailable",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// This public identifier pairs with the private key above. Callers can read and bind
        /// through it, but calling SetValue with it is rejected because the property is registered
        /// read-only, so only the key can write the value.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailEventsAvailableProperty = ChsVoiceMailEventsAvailablePropertyKey.DependencyProperty;
        /// <summary>
        /// True when the array last passed to Update(CommunicationHistoryCapability[]) contained
        /// HorizonCapabilityVoicemailEvents. It is false before the first update and after an
        /// update with a null or empty array.
        /// </summary>
        public bool ChsVoiceMailEventsAvailable
        {
            // The cast to bool cannot fail, because the property is registered with typeof(bool)
            // and a bool default. Until the key is used, GetValue returns that default, false.
            get { return (bool)GetValue(ChsVoiceMailEventsAvailableProperty); }
            // The setter is private to match the private key, so only this class can change the
            // flag. Here that happens only in the CHS Update.
            private set { SetValue(ChsVoiceMailEventsAvailablePropertyKey, value); }
        }

        #endregion ... ChsVoiceMailEventsAvailable

        #region ChsConversationEventsAvailable

        // '_read-only public' dependency property registration
        private static readonly DependencyPropertyKey ChsConversationEventsAvailablePropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsConversationEventsAvailable",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier used for binding. Like the flag above, it is paired with a private key, so
        /// code outside this class can observe the flag but never set it.
        /// </summary>
        public static readonly DependencyProperty ChsConversationEventsAvailableProperty = ChsConversationEventsAvailablePropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityConversationsEvents. It is independent
        /// of ChsVoiceMailEventsAvailable, so a service can report either one, both or neither.
        /// </summary>
        public bool ChsConversationEventsAvailable
        {
            // Reads through the public identifier. The value shares the thread affinity of the
            // owning DependencyObject.
            get { return (bool)GetValue(ChsConversationEventsAvailableProperty); }
            // Private setter, written only from the CHS Update overload.
            private set { SetValue(ChsConversationEventsAvailablePropertyKey, value); }
        }

        #endregion ... ChsConversationEventsAvailable

        #region ChsVoiceMailRead

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailReadPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailRead",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Unlike the two flags above, this key is internal. Other code in the same assembly can
        /// write the value either through the internal setter or by passing the key straight to
        /// SetValue.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailReadProperty = ChsVoiceMailReadPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailRead.
        /// </summary>
        public bool ChsVoiceMailRead
        {
            get { return (bool)GetValue(ChsVoiceMailReadProperty); }
            // WPF raises change notifications only when the effective value actually changes.
            // Repeated updates that keep the flag true therefore do not disturb bound UI.
            internal set { SetValue(ChsVoiceMailReadPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailRead

        #region ChsVoiceMailMarkRead

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailMarkReadPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailMarkRead",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the mark-read flag. Its key is internal, as are the keys of every flag
        /// after the first two.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailMarkReadProperty = ChsVoiceMailMarkReadPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailSetread. It is
        /// computed separately from ChsVoiceMailMarkUnread, so one can be true while the other is
        /// false.
        /// </summary>
        public bool ChsVoiceMailMarkRead
        {
            get { return (bool)GetValue(ChsVoiceMailMarkReadProperty); }
            // Internal setter. Besides code elsewhere in the assembly, the CHS Update in this
            // class writes it.
            internal set { SetValue(ChsVoiceMailMarkReadPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailMarkRead

        #region ChsVoiceMailMarkUnread

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailMarkUnreadPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailMarkUnread",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        public static readonly DependencyProperty ChsVoiceMailMarkUnreadProperty = ChsVoiceMailMarkUnreadPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailSetunread.
        /// </summary>
        public bool ChsVoiceMailMarkUnread
        {
            get { return (bool)GetValue(ChsVoiceMailMarkUnreadProperty); }
            // Writing false clears a previously reported capability. This is what happens when a
            // later CHS update omits the value.
            internal set { SetValue(ChsVoiceMailMarkUnreadPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailMarkUnread

        #region ChsVoiceMailDeleteSendToTrash

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailDeleteSendToTrashPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailDeleteSendToTrash",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the send-to-trash flag, readable and bindable from outside the assembly.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailDeleteSendToTrashProperty = ChsVoiceMailDeleteSendToTrashPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantReceivedmessagedelete.
        /// </summary>
        public bool ChsVoiceMailDeleteSendToTrash
        {
            get { return (bool)GetValue(ChsVoiceMailDeleteSendToTrashProperty); }
            internal set { SetValue(ChsVoiceMailDeleteSendToTrashPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailDeleteSendToTrash

        #region ChsVoiceMailDeleteExpungeMessage

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailDeleteExpungeMessagePropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailDeleteExpungeMessage",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the single-message delete/expunge flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailDeleteExpungeMessageProperty = ChsVoiceMailDeleteExpungeMessagePropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailDeleteMessage.
        /// </summary>
        public bool ChsVoiceMailDeleteExpungeMessage
        {
            get { return (bool)GetValue(ChsVoiceMailDeleteExpungeMessageProperty); }
            internal set { SetValue(ChsVoiceMailDeleteExpungeMessagePropertyKey, value); }
        }

        #endregion ... ChsVoiceMailDeleteExpungeMessage

        #region ChsVoiceMailDeleteAll

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailDeleteAllPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailDeleteAll",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the delete-all flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailDeleteAllProperty = ChsVoiceMailDeleteAllPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailDelete, the value
        /// without an "All" suffix.
        /// </summary>
        public bool ChsVoiceMailDeleteAll
        {
            get { return (bool)GetValue(ChsVoiceMailDeleteAllProperty); }
            internal set { SetValue(ChsVoiceMailDeleteAllPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailDeleteAll

        #region ChsVoiceMailDeleteSelectedList

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailDeleteSelectedListPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailDeleteSelectedList",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the delete-selected flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailDeleteSelectedListProperty = ChsVoiceMailDeleteSelectedListPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailDeleteSelected.
        /// </summary>
        public bool ChsVoiceMailDeleteSelectedList
        {
            get { return (bool)GetValue(ChsVoiceMailDeleteSelectedListProperty); }
            internal set { SetValue(ChsVoiceMailDeleteSelectedListPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailDeleteSelectedList

        #region ChsVoiceMailExpungeAll

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailExpungeAllPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailExpungeAll",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the expunge-all flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailExpungeAllProperty = ChsVoiceMailExpungeAllPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailExpungeAll. It is
        /// computed separately from ChsVoiceMailDeleteAll.
        /// </summary>
        public bool ChsVoiceMailExpungeAll
        {
            get { return (bool)GetValue(ChsVoiceMailExpungeAllProperty); }
            internal set { SetValue(ChsVoiceMailExpungeAllPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailExpungeAll

        #region ChsVoiceMailExpungeSelectedList

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailExpungeSelectedLIstPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailExpungeSelectedLIst",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// The identifier and key for this flag carry the spelling ExpungeSelectedLIst, while the
        /// CLR property below is named ExpungeSelectedList. Code that refers to the identifier or
        /// key must use the spelling as it stands.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailExpungeSelectedLIstProperty = ChsVoiceMailExpungeSelectedLIstPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailExpungeSelected.
        /// </summary>
        public bool ChsVoiceMailExpungeSelectedList
        {
            // Reads through the identifier spelled ExpungeSelectedLIst declared above.
            get { return (bool)GetValue(ChsVoiceMailExpungeSelectedLIstProperty); }
            // Writes through the matching key with the same spelling.
            internal set { SetValue(ChsVoiceMailExpungeSelectedLIstPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailExpungeSelectedList

        #region ChsVoiceMailUndeleteAll

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailUndeleteAllPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailUndeleteAll",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the undelete-all flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailUndeleteAllProperty = ChsVoiceMailUndeleteAllPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailUndeleteAll.
        /// </summary>
        public bool ChsVoiceMailUndeleteAll
        {
            get { return (bool)GetValue(ChsVoiceMailUndeleteAllProperty); }
            internal set { SetValue(ChsVoiceMailUndeleteAllPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailUndeleteAll

        #region ChsVoiceMailUndeleteSelectedList

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailUndeleteSelectedListPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailUndeleteSelectedList",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the undelete-selected flag.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailUndeleteSelectedListProperty = ChsVoiceMailUndeleteSelectedListPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityCompliantVoicemailUndeleteSelected.
        /// </summary>
        public bool ChsVoiceMailUndeleteSelectedList
        {
            get { return (bool)GetValue(ChsVoiceMailUndeleteSelectedListProperty); }
            internal set { SetValue(ChsVoiceMailUndeleteSelectedListPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailUndeleteSelectedList

        #region ChsVoiceMailSecureMessageAccess

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailSecureMessageAccessPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailSecureMessageAccess",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the CHS secure-message flag. It is a separate property from
        /// SecureMessageAccess further down.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailSecureMessageAccessProperty = ChsVoiceMailSecureMessageAccessPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilitySecureMessage. It is set only from the
        /// CHS array, never from the VoiceMail array.
        /// </summary>
        public bool ChsVoiceMailSecureMessageAccess
        {
            get { return (bool)GetValue(ChsVoiceMailSecureMessageAccessProperty); }
            internal set { SetValue(ChsVoiceMailSecureMessageAccessPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailSecureMessageAccess

        #region ChsVoiceMailEncryptedMessageAccess

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey ChsVoiceMailEncryptedMessageAccessPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ChsVoiceMailEncryptedMessageAccess",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the CHS encrypted-message flag. It is separate from
        /// EncryptedMessageAccess further down.
        /// </summary>
        public static readonly DependencyProperty ChsVoiceMailEncryptedMessageAccessProperty = ChsVoiceMailEncryptedMessageAccessPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the CHS array contains HorizonCapabilityEncryptedMessage.
        /// </summary>
        public bool ChsVoiceMailEncryptedMessageAccess
        {
            get { return (bool)GetValue(ChsVoiceMailEncryptedMessageAccessProperty); }
            internal set { SetValue(ChsVoiceMailEncryptedMessageAccessPropertyKey, value); }
        }

        #endregion ... ChsVoiceMailEncryptedMessageAccess

        #endregion ... Communication History Service

        #region VoiceMail Service

        #region VoiceMailList

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailListPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailList",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// First flag of the VoiceMail Service group. Flags in this group are recomputed by
        /// Update(VoiceMailCapability[]), not by the CHS overload.
        /// </summary>
        public static readonly DependencyProperty VoiceMailListProperty = VoiceMailListPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the VoiceMail array contains VOICEMAIL_LIST.
        /// </summary>
        public bool VoiceMailList
        {
            get { return (bool)GetValue(VoiceMailListProperty); }
            // Internal setter, written by the VoiceMail Update. A later CHS update leaves it
            // unchanged.
            internal set { SetValue(VoiceMailListPropertyKey, value); }
        }

        #endregion ... VoiceMailList

        #region VoiceMailPlayback

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailPlaybackPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailPlayback",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the playback flag.
        /// </summary>
        public static readonly DependencyProperty VoiceMailPlaybackProperty = VoiceMailPlaybackPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the VoiceMail array contains VOICEMAIL_PLAYBACK. It is computed separately
        /// from VoiceMailList.
        /// </summary>
        public bool VoiceMailPlayback
        {
            get { return (bool)GetValue(VoiceMailPlaybackProperty); }
            internal set { SetValue(VoiceMailPlaybackPropertyKey, value); }
        }

        #endregion ... VoiceMailPlayback

        #region VoiceMailPlaybackDeviceSelection

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailPlaybackDeviceSelectionPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailPlaybackDeviceSelection",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the playback-device-selection flag. Like every flag here, it defaults to
        /// false through its UIPropertyMetadata.
        /// </summary>
        public static readonly DependencyProperty VoiceMailPlaybackDeviceSelectionProperty = VoiceMailPlaybackDeviceSelectionPropertyKey.DependencyProperty;
        /// <summary>
        /// Listed in the VoiceMail section of ToString. None of the three Update overloads in this
        /// class assigns it.
        /// </summary>
        public bool VoiceMailPlaybackDeviceSelection
        {
            // Reads the current effective value, which is false until something writes through the
            // internal setter or key.
            get { return (bool)GetValue(VoiceMailPlaybackDeviceSelectionProperty); }
            internal set { SetValue(VoiceMailPlaybackDeviceSelectionPropertyKey, value); }
        }

        #endregion ... VoiceMailPlaybackDeviceSelection

        #region VoiceMailPlaybackDeviceLocal

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailPlaybackDeviceLocalPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailPlaybackDeviceLocal",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the local-playback-device flag.
        /// </summary>
        public static readonly DependencyProperty VoiceMailPlaybackDeviceLocalProperty = VoiceMailPlaybackDeviceLocalPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the VoiceMail array contains VOICEMAIL_PLAYBACK_DEVICE_LOCAL.
        /// </summary>
        public bool VoiceMailPlaybackDeviceLocal
        {
            get { return (bool)GetValue(VoiceMailPlaybackDeviceLocalProperty); }
            internal set { SetValue(VoiceMailPlaybackDeviceLocalPropertyKey, value); }
        }

        #endregion ... VoiceMailPlaybackDeviceLocal

        #region VoiceMailPlaybackDeviceTrap

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailPlaybackDeviceTrapPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailPlaybackDeviceTrap",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the trap playback-device flag.
        /// </summary>
        public static readonly DependencyProperty VoiceMailPlaybackDeviceTrapProperty = VoiceMailPlaybackDeviceTrapPropertyKey.DependencyProperty;
        /// <summary>
        /// Shown in ToString, but the Update overloads here do not assign it. Its value comes from
        /// the internal setter or key.
        /// </summary>
        public bool VoiceMailPlaybackDeviceTrap
        {
            get { return (bool)GetValue(VoiceMailPlaybackDeviceTrapProperty); }
            internal set { SetValue(VoiceMailPlaybackDeviceTrapPropertyKey, value); }
        }

        #endregion ... VoiceMailPlaybackDeviceTrap

        #region VoiceMailPlaybackDeviceReverseTrap

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey VoiceMailPlaybackDeviceReverseTrapPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "VoiceMailPlaybackDeviceReverseTrap",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the reverse-trap playback-device flag.
        /// </summary>
        public static readonly DependencyProperty VoiceMailPlaybackDeviceReverseTrapProperty = VoiceMailPlaybackDeviceReverseTrapPropertyKey.DependencyProperty;
        /// <summary>
        /// Shown in ToString next to the trap flag. Like that flag, it is not assigned by the
        /// Update overloads in this class.
        /// </summary>
        public bool VoiceMailPlaybackDeviceReverseTrap
        {
            get { return (bool)GetValue(VoiceMailPlaybackDeviceReverseTrapProperty); }
            internal set { SetValue(VoiceMailPlaybackDeviceReverseTrapPropertyKey, value); }
        }

        #endregion ... VoiceMailPlaybackDeviceReverseTrap

        #region SecureMessageAccess

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey SecureMessageAccessPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "SecureMessageAccess",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the VoiceMail secure-access flag. It is distinct from
        /// ChsVoiceMailSecureMessageAccessProperty.
        /// </summary>
        public static readonly DependencyProperty SecureMessageAccessProperty = SecureMessageAccessPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the VoiceMail array contains SECURE_MESSAGE_ACCESS. Because the CHS flag of
        /// similar name comes from another array, the two can disagree.
        /// </summary>
        public bool SecureMessageAccess
        {
            get { return (bool)GetValue(SecureMessageAccessProperty); }
            internal set { SetValue(SecureMessageAccessPropertyKey, value); }
        }

        #endregion ... SecureMessageAccess

        #region EncryptedMessageAccess

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey EncryptedMessageAccessPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "EncryptedMessageAccess",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the VoiceMail encrypted-access flag.
        /// </summary>
        public static readonly DependencyProperty EncryptedMessageAccessProperty = EncryptedMessageAccessPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the VoiceMail array contains ENCRYPTED_MESSAGE_ACCESS. It is independent of
        /// ChsVoiceMailEncryptedMessageAccess.
        /// </summary>
        public bool EncryptedMessageAccess
        {
            get { return (bool)GetValue(EncryptedMessageAccessProperty); }
            internal set { SetValue(EncryptedMessageAccessPropertyKey, value); }
        }

        #endregion ... EncryptedMessageAccess

        #region MessagePlayerChangePlaySpeedEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerChangePlaySpeedEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerChangePlaySpeedEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// First flag of the message-player group. Flags in this group are recomputed only by
        /// Update(MessagePlayerCapability[]).
        /// </summary>
        public static readonly DependencyProperty MessagePlayerChangePlaySpeedEnabledProperty = MessagePlayerChangePlaySpeedEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_CHANGE_PLAY_SPEED_ENABLED.
        /// </summary>
        public bool MessagePlayerChangePlaySpeedEnabled
        {
            get { return (bool)GetValue(MessagePlayerChangePlaySpeedEnabledProperty); }
            internal set { SetValue(MessagePlayerChangePlaySpeedEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerChangePlaySpeedEnabled

        #region MessagePlayerChangePlayVolumeEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerChangePlayVolumeEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerChangePlayVolumeEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the volume-change flag.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerChangePlayVolumeEnabledProperty = MessagePlayerChangePlayVolumeEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_CHANGE_PLAY_VOLUME_ENABLED.
        /// </summary>
        public bool MessagePlayerChangePlayVolumeEnabled
        {
            get { return (bool)GetValue(MessagePlayerChangePlayVolumeEnabledProperty); }
            internal set { SetValue(MessagePlayerChangePlayVolumeEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerChangePlayVolumeEnabled

        #region MessagePlayerPauseEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerPauseEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerPauseEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the pause flag.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerPauseEnabledProperty = MessagePlayerPauseEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_PAUSE_ENABLED. It is computed
        /// separately from MessagePlayerPlayEnabled and MessagePlayerStopEnabled.
        /// </summary>
        public bool MessagePlayerPauseEnabled
        {
            get { return (bool)GetValue(MessagePlayerPauseEnabledProperty); }
            internal set { SetValue(MessagePlayerPauseEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerPauseEnabled

        #region MessagePlayerPlayEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerPlayEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerPlayEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the play flag.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerPlayEnabledProperty = MessagePlayerPlayEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_PLAY_ENABLED.
        /// </summary>
        public bool MessagePlayerPlayEnabled
        {
            get { return (bool)GetValue(MessagePlayerPlayEnabledProperty); }
            internal set { SetValue(MessagePlayerPlayEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerPlayEnabled

        #region MessagePlayerRepositionEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerRepositionEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerRepositionEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the reposition flag.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerRepositionEnabledProperty = MessagePlayerRepositionEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_REPOSITION_ENABLED.
        /// </summary>
        public bool MessagePlayerRepositionEnabled
        {
            get { return (bool)GetValue(MessagePlayerRepositionEnabledProperty); }
            internal set { SetValue(MessagePlayerRepositionEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerRepositionEnabled

        #region MessagePlayerSkipBwdPartEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerSkipBwdPartEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerSkipBwdPartEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifier for skipping backward by part. It sits beside the time-based skip flag that
        /// follows.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerSkipBwdPartEnabledProperty = MessagePlayerSkipBwdPartEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_SKIP_BWD_PART_ENABLED.
        /// </summary>
        public bool MessagePlayerSkipBwdPartEnabled
        {
            get { return (bool)GetValue(MessagePlayerSkipBwdPartEnabledProperty); }
            internal set { SetValue(MessagePlayerSkipBwdPartEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerSkipBwdPartEnabled

        #region MessagePlayerSkipBwdTimeEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerSkipBwdTimeEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerSkipBwdTimeEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for skipping backward by time.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerSkipBwdTimeEnabledProperty = MessagePlayerSkipBwdTimeEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_SKIP_BWD_TIME_ENABLED. It is
        /// independent of the part-based backward skip.
        /// </summary>
        public bool MessagePlayerSkipBwdTimeEnabled
        {
            get { return (bool)GetValue(MessagePlayerSkipBwdTimeEnabledProperty); }
            internal set { SetValue(MessagePlayerSkipBwdTimeEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerSkipBwdTimeEnabled

        #region MessagePlayerSkipFwdPartEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerSkipFwdPartEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerSkipFwdPartEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for skipping forward by part.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerSkipFwdPartEnabledProperty = MessagePlayerSkipFwdPartEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_SKIP_FWD_PART_ENABLED.
        /// </summary>
        public bool MessagePlayerSkipFwdPartEnabled
        {
            get { return (bool)GetValue(MessagePlayerSkipFwdPartEnabledProperty); }
            internal set { SetValue(MessagePlayerSkipFwdPartEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerSkipFwdPartEnabled

        #region MessagePlayerSkipFwdTimeEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerSkipFwdTimeEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerSkipFwdTimeEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for skipping forward by time.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerSkipFwdTimeEnabledProperty = MessagePlayerSkipFwdTimeEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_SKIP_FWD_TIME_ENABLED.
        /// </summary>
        public bool MessagePlayerSkipFwdTimeEnabled
        {
            get { return (bool)GetValue(MessagePlayerSkipFwdTimeEnabledProperty); }
            internal set { SetValue(MessagePlayerSkipFwdTimeEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerSkipFwdTimeEnabled

        #region MessagePlayerStopEnabled

        // 'read-only internal' dependency property registration
        internal static readonly DependencyPropertyKey MessagePlayerStopEnabledPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "MessagePlayerStopEnabled",
            typeof(bool),
            typeof(CommunicationEventManagerCapabilities),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Identifier for the stop flag, the last of the ten message-player flags.
        /// </summary>
        public static readonly DependencyProperty MessagePlayerStopEnabledProperty = MessagePlayerStopEnabledPropertyKey.DependencyProperty;
        /// <summary>
        /// True when the player array contains MESSAGE_PLAYER_STOP_ENABLED.
        /// </summary>
        public bool MessagePlayerStopEnabled
        {
            get { return (bool)GetValue(MessagePlayerStopEnabledProperty); }
            // Internal setter, written by the player Update overload.
            internal set { SetValue(MessagePlayerStopEnabledPropertyKey, value); }
        }

        #endregion ... MessagePlayerStopEnabled

        #endregion ... VoiceMail Service

        #endregion ... public properties

        #region public methods ...

        /// <summary>
        /// update the CHS capabilities
        /// </summary>
        /// <param name="adaptorCapabilities">CHS capability array</param>
        internal void Update(CommunicationHistoryCapability[] adaptorCapabilities)
        {
            // A null array is treated like an empty one instead of making Contains throw. The
            // result is that every flag in this group is cleared to false.
            if (adaptorCapabilities == null)
            {
                // Reassigning the parameter to an empty array keeps the assignments below uniform.
                // The caller's variable is not affected.
                adaptorCapabilities = new CommunicationHistoryCapability[] { };
            }
            // Each assignment is a linear Enumerable.Contains over the array using the enum's
            // default equality, so order and duplicates do not matter. For example,
            // [HorizonCapabilityVoicemailEvents, HorizonCapabilityCompliantVoicemailRead] sets
            // ChsVoiceMailEventsAvailable and ChsVoiceMailRead to true and the other thirteen CHS
            // flags to false.
            ChsVoiceMailDeleteAll = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailDelete);
            ChsVoiceMailDeleteExpungeMessage = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailDeleteMessage);
            ChsVoiceMailDeleteSelectedList = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailDeleteSelected);
            // The trash flag is tied to HorizonCapabilityCompliantReceivedmessagedelete, not to
            // one of the Voicemail-named values used by the neighbouring flags.
            ChsVoiceMailDeleteSendToTrash = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantReceivedmessagedelete);
            ChsVoiceMailEncryptedMessageAccess = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityEncryptedMessage);
            // This flag and the next have private setters, so within this class this overload is
            // their only writer.
            ChsVoiceMailEventsAvailable = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityVoicemailEvents);
            ChsConversationEventsAvailable = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityConversationsEvents);
            // Expunge and delete flags are set from different enum values. A service may report
            // the ability to delete without the ability to expunge.
            ChsVoiceMailExpungeAll = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailExpungeAll);
            ChsVoiceMailExpungeSelectedList = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailExpungeSelected);
            ChsVoiceMailMarkRead = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailSetread);
            ChsVoiceMailMarkUnread = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailSetunread);
            ChsVoiceMailRead = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailRead);
            // This flag reflects the CHS array only. SecureMessageAccess, set by the VoiceMail
            // overload, is separate.
            ChsVoiceMailSecureMessageAccess = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilitySecureMessage);
            ChsVoiceMailUndeleteAll = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailUndeleteAll);
            ChsVoiceMailUndeleteSelectedList = adaptorCapabilities.Contains(CommunicationHistoryCapability.HorizonCapabilityCompliantVoicemailUndeleteSelected);
            // Formats the whole object through ToString. The debug line therefore also shows the
            // VoiceMail group with whatever values it last received.
            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// update the voicemail capabilities
        /// </summary>
        /// <param name="adaptorCapabilities">voicemail capability array</param>
        internal void Update(VoiceMailCapability[] adaptorCapabilities)
        {
            // Same null handling as the CHS overload. A null array clears the five flags this
            // overload computes.
            if (adaptorCapabilities == null)
            {
                // The empty replacement makes every Contains call below return false.
                adaptorCapabilities = new VoiceMailCapability[] { };
            }
            // For example, [VOICEMAIL_LIST, VOICEMAIL_PLAYBACK] sets VoiceMailList and
            // VoiceMailPlayback to true and the other three assigned flags to false.
            // VoiceMailPlaybackDeviceSelection, Trap and ReverseTrap are not assigned here and
            // keep their current values.
            VoiceMailList = adaptorCapabilities.Contains(VoiceMailCapability.VOICEMAIL_LIST);
            VoiceMailPlayback = adaptorCapabilities.Contains(VoiceMailCapability.VOICEMAIL_PLAYBACK);
            // Only the local playback-device flag is derived from this array.
            VoiceMailPlaybackDeviceLocal = adaptorCapabilities.Contains(VoiceMailCapability.VOICEMAIL_PLAYBACK_DEVICE_LOCAL);
            // Sets the VoiceMail secure flag. It is computed separately from
            // ChsVoiceMailSecureMessageAccess.
            SecureMessageAccess = adaptorCapabilities.Contains(VoiceMailCapability.SECURE_MESSAGE_ACCESS);
            EncryptedMessageAccess = adaptorCapabilities.Contains(VoiceMailCapability.ENCRYPTED_MESSAGE_ACCESS);
            // Logs the full ToString output, including CHS flags that this call did not change.
            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// update the voicemail player capabilities
        /// </summary>
        /// <param name="messagePlayerCapabilities">voicemail player capability array</param>
        internal void Update(MessagePlayerCapability[] messagePlayerCapabilities)
        {
            // Null is treated as an empty array, which turns every player control flag off.
            if (messagePlayerCapabilities == null)
            {
                // With the empty array in place, all ten Contains checks below return false.
                messagePlayerCapabilities = new MessagePlayerCapability[] { };
            }
            // For example, [MESSAGE_PLAYER_PLAY_ENABLED, MESSAGE_PLAYER_STOP_ENABLED] makes
            // MessagePlayerPlayEnabled and MessagePlayerStopEnabled true and the other eight
            // player flags false.
            MessagePlayerChangePlaySpeedEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_CHANGE_PLAY_SPEED_ENABLED);
            MessagePlayerChangePlayVolumeEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_CHANGE_PLAY_VOLUME_ENABLED);
            MessagePlayerPauseEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_PAUSE_ENABLED);
            MessagePlayerPlayEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_PLAY_ENABLED);
            MessagePlayerRepositionEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_REPOSITION_ENABLED);
            // The four skip flags cover two directions (Bwd, Fwd) times two kinds (Part, Time).
            // Each is tested on its own, so any combination can result.
            MessagePlayerSkipBwdPartEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_SKIP_BWD_PART_ENABLED);
            MessagePlayerSkipBwdTimeEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_SKIP_BWD_TIME_ENABLED);
            MessagePlayerSkipFwdPartEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_SKIP_FWD_PART_ENABLED);
            MessagePlayerSkipFwdTimeEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_SKIP_FWD_TIME_ENABLED);
            // Unlike the other two overloads, this one writes nothing to the log. The player flags
            // are not part of the ToString text either.
            MessagePlayerStopEnabled = messagePlayerCapabilities.Contains(MessagePlayerCapability.MESSAGE_PLAYER_STOP_ENABLED);
        }

        /// <summary>
        /// service capabilities, one per line
        /// </summary>
        /// <returns>one capability per line</returns>
        public override string ToString()
        {
            // Create a builder with the format
            StringBuilder strBldr = new StringBuilder();
            // The header line separates this dump from surrounding log text when the result is
            // passed to the debug log.
            strBldr.AppendLine("-- Communication Event Manager Capabilities --");
            // Concatenating a bool yields "True" or "False". Labels are padded to 34 characters,
            // the length of ChsVoiceMailEncryptedMessageAccess, so the colons line up.
            strBldr.AppendLine("ChsVoiceMailDeleteAll             : " + ChsVoiceMailDeleteAll);
            strBldr.AppendLine("ChsVoiceMailDeleteExpungeMessage  : " + ChsVoiceMailDeleteExpungeMessage);
            strBldr.AppendLine("ChsVoiceMailDeleteSelectedList    : " + ChsVoiceMailDeleteSelectedList);
            strBldr.AppendLine("ChsVoiceMailDeleteSendToTrash     : " + ChsVoiceMailDeleteSendToTrash);
            // The longest label, which needs no padding and sets the column width for the others.
            strBldr.AppendLine("ChsVoiceMailEncryptedMessageAccess: " + ChsVoiceMailEncryptedMessageAccess);
            strBldr.AppendLine("ChsVoiceMailEventsAvailable       : " + ChsVoiceMailEventsAvailable);
            // Reads each value through the CLR getter. This call therefore shares the
            // DependencyObject's thread affinity, like the rest of the class.
            strBldr.AppendLine("ChsConversationEventsAvailable    : " + ChsConversationEventsAvailable);
            strBldr.AppendLine("ChsVoiceMailExpungeAll            : " + ChsVoiceMailExpungeAll);
            strBldr.AppendLine("ChsVoiceMailExpungeSelectedList   : " + ChsVoiceMailExpungeSelectedList);
            strBldr.AppendLine("ChsVoiceMailMarkRead              : " + ChsVoiceMailMarkRead);
            strBldr.AppendLine("ChsVoiceMailMarkUnread            : " + ChsVoiceMailMarkUnread);
            strBldr.AppendLine("ChsVoiceMailRead                  : " + ChsVoiceMailRead);
            strBldr.AppendLine("ChsVoiceMailSecureMessageAccess   : " + ChsVoiceMailSecureMessageAccess);
            strBldr.AppendLine("ChsVoiceMailUndeleteAll           : " + ChsVoiceMailUndeleteAll);
            strBldr.AppendLine("ChsVoiceMailUndeleteSelectedList  : " + ChsVoiceMailUndeleteSelectedList);
            // Second section header; the VoiceMail group starts here.
            strBldr.AppendLine("-- VoiceMail Event Manager Capabilities --");
            strBldr.AppendLine("VoiceMailList                     : " + VoiceMailList);
            strBldr.AppendLine("VoiceMailPlayback                 : " + VoiceMailPlayback);
            // The device-selection, trap and reverse-trap flags are printed along with the five
            // flags that the VoiceMail Update sets.
            strBldr.AppendLine("VoiceMailPlaybackDeviceSelection  : " + VoiceMailPlaybackDeviceSelection);
            strBldr.AppendLine("VoiceMailPlaybackDeviceLocal      : " + VoiceMailPlaybackDeviceLocal);
            strBldr.AppendLine("VoiceMailPlaybackDeviceTrap       : " + VoiceMailPlaybackDeviceTrap);
            strBldr.AppendLine("VoiceMailPlaybackDeviceReverseTrap: " + VoiceMailPlaybackDeviceReverseTrap);
            strBldr.AppendLine("SecureMessageAccess               : " + SecureMessageAccess);
            strBldr.AppendLine("EncryptedMessageAccess            : " + EncryptedMessageAccess);
            // Each AppendLine adds Environment.NewLine, so the returned text ends with a line
            // break after the last flag.
            return strBldr.ToString();
        }

        #endregion ... public methods
    }
}
