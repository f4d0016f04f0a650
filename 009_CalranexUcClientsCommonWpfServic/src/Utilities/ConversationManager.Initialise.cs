/*
 * Initialise connects ConversationManager to seven adaptors on client.host: conversation, device,
 * phone, instant message, audio, video and web conference. It also sets up the manager's two
 * timers. For each adaptor it first builds a typed EventHandler delegate for every event it
 * follows and keeps each one in its own field, then adds those stored delegates to the adaptor's
 * events. Because the fields keep them, a later -= can be given the same instances. It expects
 * client, client.host and every adaptor to be set, and it is meant to run once.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
 using System;
 using System.Timers;
 using System.Windows;

 using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;

 /// <summary>
 /// Manages conversation events. Maintains data in Wpf format through Dependency Properties
 /// </summary>
 public partial class ConversationManager : DependencyObject, IServicesClientUtility
 {
  /// <summary>
  /// Initializes the conversation manager
  /// </summary>
  public void Initialise()
  {
   // Create event handlers for conversation adapator events
   this.ConversationAdaptorConversationStartedEventHandler = new EventHandler<ConversationStartedEventArgs>(this.OnConversationAdaptorConversationStarted);
   // new EventHandler<T>(method) compiles only when the method takes (object, T), so the argument
   // type named in each line must match the handler method's signature. The field that holds the
   // delegate must also match the adaptor event's delegate type for the registration below to
   // compile.
   this.ConversationAdaptorConversationEndedEventHandler = new EventHandler<ConversationEndedEventArgs>(this.OnConversationAdaptorConversationEnded);
   this.ConversationAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnConversationAdaptorError);
   this.ConversationAdaptorConversationSnapshotEventHandler = new EventHandler<ConversationSnapshotEventArgs>(this.OnConversationAdaptorConversationSnapshot);
   this.ConversationAdaptorParticipantChangedEventHandler = new EventHandler<ParticipantChangedEventArgs>(this.OnConversationAdaptorParticipantChanged);
   this.ConversationAdaptorParticipantAddedEventHandler = new EventHandler<ParticipantAddedEventArgs>(this.OnConversationAdaptorParticipantAdded);
   this.ConversationAdaptorParticipantMediaDataUpdatedEventHandler = new EventHandler<ParticipantMediaDataEventArgs>(this.OnConversationAdaptorParticipantMediaDataUpdated);
   this.ConversationAdaptorParticipantRemovedEventHandler = new EventHandler<ParticipantRemovedEventArgs>(this.OnConversationAdaptorParticipantRemoved);
   this.ConversationAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<ConversationServiceCapabilitiesUpdatedEventArgs>(this.OnConversationAdaptorCapabilitiesUpdated);
   // The adaptor raises capabilities changes on two separate events with two argument types:
   // ConversationServiceCapabilitiesUpdatedEventArgs on OnCapabilitiesUpdated and
   // ConversationCapabilitiesUpdatedEventArgs on OnConversationCapabilitiesUpdated. Each one
   // therefore needs its own delegate and handler.
   this.ConversationAdaptorConversationCapabilitiesUpdatedEventHandler = new EventHandler<ConversationCapabilitiesUpdatedEventArgs>(this.OnConversationAdaptorConversationCapabilitiesUpdated);
   this.ConversationAdaptorRemoteMediaOfferedEventHandler = new EventHandler<ConversationRemoteMediaOfferedEventArgs>(this.OnConversationAdaptorRemoteMediaOffered);
   this.ConversationAdaptorConversationConfigUpdatedEventHandler = new EventHandler<ConversationConfigUpdatedEventArgs>(this.OnConversationAdaptorConversationConfigUpdated);

   // Register with conversation adaptor events
   this.client.host.ConversationAdaptor.OnConversationStarted += this.ConversationAdaptorConversationStartedEventHandler;
   // Registration uses the stored fields rather than new delegates, so the instance subscribed is
   // the one kept on this object. Creating the delegates first matters: if these lines ran before
   // the assignments above, the fields would still hold their earlier values.
   this.client.host.ConversationAdaptor.OnConversationEnded += this.ConversationAdaptorConversationEndedEventHandler;
   // Each adaptor's OnError gets its own handler method, although every one of them takes
   // ErrorEventArgs. Because each error method is bound to only one adaptor here, the method that
   // runs shows which adaptor reported the error.
   this.client.host.ConversationAdaptor.OnError += this.ConversationAdaptorErrorEventHandler;
   this.client.host.ConversationAdaptor.OnConversationSnapshot += this.ConversationAdaptorConversationSnapshotEventHandler;
   this.client.host.ConversationAdaptor.OnParticipantChanged += this.ConversationAdaptorParticipantChangedEventHandler;
   // The adaptor's OnParticipantJoined event feeds the ParticipantAdded handler field. The names
   // differ, but the shared ParticipantAddedEventArgs type ties the two together.
   this.client.host.ConversationAdaptor.OnParticipantJoined += this.ConversationAdaptorParticipantAddedEventHandler;
   this.client.host.ConversationAdaptor.OnParticipantMediaDataUpdated += this.ConversationAdaptorParticipantMediaDataUpdatedEventHandler;
   this.client.host.ConversationAdaptor.OnParticipantRemoved += this.ConversationAdaptorParticipantRemovedEventHandler;
   this.client.host.ConversationAdaptor.OnCapabilitiesUpdated += this.ConversationAdaptorCapabilitiesUpdatedEventHandler;
   this.client.host.ConversationAdaptor.OnConversationCapabilitiesUpdated += this.ConversationAdaptorConversationCapabilitiesUpdatedEventHandler;
   this.client.host.ConversationAdaptor.OnRemoteMediaOffered += this.ConversationAdaptorRemoteMediaOfferedEventHandler;
   // If an adaptor property on client.host is null, the += on it throws a NullReferenceException
   // at that point. Subscriptions already made on earlier adaptors stay attached, because nothing
   // in this method undoes them.
   this.client.host.ConversationAdaptor.OnConversationConfigUpdated += this.ConversationAdaptorConversationConfigUpdatedEventHandler;

   // Create event handlers for device adaptor events
   this.DeviceAdaptorDeviceSnapshotEventHandler = new EventHandler<DeviceSnapshotEventArgs>(this.OnDeviceAdaptorDeviceSnapshot);
   // Device handler fields end in Handler rather than EventHandler, but the pattern is unchanged:
   // eight delegates built here, each used by exactly one of the eight registrations below.
   this.DeviceAdaptorDeviceUpdatedHandler = new EventHandler<DeviceUpdatedEventArgs>(this.OnDeviceAdaptorDeviceUpdated);
   this.DeviceAdaptorDeviceAddedHandler = new EventHandler<DeviceAddedEventArgs>(this.OnDeviceAdaptorDeviceAdded);
   this.DeviceAdaptorDeviceSelectedHandler = new EventHandler<DeviceSelectedEventArgs>(this.OnDeviceAdaptorDeviceSelected);
   this.DeviceAdaptorDeviceRemovedHandler = new EventHandler<DeviceRemovedEventArgs>(this.OnDeviceAdaptorDeviceRemoved);
   this.DeviceAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnDeviceAdaptorError);
   this.DeviceAdaptorCapabilitiesUpdatedHandler = new EventHandler<DeviceCapabilitiesUpdatedEventArgs>(this.OnDeviceAdaptorCapabilitiesUpdated);
   this.DeviceAdaptorDevicePhoneModeUpdatedHandler = new EventHandler<DevicePhoneModeUpdatedEventArgs>(this.OnDeviceAdaptorDevicePhoneModeUpdated);

   // Register with device adaptor events
   this.client.host.DeviceAdaptor.OnDeviceSnapshot += this.DeviceAdaptorDeviceSnapshotEventHandler;
   // Event invocation lists accept duplicates, so a second call to Initialise would add each
   // delegate again. Every event would then run its handler twice for one notification.
   this.client.host.DeviceAdaptor.OnDeviceUpdated += this.DeviceAdaptorDeviceUpdatedHandler;
   this.client.host.DeviceAdaptor.OnDeviceAdded += this.DeviceAdaptorDeviceAddedHandler;
   this.client.host.DeviceAdaptor.OnDeviceSelected += this.DeviceAdaptorDeviceSelectedHandler;
   this.client.host.DeviceAdaptor.OnDeviceRemoved += this.DeviceAdaptorDeviceRemovedHandler;
   this.client.host.DeviceAdaptor.OnError += this.DeviceAdaptorErrorEventHandler;
   this.client.host.DeviceAdaptor.OnCapabilitiesUpdated += this.DeviceAdaptorCapabilitiesUpdatedHandler;
   this.client.host.DeviceAdaptor.OnPhoneModeUpdated += this.DeviceAdaptorDevicePhoneModeUpdatedHandler;

   // Create event handlers for phone adaptor events
   this.PhoneAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnPhoneAdaptorError);
   // Eleven phone delegates are built here and each is registered once below. They cover line
   // state, participants, do-not-disturb, call parking, reset, capabilities, default line and the
   // authorization-code prompt.
   this.PhoneAdaptorLineStateUpdatedEventHandler = new EventHandler<PhoneLineStateUpdatedEventArgs>(this.OnPhoneAdaptorLineStateUpdated);
   this.PhoneAdaptorPhoneSnapshotEventHandler = new EventHandler<PhoneSnapshotEventArgs>(this.OnPhoneAdaptorPhoneSnapshot);
   this.PhoneAdaptorPhoneParticipantUpdatedEventHandler = new EventHandler<PhoneParticipantUpdatedEventArgs>(this.OnPhoneAdaptorPhoneParticipantUpdated);
   this.PhoneAdaptorLineStateRemovedHandler = new EventHandler<LineStateRemovedEventArgs>(this.OnPhoneAdaptorLineStateRemoved);
   this.PhoneAdaptorDoNotDisturbFeatureStateUpdatedHandler = new EventHandler<DoNotDisturbStateUpdatedEventArgs>(this.OnPhoneAdaptorDoNotDisturbFeatureStateUpdated);
   this.PhoneAdaptorCallParkedHandler = new EventHandler<CallParkedEventArgs>(this.OnPhoneAdaptorCallParked);
   this.PhoneAdaptorPhoneResetHandler = new EventHandler<PhoneResetEventArgs>(this.OnPhoneAdaptorPhoneReset);
   this.PhoneAdaptorCapabilitiesUpdatedHandler = new EventHandler<PhoneCapabilitiesUpdatedEventArgs>(this.OnPhoneAdaptorCapabilitiesUpdated);
   this.PhoneAdaptorPhoneDefaultLineUpdatedHandler = new EventHandler<PhoneDefaultLineUpdatedEventArgs>(this.OnPhoneAdaptorPhoneDefaultLineUpdated);
   // The field name and the handler method name differ slightly here
   // (OnPhoneAdaptorCallAuthorizationCodeExpected). Follow the method named in the constructor,
   // not the field, to find the code that runs.
   this.PhoneAdaptorPhoneCallAuthorizationCodeExpectedHandler = new EventHandler<PhoneCallAuthorizationCodeExpectedEventArgs>(this.OnPhoneAdaptorCallAuthorizationCodeExpected);

   // Register with phone adaptor events
   this.client.host.PhoneAdaptor.OnError += this.PhoneAdaptorErrorEventHandler;
   // The order of += lines within an adaptor has no effect on behaviour, since each one targets a
   // different event. Only the create-then-register order between the two blocks matters.
   this.client.host.PhoneAdaptor.OnLineStateUpdated += this.PhoneAdaptorLineStateUpdatedEventHandler;
   this.client.host.PhoneAdaptor.OnPhoneSnapshot += this.PhoneAdaptorPhoneSnapshotEventHandler;
   this.client.host.PhoneAdaptor.OnPhoneParticipantUpdated += this.PhoneAdaptorPhoneParticipantUpdatedEventHandler;
   this.client.host.PhoneAdaptor.OnLineStateRemoved += this.PhoneAdaptorLineStateRemovedHandler;
   this.client.host.PhoneAdaptor.OnDoNotDisturbFeatureStateUpdated += this.PhoneAdaptorDoNotDisturbFeatureStateUpdatedHandler;
   this.client.host.PhoneAdaptor.OnCallParked += this.PhoneAdaptorCallParkedHandler;
   this.client.host.PhoneAdaptor.OnPhoneReset += this.PhoneAdaptorPhoneResetHandler;
   this.client.host.PhoneAdaptor.OnCapabilitiesUpdated += this.PhoneAdaptorCapabilitiesUpdatedHandler;
   this.client.host.PhoneAdaptor.OnDefaultLineUpdated += this.PhoneAdaptorPhoneDefaultLineUpdatedHandler;
   this.client.host.PhoneAdaptor.OnPhoneCallAuthorizationCodeExpected += this.PhoneAdaptorPhoneCallAuthorizationCodeExpectedHandler;

   // Create event handlers for instant message adaptor events
   this.InstantMessageAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnInstantMessageAdaptorError);
   // The message-added field is bound to OnInstantMessageAdaptorMessagesAdded with
   // InstantMessagesAddedEventArgs. The method name, not the field name, is what locates the
   // handler.
   this.InstantMessageAdaptorMessageAddedEventHandler = new EventHandler<InstantMessagesAddedEventArgs>(this.OnInstantMessageAdaptorMessagesAdded);
   this.InstantMessageAdaptorIsTypingEventHandler = new EventHandler<InstantMessageIsTypingIndicatorEventArgs>(this.OnInstantMessageAdaptorIsTyping);
   this.InstantMessageAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<InstantMessageCapabilitiesUpdatedEventArgs>(this.OnInstantMessageAdaptorCapabilitiesUpdated);
   this.InstantMessageAdaptorSnapshotEventHandler = new EventHandler<InstantMessageSnapshotEventArgs>(this.OnInstantMessageAdaptorSnapshot);
   // Several instant message handler methods leave out the Adaptor part of the name
   // (OnInstantMessageMaxMessageSizeUpdated and the three OnInstantMessageOn methods that follow),
   // so searches by field name will not find them.
   this.InstantMessageAdaptorMaxMessageSizeUpdatedEventHandler = new EventHandler<InstantMessageMaxMessageSizeUpdatedEventArgs>(this.OnInstantMessageMaxMessageSizeUpdated);
   this.InstantMessageAdaptorIsCopyPasteEnabledEventHandler = new EventHandler<InstantMessageOnIsCopyPasteEnabledEventArgs>(this.OnInstantMessageOnIsCopyPasteEnabled);
   this.InstantMessageAdaptorIMRecordAvoidanceEnabledEventHandler = new EventHandler<InstantMessageOnIMRecordAvoidanceEnabledEventArgs>(this.OnInstantMessageOnIMRecordAvoidanceEnabled);
   this.InstantMessageAdaptorDNDEnabledEventHandler = new EventHandler<InstantMessageOnDNDEnabledEventArgs>(this.OnInstantMessageOnDNDEnabled);
   this.InstantMessageOnChatRoomBookmarksAddedEventHandler = new EventHandler<InstantMessageOnChatRoomBookmarksAddedEventArgs>(this.OnInstantMessageChatRoomBookmarksAdded);
   this.InstantMessageOnChatRoomBookmarkRemovedEventHandler = new EventHandler<InstantMessageOnChatRoomBookmarkRemovedEventArgs>(this.OnInstantMessageChatRoomBookmarkRemoved);

   // Register with instant message adaptor events
   this.client.host.InstantMessageAdaptor.OnError += this.InstantMessageAdaptorErrorEventHandler;
   this.client.host.InstantMessageAdaptor.OnInstantMessagesAdded += this.InstantMessageAdaptorMessageAddedEventHandler;
   this.client.host.InstantMessageAdaptor.OnIsTypingIndicator += this.InstantMessageAdaptorIsTypingEventHandler;
   this.client.host.InstantMessageAdaptor.OnCapabilitiesUpdated += this.InstantMessageAdaptorCapabilitiesUpdatedEventHandler;
   this.client.host.InstantMessageAdaptor.OnIMSnapshot += this.InstantMessageAdaptorSnapshotEventHandler;
   this.client.host.InstantMessageAdaptor.OnMaxMessageSizeUpdated += this.InstantMessageAdaptorMaxMessageSizeUpdatedEventHandler;
   // IsCopyPasteEnabled and IMRecordAvoidanceEnabled are events on the instant message adaptor
   // even though they lack the On prefix. The += here subscribes to them in the same way as the
   // others.
   this.client.host.InstantMessageAdaptor.IsCopyPasteEnabled += this.InstantMessageAdaptorIsCopyPasteEnabledEventHandler;
   this.client.host.InstantMessageAdaptor.IMRecordAvoidanceEnabled += this.InstantMessageAdaptorIMRecordAvoidanceEnabledEventHandler;
   this.client.host.InstantMessageAdaptor.OnDNDEnabled += this.InstantMessageAdaptorDNDEnabledEventHandler;
   // The two bookmark delegates are registered in the reverse of their creation order. Because
   // they go to different events, this changes nothing.
   this.client.host.InstantMessageAdaptor.OnChatRoomBookmarkRemoved += this.InstantMessageOnChatRoomBookmarkRemovedEventHandler;
   this.client.host.InstantMessageAdaptor.OnChatRoomBookmarksAdded += this.InstantMessageOnChatRoomBookmarksAddedEventHandler;

   // Create event handlers for audio adaptor events
   this.AudioAdaptorAudioSnapshotEventHandler = new EventHandler<AudioSnapshotEventArgs>(this.OnAudioAdaptorAudioSnapshot);
   // Sixteen audio delegates are built. Five cover volumes: current and default for input and
   // output, plus ringer. Three cover the input, output and ringer devices, and the rest cover
   // mute, capabilities, plug-in, unplug and the removal of input and output devices.
   this.AudioAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnAudioAdaptorError);
   this.AudioAdaptorCurrentInputVolumeChangedEventHandler = new EventHandler<AudioCurrentInputVolumeChangedEventArgs>(this.OnAudioAdaptorCurrentInputVolumeChanged);
   this.AudioAdaptorDefaultInputVolumeChangedEventHandler = new EventHandler<AudioDefaultInputVolumeChangedEventArgs>(this.OnAudioAdaptorDefaultInputVolumeChanged);
   this.AudioAdaptorCurrentOutputVolumeChangedEventHandler = new EventHandler<AudioCurrentOutputVolumeChangedEventArgs>(this.OnAudioAdaptorCurrentOutputVolumeChanged);
   this.AudioAdaptorDefaultOutputVolumeChangedEventHandler = new EventHandler<AudioDefaultOutputVolumeChangedEventArgs>(this.OnAudioAdaptorDefaultOutputVolumeChanged);
   this.AudioAdaptorRingerVolumeChangedEventHandler = new EventHandler<AudioRingerVolumeChangedEventArgs>(this.OnAudioAdaptorRingerVolumeChanged);
   this.AudioAdaptorInputDeviceChangedEventHandler = new EventHandler<AudioInputDeviceChangedEventArgs>(this.OnAudioAdaptorInputDeviceChanged);
   this.AudioAdaptorOutputDeviceChangedEventHandler = new EventHandler<AudioOutputDeviceChangedEventArgs>(this.OnAudioAdaptorOutputDeviceChanged);
   this.AudioAdaptorRingerDeviceChangedEventHandler = new EventHandler<AudioRingerDeviceChangedEventArgs>(this.OnAudioAdaptorRingerDeviceChanged);
   this.AudioAdaptorMuteStateChangedEventHandler = new EventHandler<MuteStateChangedEventArgs>(this.OnAudioAdaptorMuteStateChanged);
   this.AudioAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<AudioCapabilitiesUpdatedEventArgs>(this.OnAudioAdaptorCapabilitiesUpdated);
   // Plug-in and unplug notifications arrive on separate events from the input and output
   // device-removal events below. Each has its own argument type and therefore its own delegate.
   this.AudioAdaptorDevicePluggedInEventHandler = new EventHandler<AudioDevicePluggedInEventArgs>(this.OnAudioAdaptorDevicePluggedIn);
   this.AudioAdaptorDeviceUnpluggedEventHandler = new EventHandler<AudioDeviceUnpluggedEventArgs>(this.OnAudioAdaptorDeviceUnplugged);
   this.AudioAdaptorInputDeviceRemovedEventHandler = new EventHandler<AudioInputDeviceRemovedEventArgs>(this.OnAudioAdaptorInputDeviceRemoved);
   this.AudioAdaptorOutputDeviceRemovedEventHandler = new EventHandler<AudioOutputDeviceRemovedEventArgs>(this.OnAudioAdaptorOutputDeviceRemoved);

   // Register with audio adaptor events
   this.client.host.AudioAdaptor.OnAudioSnapshot += this.AudioAdaptorAudioSnapshotEventHandler;
   this.client.host.AudioAdaptor.OnError += this.AudioAdaptorErrorEventHandler;
   this.client.host.AudioAdaptor.OnCurrentInputVolumeChanged += this.AudioAdaptorCurrentInputVolumeChangedEventHandler;
   this.client.host.AudioAdaptor.OnDefaultInputVolumeChanged += this.AudioAdaptorDefaultInputVolumeChangedEventHandler;
   this.client.host.AudioAdaptor.OnCurrentOutputVolumeChanged += this.AudioAdaptorCurrentOutputVolumeChangedEventHandler;
   this.client.host.AudioAdaptor.OnDefaultOutputVolumeChanged += this.AudioAdaptorDefaultOutputVolumeChangedEventHandler;
   // Here the ringer device is registered before the ringer volume, the reverse of the creation
   // order. Each of the sixteen fields is still paired with exactly one audio event.
   this.client.host.AudioAdaptor.OnInputDeviceChanged += this.AudioAdaptorInputDeviceChangedEventHandler;
   this.client.host.AudioAdaptor.OnOutputDeviceChanged += this.AudioAdaptorOutputDeviceChangedEventHandler;
   this.client.host.AudioAdaptor.OnRingerDeviceChanged += this.AudioAdaptorRingerDeviceChangedEventHandler;
   this.client.host.AudioAdaptor.OnRingerVolumeChanged += this.AudioAdaptorRingerVolumeChangedEventHandler;
   this.client.host.AudioAdaptor.OnMuteStateChanged += this.AudioAdaptorMuteStateChangedEventHandler;
   this.client.host.AudioAdaptor.OnCapabilitiesUpdated += this.AudioAdaptorCapabilitiesUpdatedEventHandler;
   this.client.host.AudioAdaptor.OnDevicePluggedIn += this.AudioAdaptorDevicePluggedInEventHandler;
   this.client.host.AudioAdaptor.OnDeviceUnplugged += this.AudioAdaptorDeviceUnpluggedEventHandler;
   this.client.host.AudioAdaptor.OnInputDeviceRemoved += this.AudioAdaptorInputDeviceRemovedEventHandler;
   this.client.host.AudioAdaptor.OnOutputDeviceRemoved += this.AudioAdaptorOutputDeviceRemovedEventHandler;

   // Create event handlers for video adaptor events
   this.VideoAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<VideoCapabilitiesUpdatedEventArgs>(this.OnVideoAdaptorCapabilitiesUpdated);
   // Twenty video delegates are built here. Several handler methods do not follow the field
   // naming, for example OnVideoDeviceRemovedAdaptor, OnVideoDeviceSelectedAdaptor and
   // OnLowBitRateLevelChanged, so the method in the constructor is the reliable guide.
   this.VideoAdaptorDeviceAddedEventHandler = new EventHandler<VideoDeviceAddedEventArgs>(this.OnVideoAdaptorDeviceAdded);
   this.VideoAdaptorDeviceRemovedEventHandler = new EventHandler<VideoDeviceRemovedEventArgs>(this.OnVideoDeviceRemovedAdaptor);
   this.VideoAdaptorDeviceSelectedEventHandler = new EventHandler<VideoDeviceSelectedEventArgs>(this.OnVideoDeviceSelectedAdaptor);
   this.VideoAdaptorDisableStateChangedEventHandler = new EventHandler<VideoDisableStateChangedEventArgs>(this.OnVideoAdaptorDisableStateChanged);
   this.VideoAdaptorMuteOnAudioMuteChangedEventHandler = new EventHandler<VideoMuteOnAudioMuteChangedEventArgs>(this.OnVideoMuteOnAudioMuteChanged);
   this.VideoAdaptorAttemptWithHandsetCallsChangedEventHandler = new EventHandler<VideoAttemptWithHandsetCallsChangedEventArgs>(this.OnVideoAttemptWithHandsetCallsChanged);
   this.VideoAdaptorMuteVideoOnAllNewCallsChangedEventHandler = new EventHandler<VideoMuteOnAllNewCallsChangedEventArgs>(this.OnVideoMuteOnAllNewCallsChanged);
   this.VideoAdaptorMuteVideoOnAllResumedCallsChangedEventHandler = new EventHandler<VideoMuteOnAllResumedCallsChangedEventArgs>(this.OnVideoMuteOnAllResumedCallsChanged);
   this.VideoAdaptorMuteVideoOnEscalationChangedEventHandler = new EventHandler<VideoMuteOnEscalationChangedEventArgs>(this.OnVideoMuteOnEscalationChanged);
   this.VideoAdaptorRenderFullscreenExitedEventHandler = new EventHandler<VideoRenderFullscreenExitedEventArgs>(this.OnVideoRenderFullscreenExited);
   this.VideoAdaptorLowBitRateLevelChangedEventHandler = new EventHandler<VideoLowBitRateLevelChangedEventArgs>(this.OnLowBitRateLevelChanged);
   this.VideoAdaptorPauseStateChangedEventHandler = new EventHandler<VideoPauseStateChangedEventArgs>(this.OnVideoAdaptorPauseStateChanged);
   this.VideoAdaptorOnVideoDeviceInUseEventHandler = new EventHandler<VideoDeviceInUseEventArgs>(this.OnVideoDeviceInUse);
   // Static and dynamic throttling and the encode and decode caps each come on their own event
   // with their own argument type, so they cannot share one delegate.
   this.VideoAdaptorStaticThrottlingEnabledChangedEventHandler = new EventHandler<VideoStaticThrottlingEnabledEventArgs>(this.OnStaticThrottlingEnabledChanged);
   this.VideoAdaptorDynamicThrottlingEnabledChangedEventHandler = new EventHandler<VideoDynamicThrottlingEnabledEventArgs>(this.OnDynamicThrottlingEnabledChanged);
   this.VideoAdaptorThrottleEncodeCapChangedEventHandler = new EventHandler<VideoThrottleEncodeCapChangedEventArgs>(this.OnThrottleEncodeCapChanged);
   this.VideoAdaptorThrottleDecodeCapChangedEventHandler = new EventHandler<VideoThrottleDecodeCapChangedEventArgs>(this.OnThrottleDecodeCapChanged);
   this.VideoAdaptorSnapshotEventHandler = new EventHandler<VideoSnapshotEventArgs>(this.OnVideoAdaptorSnapshot);
   this.VideoAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnVideoAdaptorError);

   // Register with video adaptor events
   this.client.host.VideoAdaptor.OnCapabilitiesUpdated += this.VideoAdaptorCapabilitiesUpdatedEventHandler;
   // Video registrations run in a different order from creation, but each of the twenty fields
   // created above is used exactly once here.
   this.client.host.VideoAdaptor.OnVideoDeviceAdded += this.VideoAdaptorDeviceAddedEventHandler;
   this.client.host.VideoAdaptor.OnVideoDeviceRemoved += this.VideoAdaptorDeviceRemovedEventHandler;
   this.client.host.VideoAdaptor.OnVideoDeviceSelected += this.VideoAdaptorDeviceSelectedEventHandler;
   this.client.host.VideoAdaptor.OnVideoDisableStateChanged += this.VideoAdaptorDisableStateChangedEventHandler;
   this.client.host.VideoAdaptor.OnAttemptWithHandsetCallsChanged += this.VideoAdaptorAttemptWithHandsetCallsChangedEventHandler;
   this.client.host.VideoAdaptor.OnMuteOnAllNewCallsChanged += this.VideoAdaptorMuteVideoOnAllNewCallsChangedEventHandler;
   this.client.host.VideoAdaptor.OnMuteOnAllResumedCallsChanged += this.VideoAdaptorMuteVideoOnAllResumedCallsChangedEventHandler;
   this.client.host.VideoAdaptor.OnMuteVideoOnEscalationChanged += this.VideoAdaptorMuteVideoOnEscalationChangedEventHandler;
   // The MuteOnAudioMute field, created earlier in the list, is attached here to the adaptor's
   // OnMuteVideoOnAudioMuteChanged event. VideoMuteOnAudioMuteChangedEventArgs is the type that
   // links them.
   this.client.host.VideoAdaptor.OnMuteVideoOnAudioMuteChanged += this.VideoAdaptorMuteOnAudioMuteChangedEventHandler;
   // The adaptor event is used under its name as it stands, OnRenderFullsscreenExited, and paired
   // with the RenderFullscreenExited handler field.
   this.client.host.VideoAdaptor.OnRenderFullsscreenExited += this.VideoAdaptorRenderFullscreenExitedEventHandler;
   this.client.host.VideoAdaptor.OnPauseVideoStateChanged += this.VideoAdaptorPauseStateChangedEventHandler;
   this.client.host.VideoAdaptor.OnLowBitRateLevelChanged += this.VideoAdaptorLowBitRateLevelChangedEventHandler;
   this.client.host.VideoAdaptor.OnVideoDeviceInUse += this.VideoAdaptorOnVideoDeviceInUseEventHandler;
   this.client.host.VideoAdaptor.OnVideoSnapshot += this.VideoAdaptorSnapshotEventHandler;
   this.client.host.VideoAdaptor.OnStaticThrottlingEnabledChanged += this.VideoAdaptorStaticThrottlingEnabledChangedEventHandler;
   this.client.host.VideoAdaptor.OnDynamicThrottlingEnabledChanged += this.VideoAdaptorDynamicThrottlingEnabledChangedEventHandler;
   this.client.host.VideoAdaptor.OnThrottleEncodeCapChanged += this.VideoAdaptorThrottleEncodeCapChangedEventHandler;
   this.client.host.VideoAdaptor.OnThrottleDecodeCapChanged += this.VideoAdaptorThrottleDecodeCapChangedEventHandler;
   this.client.host.VideoAdaptor.OnError += this.VideoAdaptorErrorEventHandler;

   // Create event handlers for web conference adaptor events
   this.WebConfAdaptorSnapshotEventHandler = new EventHandler<WebConfSnapshotEventArgs>(this.OnWebConfAdaptorSnapshot);
   // The web conference fields mix the WebConf and WebConference prefixes. The four delegates
   // built here map one to one onto the four registrations below.
   this.WebConfAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<WebConfCapabilitiesUpdatedEventArgs>(this.OnWebConfAdaptorCapabilitiesUpdated);
   this.WebConferenceAdaptorConferenceCreatedEventHandler = new EventHandler<WebConferenceCreatedEventArgs>(this.OnWebConfAdaptorWebConferenceCreated);
   this.WebConferenceAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(this.OnWebConfAdaptorError);

   // Register with web conference adaptor events
   this.client.host.WebConfAdaptor.OnWebConfSnapshot += this.WebConfAdaptorSnapshotEventHandler;
   this.client.host.WebConfAdaptor.OnCapabilitiesUpdated += this.WebConfAdaptorCapabilitiesUpdatedEventHandler;
   this.client.host.WebConfAdaptor.OnWebConferenceCreated += this.WebConferenceAdaptorConferenceCreatedEventHandler;
   this.client.host.WebConfAdaptor.OnError += this.WebConferenceAdaptorErrorEventHandler;

   // Setup conversation timer
   this.conversationTimer.Interval = new TimeSpan(0, 0, 1);
   // Unlike the adaptor handlers, the tick delegate is not kept in a field. Detaching it later
   // would take a new EventHandler to the same method, which removes the same entry because
   // delegates compare equal by target and method.
   this.conversationTimer.Tick += new EventHandler(this.OnConversationTimerTick);

   // Setup device transition timer
   this.deviceTransitionTimer.Elapsed += new ElapsedEventHandler(this.HandleDeviceTransitionTimeout);
   // With Enabled set to false, the transition timer stays stopped after setup, so
   // HandleDeviceTransitionTimeout runs only once other code enables or starts it. This method
   // does not set the timer's Interval.
   this.deviceTransitionTimer.Enabled = false;
  }
 }
}
