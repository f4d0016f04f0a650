/*
 * Declares the dependency-property state of ConversationManager, together with its logger,
 * configuration keys, delegate types and helpers for the meeting list and saved audio device
 * names. Most settable properties register a static change callback. Read-only ones keep their key
 * private, so only this class can write them while bindings read the public property.
 * GetMeetingList clears Meetings, asks the web conference adaptor for summaries, refills the list
 * and raises the meetings-list-updated event, both on success and on adaptor failure.
 * GetRetainedAudioDevice uses GetDeviceNameWithoutUSBPortPrefixOrSuffix so that a device name
 * saved in the client configuration still matches the same device on another USB port.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// State of the <see cref="ConversationManager"/>: its dependency properties, logger, event
    /// fields, configuration keys and delegate types.
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region Delegates

        /// <summary>
        /// Called once the web conference requested through CreateWebConference has been created.
        /// </summary>
        /// <param name="meetingInfo">The meeting that was created.</param>
        public delegate void WebConfCreatedDelegate(MeetingInfo meetingInfo);

        /// <summary>
        /// Called when the remote side offers media in a conversation.
        /// </summary>
        /// <param name="conversation">The conversation the offer belongs to.</param>
        /// <param name="remoteMedia">The media being offered.</param>
        /// <returns><c>true</c> if the offer was handled.</returns>
        public delegate bool RemoteMediaOfferedDelegate(Conversation conversation, ConversationRemoteMediaOffered remoteMedia);

        /// <summary>
        /// Called when the selected video device is in use by another application.
        /// </summary>
        /// <param name="videoDeviceId">Id of the video device.</param>
        public delegate void OnVideoDeviceInUseDelegate(int videoDeviceId);

        #endregion Delegates

        #region Fields

        /// <summary>
        /// One logger shared by all instances and named after ConversationManager: in a static
        /// field initializer GetCurrentMethod is the type initializer, whose DeclaringType is this
        /// class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Handlers of <see cref="PhoneDeviceAndLineErrorEvent"/>.
        /// </summary>
        private PhoneDeviceAndLineErrorEventHandler ym;

        /// <summary>
        /// Handlers of <see cref="CallForwardStateChangeEvent"/>.
        /// </summary>
        private EventHandler yn;

        #endregion Fields

        #region Configuration keys

        /// <summary>
        /// Client configuration key of the selected video device (its OS device string).
        /// </summary>
        internal const string SelectedVideoDeviceConfigKey = "SelectedVideoDevice";

        /// <summary>
        /// Client configuration key of the ringer volume.
        /// </summary>
        internal const string RingerDeviceVolumeConfigKey = "RingerDeviceVolume";

        /// <summary>
        /// Client configuration key of the selected audio input device name.
        /// </summary>
        private readonly string SelectedAudioInputDeviceConfigKey = "SelectedAudioInputDevice";

        /// <summary>
        /// Client configuration key of the selected audio output device name.
        /// </summary>
        private readonly string SelectedAudioOutputDeviceConfigKey = "SelectedAudioOutputDevice";

        /// <summary>
        /// Client configuration key of the selected audio ringer device name.
        /// </summary>
        private readonly string SelectedAudioRingerDeviceConfigKey = "SelectedAudioRingerDevice";

        #endregion Configuration keys

        #region Dependency properties

        /// <summary>
        /// Settable by callers and bindings; OnSelectedDeviceChanged runs only when the effective
        /// value changes, so setting the current device again triggers nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedDeviceProperty = DependencyProperty.Register(
            "SelectedDevice", typeof(Device), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedDeviceChanged));

        /// <summary>
        /// Read-only pair: the private key is needed to write the value, and the public
        /// DependencyProperty below exposes it for reading and binding. The value stays null until
        /// this class writes it.
        /// </summary>
        private static readonly DependencyPropertyKey SelectedDeskphoneDevicePropertyKey = DependencyProperty.RegisterReadOnly(
            "SelectedDeskphoneDevice", typeof(Device), typeof(ConversationManager), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedDeskphoneDeviceProperty = SelectedDeskphoneDevicePropertyKey.DependencyProperty;

        /// <summary>
        /// Same read-only pattern as the deskphone device; null until written through the key.
        /// </summary>
        private static readonly DependencyPropertyKey SelectedSoftphoneDevicePropertyKey = DependencyProperty.RegisterReadOnly(
            "SelectedSoftphoneDevice", typeof(Device), typeof(ConversationManager), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedSoftphoneDeviceProperty = SelectedSoftphoneDevicePropertyKey.DependencyProperty;

        /// <summary>
        /// OnSelectedLineChanged runs on each change of the effective value, including a change to
        /// null.
        /// </summary>
        public static readonly DependencyProperty SelectedLineProperty = DependencyProperty.Register(
            "SelectedLine", typeof(Line), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedLineChanged));

        /// <summary>
        /// Read-only count that starts at 0; only this class can change it, through the key.
        /// </summary>
        private static readonly DependencyPropertyKey SoftphoneDeviceCountPropertyKey = DependencyProperty.RegisterReadOnly(
            "SoftphoneDeviceCount", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0));
        public static readonly DependencyProperty SoftphoneDeviceCountProperty = SoftphoneDeviceCountPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only count that starts at 0, written only through the private key.
        /// </summary>
        private static readonly DependencyPropertyKey DeskphoneDeviceCountPropertyKey = DependencyProperty.RegisterReadOnly(
            "DeskphoneDeviceCount", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0));
        public static readonly DependencyProperty DeskphoneDeviceCountProperty = DeskphoneDeviceCountPropertyKey.DependencyProperty;

        /// <summary>
        /// Null while no current voice conversation has been written through the key.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentVoiceConversationPropertyKey = DependencyProperty.RegisterReadOnly(
            "CurrentVoiceConversation", typeof(Conversation), typeof(ConversationManager), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CurrentVoiceConversationProperty = CurrentVoiceConversationPropertyKey.DependencyProperty;

        /// <summary>
        /// Starts as PhoneMode.Unknown; OnPhoneModeChanged runs for each real change, including the
        /// first value set after construction.
        /// </summary>
        public static readonly DependencyProperty PhoneModeProperty = DependencyProperty.Register(
            "PhoneMode", typeof(PhoneMode), typeof(ConversationManager), new UIPropertyMetadata(PhoneMode.Unknown, OnPhoneModeChanged));

        /// <summary>
        /// Read-only flag that starts as false and is written only by this class.
        /// </summary>
        private static readonly DependencyPropertyKey PhoneModeSwitchInProgressPropertyKey = DependencyProperty.RegisterReadOnly(
            "PhoneModeSwitchInProgress", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty PhoneModeSwitchInProgressProperty = PhoneModeSwitchInProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only flag that starts as false and is written only by this class.
        /// </summary>
        private static readonly DependencyPropertyKey DeviceOrLineSwitchInProgressPropertyKey = DependencyProperty.RegisterReadOnly(
            "DeviceOrLineSwitchInProgress", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty DeviceOrLineSwitchInProgressProperty = DeviceOrLineSwitchInProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// No callback is registered, so changing this value has an effect only where other code
        /// reads it.
        /// </summary>
        public static readonly DependencyProperty HoldPausesDurationProperty = DependencyProperty.Register(
            "HoldPausesDuration", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));

        /// <summary>
        /// Read-only; null until this class writes a value through the key.
        /// </summary>
        private static readonly DependencyPropertyKey DoNotDisturbPropertyKey = DependencyProperty.RegisterReadOnly(
            "DoNotDisturb", typeof(Data.DoNotDisturb), typeof(ConversationManager), new UIPropertyMetadata(null));
        public static readonly DependencyProperty DoNotDisturbProperty = DoNotDisturbPropertyKey.DependencyProperty;

        /// <summary>
        /// Starts as null; each change runs OnSelectedAudioInputDeviceChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedAudioInputDeviceProperty = DependencyProperty.Register(
            "SelectedAudioInputDevice", typeof(AudioDevice), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedAudioInputDeviceChanged));

        /// <summary>
        /// Starts as null; each change runs OnSelectedAudioOutputDeviceChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedAudioOutputDeviceProperty = DependencyProperty.Register(
            "SelectedAudioOutputDevice", typeof(AudioDevice), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedAudioOutputDeviceChanged));

        /// <summary>
        /// Starts as null; each change runs OnSelectedAudioRingerDeviceChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedAudioRingerDeviceProperty = DependencyProperty.Register(
            "SelectedAudioRingerDevice", typeof(AudioDevice), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedAudioRingerDeviceChanged));

        /// <summary>
        /// The metadata default must be of the property type, here the int 0; a default of another
        /// type makes registration throw when the class initializes. No coerce or validate callback
        /// is registered, so any int, negative or large, is stored as given.
        /// </summary>
        public static readonly DependencyProperty CurrentInputVolumeProperty = DependencyProperty.Register(
            "CurrentInputVolume", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0, OnCurrentInputVolumeChanged));

        /// <summary>
        /// Like the current input volume: an int default of 0, no range check, and
        /// OnDefaultInputVolumeChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty DefaultInputVolumeProperty = DependencyProperty.Register(
            "DefaultInputVolume", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0, OnDefaultInputVolumeChanged));

        /// <summary>
        /// No coerce callback: adaptor updates are set through ServicesClient.RunNonLocalUpdate,
        /// and OnCurrentOutputVolumeChanged recognises them by the very value object that was set.
        /// </summary>
        public static readonly DependencyProperty CurrentOutputVolumeProperty = DependencyProperty.Register(
            "CurrentOutputVolume", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0, OnCurrentOutputVolumeChanged));

        /// <summary>
        /// Int default 0 with no range check; OnDefaultOutputVolumeChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty DefaultOutputVolumeProperty = DependencyProperty.Register(
            "DefaultOutputVolume", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0, OnDefaultOutputVolumeChanged));

        /// <summary>
        /// Int default 0 with no range check; OnRingerVolumeChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty RingerVolumeProperty = DependencyProperty.Register(
            "RingerVolume", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0, OnRingerVolumeChanged));

        /// <summary>
        /// Read-only flag that starts as false.
        /// </summary>
        private static readonly DependencyPropertyKey MessageWaitingPropertyKey = DependencyProperty.RegisterReadOnly(
            "MessageWaiting", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty MessageWaitingProperty = MessageWaitingPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only; null until this class writes a ConversationManagerCapabilities value through
        /// the key.
        /// </summary>
        private static readonly DependencyPropertyKey CapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly(
            "Capabilities", typeof(ConversationManagerCapabilities), typeof(ConversationManager), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;

        /// <summary>
        /// Starts as false; OnCaptureCurrentVoiceConversationStatisticsChanged runs when the flag
        /// flips.
        /// </summary>
        public static readonly DependencyProperty CaptureCurrentVoiceConversationStatisticsProperty = DependencyProperty.Register(
            "CaptureCurrentVoiceConversationStatistics", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnCaptureCurrentVoiceConversationStatisticsChanged));

        /// <summary>
        /// Default 1, with no callback and no validation, so 0 or a negative value is stored as
        /// given and takes effect only where it is read.
        /// </summary>
        public static readonly DependencyProperty StatisticsCaptureIntervalProperty = DependencyProperty.Register(
            "StatisticsCaptureInterval", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(1));

        /// <summary>
        /// Starts as false; each change runs OnAttemptVideoWithHandsetCallsChanged.
        /// </summary>
        public static readonly DependencyProperty AttemptVideoWithHandsetCallsProperty = DependencyProperty.Register(
            "AttemptVideoWithHandsetCalls", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnAttemptVideoWithHandsetCallsChanged));

        /// <summary>
        /// Starts as false; each change runs OnMuteVideoOnAllNewCallsChanged.
        /// </summary>
        public static readonly DependencyProperty MuteVideoOnAllNewCallsProperty = DependencyProperty.Register(
            "MuteVideoOnAllNewCalls", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnMuteVideoOnAllNewCallsChanged));

        /// <summary>
        /// Starts as false; each change runs OnMuteVideoOnAudioMuteChanged.
        /// </summary>
        public static readonly DependencyProperty MuteVideoOnAudioMuteProperty = DependencyProperty.Register(
            "MuteVideoOnAudioMute", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnMuteVideoOnAudioMuteChanged));

        /// <summary>
        /// Has both a coerce and a change callback. OnSelectedVideoDeviceCoerced sees every value
        /// set, and every CoerceValue call, before it is stored. OnSelectedVideoDeviceChanged then
        /// runs only if the coerced result differs from the old value.
        /// </summary>
        public static readonly DependencyProperty SelectedVideoDeviceProperty = DependencyProperty.Register(
            "SelectedVideoDevice", typeof(VideoDevice), typeof(ConversationManager), new UIPropertyMetadata(null, OnSelectedVideoDeviceChanged, OnSelectedVideoDeviceCoerced));

        /// <summary>
        /// Starts as LOW_BITRATE_OFF; each change runs OnLowBitRateLevelChanged.
        /// </summary>
        public static readonly DependencyProperty LowBitRateLevelProperty = DependencyProperty.Register(
            "LowBitRateLevel", typeof(LowBitRateLevel), typeof(ConversationManager), new UIPropertyMetadata(LowBitRateLevel.LOW_BITRATE_OFF, OnLowBitRateLevelChanged));

        /// <summary>
        /// Settable, unlike the dynamic throttling flag below; each change runs
        /// OnStaticThrottlingEnabledChanged.
        /// </summary>
        public static readonly DependencyProperty StaticThrottlingEnabledProperty = DependencyProperty.Register(
            "StaticThrottlingEnabled", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnStaticThrottlingEnabledChanged));

        /// <summary>
        /// Read-only, yet a change callback is registered: OnDynamicThrottlingEnabledChanged still
        /// fires when this class writes a new value through the key.
        /// </summary>
        private static readonly DependencyPropertyKey DynamicThrottlingEnabledPropertyKey = DependencyProperty.RegisterReadOnly(
            "DynamicThrottlingEnabled", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnDynamicThrottlingEnabledChanged));
        public static readonly DependencyProperty DynamicThrottlingEnabledProperty = DynamicThrottlingEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only with a change callback; starts as H264ProfileNone, and
        /// OnThrottleEncodeCapChanged fires when this class writes another level.
        /// </summary>
        private static readonly DependencyPropertyKey ThrottleEncodeCapPropertyKey = DependencyProperty.RegisterReadOnly(
            "ThrottleEncodeCap", typeof(ProfileLevel), typeof(ConversationManager), new UIPropertyMetadata(ProfileLevel.H264ProfileNone, OnThrottleEncodeCapChanged));
        public static readonly DependencyProperty ThrottleEncodeCapProperty = ThrottleEncodeCapPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only with a change callback; starts as H264ProfileNone, and
        /// OnThrottleDecodeCapChanged fires when this class writes another level.
        /// </summary>
        private static readonly DependencyPropertyKey ThrottleDecodeCapPropertyKey = DependencyProperty.RegisterReadOnly(
            "ThrottleDecodeCap", typeof(ProfileLevel), typeof(ConversationManager), new UIPropertyMetadata(ProfileLevel.H264ProfileNone, OnThrottleDecodeCapChanged));
        public static readonly DependencyProperty ThrottleDecodeCapProperty = ThrottleDecodeCapPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only flag that starts as false.
        /// </summary>
        private static readonly DependencyPropertyKey PassiveVoiceConversationInProgressPropertyKey = DependencyProperty.RegisterReadOnly(
            "PassiveVoiceConversationInProgress", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty PassiveVoiceConversationInProgressProperty = PassiveVoiceConversationInProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only flag, false until this class writes it through the key; the next four flags
        /// follow the same pattern.
        /// </summary>
        private static readonly DependencyPropertyKey CurrentOutputVolumeSetPropertyKey = DependencyProperty.RegisterReadOnly(
            "CurrentOutputVolumeSet", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty CurrentOutputVolumeSetProperty = CurrentOutputVolumeSetPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DefaultOutputVolumeSetPropertyKey = DependencyProperty.RegisterReadOnly(
            "DefaultOutputVolumeSet", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty DefaultOutputVolumeSetProperty = DefaultOutputVolumeSetPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CurrentInputVolumeSetPropertyKey = DependencyProperty.RegisterReadOnly(
            "CurrentInputVolumeSet", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty CurrentInputVolumeSetProperty = CurrentInputVolumeSetPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DefaultInputVolumeSetPropertyKey = DependencyProperty.RegisterReadOnly(
            "DefaultInputVolumeSet", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty DefaultInputVolumeSetProperty = DefaultInputVolumeSetPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey RingerVolumeSetPropertyKey = DependencyProperty.RegisterReadOnly(
            "RingerVolumeSet", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty RingerVolumeSetProperty = RingerVolumeSetPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only flag that starts as false.
        /// </summary>
        private static readonly DependencyPropertyKey IsCopyPasteEnabledPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsCopyPasteEnabled", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsCopyPasteEnabledProperty = IsCopyPasteEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only flag that starts as false.
        /// </summary>
        private static readonly DependencyPropertyKey IMRecordAvoidanceEnabledPropertyKey = DependencyProperty.RegisterReadOnly(
            "IMRecordAvoidanceEnabled", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IMRecordAvoidanceEnabledProperty = IMRecordAvoidanceEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only int that starts at 0 until this class writes it.
        /// </summary>
        private static readonly DependencyPropertyKey MaxInstantMessageSizePropertyKey = DependencyProperty.RegisterReadOnly(
            "MaxInstantMessageSize", typeof(int), typeof(ConversationManager), new UIPropertyMetadata(0));
        public static readonly DependencyProperty MaxInstantMessageSizeProperty = MaxInstantMessageSizePropertyKey.DependencyProperty;

        /// <summary>
        /// Starts as false; each change runs OnInstantMessageDndEnabledChanged.
        /// </summary>
        public static readonly DependencyProperty InstantMessageDndEnabledProperty = DependencyProperty.Register(
            "InstantMessageDndEnabled", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false, OnInstantMessageDndEnabledChanged));

        /// <summary>
        /// Starts as AutoSelectionMode.NotNull, with no callback, so a change takes effect only
        /// where the mode is next read; the three modes below behave the same way.
        /// </summary>
        public static readonly DependencyProperty AudioInputDeviceAutoSelectionModeProperty = DependencyProperty.Register(
            "AudioInputDeviceAutoSelectionMode", typeof(AutoSelectionMode), typeof(ConversationManager), new UIPropertyMetadata(AutoSelectionMode.NotNull));

        public static readonly DependencyProperty AudioOutputDeviceAutoSelectionModeProperty = DependencyProperty.Register(
            "AudioOutputDeviceAutoSelectionMode", typeof(AutoSelectionMode), typeof(ConversationManager), new UIPropertyMetadata(AutoSelectionMode.NotNull));

        public static readonly DependencyProperty AudioRingerDeviceAutoSelectionModeProperty = DependencyProperty.Register(
            "AudioRingerDeviceAutoSelectionMode", typeof(AutoSelectionMode), typeof(ConversationManager), new UIPropertyMetadata(AutoSelectionMode.NotNull));

        public static readonly DependencyProperty VideoDeviceAutoSelectionModeProperty = DependencyProperty.Register(
            "VideoDeviceAutoSelectionMode", typeof(AutoSelectionMode), typeof(ConversationManager), new UIPropertyMetadata(AutoSelectionMode.NotNull));

        /// <summary>
        /// Starts as false, with no callback.
        /// </summary>
        public static readonly DependencyProperty ForceVideoDeviceAutoSelectionOnAddRemoveDevicesProperty = DependencyProperty.Register(
            "ForceVideoDeviceAutoSelectionOnAddRemoveDevices", typeof(bool), typeof(ConversationManager), new UIPropertyMetadata(false));

        #endregion Dependency properties

        #region Meetings

        /// <summary>
        /// Refreshes <see cref="Meetings"/> with the meetings whose start time lies in the given
        /// interval, and raises <see cref="WebConferenceMeetingsListUpdatedEventHandler"/> once the
        /// request has finished.
        /// </summary>
        /// <param name="startDateTime">Start of the interval, in milliseconds since 1970-01-01.</param>
        /// <param name="endDateTime">End of the interval, in milliseconds since 1970-01-01.</param>
        public void GetMeetingList(long startDateTime, long endDateTime)
        {
            // Cleared before the request starts, so Meetings is empty until results arrive and
            // stays empty if the request fails.
            this.meetings.Clear();
            // The adaptor request is made inside Dispatcher.RunWithoutAccess. Every change to
            // meetings, to the client's errors and to the event is wrapped in
            // Dispatcher.RunWithAccess.
            this.Dispatcher.RunWithoutAccess(() =>
            {
                try
                {
                    // Only AdaptorException is caught below; any other exception from this call
                    // leaves the list empty and raises no event here.
                    ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary[] adaptorMeetings = this.client.host.WebConfAdaptor.GetMeetingList(startDateTime, endDateTime);
                    this.Dispatcher.RunWithAccess(() =>
                    {
                        // Summaries are converted and appended in the order the adaptor returns
                        // them; an empty array leaves Meetings empty, but the event is still
                        // raised.
                        foreach (ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary adaptorMeeting in adaptorMeetings)
                        {
                            this.meetings.Add(MeetingSummary.Convert(adaptorMeeting));
                        }
                        this.RaiseMeetingsListUpdated();
                    });
                }
                catch (AdaptorException ae)
                {
                    this.Dispatcher.RunWithAccess(() =>
                    {
                        // A failed request is recorded on the client as a GetMeetingListFailed
                        // error. Listeners are notified anyway, so they get one event per request
                        // whether it succeeded or failed with an AdaptorException.
                        this.client.AddError(new Error(ErrorType.GetMeetingListFailed, ae));
                        this.RaiseMeetingsListUpdated();
                    });
                }
            });
        }

        private void RaiseMeetingsListUpdated()
        {
            // With no subscribers nothing happens; otherwise the handlers get this manager as
            // sender and EventArgs.Empty.
            if (this.WebConferenceMeetingsListUpdatedEventHandler != null)
            {
                this.WebConferenceMeetingsListUpdatedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes a URL from <see cref="UrlsToStartOrJoinMeetings"/> once it has been acted upon.
        /// </summary>
        /// <param name="url">The meeting URL.</param>
        public void RemoveMeetingUrl(string url)
        {
            this.urlsToStartOrJoinMeetings.Remove(url);
        }

        #endregion Meetings

        #region Audio device names

        /// <summary>
        /// Matches the USB port number that Windows puts in front of a device name, e.g. the "2- "
        /// of "Speakers (2- USB Headset)", and the " (2)" it appends to a repeated name.
        /// </summary>
        private static readonly Regex usbPortPrefixOrSuffix = new Regex(@"(?<=^|\()\d+- |\s\(\d+\)$");

        /// <summary>
        /// Gets the device name without the USB port prefix or suffix, so the same device plugged
        /// into another port keeps the same name.
        /// </summary>
        /// <param name="deviceName">Device name as reported by the system.</param>
        /// <returns>The name without the port number, or <c>null</c> for a <c>null</c> name.</returns>
        public string GetDeviceNameWithoutUSBPortPrefixOrSuffix(string deviceName)
        {
            // A null name is returned as null, because Regex.Replace throws ArgumentNullException
            // for a null input.
            if (deviceName == null)
            {
                return null;
            }
            // Removes every match, e.g. "Speakers (2- USB Headset)" becomes "Speakers (USB
            // Headset)", "3- Headset" becomes "Headset", and "Mic (USB Headset) (2)" becomes "Mic
            // (USB Headset)". Digits followed by "- " are only stripped at the start of the name
            // or right after "(".
            return usbPortPrefixOrSuffix.Replace(deviceName, string.Empty);
        }

        /// <summary>
        /// Gets the device whose name, without USB port prefix or suffix, was saved in the client
        /// configuration under the given key.
        /// </summary>
        /// <param name="configKey">Configuration key holding the device name.</param>
        /// <param name="audioDevices">Devices to search.</param>
        /// <returns>The saved device, or <c>null</c> when none is saved or it is not present.</returns>
        private AudioDevice GetRetainedAudioDevice(string configKey, ObservableCollection<AudioDevice> audioDevices)
        {
            // No saved entry gives null, the same result as when the saved device is not present.
            if (!this.client.Config.ContainsKey(configKey))
            {
                return null;
            }
            // Compared as stored, so the saved value must already be stripped: a saved "Speakers
            // (2- USB Headset)" never matches, since each device name is stripped before
            // comparison.
            string retainedName = this.client.Config[configKey];
            log.Debug("Audio device saved under " + configKey + " : [" + retainedName + "]");
            // The first match in collection order wins, using the ordinal, case-sensitive string
            // ==. Devices that differ only by port, such as "Speakers (2- USB Headset)" and
            // "Speakers (3- USB Headset)", reduce to the same name, so the one listed first is
            // returned.
            foreach (AudioDevice audioDevice in audioDevices)
            {
                if (GetDeviceNameWithoutUSBPortPrefixOrSuffix(audioDevice.Name) == retainedName)
                {
                    return audioDevice;
                }
            }
            return null;
        }

        #endregion Audio device names
    }
}
