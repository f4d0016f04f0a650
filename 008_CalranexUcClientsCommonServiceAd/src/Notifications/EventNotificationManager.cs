/*
 * Turns queued Notification objects into calls on adaptor methods, using a string-keyed table of
 * delegates that is built once, when an instance is created. The constructor stores the shared
 * notification queue and the SyncEvents object, then fills eventDelegates so that each event-type
 * string maps to one method on one adaptor instance. RaiseNotification is a blocking loop. It
 * waits on the SyncEvents handles and, while holding the queue's SyncRoot lock, moves waiting
 * items from the shared queue into a private queue. It then releases the lock and invokes the
 * matching delegate for each item in order. The loop returns only when WaitAny reports index 1.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;

    /// <summary>
    /// This class handles the EventNotifications
    /// </summary>
    internal class EventNotificationManager
    {
        /// <summary>
        /// This is an instance of the logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// EventsQueue reference
        /// </summary>
        private Queue<Notification> eventQueue;

        /// <summary>
        /// Temp events Queue reference
        /// </summary>
        private Queue<Notification> tempQueue;

        /// <summary>
        /// SyncEvents reference
        /// </summary>
        private SyncEvents syncEvents;

        /// <summary>
        /// event delegate reference for handling all events
        /// </summary>
        private Hashtable eventDelegates = new Hashtable();

        #region DelegateDeclarations
        /// <summary>
        /// Each delegate type in this region takes exactly one event-args object and returns void.
        /// Wrapping an adaptor method in one of them fixes the parameter type that DynamicInvoke
        /// checks later. A Notification's Payload therefore has to be an instance of that args
        /// type, or of a type derived from it, for the call to go through.
        /// </summary>
        internal delegate void RaiseOnAudioCapabilitiesUpdated(AudioCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnAudioCurrentInputVolumeChanged(AudioCurrentInputVolumeChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioCurrentOutputVolumeChanged(AudioCurrentOutputVolumeChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioDeadConnectionStateUpdated(AudioDeadConnectionStateUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnAudioDefaultInputVolumeChanged(AudioDefaultInputVolumeChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioDefaultOutputVolumeChanged(AudioDefaultOutputVolumeChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioDevicePluggedIn(AudioDevicePluggedInEventArgs eventArgs);

        internal delegate void RaiseOnAudioDeviceUnplugged(AudioDeviceUnpluggedEventArgs eventArgs);

        /// <summary>
        /// Several delegate types in this region take the same ErrorEventArgs parameter and differ
        /// only in name, so any of them accepts the same payload. Which adaptor receives an error
        /// depends solely on the event-type key it is stored under, such as AUDIO_ERROR or
        /// PHONE_ERROR.
        /// </summary>
        internal delegate void RaiseOnAudioError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnAudioInputDeviceChanged(AudioInputDeviceChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioInputDeviceRemoved(AudioInputDeviceRemovedEventArgs eventArgs);

        internal delegate void RaiseOnAudioOutpuDevicetRemoved(AudioOutputDeviceRemovedEventArgs eventArgs);

        internal delegate void RaiseOnAudioOutputDeviceChanged(AudioOutputDeviceChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioRingerDeviceChanged(AudioRingerDeviceChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioRingerVolumeChanged(AudioRingerVolumeChangedEventArgs eventArgs);

        internal delegate void RaiseOnAudioSnapshot(AudioSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnCalendarIntegrationUpdatedRequest(CalendarIntegrationUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnCallParked(CallParkedEventArgs eventArgs);

        internal delegate void RaiseOnConfigCapabilitiesUpdated(ConfigCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConfigDataCreated(ConfigDataCreatedEventArgs eventArgs);

        internal delegate void RaiseOnConfigDataDeleted(ConfigDataDeletedEventArgs eventArgs);

        internal delegate void RaiseOnConfigDataUpdated(ConfigDataUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConfigError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnConfigSnapShot(ConfigSnapShotEventArgs eventArgs);

        internal delegate void RaiseOnContactCapabilitiesUpdated(ContactCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnContactError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnContactGroupRemoved(ContactGroupRemovedEventArgs eventArgs);

        internal delegate void RaiseOnContactGroupsAdded(ContactGroupsAddedEventArgs eventArgs);

        internal delegate void RaiseOnContactPresenceUpdated(ContactPresenceUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnContactSnapshot(ContactSnapShotEventArgs eventArgs);

        internal delegate void RaiseOnContactUpdated(ContactUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnContactsAddedToGroup(ContactsAddedToGroupEventArgs eventArgs);

        internal delegate void RaiseOnContactsAllowed(ContactsAllowedEventArgs eventArgs);

        internal delegate void RaiseOnContactsBlocked(ContactsBlockedEventArgs eventArgs);

        internal delegate void RaiseOnContactsRemovedFromCache(ContactsRemovedFromCacheEventArgs eventArgs);

        internal delegate void RaiseOnContactsRemovedFromGroup(ContactsRemovedFromGroupEventArgs eventArgs);

        internal delegate void RaiseOnContactsUpdated(ContactsUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConversationCapabilitiesUpdated(ConversationCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConversationConfigUpdated(ConversationConfigUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConversationEnded(ConversationEndedEventArgs eventArgs);

        internal delegate void RaiseOnConversationError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnConversationRemoteMediaOffered(ConversationRemoteMediaOfferedEventArgs eventArgs);

        internal delegate void RaiseOnConversationServiceCapabilitiesUpdated(ConversationServiceCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnConversationSnapshot(ConversationSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnConversationStarted(ConversationStartedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceAdded(DeviceAddedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceCapabilitiesUpdated(DeviceCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnDevicePhoneModeUpdated(DevicePhoneModeUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceRemoved(DeviceRemovedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceSelected(DeviceSelectedEventArgs eventArgs);

        internal delegate void RaiseOnDeviceSnapshot(DeviceSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnDeviceUpdated(DeviceUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnDoNotDistureFeatureStateUpdated(DoNotDisturbStateUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnHistoryCapabilitiesUpdated(CommunicationHistoryCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnHistoryError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnHistoryEventsAdded(CommunicationHistoryEventsAddedEventArgs eventArgs);

        internal delegate void RaiseOnHistoryEventsModified(CommunicationHistoryEventsModifiedEventArgs eventArgs);

        internal delegate void RaiseOnHistoryEventsPurged(CommunicationHistoryEventsPurgedEventArgs eventArgs);

        internal delegate void RaiseOnHistoryIMTranscriptRetrieved(InstantMessageTranscriptsRetrievedEventArgs eventArgs);

        internal delegate void RaiseOnHistorySnapShot(CommunicationHistorySnapShotEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageAdded(InstantMessagesAddedEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageCapabilitiesUpdated(InstantMessageCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageIsTypingIndicator(InstantMessageIsTypingIndicatorEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageOnChatRoomBookmarkRemoved(InstantMessageOnChatRoomBookmarkRemovedEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageOnChatRoomBookmarksAdded(InstantMessageOnChatRoomBookmarksAddedEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageOnDNDEnabled(InstantMessageOnDNDEnabledEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageOnIsCopyPasteEnabled(InstantMessageOnIsCopyPasteEnabledEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageOnMaxMessageSizeUpdated(InstantMessageMaxMessageSizeUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnInstantMessageSnapshot(InstantMessageSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnLineStateRemoved(LineStateRemovedEventArgs eventArgs);

        internal delegate void RaiseOnMuteStateChanged(MuteStateChangedEventArgs eventArgs);

        internal delegate void RaiseOnOtherClientLoginDetectedRequest(PresenceOnOtherClientLoginDetectedEventArgs eventArgs);

        internal delegate void RaiseOnOutOfOfficeUpdatedRequest(PresenceOnOutOfOfficeUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnParticipantChanged(ParticipantChangedEventArgs eventArgs);

        internal delegate void RaiseOnParticipantJoined(ParticipantAddedEventArgs eventArgs);

        internal delegate void RaiseOnParticipantMediaDataUpdated(ParticipantMediaDataEventArgs eventArgs);

        internal delegate void RaiseOnParticipantRemoved(ParticipantRemovedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneAuthorizationCodeExpected(PhoneCallAuthorizationCodeExpectedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneCapabilitiesUpdated(PhoneCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneDefaultLineUpdated(PhoneDefaultLineUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnPhoneLineStateUpdated(PhoneLineStateUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneParticipantUpdated(PhoneParticipantUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPhonePresenceOptionUpdatedRequest(PhonePresenceOptionUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPhoneReset(PhoneResetEventArgs eventArgs);

        internal delegate void RaiseOnPhoneSnapshot(PhoneSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnPresenceCapabilitiesUpdated(PresenceCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPresenceCustomPresenceStateUpdated(CustomPresenceStatesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPresenceDerivedPresenceUpdated(DerivedPresenceUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPresenceError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnPresencePrivacyListUpdated(PresencePrivacyListUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnPresenceSnapshot(PresenceSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnPresenceSubscriptionRequest(PresenceSubscriptionRequestEventArgs eventArgs);

        internal delegate void RaiseOnSystemCapabilitiesUpdated(SystemCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnSystemError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnSystemServerHealthInformation(SystemServerHealthUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnSystemServiceInformationUpdated(SystemServiceInformationUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnSystemSnapshot(SystemSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnVideoAttemptWithHandsetCallsChanged(VideoAttemptWithHandsetCallsChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoCapabilitiesUpdated(VideoCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnVideoDeviceAdded(VideoDeviceAddedEventArgs eventArgs);

        internal delegate void RaiseOnVideoDeviceInUse(VideoDeviceInUseEventArgs eventArgs);

        internal delegate void RaiseOnVideoDeviceRemoved(VideoDeviceRemovedEventArgs eventArgs);

        internal delegate void RaiseOnVideoDeviceSelected(VideoDeviceSelectedEventArgs eventArgs);

        internal delegate void RaiseOnVideoDiableStateChanged(VideoDisableStateChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoDynamicThrottlingEnabledChanged(VideoDynamicThrottlingEnabledEventArgs eventArgs);

        internal delegate void RaiseOnVideoError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnVideoLowBitRateLevelChanged(VideoLowBitRateLevelChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoMuteOnAllNewCallsChanged(VideoMuteOnAllNewCallsChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoMuteOnAllResumedCallsChanged(VideoMuteOnAllResumedCallsChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoMuteOnAudioMuteChanged(VideoMuteOnAudioMuteChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoMuteOnEscalationChanged(VideoMuteOnEscalationChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoPauseStateChanged(VideoPauseStateChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoRenderFullscreenExited(VideoRenderFullscreenExitedEventArgs eventArgs);

        internal delegate void RaiseOnVideoSnapshot(VideoSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnVideoStaticThrottlingEnabledChanged(VideoStaticThrottlingEnabledEventArgs eventArgs);

        internal delegate void RaiseOnVideoThrottleDecodeCapChanged(VideoThrottleDecodeCapChangedEventArgs eventArgs);

        internal delegate void RaiseOnVideoThrottleEncodeCapChanged(VideoThrottleEncodeCapChangedEventArgs eventArgs);

        internal delegate void RaiseOnVoiceMailCapabilitiesUpdated(VoiceMailCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnVoiceMailError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnVoiceMailMessagePlayerEvent(VoiceMailMessagePlayerEventArgs eventArgs);

        internal delegate void RaiseOnVoiceMailSnapshot(VoiceMailSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnVoicemailMessagePlayerVolumeUpdated(VoiceMailMessagePlayerVolumeUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnWebConfCapabilitiesUpdated(WebConfCapabilitiesUpdatedEventArgs eventArgs);

        internal delegate void RaiseOnWebConfError(ErrorEventArgs eventArgs);

        internal delegate void RaiseOnWebConfSnapshot(WebConfSnapshotEventArgs eventArgs);

        internal delegate void RaiseOnWebConferenceCreated(WebConferenceCreatedEventArgs eventArgs);

        /// <summary>
        /// The table stores these as plain Delegate values, so the concrete types declared here are
        /// only consulted when a delegate is invoked. The compiler does not catch a mismatch
        /// between a payload and a delegate's parameter type.
        /// </summary>
        internal delegate void RaiseOnWebConfMeetingAlert(MeetingAlertEventArgs eventArgs);
        #endregion

        /// <summary>
        /// Initializes a new instance of the EventNotificationManager class.
        /// </summary>
        /// <param name="eventQueue">Reference to the notifications queue</param>
        /// <param name="syncEvents">Reference to the syncEvents object</param>
        public EventNotificationManager(Queue<Notification> eventQueue, SyncEvents syncEvents)
        {
            // Only the reference is stored, so RaiseNotification drains the very Queue instance
            // passed in. It locks that queue's SyncRoot before touching it. Because Queue<T> is
            // not thread-safe, any other code that changes the same queue has to take that same
            // lock.
            this.eventQueue = eventQueue;
            // syncEvents supplies the handles RaiseNotification waits on. EventArray is passed to
            // WaitAny, where index 1 ends the loop. NewItemSemaphore is polled with a zero timeout
            // to decide how many items to move in each pass. The object is not read until
            // RaiseNotification runs, so a null passed here only fails at that point, with a
            // NullReferenceException.
            this.syncEvents = syncEvents;
            // tempQueue is created here rather than passed in, so nothing outside this class can
            // reach it, and only RaiseNotification uses it. It holds the items taken from
            // eventQueue in one pass, so that the handlers can run after the lock on eventQueue
            // has been released.
            this.tempQueue = new Queue<Notification>();
            // Runs last, after the fields are set, and builds the whole dispatch table at once. If
            // reading an adaptor's Instance throws, or a key is added twice, the constructor
            // throws and no instance is produced. Nothing in this class changes the table
            // afterwards, so an event type that is not added there is never dispatched.
            this.LoadEventAdaptorMap();
        }

        /// <summary>
        /// Load eventAdaptorMaps with its corresponding 
        /// </summary>
        private void LoadEventAdaptorMap()
        {
            // Each key is compared with Notification.EventType by Hashtable's default string
            // equality, so the text must match exactly, case included. Hashtable.Add throws
            // ArgumentException on a repeated key, so a key that already appears anywhere in this
            // method would make construction fail. Order of the entries has no effect on lookup.
            this.eventDelegates.Add("AUDIO_ERROR", new RaiseOnAudioError(AudioAdaptor.Instance.RaiseOnError));
            // A delegate made from an instance method captures the object that
            // AudioAdaptor.Instance returns at this moment. If Instance later returned a different
            // object, these entries would still call the one captured here.
            this.eventDelegates.Add("AUDIO_SNAPSHOT", new RaiseOnAudioSnapshot(AudioAdaptor.Instance.RaiseOnAudioSnapshot));
            // Key text and handler name need not match. AUDIO_MUTED is routed to
            // RaiseOnMuteStateChanged, and its payload must be a MuteStateChangedEventArgs. This
            // table is the only link between the two names.
            this.eventDelegates.Add("AUDIO_MUTED", new RaiseOnMuteStateChanged(AudioAdaptor.Instance.RaiseOnMuteStateChanged));
            this.eventDelegates.Add("AUDIO_CURRENT_INPUT_VOLUME_CHANGED", new RaiseOnAudioCurrentInputVolumeChanged(AudioAdaptor.Instance.RaiseOnCurrentInputVolumeChanged));
            this.eventDelegates.Add("AUDIO_CURRENT_OUTPUT_VOLUME_CHANGED", new RaiseOnAudioCurrentOutputVolumeChanged(AudioAdaptor.Instance.RaiseOnCurrentOutputVolumeChanged));
            this.eventDelegates.Add("AUDIO_DEFAULT_INPUT_VOLUME_CHANGED", new RaiseOnAudioDefaultInputVolumeChanged(AudioAdaptor.Instance.RaiseOnDefaultInputVolumeChanged));
            this.eventDelegates.Add("AUDIO_DEFAULT_OUTPUT_VOLUME_CHANGED", new RaiseOnAudioDefaultOutputVolumeChanged(AudioAdaptor.Instance.RaiseOnDefaultOutputVolumeChanged));
            this.eventDelegates.Add("AUDIO_RINGER_VOLUME_CHANGED", new RaiseOnAudioRingerVolumeChanged(AudioAdaptor.Instance.RaiseOnRingerVolumeChanged));
            this.eventDelegates.Add("AUDIO_INPUT_DEVICE_CHANGED", new RaiseOnAudioInputDeviceChanged(AudioAdaptor.Instance.RaiseOnInputDeviceChanged));
            this.eventDelegates.Add("AUDIO_OUTPUT_DEVICE_CHANGED", new RaiseOnAudioOutputDeviceChanged(AudioAdaptor.Instance.RaiseOnOutputDeviceChanged));
            this.eventDelegates.Add("AUDIO_RINGER_DEVICE_CHANGED", new RaiseOnAudioRingerDeviceChanged(AudioAdaptor.Instance.RaiseOnRingerDeviceChanged));
            this.eventDelegates.Add("AUDIO_CAPABILITIES_UPDATED", new RaiseOnAudioCapabilitiesUpdated(AudioAdaptor.Instance.RaiseOnAudioCapabilitiesUpdated));
            // The plug-in and unplug keys reach different audio handlers from the input and output
            // removal keys below. Each expects its own args type, such as
            // AudioDevicePluggedInEventArgs for AUDIO_DEVICE_PLUGGED_IN.
            this.eventDelegates.Add("AUDIO_DEVICE_PLUGGED_IN", new RaiseOnAudioDevicePluggedIn(AudioAdaptor.Instance.RaiseOnDevicePluggedIn));
            this.eventDelegates.Add("AUDIO_DEVICE_UN_PLUGGED", new RaiseOnAudioDeviceUnplugged(AudioAdaptor.Instance.RaiseOnDeviceUnplugged));
            this.eventDelegates.Add("ADUIO_INPUT_DEVICE_REMOVED", new RaiseOnAudioInputDeviceRemoved(AudioAdaptor.Instance.RaiseOnInputDeviceRemoved));
            this.eventDelegates.Add("ADUIO_OUTPUT_DEVICE_REMOVED", new RaiseOnAudioOutpuDevicetRemoved(AudioAdaptor.Instance.RaiseOnOutputDeviceRemoved));
            this.eventDelegates.Add("AUDIO_DEAD_CONNECTION_STATE_UPDATED", new RaiseOnAudioDeadConnectionStateUpdated(AudioAdaptor.Instance.RaiseOnDeadConnectionStateUpdated));
            // History events go to CommunicationHistoryAdaptor. HISTORY_ERROR takes the shared
            // ErrorEventArgs shape. The other history keys each expect their own args type, for
            // example CommunicationHistoryEventsAddedEventArgs for HISTORY_EVENT_ADDED.
            this.eventDelegates.Add("HISTORY_ERROR", new RaiseOnHistoryError(CommunicationHistoryAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("HISTORY_EVENT_ADDED", new RaiseOnHistoryEventsAdded(CommunicationHistoryAdaptor.Instance.RaiseOnEventsAdded));
            this.eventDelegates.Add("HISTORY_EVENT_MODIFIED", new RaiseOnHistoryEventsModified(CommunicationHistoryAdaptor.Instance.RaiseOnEventsModified));
            this.eventDelegates.Add("HISTORY_EVENT_PURGED", new RaiseOnHistoryEventsPurged(CommunicationHistoryAdaptor.Instance.RaiseOnEventsPurged));
            this.eventDelegates.Add("HISTORY_CAPABILITIES_UPDATED", new RaiseOnHistoryCapabilitiesUpdated(CommunicationHistoryAdaptor.Instance.RaiseOnCapabilitiesUpdated));
            this.eventDelegates.Add("HISTORY_SNAP_SHOT", new RaiseOnHistorySnapShot(CommunicationHistoryAdaptor.Instance.RaiseOnCommunicationHistorySnapShot));
            // The instant-message transcript event goes to the history adaptor, not to
            // InstantMessageAdaptor, and expects an InstantMessageTranscriptsRetrievedEventArgs
            // payload.
            this.eventDelegates.Add("HISTORY_IM_TRNSCRIPTS_RETRIEVED", new RaiseOnHistoryIMTranscriptRetrieved(CommunicationHistoryAdaptor.Instance.RaiseOnIMTranscriptRetrived));
            // Config entries bind to ConfigAdaptor. An ErrorEventArgs payload sent as CONFIG_ERROR
            // reaches the config adaptor, while the same payload sent under another area's error
            // key reaches that area's adaptor instead.
            this.eventDelegates.Add("CONFIG_DATA_CREATED", new RaiseOnConfigDataCreated(ConfigAdaptor.Instance.RaiseOnConfigDataCreated));
            this.eventDelegates.Add("CONFIG_DATA_DELETED", new RaiseOnConfigDataDeleted(ConfigAdaptor.Instance.RaiseOnConfigDataDeleted));
            this.eventDelegates.Add("CONFIG_DATA_UPDATED", new RaiseOnConfigDataUpdated(ConfigAdaptor.Instance.RaiseOnConfigDataUpdated));
            this.eventDelegates.Add("CONFIG_SNAP_SHOT", new RaiseOnConfigSnapShot(ConfigAdaptor.Instance.RaiseOnConfigSnapShot));
            this.eventDelegates.Add("CONFIG_ERROR", new RaiseOnConfigError(ConfigAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("CONFIG_CAPABILITIES_UPDATED", new RaiseOnConfigCapabilitiesUpdated(ConfigAdaptor.Instance.RaiseOnConfigCapabilitiesUpdated));
            // Contact keys use two prefixes: CONTACT_ for most entries and CONTACTS_ for the
            // cache, block and allow entries. Because matching is exact, each event has to be sent
            // with the prefix shown here.
            this.eventDelegates.Add("CONTACT_ERROR", new RaiseOnContactError(ContactAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("CONTACT_UPDATED", new RaiseOnContactUpdated(ContactAdaptor.Instance.RaiseOnContactUpdated));
            this.eventDelegates.Add("CONTACT_CAPABILITIES_UPDATED", new RaiseOnContactCapabilitiesUpdated(ContactAdaptor.Instance.RaiseOnContactCapabilitiesUpdated));
            this.eventDelegates.Add("CONTACT_SNAPSHOT", new RaiseOnContactSnapshot(ContactAdaptor.Instance.RaiseOnContactSnapshot));
            this.eventDelegates.Add("CONTACT_GROUPS_ADDED", new RaiseOnContactGroupsAdded(ContactAdaptor.Instance.RaiseOnGroupsAdded));
            this.eventDelegates.Add("CONTACT_ON_GROUP_REMOVED", new RaiseOnContactGroupRemoved(ContactAdaptor.Instance.RaiseOnGroupRemoved));
            this.eventDelegates.Add("CONTACT_CONTACTS_ADDED_TO_GROUP", new RaiseOnContactsAddedToGroup(ContactAdaptor.Instance.RaiseOnContactsAddedToGroup));
            this.eventDelegates.Add("CONTACT_CONTACTS_UPDATED", new RaiseOnContactsUpdated(ContactAdaptor.Instance.RaiseOnContactsUpdated));
            this.eventDelegates.Add("CONTACT_PRESENCE_UPDATED", new RaiseOnContactPresenceUpdated(ContactAdaptor.Instance.RaiseOnContactPresenceUpdated));
            this.eventDelegates.Add("CONTACT_CONTACTS_REMOVED_FROM_GROUP", new RaiseOnContactsRemovedFromGroup(ContactAdaptor.Instance.RaiseOnContactsRemovedFromGroup));
            this.eventDelegates.Add("CONTACTS_REMOVED_FROM_CACHE", new RaiseOnContactsRemovedFromCache(ContactAdaptor.Instance.RaiseOnContactsRemovedFromCache));
            this.eventDelegates.Add("CONTACTS_BLOCKED", new RaiseOnContactsBlocked(ContactAdaptor.Instance.RaiseOnContactsBlocked));
            this.eventDelegates.Add("CONTACTS_ALLOWED", new RaiseOnContactsAllowed(ContactAdaptor.Instance.RaiseOnContactsAllowed));
            // Participant events are keyed under CONVERSATION_ and handled by ConversationAdaptor.
            // CONVERSATION_PARTICIPANT_JOINED expects a ParticipantAddedEventArgs payload, and
            // CONVERSATION_MEDIA_DATA_UPDATED expects a ParticipantMediaDataEventArgs payload.
            this.eventDelegates.Add("CONVERSATION_ERROR", new RaiseOnConversationError(ConversationAdaptor.Instance.RaiseOnConversationError));
            this.eventDelegates.Add("CONVERSATION_STARTED", new RaiseOnConversationStarted(ConversationAdaptor.Instance.RaiseOnConversationStarted));
            this.eventDelegates.Add("CONVERSATION_ENDED", new RaiseOnConversationEnded(ConversationAdaptor.Instance.RaiseOnConversationEnded));
            this.eventDelegates.Add("CONVERSATION_SNAPSHOT", new RaiseOnConversationSnapshot(ConversationAdaptor.Instance.RaiseOnConversationSnapshot));
            this.eventDelegates.Add("CONVERSATION_PARTICIPANT_JOINED", new RaiseOnParticipantJoined(ConversationAdaptor.Instance.RaiseOnParticipantJoined));
            this.eventDelegates.Add("CONVERSATION_PARTICIPANT_REMOVED", new RaiseOnParticipantRemoved(ConversationAdaptor.Instance.RaiseOnParticipantRemoved));
            this.eventDelegates.Add("CONVERSATION_MEDIA_DATA_UPDATED", new RaiseOnParticipantMediaDataUpdated(ConversationAdaptor.Instance.RaiseOnParticipantMediaDataUpdated));
            this.eventDelegates.Add("CONVERSATION_PARTICIPANT_CHANGED", new RaiseOnParticipantChanged(ConversationAdaptor.Instance.RaiseOnParticipantChanged));
            this.eventDelegates.Add("CONVERSATION_SERVICE_CAPABILITIES_UPDATED", new RaiseOnConversationServiceCapabilitiesUpdated(ConversationAdaptor.Instance.RaiseOnConversationServiceCapabilitiesUpdated));
            this.eventDelegates.Add("CONVERSATION_CAPABILITIES_UPDATED", new RaiseOnConversationCapabilitiesUpdated(ConversationAdaptor.Instance.RaiseOnConversationCapabilitiesUpdated));
            this.eventDelegates.Add("CONVERSATION_REMOTE_MEDIA_OFFERED", new RaiseOnConversationRemoteMediaOffered(ConversationAdaptor.Instance.RaiseOnRemoteMediaOffered));
            this.eventDelegates.Add("CONVERSATION_CONFIG_UPDATED", new RaiseOnConversationConfigUpdated(ConversationAdaptor.Instance.RaiseOnConversationConfigUpdated));
            // Device entries bind to DeviceAdaptor, which is separate from the video adaptor and
            // its own device keys. DEVICE_SELECTED and VIDEO_DEVICE_SELECTED therefore reach
            // different handlers, with different args types.
            this.eventDelegates.Add("DEVICE_UPDATED", new RaiseOnDeviceUpdated(DeviceAdaptor.Instance.RaiseOnDeviceUpdated));
            this.eventDelegates.Add("DEVICE_ERROR", new RaiseOnDeviceError(DeviceAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("DEVICE_REMOVED", new RaiseOnDeviceRemoved(DeviceAdaptor.Instance.RaiseOnDeviceRemoved));
            this.eventDelegates.Add("DEVICE_SNAPSHOT", new RaiseOnDeviceSnapshot(DeviceAdaptor.Instance.RaiseOnDeviceSnapshot));
            this.eventDelegates.Add("DEVICE_SELECTED", new RaiseOnDeviceSelected(DeviceAdaptor.Instance.RaiseOnDeviceSelected));
            this.eventDelegates.Add("DEVICE_CAPABILITIES_UPDATED", new RaiseOnDeviceCapabilitiesUpdated(DeviceAdaptor.Instance.RaiseOnDeviceCapabilitiesUpdated));
            this.eventDelegates.Add("DEVICE_PHONE_MODE_UPDATED", new RaiseOnDevicePhoneModeUpdated(DeviceAdaptor.Instance.RaiseOnPhoneModeUpdated));
            this.eventDelegates.Add("DEVICE_ADDED", new RaiseOnDeviceAdded(DeviceAdaptor.Instance.RaiseOnDeviceAdded));
            // Instant-message entries bind to InstantMessageAdaptor. INSTANT_MESSAGE_SNAP_SHOT
            // goes to RaiseOnIMSnapshotUpdated and expects an InstantMessageSnapshotEventArgs
            // payload.
            this.eventDelegates.Add("INSTANT_MESSAGE_ERROR", new RaiseOnInstantMessageError(InstantMessageAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("INSTANT_MESSAGE_SNAP_SHOT", new RaiseOnInstantMessageSnapshot(InstantMessageAdaptor.Instance.RaiseOnIMSnapshotUpdated));
            this.eventDelegates.Add("INSTANT_MESSAGE_CAPABILITIES_UPDATED", new RaiseOnInstantMessageCapabilitiesUpdated(InstantMessageAdaptor.Instance.RaiseOnIMCapabilitiesUpdated));
            this.eventDelegates.Add("INSTANT_MESSAGE_ADDED", new RaiseOnInstantMessageAdded(InstantMessageAdaptor.Instance.RaiseOnInstantMessagesAdded));
            this.eventDelegates.Add("INSTANT_MESSAGE_IS_TYPING", new RaiseOnInstantMessageIsTypingIndicator(InstantMessageAdaptor.Instance.RaiseOnIsTypingIndicator));
            this.eventDelegates.Add("INSTANT_MESSAGE_CHAT_BOOKMARKS_ADDED", new RaiseOnInstantMessageOnChatRoomBookmarksAdded(InstantMessageAdaptor.Instance.RaiseOnChatRoomBookmarksAdded));
            this.eventDelegates.Add("INSTANT_MESSAGE_CHAT_BOOKMARKS_REMOVED", new RaiseOnInstantMessageOnChatRoomBookmarkRemoved(InstantMessageAdaptor.Instance.RaiseOnChatRoomBookmarkRemoved));
            this.eventDelegates.Add("INSTANT_MESSAGE_MAX_MESSAGE_SIZE_UPDATED", new RaiseOnInstantMessageOnMaxMessageSizeUpdated(InstantMessageAdaptor.Instance.RaiseOnMaxMessageSizeUpdated));
            this.eventDelegates.Add("INSTANT_MESSAGE_IS_COPY_PASTE_ENABLED", new RaiseOnInstantMessageOnIsCopyPasteEnabled(InstantMessageAdaptor.Instance.RaiseIsCopyPasteEnabled));
            this.eventDelegates.Add("INSTANT_MESSAGE_ON_DND_ENABLED", new RaiseOnInstantMessageOnDNDEnabled(InstantMessageAdaptor.Instance.RaiseOnDNDEnabled));
            // Phone entries bind to PhoneAdaptor. PHONE_LINE_STATE_REMOVED expects a
            // LineStateRemovedEventArgs payload, and PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED
            // expects a DoNotDisturbStateUpdatedEventArgs payload.
            this.eventDelegates.Add("PHONE_ERROR", new RaiseOnPhoneError(PhoneAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("PHONE_PARTICIPANT_UPDATED", new RaiseOnPhoneParticipantUpdated(PhoneAdaptor.Instance.RaiseOnPhoneParticipantUpdated));
            this.eventDelegates.Add("PHONE_LINE_STATE_UPDATED", new RaiseOnPhoneLineStateUpdated(PhoneAdaptor.Instance.RaiseOnLineStateUpdated));
            this.eventDelegates.Add("PHONE_SNAPSHOT", new RaiseOnPhoneSnapshot(PhoneAdaptor.Instance.RaiseOnPhoneSnapshot));
            this.eventDelegates.Add("PHONE_LINE_STATE_REMOVED", new RaiseOnLineStateRemoved(PhoneAdaptor.Instance.RaiseOnLineStateRemoved));
            this.eventDelegates.Add("PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED", new RaiseOnDoNotDistureFeatureStateUpdated(PhoneAdaptor.Instance.RaiseOnDoNotDisturbFeatureStateUpdated));
            this.eventDelegates.Add("PHONE_DEFAULT_LINE_UPDATED", new RaiseOnPhoneDefaultLineUpdated(PhoneAdaptor.Instance.RaiseOnDefaultLineUpdated));

            this.eventDelegates.Add("PHONE_RESET", new RaiseOnPhoneReset(PhoneAdaptor.Instance.RaiseOnPhoneReset));
            // PHONE_CALL_PARKED is handled by PhoneAdaptor with a CallParkedEventArgs payload, and
            // PHONE_AUTHORIZATION_CODE_EXPECTED is routed to
            // RaiseOnPhoneCallAuthorizationCodeExpected.
            this.eventDelegates.Add("PHONE_CALL_PARKED", new RaiseOnCallParked(PhoneAdaptor.Instance.RaiseOnCallParked));
            this.eventDelegates.Add("PHONE_CAPABILITIES_UPDATED", new RaiseOnPhoneCapabilitiesUpdated(PhoneAdaptor.Instance.RaiseOnPhoneCapabilitiesUpdated));
            this.eventDelegates.Add("PHONE_AUTHORIZATION_CODE_EXPECTED", new RaiseOnPhoneAuthorizationCodeExpected(PhoneAdaptor.Instance.RaiseOnPhoneCallAuthorizationCodeExpected));
            // Presence entries bind to PresenceAdaptor. Several of these keys end in _REQUEST, and
            // their handler names keep that suffix, as with RaiseOnSubscriptionRequest for
            // PRESENCE_SUBSCRIPTION_REQUEST.
            this.eventDelegates.Add("PRESENCE_ERROR", new RaiseOnPresenceError(PresenceAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("PRESENCE_SNAOP_SHOT", new RaiseOnPresenceSnapshot(PresenceAdaptor.Instance.RaiseOnPresenceSnapshot));
            this.eventDelegates.Add("PRESENCE_CAPABILITIES_UPDATED", new RaiseOnPresenceCapabilitiesUpdated(PresenceAdaptor.Instance.RaiseOnPresenceCapabilitiesUpdated));
            this.eventDelegates.Add("PRESENCE_CUSTOM_PRESENCE_STATE_UPDATED", new RaiseOnPresenceCustomPresenceStateUpdated(PresenceAdaptor.Instance.RaiseOnCustomPresenceStateUpdated));
            this.eventDelegates.Add("PRESENCE_DIRIVED_PRESENCE_UPDATED", new RaiseOnPresenceDerivedPresenceUpdated(PresenceAdaptor.Instance.RaiseOnDerivedPresenceUpdated));
            this.eventDelegates.Add("PRESENCE_PRIVACY_LIST_UPDATED", new RaiseOnPresencePrivacyListUpdated(PresenceAdaptor.Instance.RaiseOnPresencePrivacyListUpdated));
            this.eventDelegates.Add("PRESENCE_SUBSCRIPTION_REQUEST", new RaiseOnPresenceSubscriptionRequest(PresenceAdaptor.Instance.RaiseOnSubscriptionRequest));
            this.eventDelegates.Add("PRESENCE_CALENDAR_INTEGRATION_UPDATED_REQUEST", new RaiseOnCalendarIntegrationUpdatedRequest(PresenceAdaptor.Instance.RaiseOnCalendarIntegrationUpdatedRequest));
            // This key goes to RaiseOnPhonePresenceOptionUpdatedRequest on PresenceAdaptor, not to
            // PhoneAdaptor, and needs a PhonePresenceOptionUpdatedEventArgs payload.
            this.eventDelegates.Add("PRESENCE_PHONE_STATUS_INTEGRATION_UPDATED_REQUEST", new RaiseOnPhonePresenceOptionUpdatedRequest(PresenceAdaptor.Instance.RaiseOnPhonePresenceOptionUpdatedRequest));
            this.eventDelegates.Add("PRESENCE_OUT_OF_OFFICE_UPDATED_REQUEST", new RaiseOnOutOfOfficeUpdatedRequest(PresenceAdaptor.Instance.RaiseOnOutOfOfficeUpdatedRequest));
            this.eventDelegates.Add("PRESENCE_OTHER_CLIENT_LOGIN_DETECTED", new RaiseOnOtherClientLoginDetectedRequest(PresenceAdaptor.Instance.RaiseOnOtherClientLoginDetectedRequest));
            // System entries bind to SystemAdaptor. SYSTEM_SERVER_HEALTH_INFORMATION is routed to
            // RaiseOnServerHealthUpdated and needs a SystemServerHealthUpdatedEventArgs payload.
            this.eventDelegates.Add("SYSTEM_ERROR", new RaiseOnSystemError(SystemAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("SYSTEM_CAPABILITIES_UPDATED", new RaiseOnSystemCapabilitiesUpdated(SystemAdaptor.Instance.RaiseOnCapabilitiesUpdated));
            this.eventDelegates.Add("SYSTEM_SNAP_SHOT", new RaiseOnSystemSnapshot(SystemAdaptor.Instance.RaiseOnSystemSnapshot));
            this.eventDelegates.Add("SYSTEM_SERVER_HEALTH_INFORMATION", new RaiseOnSystemServerHealthInformation(SystemAdaptor.Instance.RaiseOnServerHealthUpdated));
            this.eventDelegates.Add("SYSTEM_SERVICE_INFORMATION_UPDATED", new RaiseOnSystemServiceInformationUpdated(SystemAdaptor.Instance.RaiseOnServiceInformationUpdated));
            // Video entries bind to VideoAdaptor and make up the largest group. Each video key
            // expects its own args type, apart from VIDEO_ERROR, which takes ErrorEventArgs.
            this.eventDelegates.Add("VIDEO_ERROR", new RaiseOnVideoError(VideoAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("VIDEO_SNAP_SHOT", new RaiseOnVideoSnapshot(VideoAdaptor.Instance.RaiseOnVideoSnapshot));
            this.eventDelegates.Add("VIDEO_CAPABILITIES_UPDATED", new RaiseOnVideoCapabilitiesUpdated(VideoAdaptor.Instance.RaiseOnVideoCapabilitiesUpdated));
            this.eventDelegates.Add("VIDEO_DISABLE_STATE_CHANGED", new RaiseOnVideoDiableStateChanged(VideoAdaptor.Instance.RaiseOnVideoDisableStateChanged));
            this.eventDelegates.Add("VIDEO_MUTE_VIDEO_ON_AUDIO_MUTE_CHANGED", new RaiseOnVideoMuteOnAudioMuteChanged(VideoAdaptor.Instance.RaiseOnMuteVideoOnAudioMuteChanged));
            // VIDEO_MUTE_VIDEO_ON_HP_CALL is routed to RaiseOnMuteVideoOnEscalationChanged, with a
            // VideoMuteOnEscalationChangedEventArgs payload. The key is matched exactly as it
            // stands.
            this.eventDelegates.Add("VIDEO_MUTE_VIDEO_ON_HP_CALL", new RaiseOnVideoMuteOnEscalationChanged(VideoAdaptor.Instance.RaiseOnMuteVideoOnEscalationChanged));
            this.eventDelegates.Add("VIDEO_PAUSE_VIDEO_STATE_CHANGED", new RaiseOnVideoPauseStateChanged(VideoAdaptor.Instance.RaiseOnPauseVideoStateChanged));
            this.eventDelegates.Add("VIDEO_DEVICE_SELECTED", new RaiseOnVideoDeviceSelected(VideoAdaptor.Instance.RaiseOnVideoDeviceSelected));
            this.eventDelegates.Add("VIDEO_DEVICE_ADDED", new RaiseOnVideoDeviceAdded(VideoAdaptor.Instance.RaiseOnVideoDeviceAdded));
            this.eventDelegates.Add("VIDEO_DEVICE_REMOVED", new RaiseOnVideoDeviceRemoved(VideoAdaptor.Instance.RaiseOnVideoDeviceRemoved));
            this.eventDelegates.Add("VIDEO_ATTEMPT_WITH_HANDSET_CALLS_CHANGED", new RaiseOnVideoAttemptWithHandsetCallsChanged(VideoAdaptor.Instance.RaiseOnAttemptWithHandsetCallsChanged));
            this.eventDelegates.Add("VIDEO_RENDER_FULLSCREEN_EXITED", new RaiseOnVideoRenderFullscreenExited(VideoAdaptor.Instance.RaiseOnRenderFullsscreenExited));
            this.eventDelegates.Add("VIDEO_MUTE_ON_ALL_NEW_CALLS_CHANGED", new RaiseOnVideoMuteOnAllNewCallsChanged(VideoAdaptor.Instance.RaiseOnAllNewCallsChanged));
            this.eventDelegates.Add("VIDEO_MUTE_ON_ALL_RESUMED_CALLS_CHANGED", new RaiseOnVideoMuteOnAllResumedCallsChanged(VideoAdaptor.Instance.RaiseOnMuteOnAllResumedCallsChanged));
            // VIDEO_SET_MAX_VIDEO_BIT_RATE maps to RaiseOnLowBitRateLevelChanged, so its payload
            // must be a VideoLowBitRateLevelChangedEventArgs.
            this.eventDelegates.Add("VIDEO_SET_MAX_VIDEO_BIT_RATE", new RaiseOnVideoLowBitRateLevelChanged(VideoAdaptor.Instance.RaiseOnLowBitRateLevelChanged));
            this.eventDelegates.Add("VIDEO_DEVICE_IN_USE", new RaiseOnVideoDeviceInUse(VideoAdaptor.Instance.RaiseOnVideoDeviceInUse));
            this.eventDelegates.Add("VIDEO_STATIC_THROTTLING_ENABLED", new RaiseOnVideoStaticThrottlingEnabledChanged(VideoAdaptor.Instance.RaiseOnStaticThrottlingEnabledChanged));
            this.eventDelegates.Add("VIDEO_DYNAMIC_THROTTLING_ENABLED", new RaiseOnVideoDynamicThrottlingEnabledChanged(VideoAdaptor.Instance.RaiseOnDynamicThrottlingEnabledChanged));
            this.eventDelegates.Add("VIDEO_THROTTLING_ENCODE_CAP_CHANGED", new RaiseOnVideoThrottleEncodeCapChanged(VideoAdaptor.Instance.RaiseOnThrottleEncodeCapChanged));
            this.eventDelegates.Add("VIDEO_THROTTLING_DECODE_CAP_CHANGED", new RaiseOnVideoThrottleDecodeCapChanged(VideoAdaptor.Instance.RaiseOnThrottleDecodeCapChanged));
            // Voicemail entries bind to VoiceMailAdaptor. Player events and player volume updates
            // use separate keys and separate args types.
            this.eventDelegates.Add("VOICEMAIL_ERROR", new RaiseOnVoiceMailError(VoiceMailAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("VOICEMAIL_CAPABILITIES_UPDATED", new RaiseOnVoiceMailCapabilitiesUpdated(VoiceMailAdaptor.Instance.RaiseOnVoiceMailCapabilitiesUpdated));
            this.eventDelegates.Add("VOICEMAIL_MESSAGE_PLAYER_EVENT", new RaiseOnVoiceMailMessagePlayerEvent(VoiceMailAdaptor.Instance.RaiseOnMessagePlayerEvent));
            this.eventDelegates.Add("VOICEMAIL_SNAP_SHOT", new RaiseOnVoiceMailSnapshot(VoiceMailAdaptor.Instance.RaiseOnVoiceMailSnapshot));
            this.eventDelegates.Add("VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED", new RaiseOnVoicemailMessagePlayerVolumeUpdated(VoiceMailAdaptor.Instance.RaiseOnMessagePlayerVolumeUpdated));
            // Web conference entries bind to WebConfAdaptor. WEBCONF_MEETING_ALERT expects a
            // MeetingAlertEventArgs payload.
            this.eventDelegates.Add("WEBCONF_ERROR", new RaiseOnWebConfError(WebConfAdaptor.Instance.RaiseOnError));
            this.eventDelegates.Add("WEBCONF_SNAP_SHOT", new RaiseOnWebConfSnapshot(WebConfAdaptor.Instance.RaiseOnWebConfSnapshot));
            this.eventDelegates.Add("WEBCONF_CAPABILITIES_UPDATED", new RaiseOnWebConfCapabilitiesUpdated(WebConfAdaptor.Instance.RaiseOnWebConfCapabilitiesUpdated));
            this.eventDelegates.Add("WEBCONF_CONF_CREATED", new RaiseOnWebConferenceCreated(WebConfAdaptor.Instance.RaiseOnWebConferenceCreated));
            // After this last entry the table is complete. RaiseNotification only reads it and
            // takes no lock to do so, since nothing in this class writes to the table after
            // construction.
            this.eventDelegates.Add("WEBCONF_MEETING_ALERT", new RaiseOnWebConfMeetingAlert(WebConfAdaptor.Instance.RaiseOnMeetingAlert));
        }

        /// <summary>
        /// This is the central method for relaying events to delegates
        /// </summary>
        internal void RaiseNotification()
        {
            // The calling thread blocks inside WaitAny between passes and stays in this method
            // until index 1 of EventArray is returned.
            if (log.IsDebugEnabled)
            {
                log.Debug("Waiting for an event to raise");
            }

            // if quit event is called then exit thread processing
            while (WaitHandle.WaitAny(this.syncEvents.EventArray) != 1)
            {
                // Reaching this point means WaitAny returned an index other than 1. When several
                // handles are signalled at once, WaitAny returns the lowest index. If index 0 is
                // signalled together with index 1, there is one more pass before the loop ends.
                // Items still in eventQueue when index 1 is returned on its own are not moved or
                // raised.
                if (log.IsDebugEnabled)
                {
                    // This is logged before the lock is taken. A gap in time between this line and
                    // the next debug line shows how long the thread waited for the SyncRoot lock.
                    log.Debug("Waiting to aquire lock to run RaiseNotification");
                }

                // The cast is needed because Queue<T> exposes SyncRoot only through its explicit
                // ICollection implementation. The lock covers only the moves into tempQueue and is
                // released before any handler runs.
                lock (((ICollection)this.eventQueue).SyncRoot)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.DebugFormat("Iterating queued notifications, queue size = {0}", this.eventQueue.Count);
                    }

                    // The body runs once before NewItemSemaphore is tested, so each pass moves at
                    // least one item if eventQueue holds any. After that, each successful
                    // WaitOne(0), which returns at once instead of blocking, allows one more item.
                    // Example: with four items queued and two counts on the semaphore, the pass
                    // moves one item, then two more after two successful waits. The third wait
                    // fails, and one item stays in eventQueue for a later pass.
                    do
                    {
                        // Guards Dequeue, which throws InvalidOperationException on an empty
                        // Queue<T>. When the semaphore holds more counts than there are items, the
                        // while condition keeps consuming the extra counts with nothing to move,
                        // until the count reaches zero.
                        if (this.eventQueue.Count > 0)
                        {
                            Notification notification = this.eventQueue.Dequeue();
                            // Both queues are first-in, first-out, so handlers later see
                            // notifications in the order they entered eventQueue.
                            this.tempQueue.Enqueue(notification);
                        }
                    }
                    while (this.syncEvents.NewItemSemaphore.WaitOne(0));
                }                
                
                if (log.IsDebugEnabled)
                {
                    // This count includes everything moved in this pass. tempQueue is emptied by
                    // the end of each pass.
                    log.DebugFormat("Attempting to process items from the temp queue which contains [{0}] notifications", this.tempQueue.Count);
                }

                // Handlers run outside the lock, one at a time, on this thread, in dequeue order.
                // A slow handler delays every notification behind it. Items added to eventQueue in
                // the meantime wait for a later pass.
                while (this.tempQueue.Count > 0)
                {
                    Notification notification = this.tempQueue.Dequeue();
                    // Hashtable returns null for a missing key rather than throwing, which leads
                    // to the branch below. A null EventType, however, makes the indexer throw
                    // ArgumentNullException; that happens outside the try, so it would leave
                    // RaiseNotification and end the loop. The cast to Delegate succeeds for every
                    // stored value, since each one is a delegate.
                    Delegate raiseEvent = (Delegate)this.eventDelegates[notification.EventType];

                    if (raiseEvent == null)
                    {
                        // The notification has already been taken from tempQueue, so an unknown
                        // event type is logged and dropped, not retried.
                        log.Warn("No handler found for event");
                        continue;
                    }

                    // DynamicInvoke checks Payload against the delegate's single parameter at run
                    // time. A payload of another type throws ArgumentException. An exception
                    // thrown by the handler comes back wrapped in TargetInvocationException.
                    // Either one is logged here, and the remaining notifications in tempQueue
                    // are still sent.
                    try
                    {
                        // Each delegate here returns void, so DynamicInvoke's return value is null
                        // and is not used. The adaptor method runs synchronously before the next
                        // notification is taken.
                        raiseEvent.DynamicInvoke(notification.Payload);
                    }
                    catch (Exception ex)
                    {
                        // The failed notification is not put back in any queue. Once tempQueue is
                        // empty, the outer loop goes back to WaitAny as usual, so one failing
                        // payload costs only that event.
                        log.Error("Failed to raise event", ex);
                    }
                }
            }
        }
    }
}
