/*
 * Holds the state fields, adaptor event-handler fields and public properties of a DependencyObject
 * that exposes device, line, audio and conversation state for WPF binding. Collection properties
 * lazily wrap the mutable backing collections in ReadOnlyObservableCollection instances that are
 * cached in the readOnly* fields, so each read returns the same wrapper. Scalar properties are
 * dependency properties read with GetValue and written with SetValue; some write through a
 * *PropertyKey and several setters are private. GetCurrentlyHostedMeetingsFromAdaptor does the
 * adaptor call inside a Dispatcher.RunWithoutAccess delegate and makes every change to
 * currentlyHostedMeetings, and every error report, inside Dispatcher.RunWithAccess delegates. The
 * client field supplies both the web conference adaptor and the AddError sink.
 */
#region using
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using AudioDevice = Calranex.Uc.Clients.Common.WpfServicesClient.Data.AudioDevice;
using ConversationCapabilities = Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationCapabilities;
using DoNotDisturb = Calranex.Uc.Clients.Common.WpfServicesClient.Data.DoNotDisturb;
using Error = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error;
using ErrorEventArgs = Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ErrorEventArgs;
using Line = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Line;
using MeetingInfo = Calranex.Uc.Clients.Common.WpfServicesClient.Data.MeetingInfo;
using MeetingSummary = Calranex.Uc.Clients.Common.WpfServicesClient.Data.MeetingSummary;
using VideoDevice = Calranex.Uc.Clients.Common.WpfServicesClient.Data.VideoDevice;
#endregion using


namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    // **********************************************************************
    /// <summary>
    /// Manages device, line, and conversation state, usable directly from WPF with data binding.
    /// Should be effectively singleton (though does not fully implement singleton pattern)
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region Private fields

        private const int deviceTransitionTimeout = 60000;
        /// <summary>
        /// Dereferenced without a null check inside GetCurrentlyHostedMeetingsFromAdaptor, both for
        /// client.host.WebConfAdaptor and for AddError. It must therefore be assigned before that
        /// method's background work runs. A NullReferenceException raised there is not an
        /// AdaptorException, so the method's catch block would not handle it.
        /// </summary>
        private ServicesClient client;
        private string prematureSelectedDeskphoneDeviceName;
        private string prematureSelectedSoftphoneDeviceName;
        private string prematureSelectedLineId;
        private bool muted;
        private bool currentOutputVolumeChangeInProgress;
        private int lastClientCurrentOutputVolume;
        private bool latestCurrentOutputVolumeSetByBELVIFEN;
        private bool defaultOutputVolumeChangeInProgress;
        private bool currentInputVolumeChangeInProgress;
        private bool defaultInputVolumeChangeInProgress;
        private bool ringerVolumeChangeInProgress;
        private bool forceVideoDeviceSelection;
        private bool suppressRetainingVideoDeviceSelection;
        private VideoDevice pendingVideoDeviceSelection;
        /// <summary>
        /// All readOnly* collection fields start out null and are filled on the first read of the
        /// matching property. From then on that property returns the cached wrapper, so every
        /// binding sees one instance.
        /// </summary>
        private ReadOnlyObservableCollection<Line> readOnlyLines;
        private ReadOnlyObservableCollection<Device> readOnlyDevices;
        private ReadOnlyObservableCollection<Conversation> readOnlyConversations;
        private ReadOnlyObservableCollection<SubConversation> readOnlySubConversations;
        private ReadOnlyObservableCollection<Conversation> readOnlyLocalVoiceConversations;
        private ReadOnlyObservableCollection<Conversation> readOnlyLocalConversations;
        private ReadOnlyObservableCollection<MeetingInfo> readOnlyCurrentlyHostedMeetings;
        private ReadOnlyObservableCollection<AudioDevice> readOnlyAudioInputDevices;
        private ReadOnlyObservableCollection<AudioDevice> readOnlyAudioOutputDevices;
        private RemoteMediaOfferedDelegate handleRemoteMediaOffer;
        private ReadOnlyObservableCollection<VideoDevice> readOnlyVideoDevices;
        private OnVideoDeviceInUseDelegate handleVideoDeviceInUse;
        private ReadOnlyObservableCollection<ChatRoomBookmark> readOnlyChatRoomBookmarks;
        private ReadOnlyObservableCollection<string> readOnlyUrlsToStartOrJoinMeetings;
        private ReadOnlyObservableCollection<MeetingSummary> readOnlyMeetings;
        /// <summary>
        /// These fallback selectors are delegates that return an AudioDevice. Like any reference
        /// field they are null until assigned, so code that invokes one must check for null first.
        /// </summary>
        private Func<AudioDevice> clientAudioInputFallbackSelection;
        private Func<AudioDevice> clientAudioOutputFallbackSelection;
        private Func<AudioDevice> clientAudioRingerFallbackSelection;

        /// <summary>
        /// Keeping each handler in a field lets the same delegate instance be passed to both += and
        /// -= on an adaptor event. A newly created lambda or method-group delegate would not match
        /// an earlier subscription when removed.
        /// </summary>
        private EventHandler<ConversationStartedEventArgs> ConversationAdaptorConversationStartedEventHandler;
        private EventHandler<ConversationEndedEventArgs> ConversationAdaptorConversationEndedEventHandler;
        private EventHandler<ErrorEventArgs> ConversationAdaptorErrorEventHandler;
        private EventHandler<ConversationSnapshotEventArgs> ConversationAdaptorConversationSnapshotEventHandler;
        private EventHandler<ParticipantChangedEventArgs> ConversationAdaptorParticipantChangedEventHandler;
        private EventHandler<ParticipantAddedEventArgs> ConversationAdaptorParticipantAddedEventHandler;
        private EventHandler<ParticipantMediaDataEventArgs> ConversationAdaptorParticipantMediaDataUpdatedEventHandler;
        private EventHandler<ParticipantRemovedEventArgs> ConversationAdaptorParticipantRemovedEventHandler;
        private EventHandler<ConversationServiceCapabilitiesUpdatedEventArgs> ConversationAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<ConversationCapabilitiesUpdatedEventArgs> ConversationAdaptorConversationCapabilitiesUpdatedEventHandler;
        private EventHandler<ConversationRemoteMediaOfferedEventArgs> ConversationAdaptorRemoteMediaOfferedEventHandler;
        private EventHandler<ConversationConfigUpdatedEventArgs> ConversationAdaptorConversationConfigUpdatedEventHandler;
        private EventHandler<DeviceSnapshotEventArgs> DeviceAdaptorDeviceSnapshotEventHandler;
        private EventHandler<DeviceUpdatedEventArgs> DeviceAdaptorDeviceUpdatedHandler;
        private EventHandler<DeviceAddedEventArgs> DeviceAdaptorDeviceAddedHandler;
        private EventHandler<DeviceSelectedEventArgs> DeviceAdaptorDeviceSelectedHandler;
        private EventHandler<DeviceRemovedEventArgs> DeviceAdaptorDeviceRemovedHandler;
        private EventHandler<ErrorEventArgs> DeviceAdaptorErrorEventHandler;
        private EventHandler<DeviceCapabilitiesUpdatedEventArgs> DeviceAdaptorCapabilitiesUpdatedHandler;
        private EventHandler<DevicePhoneModeUpdatedEventArgs> DeviceAdaptorDevicePhoneModeUpdatedHandler;
        private EventHandler<ErrorEventArgs> PhoneAdaptorErrorEventHandler;
        private EventHandler<PhoneLineStateUpdatedEventArgs> PhoneAdaptorLineStateUpdatedEventHandler;
        private EventHandler<PhoneSnapshotEventArgs> PhoneAdaptorPhoneSnapshotEventHandler;
        private EventHandler<PhoneParticipantUpdatedEventArgs> PhoneAdaptorPhoneParticipantUpdatedEventHandler;
        private EventHandler<LineStateRemovedEventArgs> PhoneAdaptorLineStateRemovedHandler;
        private EventHandler<DoNotDisturbStateUpdatedEventArgs> PhoneAdaptorDoNotDisturbFeatureStateUpdatedHandler;
        private EventHandler<CallParkedEventArgs> PhoneAdaptorCallParkedHandler;
        private EventHandler<PhoneResetEventArgs> PhoneAdaptorPhoneResetHandler;
        private EventHandler<PhoneCapabilitiesUpdatedEventArgs> PhoneAdaptorCapabilitiesUpdatedHandler;
        private EventHandler<PhoneDefaultLineUpdatedEventArgs> PhoneAdaptorPhoneDefaultLineUpdatedHandler;
        private EventHandler<PhoneCallAuthorizationCodeExpectedEventArgs> PhoneAdaptorPhoneCallAuthorizationCodeExpectedHandler;
        private EventHandler<ErrorEventArgs> InstantMessageAdaptorErrorEventHandler;
        private EventHandler<InstantMessagesAddedEventArgs> InstantMessageAdaptorMessageAddedEventHandler;
        private EventHandler<InstantMessageIsTypingIndicatorEventArgs> InstantMessageAdaptorIsTypingEventHandler;
        private EventHandler<InstantMessageCapabilitiesUpdatedEventArgs> InstantMessageAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<InstantMessageSnapshotEventArgs> InstantMessageAdaptorSnapshotEventHandler;
        private EventHandler<InstantMessageMaxMessageSizeUpdatedEventArgs> InstantMessageAdaptorMaxMessageSizeUpdatedEventHandler;
        private EventHandler<InstantMessageOnIsCopyPasteEnabledEventArgs> InstantMessageAdaptorIsCopyPasteEnabledEventHandler;
        private EventHandler<InstantMessageOnIMRecordAvoidanceEnabledEventArgs> InstantMessageAdaptorIMRecordAvoidanceEnabledEventHandler;
        private EventHandler<InstantMessageOnDNDEnabledEventArgs> InstantMessageAdaptorDNDEnabledEventHandler;
        private EventHandler<InstantMessageOnChatRoomBookmarksAddedEventArgs> InstantMessageOnChatRoomBookmarksAddedEventHandler;
        private EventHandler<InstantMessageOnChatRoomBookmarkRemovedEventArgs> InstantMessageOnChatRoomBookmarkRemovedEventHandler;
        private EventHandler<AudioSnapshotEventArgs> AudioAdaptorAudioSnapshotEventHandler;
        private EventHandler<ErrorEventArgs> AudioAdaptorErrorEventHandler;
        private EventHandler<AudioCurrentInputVolumeChangedEventArgs> AudioAdaptorCurrentInputVolumeChangedEventHandler;
        private EventHandler<AudioDefaultInputVolumeChangedEventArgs> AudioAdaptorDefaultInputVolumeChangedEventHandler;
        private EventHandler<AudioCurrentOutputVolumeChangedEventArgs> AudioAdaptorCurrentOutputVolumeChangedEventHandler;
        private EventHandler<AudioDefaultOutputVolumeChangedEventArgs> AudioAdaptorDefaultOutputVolumeChangedEventHandler;
        private EventHandler<AudioRingerVolumeChangedEventArgs> AudioAdaptorRingerVolumeChangedEventHandler;
        private EventHandler<AudioInputDeviceChangedEventArgs> AudioAdaptorInputDeviceChangedEventHandler;
        private EventHandler<AudioOutputDeviceChangedEventArgs> AudioAdaptorOutputDeviceChangedEventHandler;
        private EventHandler<AudioRingerDeviceChangedEventArgs> AudioAdaptorRingerDeviceChangedEventHandler;
        private EventHandler<MuteStateChangedEventArgs> AudioAdaptorMuteStateChangedEventHandler;
        private EventHandler<AudioCapabilitiesUpdatedEventArgs> AudioAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<AudioDevicePluggedInEventArgs> AudioAdaptorDevicePluggedInEventHandler;
        private EventHandler<AudioDeviceUnpluggedEventArgs> AudioAdaptorDeviceUnpluggedEventHandler;
        private EventHandler<AudioInputDeviceRemovedEventArgs> AudioAdaptorInputDeviceRemovedEventHandler;
        private EventHandler<AudioOutputDeviceRemovedEventArgs> AudioAdaptorOutputDeviceRemovedEventHandler;
        private EventHandler<VideoCapabilitiesUpdatedEventArgs> VideoAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<VideoDeviceAddedEventArgs> VideoAdaptorDeviceAddedEventHandler;
        private EventHandler<VideoDeviceRemovedEventArgs> VideoAdaptorDeviceRemovedEventHandler;
        private EventHandler<VideoDeviceSelectedEventArgs> VideoAdaptorDeviceSelectedEventHandler;
        private EventHandler<VideoDisableStateChangedEventArgs> VideoAdaptorDisableStateChangedEventHandler;
        private EventHandler<VideoAttemptWithHandsetCallsChangedEventArgs> VideoAdaptorAttemptWithHandsetCallsChangedEventHandler;
        private EventHandler<VideoMuteOnAllNewCallsChangedEventArgs> VideoAdaptorMuteVideoOnAllNewCallsChangedEventHandler;
        private EventHandler<VideoMuteOnAllResumedCallsChangedEventArgs> VideoAdaptorMuteVideoOnAllResumedCallsChangedEventHandler;
        private EventHandler<VideoMuteOnEscalationChangedEventArgs> VideoAdaptorMuteVideoOnEscalationChangedEventHandler;
        private EventHandler<VideoMuteOnAudioMuteChangedEventArgs> VideoAdaptorMuteOnAudioMuteChangedEventHandler;
        private EventHandler<VideoRenderFullscreenExitedEventArgs> VideoAdaptorRenderFullscreenExitedEventHandler;
        private EventHandler<VideoLowBitRateLevelChangedEventArgs> VideoAdaptorLowBitRateLevelChangedEventHandler;
        private EventHandler<VideoPauseStateChangedEventArgs> VideoAdaptorPauseStateChangedEventHandler;
        private EventHandler<VideoDeviceInUseEventArgs> VideoAdaptorOnVideoDeviceInUseEventHandler;
        private EventHandler<VideoStaticThrottlingEnabledEventArgs> VideoAdaptorStaticThrottlingEnabledChangedEventHandler;
        private EventHandler<VideoDynamicThrottlingEnabledEventArgs> VideoAdaptorDynamicThrottlingEnabledChangedEventHandler;
        private EventHandler<VideoThrottleEncodeCapChangedEventArgs> VideoAdaptorThrottleEncodeCapChangedEventHandler;
        private EventHandler<VideoThrottleDecodeCapChangedEventArgs> VideoAdaptorThrottleDecodeCapChangedEventHandler;
        private EventHandler<VideoSnapshotEventArgs> VideoAdaptorSnapshotEventHandler;
        private EventHandler<ErrorEventArgs> VideoAdaptorErrorEventHandler;
        private EventHandler<WebConfSnapshotEventArgs> WebConfAdaptorSnapshotEventHandler;
        private EventHandler<WebConfCapabilitiesUpdatedEventArgs> WebConfAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<WebConferenceCreatedEventArgs> WebConferenceAdaptorConferenceCreatedEventHandler;
        private EventHandler<ErrorEventArgs> WebConferenceAdaptorErrorEventHandler;

        /// <summary>
        /// Handler invoked when the list of web conference meetings is updated
        /// </summary>
        public EventHandler<EventArgs> WebConferenceMeetingsListUpdatedEventHandler;

        #endregion Private fields

        #region Public properties

        /// <summary>
        /// Gets the collection of all lines known to the system
        /// </summary>
        public ReadOnlyObservableCollection<Line> Lines
        {
            // Lazily creates the read-only view on first access and returns the cached view
            // afterwards.
            get
            {
                // The wrapper is built only once. ReadOnlyObservableCollection wraps the list it
                // is given and forwards its change notifications, so later adds and removes on
                // lines reach bound controls through this one wrapper without rebuilding it.
                if (this.readOnlyLines == null)
                {
                    // The wrapper constructor throws ArgumentNullException when passed null, so
                    // lines must exist before Lines is first read.
                    this.readOnlyLines = new ReadOnlyObservableCollection<Line>(this.lines);
                }
                // Callers get a view that blocks Add and Remove, so only this class changes the
                // underlying lines collection.
                return this.readOnlyLines;
            }
        }

        /// <summary>
        /// Gets the collection of all devices known to the system 
        /// </summary>
        public ReadOnlyObservableCollection<Device> Devices
        {
            // Follows the same lazy, cached wrapper pattern as Lines, here over devices.
            get
            {
                if (this.readOnlyDevices == null)
                {
                    this.readOnlyDevices = new ReadOnlyObservableCollection<Device>(this.devices);
                }
                return this.readOnlyDevices;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected device
        /// </summary>
        public Device SelectedDevice
        {
            get
            {
                // GetValue returns object, either the stored value or the property's registered
                // default, and the cast to Device yields null when nothing has been set and the
                // default is null.
                return (Device)this.GetValue(SelectedDeviceProperty);
            }

            set
            {
                // Goes through the public SelectedDeviceProperty. DependencyObject.SetValue checks
                // thread access, so calling this setter from a thread other than the object's
                // dispatcher thread throws InvalidOperationException.
                this.SetValue(SelectedDeviceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected deskphone device
        /// </summary>
        public Device SelectedDeskphoneDevice
        {
            get
            {
                return (Device)this.GetValue(SelectedDeskphoneDeviceProperty);
            }

            set
            {
                // Unlike SelectedDevice, this writes through SelectedDeskphoneDevicePropertyKey
                // while reads use SelectedDeskphoneDeviceProperty. The key is what carries write
                // access here, so this setter is the path for assigning the value from code.
                this.SetValue(SelectedDeskphoneDevicePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected softphone device
        /// </summary>
        public Device SelectedSoftphoneDevice
        {
            get
            {
                return (Device)this.GetValue(SelectedSoftphoneDeviceProperty);
            }

            set
            {
                // Writes via SelectedSoftphoneDevicePropertyKey and reads via
                // SelectedSoftphoneDeviceProperty, in the same split as SelectedDeskphoneDevice.
                // It carries the same dispatcher-thread requirement as every SetValue here.
                this.SetValue(SelectedSoftphoneDevicePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected line
        /// </summary>
        public Line SelectedLine
        {
            get
            {
                return (Line)this.GetValue(SelectedLineProperty);
            }

            set
            {
                this.SetValue(SelectedLineProperty, value);
            }
        }

        /// <summary>
        /// Gets the number of softphone devices (of any OS)
        /// </summary>
        public int SoftphoneDeviceCount
        {
            get
            {
                // Unboxes straight to int, so the dependency property must be registered with an
                // int default. A null or differently typed default would make this cast throw
                // instead of returning 0.
                return (int)this.GetValue(SoftphoneDeviceCountProperty);
            }

            // The private setter means only this class updates the count. Binding targets can read
            // it but cannot push a value back.
            private set
            {
                this.SetValue(SoftphoneDeviceCountPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the number of deskphone devices
        /// </summary>
        public int DeskphoneDeviceCount
        {
            get
            {
                return (int)this.GetValue(DeskphoneDeviceCountProperty);
            }

            private set
            {
                this.SetValue(DeskphoneDeviceCountPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the collection of all conversations known to the system
        /// </summary>
        public ReadOnlyObservableCollection<Conversation> Conversations
        {
            // Follows the lazy, cached wrapper pattern over conversations. Readers see additions
            // and removals as they happen, but cannot change the list themselves.
            get
            {
                if (this.readOnlyConversations == null)
                {
                    this.readOnlyConversations = new ReadOnlyObservableCollection<Conversation>(this.conversations);
                }
                return this.readOnlyConversations;
            }
        }

        /// <summary>
        /// Gets the collection of all sub-conversations known to the system
        /// </summary>
        internal ReadOnlyObservableCollection<SubConversation> SubConversations
        {
            // This property is internal rather than public, so sub-conversations are visible only
            // within the assembly, though it uses the same cached-wrapper pattern.
            get
            {
                if (this.readOnlySubConversations == null)
                {
                    this.readOnlySubConversations = new ReadOnlyObservableCollection<SubConversation>(this.subConversations);
                }
                return this.readOnlySubConversations;
            }
        }

        /// <summary>
        /// Gets the collection of voice conversations that originated from the local sign-in
        /// </summary>
        public ReadOnlyObservableCollection<Conversation> LocalVoiceConversations
        {
            // Wraps localVoiceConversations, a collection kept apart from conversations. Whatever
            // fills it decides which conversations appear here; this getter only exposes it.
            get
            {
                if (this.readOnlyLocalVoiceConversations == null)
                {
                    this.readOnlyLocalVoiceConversations = new ReadOnlyObservableCollection<Conversation>(this.localVoiceConversations);
                }
                return this.readOnlyLocalVoiceConversations;
            }
        }

        /// <summary>
        /// Gets the collection of voice or video conversations that originated from the local sign-in
        /// </summary>
        public ReadOnlyObservableCollection<Conversation> LocalConversations
        {
            // Wraps localConversations, a third separate backing collection, in its own cached
            // wrapper independent of LocalVoiceConversations.
            get
            {
                if (this.readOnlyLocalConversations == null)
                {
                    this.readOnlyLocalConversations = new ReadOnlyObservableCollection<Conversation>(this.localConversations);
                }
                return this.readOnlyLocalConversations;
            }
        }

        /// <summary>
        /// Gets the collection of meetings currently hosted by this instance
        /// </summary>
        public ReadOnlyObservableCollection<MeetingInfo> CurrentlyHostedMeetings
        {
            // Wraps currentlyHostedMeetings, which GetCurrentlyHostedMeetingsFromAdaptor clears
            // and refills. Bindings to this view therefore see the collection empty and then
            // repopulate.
            get
            {
                if (this.readOnlyCurrentlyHostedMeetings == null)
                {
                    this.readOnlyCurrentlyHostedMeetings = new ReadOnlyObservableCollection<MeetingInfo>(this.currentlyHostedMeetings);
                }
                return this.readOnlyCurrentlyHostedMeetings;
            }
        }

        /// <summary>
        /// Refreshes the list of available MeetingInfo for hosted conferences
        /// </summary>
        public void GetCurrentlyHostedMeetingsFromAdaptor()
        {
            // The clear happens synchronously on the calling thread before any fetch starts. If
            // CreateWebConference is false, the collection stays empty after the call. If the
            // fetch fails, it also stays empty, and an error is added instead.
            currentlyHostedMeetings.Clear();
            // Capabilities is read on each call, so a capability that has since been withdrawn
            // leads to no adaptor call, only the clear above.
            if (Capabilities.CreateWebConference)
            {
                // Only the adaptor request runs inside this RunWithoutAccess delegate. All changes
                // to the collection and to client errors are wrapped separately in RunWithAccess,
                // because the bound collection and the DependencyObject are tied to the dispatcher
                // thread.
                this.Dispatcher.RunWithoutAccess(
                    () =>
                    {
                        try
                        {
                            // The adaptor returns service-side MeetingInfo objects, written with
                            // the full namespace because the MeetingInfo alias at the top of the
                            // file points to the WPF data type.
                            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo[] newMeetingInfoArray = this.client.host.WebConfAdaptor.GetCurrentHostedMeeting();

                            // The array is captured by the closure and handed to the dispatcher,
                            // so the list is filled on the thread that owns
                            // currentlyHostedMeetings.
                            this.Dispatcher.RunWithAccess(() =>
                            {
                                // A null result is treated the same as no meetings. Nothing is
                                // added and no error is reported, so the collection stays empty
                                // after the earlier clear.
                                if (newMeetingInfoArray != null)
                                {
                                    foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo newServicesMeetingInfo in newMeetingInfoArray)
                                    {
                                        // Each service MeetingInfo is converted one-for-one into
                                        // the WPF MeetingInfo and appended in array order. A
                                        // three-element array, for example, produces three entries
                                        // in the same order.
                                        this.currentlyHostedMeetings.Add(WpfServicesClient.Data.MeetingInfo.Convert(newServicesMeetingInfo));
                                    }
                                }
                            });
                        }
                        catch (AdaptorException ae)
                        {
                            // Only AdaptorException is caught here. Any other exception from the
                            // adaptor call or from Convert leaves this try block unhandled inside
                            // the background delegate.
                            this.Dispatcher.RunWithAccess(() =>
                            {
                                // The failure is recorded as an Error of type
                                // GetCurrentHostedMeetingFailed that wraps the exception. It is
                                // added on the dispatcher thread, because AddError belongs to the
                                // same client whose state may be bound.
                                this.client.AddError(new Error(Data.ErrorType.GetCurrentHostedMeetingFailed, ae));
                            });
                        }
                    });
            }
        }

        /// <summary>
        /// Gets the current voice conversation, if any.  Offhook takes precedence in this picking this conversation, then connecting and ringing in that order.
        /// Note: will never pick a conversation where audio is muted, unless that is the only conversation available.
        /// </summary>
        public Conversation CurrentVoiceConversation
        {
            get 
            { 
                // The value is read from the dependency property, so the getter only returns what
                // was last stored. The precedence described in the summary applies only where the
                // value is assigned, not in this getter.
                return (Conversation)GetValue(CurrentVoiceConversationProperty); 
            }
            
            // The private setter writes through CurrentVoiceConversationPropertyKey. Outside code
            // cannot choose the current conversation and can only observe it.
            private set 
            {
                SetValue(CurrentVoiceConversationPropertyKey, value); 
            }
        }

        /// <summary>
        /// Gets of sets the PhoneMode of the currently selected device
        /// </summary>
        public PhoneMode PhoneMode
        {
            get
            {
                // The cast requires the registered default to be a PhoneMode value, because
                // unboxing an object to an enum fails for any other type.
                return (PhoneMode)GetValue(PhoneModeProperty);
            }

            set
            {
                // This setter is public and writes through PhoneModeProperty, so bindings and
                // callers can change the phone mode. In contrast, PhoneModeSwitchInProgress below
                // is writable only inside the class.
                SetValue(PhoneModeProperty, value);
            }
        }

        /// <summary>
        /// Gets if phone mode switch is in progress or not
        /// </summary>
        public bool PhoneModeSwitchInProgress
        {
            get
            {
                // This is a bool dependency property, so the cast needs a bool default in the
                // property's registration.
                return (bool)GetValue(PhoneModeSwitchInProgressProperty);
            }

            private set
            {
                // The private setter means only this class sets or clears the in-progress flag,
                // while UI elements can bind to it to reflect the switch.
                SetValue(PhoneModeSwitchInProgressPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets if the device/line switch is in progress or not
        /// </summary>
        public bool DeviceOrLineSwitchInProgress
        {
            get
            {
                // Reads DeviceOrLineSwitchInProgressProperty, which is distinct from
                // PhoneModeSwitchInProgress, so the two flags can be true at the same time.
                return (bool)GetValue(DeviceOrLineSwitchInProgressProperty);
            }

            private set
            {
                SetValue(DeviceOrLineSwitchInProgressPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets if duration timer increases or stops when a call is put on hold
        /// </summary>
        public bool HoldPausesDuration
        {
            get
            {
                // A public read-write bool dependency property, so it can be bound two-way. The
                // cast relies on a bool default in its registration.
                return (bool)GetValue(HoldPausesDurationProperty);
            }

            set
            {
                SetValue(HoldPausesDurationProperty, value);
            }
        }

        /// <summary>
        /// Holds the current status of the Do Not Disturb (DND) policy set on the server
        /// </summary>
        public DoNotDisturb DoNotDisturb
        {
            get
            {
                // Holds a DoNotDisturb object, written with the alias to the
                // WpfServicesClient.Data type, not the service type. It is null if none has been
                // stored and the registered default is null.
                return (DoNotDisturb)GetValue(DoNotDisturbProperty);
            }

            // Written through DoNotDisturbPropertyKey from inside the class only, so the value
            // shown reflects whatever state this class receives, not user input.
            private set
            {
                SetValue(DoNotDisturbPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the collection of audio input devices
        /// </summary>
        public ReadOnlyObservableCollection<AudioDevice> AudioInputDevices
        {
            get
            {
                // Follows the same lazy, cached wrapper pattern, here over audioInputDevices.
                if (this.readOnlyAudioInputDevices == null)
                {
                    this.readOnlyAudioInputDevices = new ReadOnlyObservableCollection<AudioDevice>(this.audioInputDevices);
                }
                return this.readOnlyAudioInputDevices;
            }
        }

        /// <summary>
        /// Gets the collection of audio output devices
        /// </summary>
        public ReadOnlyObservableCollection<AudioDevice> AudioOutputDevices
        {
            get
            {
                if (this.readOnlyAudioOutputDevices == null)
                {
                    this.readOnlyAudioOutputDevices = new ReadOnlyObservableCollection<AudioDevice>(this.audioOutputDevices);
                }
                return this.readOnlyAudioOutputDevices;
            }
        }

        /// <summary>
        /// Gets or sets the selected audio input device
        /// </summary>
        public AudioDevice SelectedAudioInputDevice
        {
            get
            {
                // Returns the alias AudioDevice, the WpfServicesClient.Data type, so values from
                // the audio service must be converted to it before being stored.
                return (AudioDevice)GetValue(SelectedAudioInputDeviceProperty);
            }

            set
            {
                // Input, output and ringer selections are three independent dependency properties.
                // Setting one does not change the others in these setters.
                SetValue(SelectedAudioInputDeviceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected audio output device
        /// </summary>
        public AudioDevice SelectedAudioOutputDevice
        {
            get
            {
                return (AudioDevice)GetValue(SelectedAudioOutputDeviceProperty);
            }

            set
            {
                SetValue(SelectedAudioOutputDeviceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected audio ringer device
        /// </summary>
        public AudioDevice SelectedAudioRingerDevice
        {
            get
            {
                return (AudioDevice)GetValue(SelectedAudioRingerDeviceProperty);
            }

            set
            {
                SetValue(SelectedAudioRingerDeviceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the current input device volume
        /// </summary>
        public int CurrentInputVolume
        {
            get
            {
                // Returns an int stored on the dependency property. No range is enforced in this
                // getter or setter, so any limits must come from the property's registration.
                return (int)GetValue(CurrentInputVolumeProperty);
            }

            set
            {
                // A two-way binding that writes here, for example from a slider, goes through
                // SetValue on the dispatcher thread. Any forwarding of the new volume to the audio
                // service is not part of this setter.
                SetValue(CurrentInputVolumeProperty, value);
            }
        }
        #endregion Public properties
        
    }
}
