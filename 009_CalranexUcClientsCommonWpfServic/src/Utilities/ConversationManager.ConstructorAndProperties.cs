using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using Timer = System.Timers.Timer; 
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Represents the <see cref="IServicesClientUtility"/> responsible for managing conversations.
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region Fields

        /// <summary>
        /// Dispatcher timer running at data binding priority.
        /// </summary>
        internal DispatcherTimer conversationTimer = new DispatcherTimer(DispatcherPriority.DataBind);

        /// <summary> Dictionary of bad call states from the SDK that can come in before the call actually exists.</summary>
        private Dictionary<string, VoiceCallState> prematureVoiceCallStateUpdates = new Dictionary<string, VoiceCallState>();

        /// <summary>
        /// The delay in milliseconds vefore the current audio volume slider value will change. This is due to
        /// the fact that the SDK only provides events for changes initiated from the UI. This change in value
        /// is a side effect of opening the Current Call UI/UCX.
        /// </summary>
        private int sliderBindingDelay = 200;

        #region Device Transition Timer

        /// <summary>
        /// Timer that denotes that the device change proposal is still out for confirmation.
        /// </summary>
        private Timer deviceTransitionTimer = new Timer(deviceTransitionTimeout);

        #endregion Device Transition Timer

        /// <summary>
        /// The <see cref="KeyValuePair{TKey,TValue}"/> that is associated with the current
        /// <see cref="ChatRoomBookmark"/> creation request.
        /// </summary>
        private KeyValuePair<string, WebConfCreatedDelegate>? webConfCallBack = null;

        #endregion Fields

        #region Data

        /// <summary>
        /// List of lines.
        /// </summary>
        internal ObservableCollection<Line> lines = new ObservableCollection<Line>();

        /// <summary>
        /// List of devices.
        /// </summary>
        private ObservableCollection<Device> devices = new ObservableCollection<Device>();

        /// <summary>
        /// List of conversation instances.
        /// </summary>
        internal ObservableCollection<Conversation> conversations = new ObservableCollection<Conversation>();

        /// <summary>
        /// List of sub-conversation instances.
        /// </summary>
        internal ObservableCollection<SubConversation> subConversations = new ObservableCollection<SubConversation>();

        /// <summary>
        /// List of voice conversations that are associated with this device.
        /// </summary>
        internal ObservableCollection<Conversation> localVoiceConversations = new ObservableCollection<Conversation>();

        /// <summary>
        /// List of local conversations.
        /// </summary>
        internal ObservableCollection<Conversation> localConversations = new ObservableCollection<Conversation>();

        /// <summary>
        /// The collection of meetings currently hosted.
        /// </summary>
        internal ObservableCollection<MeetingInfo> currentlyHostedMeetings = new ObservableCollection<MeetingInfo>();

        /// <summary>
        /// List of audio input device instances.
        /// </summary>
        private ObservableCollection<AudioDevice> audioInputDevices = new ObservableCollection<AudioDevice>();

        /// <summary>
        /// List of audio ouput device instances.
        /// </summary>
        private ObservableCollection<AudioDevice> audioOutputDevices = new ObservableCollection<AudioDevice>();

        /// <summary>
        /// List of video device instances.
        /// </summary>
        private ObservableCollection<VideoDevice> videoDevices = new ObservableCollection<VideoDevice>();

        /// <summary>
        /// Private list of available ChatRoom profiles provided for auto-join mode.
        /// </summary>
        private ObservableCollection<ChatRoomBookmark> chatRoomBookmarks = new ObservableCollection<ChatRoomBookmark>();

        /// <summary>
        /// Exposed private observable collection of URLs
        /// </summary>
        internal ObservableCollection<string> urlsToStartOrJoinMeetings = new ObservableCollection<string>();

        /// <summary>
        /// List of active online meetings on host <see cref="Device"/>.
        /// </summary>
        internal ObservableCollection<MeetingSummary> meetings = new ObservableCollection<MeetingSummary>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationManager"/> class.
        /// </summary>
        /// <param name="servicesClient">The services client.</param>
        public ConversationManager(ServicesClient servicesClient)
        {
            // The client is assigned first because the DoNotDisturb constructor below receives
            // this.client; if the two lines were swapped, it would get whatever the field held
            // before assignment.
            this.client = servicesClient;
            this.DoNotDisturb = new Data.DoNotDisturb(this.client);
            // Capabilities has only a private setter that goes through a read-only dependency
            // property key, so the constructor is the one place in this code that sets it.
            this.Capabilities = new ConversationManagerCapabilities();
        }

        #region Properties
        /// <summary>
        /// Gets or sets the Default Input Volume for the device.
        /// </summary>
        public int DefaultInputVolume
        {
            // GetValue and SetValue on a DependencyObject check the calling thread, so every
            // dependency-backed property here must be read and written on the thread that created
            // this manager. Other threads get an InvalidOperationException.
            get { return (int)GetValue(DefaultInputVolumeProperty); }
            set { SetValue(DefaultInputVolumeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Current Output Volume for the device.
        /// </summary>
        public int CurrentOutputVolume
        {
            // The matching CurrentOutputVolumeSet flag tells whether this value is meaningful. A
            // reader should check it before trusting a zero or default value here.
            get { return (int)GetValue(CurrentOutputVolumeProperty); }
            set { SetValue(CurrentOutputVolumeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Default Output Volume for the device.
        /// </summary>
        public int DefaultOutputVolume
        {
            // The matching DefaultOutputVolumeSet flag tells whether this value is meaningful, so
            // a default value alone does not mean the volume is known.
            get { return (int)GetValue(DefaultOutputVolumeProperty); }
            set { SetValue(DefaultOutputVolumeProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="RingerVolumeProperty"/>.
        /// </summary>
        public int RingerVolume
        {
            // The matching RingerVolumeSet flag tells whether this value is meaningful.
            get { return (int)GetValue(RingerVolumeProperty); }
            set { SetValue(RingerVolumeProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether there is a voice message waiting for this directory number.
        /// </summary>
        /// <value><c>true</c> if [message waiting]; otherwise, <c>false</c>.</value>
        public bool MessageWaiting
        {
            get { return (bool)GetValue(MessageWaitingProperty); }
            // The private setter writes through MessageWaitingPropertyKey, which makes this a
            // read-only dependency property. Code outside this class can bind to it but cannot set
            // it.
            private set { SetValue(MessageWaitingPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the the services the client supports because of
        /// specific features or implementations.
        /// </summary>
        /// <value>The capabilities.</value>
        public ConversationManagerCapabilities Capabilities
        {
            get { return (ConversationManagerCapabilities)GetValue(CapabilitiesProperty); }
            // Writing through the key keeps the property read-only from outside, so the instance
            // set in the constructor cannot be replaced by callers.
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether statistics will be collected for the next new voice conversation
        /// </summary>
        /// <value>
        /// If <c>true</c>, statistics will be captured for the active <see cref="VoiceConversation"/> for this voice device; otherwise, <c>false</c>.
        /// </value>
        public bool CaptureCurrentVoiceConversationStatistics
        {
            get { return (bool)GetValue(CaptureCurrentVoiceConversationStatisticsProperty); }
            set { SetValue(CaptureCurrentVoiceConversationStatisticsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the interval (in milliseconds) by which the SDK should read voice statistics.
        /// </summary>
        public int StatisticsCaptureInterval
        {
            get { return (int)GetValue(StatisticsCaptureIntervalProperty); }
            set { SetValue(StatisticsCaptureIntervalProperty, value); }
        }

        /// <summary>
        /// Gets or sets the delegate to handle remote media offers.
        ///
        /// This property is mandatory if the application needs to process remote media offers,
        /// as the offers will time out otherwise.
        /// </summary>
        public RemoteMediaOfferedDelegate HandleRemoteMediaOffer
        {
            // This is a plain field, not a dependency property, so changing it raises no change
            // notification and does not check the calling thread. It may be null.
            get { return this.handleRemoteMediaOffer; }
            set { this.handleRemoteMediaOffer = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a calling device will try to negotiate video with a second screen while on a call with the handset.
        /// </summary>
        /// <value><c>true</c> if a calling device will try video with the handset and the second screen; otherwise, video will be exclusive to one or the other.</value>
        public bool AttemptVideoWithHandsetCalls
        {
            get { return (bool)GetValue(AttemptVideoWithHandsetCallsProperty); }
            set { SetValue(AttemptVideoWithHandsetCallsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the MuteVideoOnNewCalls field on new calls.
        /// </summary>
        public bool MuteVideoOnAllNewCalls
        {
            get { return (bool)GetValue(MuteVideoOnAllNewCallsProperty); }
            set { SetValue(MuteVideoOnAllNewCallsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to mute video when audio is muted.
        /// </summary>
        internal bool MuteVideoOnAudioMute
        {
            get { return (bool)GetValue(MuteVideoOnAudioMuteProperty); }
            set { SetValue(MuteVideoOnAudioMuteProperty, value); }
        }

        /// <summary>
        /// Gets the collection of video devices associated with this <see cref="ConversationManager"/>.
        /// </summary>
        /// <value>The video devices.</value>
        public ReadOnlyObservableCollection<VideoDevice> VideoDevices
        {
            // The read-only wrapper is created on first access and then reused, so every caller
            // gets the same instance. It passes on changes made to the private videoDevices
            // collection, but callers cannot add or remove items through it.
            get
            {
                // The lazy creation has no lock, which is consistent with the single-thread access
                // that the dependency properties require.
                if (this.readOnlyVideoDevices == null)
                {
                    this.readOnlyVideoDevices = new ReadOnlyObservableCollection<VideoDevice>(this.videoDevices);
                }

                return this.readOnlyVideoDevices;
            }
        }

        /// <summary>
        /// Gets or sets the selected video device.
        /// </summary>
        /// <value>The selected video device.</value>
        public VideoDevice SelectedVideoDevice
        {
            get { return (VideoDevice)GetValue(SelectedVideoDeviceProperty); }
            set { SetValue(SelectedVideoDeviceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the threshold at which the system must switch to low bit-rate video protocol on a video level change.
        /// </summary>
        public LowBitRateLevel LowBitRateLevel
        {
            get { return (LowBitRateLevel)GetValue(LowBitRateLevelProperty); }
            set { SetValue(LowBitRateLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether static throttling is enabled.
        /// </summary>
        public bool StaticThrottlingEnabled
        {
            get { return (bool)GetValue(StaticThrottlingEnabledProperty); }
            set { SetValue(StaticThrottlingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dynamic throttling is enabled.
        /// </summary>
        public bool DynamicThrottlingEnabled
        {
            get { return (bool)GetValue(DynamicThrottlingEnabledProperty); }
            // The internal setter uses the property key, so only this assembly can switch dynamic
            // throttling; outside code can only read it.
            internal set { SetValue(DynamicThrottlingEnabledPropertyKey, value); }
        }

        /// <summary>
        /// Gets the dynamic throttled encode capacity.
        /// </summary>
        public ProfileLevel ThrottleEncodeCap
        {
            get { return (ProfileLevel) GetValue(ThrottleEncodeCapProperty); }
            // The encode cap can be set only inside this assembly, through the read-only key.
            internal set { SetValue(ThrottleEncodeCapPropertyKey, value); }
        }

        /// <summary>
        /// Gets the dynamic throttled decode capacity.
        /// </summary>
        public ProfileLevel ThrottleDecodeCap
        {
            get { return (ProfileLevel) GetValue(ThrottleDecodeCapProperty); }
            // The decode cap can be set only inside this assembly, through the read-only key.
            internal set { SetValue(ThrottleDecodeCapPropertyKey, value); }
        }
        
        /// <summary>
        /// Gets or sets the delegate to handle video device check.
        ///
        /// The value must not be <c>null</c>.
        /// </summary>
        public OnVideoDeviceInUseDelegate HandleVideoDeviceInUse
        {
            get
            {
                // The getter does not check the field, so it can still return null if no delegate
                // has been assigned yet. Only the setter enforces non-null.
                return this.handleVideoDeviceInUse; 
            }

            set
            {
                // Null is rejected so that an assigned handler can never be cleared back to null
                // through this property. The exception is thrown without a parameter name.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.handleVideoDeviceInUse = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is an passive voice conversation in progress.
        /// </summary>
        /// <value><c>true</c> if [passive voice conversation in progress]; otherwise, <c>false</c>.</value>
        public bool PassiveVoiceConversationInProgress
        {
            get { return (bool)GetValue(PassiveVoiceConversationInProgressProperty); }
            // The private setter uses the key, so only this class updates whether a passive voice
            // conversation is in progress.
            private set { SetValue(PassiveVoiceConversationInProgressPropertyKey, value); }
        }

        /// <summary>
        /// Gets value indicating whether the CurrentVolume is a meaningful value.
        /// </summary>
        public bool CurrentOutputVolumeSet
        {
            get { return (bool)GetValue(CurrentOutputVolumeSetProperty); }
            // These "Set" flags can only be changed inside this class, through their keys, so
            // outside code cannot mark a volume as meaningful.
            private set { SetValue(CurrentOutputVolumeSetPropertyKey, value); }
        }

        /// <summary>
        /// Gets value indicating whether the DefaultOutputVolume is a meaningful value.
        /// </summary>
        public bool DefaultOutputVolumeSet
        {
            get { return (bool)GetValue(DefaultOutputVolumeSetProperty); }
            private set { SetValue(DefaultOutputVolumeSetPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the CurrentInputVolume is a meaningful value.
        /// </summary>
        public bool CurrentInputVolumeSet
        {
            get { return (bool)GetValue(CurrentInputVolumeSetProperty); }
            private set { SetValue(CurrentInputVolumeSetPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the DefaultInputVolume is a meaningful value.
        /// </summary>
        public bool DefaultInputVolumeSet
        {
            get { return (bool)GetValue(DefaultInputVolumeSetProperty); }
            private set { SetValue(DefaultInputVolumeSetPropertyKey, value); }
        }

        /// <summary>
        /// Gets value indicating whether the RingerVolume is a meaningful value.
        /// </summary>
        public bool RingerVolumeSet
        {
            get { return (bool)GetValue(RingerVolumeSetProperty); }
            private set { SetValue(RingerVolumeSetPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether copy paste is enabled.
        /// </summary>
        public bool IsCopyPasteEnabled
        {
            get { return (bool)GetValue(IsCopyPasteEnabledProperty); }
            // The private setter means copy-paste permission is controlled by this class and is
            // read-only to consumers.
            private set { SetValue(IsCopyPasteEnabledPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether IM Record Avoidance is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool IMRecordAvoidanceEnabled
        {
            get { return (bool)GetValue(IMRecordAvoidanceEnabledProperty); }
            private set { SetValue(IMRecordAvoidanceEnabledPropertyKey, value); }
        }

        /// <summary>
        /// Gets the maximum allowable size for initiated and received
        /// instant messages in number of characters.
        /// </summary>
        public int MaxInstantMessageSize
        {
            get { return (int)GetValue(MaxInstantMessageSizeProperty); }
            // The limit is counted in characters, not bytes. It can only be changed inside this
            // class, through its key.
            private set { SetValue(MaxInstantMessageSizePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether instant messages are enabled.
        /// If they are disabled, then instant message from the remote side
        /// will be ignored. If they are enabled, the instant message functionality
        /// will work normally.
        /// </summary>
        public bool InstantMessageDndEnabled
        {
            get { return (bool)GetValue(InstantMessageDndEnabledProperty); }
            // Unlike the read-only instant-message settings above, this property has a public
            // setter, so the UI can toggle it.
            set { SetValue(InstantMessageDndEnabledProperty, value); }
        }

        #region Chat Room (bookmarks, ChatRoomBookmarks)

        /// <summary>
        /// Gets a value indicating the list of bookmarks for the current phone device.
        /// </summary>
        public ReadOnlyObservableCollection<ChatRoomBookmark> ChatRoomBookmarks
        {
            get
            {
                // The same lazy single-instance pattern is used here. Consumers see bookmark
                // changes made to the private chatRoomBookmarks collection but cannot modify it.
                if (this.readOnlyChatRoomBookmarks == null)
                {
                    this.readOnlyChatRoomBookmarks = new ReadOnlyObservableCollection<ChatRoomBookmark>(this.chatRoomBookmarks);
                }

                return this.readOnlyChatRoomBookmarks;
            }
        }

        #endregion Chat Room (bookmarks, ChatRoomBookmarks)

        /// <summary>
        /// Gets or sets the <see cref="AutoSelectionMode"/> of the AudioInputDevices collection.
        /// </summary>
        public AutoSelectionMode AudioInputDeviceAutoSelectionMode
        {
            get { return (AutoSelectionMode)GetValue(AudioInputDeviceAutoSelectionModeProperty); }
            set { SetValue(AudioInputDeviceAutoSelectionModeProperty, value); }
        }

         /// <summary>
        /// Gets or sets the <see cref="AutoSelectionMode"/> of the AudioOutputDevices collection.
        /// </summary>
        public AutoSelectionMode AudioOutputDeviceAutoSelectionMode
        {
            get { return (AutoSelectionMode)GetValue(AudioOutputDeviceAutoSelectionModeProperty); }
            set { SetValue(AudioOutputDeviceAutoSelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="AutoSelectionMode"/> of the AudioRingerDevices collection.
        /// </summary>
        public AutoSelectionMode AudioRingerDeviceAutoSelectionMode
        {
            get { return (AutoSelectionMode)GetValue(AudioRingerDeviceAutoSelectionModeProperty); }
            set { SetValue(AudioRingerDeviceAutoSelectionModeProperty, value); }
        }

        #region Meeting and Screen Sharing

        /// <summary>
        /// Gets a list of Meeting URLs which can be used to start a screen sharing session or to join a meeting.
        /// URLs are in form of [http|https]://server.domain/url-path.
        /// </summary>
        public ReadOnlyObservableCollection<string> UrlsToStartOrJoinMeetings
        {
            get
            {
                // The wrapper passes on changes made to the internal urlsToStartOrJoinMeetings
                // collection, which other code in this assembly can modify directly.
                if (this.readOnlyUrlsToStartOrJoinMeetings == null)
                {
                    this.readOnlyUrlsToStartOrJoinMeetings = new ReadOnlyObservableCollection<string>(this.urlsToStartOrJoinMeetings);
                }

                return this.readOnlyUrlsToStartOrJoinMeetings;
            }
        }

        /// <summary>
        /// Gets a list of active meeting session URLs which should be available for users to take action upon.
        /// Screen sharing or meeting sessions will stay inside until conversation/meeting is ended.
        /// </summary>
        public ReadOnlyObservableCollection<MeetingSummary> Meetings
        {
            get
            {
                // The wrapper passes on changes made to the internal meetings collection, which
                // stays modifiable inside the assembly and read-only outside it.
                if (this.readOnlyMeetings == null)
                {
                    this.readOnlyMeetings = new ReadOnlyObservableCollection<MeetingSummary>(this.meetings);
                }

                return this.readOnlyMeetings;
            }
        }

        #endregion Meeting and Screen Sharing

        /// <summary>
        /// Gets or sets the <see cref="AutoSelectionMode"/> on the <see cref="ConversationManager.VideoDevices"/> collection.
        /// </summary>
        public AutoSelectionMode VideoDeviceAutoSelectionMode
        {
            get { return (AutoSelectionMode)GetValue(VideoDeviceAutoSelectionModeProperty); }
            set { SetValue(VideoDeviceAutoSelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Auto selection will be rerun if a device is added or removed.
        /// </summary>
        public bool ForceVideoDeviceAutoSelectionOnAddRemoveDevices
        {
            get { return (bool)GetValue(ForceVideoDeviceAutoSelectionOnAddRemoveDevicesProperty); }
            set { SetValue(ForceVideoDeviceAutoSelectionOnAddRemoveDevicesProperty, value); }
        }

        #endregion Properties

        #region Phone Device and Line Errors

        /// <summary>
        /// Raised when a phone device or line error occurs.
        /// </summary>
        public event PhoneDeviceAndLineErrorEventHandler PhoneDeviceAndLineErrorEvent
        {
            // The Synchronized attribute makes the accessor lock on this instance, so concurrent
            // subscribe and unsubscribe calls are serialized. Without it, a delegate combine and
            // removal racing each other could lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate combination creates a new delegate, so a handler list already read by
                // an invoker is not changed by this add.
                ym += value;
            }

            // Removal is synchronized on the same instance as add. Removing a handler that was
            // never added does nothing.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ym -= value;
            }
        }

        /// <summary>
        /// Called when phone device and line error event.
        /// </summary>
        /// <param name="se">The <see cref="PhoneDeviceAndLineErrorEventArgs"/>
        /// instance containing the event data.</param>
        protected virtual void OnPhoneDeviceAndLineErrorEvent(PhoneDeviceAndLineErrorEventArgs se)
        {
            // When no handler is subscribed, nothing is raised.
            if (this.ym != null)
            {
                // Handlers run on the calling thread, in the order they were added. An exception
                // in one handler stops the rest and propagates to the caller.
                this.ym(this, se);
            }
        }
        #endregion Phone Device and Line Errors

        #region Auto-Selection Client Fallbacks

        /// <summary>
        /// This function is called when the SDK is unable to select an audio input device according its predefined strategy.
        /// </summary>
        /// <returns>This function should return the desired <see cref="AudioDevice"/> that the client would like to use if the SDK does not choose one itself.</returns>
        public Func<AudioDevice> ClientAudioInputFallbackSelection
        {
            // No null check is made, so this may hold null. Code that uses it should handle the
            // case where no fallback is supplied.
            get { return this.clientAudioInputFallbackSelection; }
            set { this.clientAudioInputFallbackSelection = value; }
        }

        /// <summary>
        /// This function is called when the SDK is unable to select an audio output device according its predefined strategy.
        /// </summary>
        /// <returns>This function should return the desired <see cref="AudioDevice"/> that the client would like to use if the SDK does not choose one itself.</returns>
        public Func<AudioDevice> ClientAudioOutputFallbackSelection
        {
            // This may hold null; there is no output fallback unless a client assigns one.
            get { return this.clientAudioOutputFallbackSelection; }
            set { this.clientAudioOutputFallbackSelection = value; }
        }

        /// <summary>
        /// This function is called when the SDK is unable to select an audio ringer device according its predefined strategy.
        /// </summary>
        /// <returns>This function should return the desired <see cref="AudioDevice"/> that the client would like to use if the SDK does not choose one itself.</returns>
        public Func<AudioDevice> ClientAudioRingerFallbackSelection
        {
            // This may hold null; there is no ringer fallback unless a client assigns one.
            get { return this.clientAudioRingerFallbackSelection; }
            set { this.clientAudioRingerFallbackSelection = value; }
        }

        #endregion Auto-Selection Client Fallbacks

        #region Call Forward

        /// <summary>
        /// Raised when the call forward state changes.
        /// </summary>
        public event EventHandler CallForwardStateChangeEvent
        {
            // As with the error event, add and remove lock on this instance, so subscription
            // changes from several threads are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                yn += value;
            }

            // Removal is serialized with add on the same lock. Removing an absent handler has no
            // effect.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                yn -= value;
            }
        }
        #endregion
    }
}
