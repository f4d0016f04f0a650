/*
 * Forwards user-made changes to conversation settings (selected line, audio input, output and
 * ringer devices, video muting, throttling, bit rate and instant-message do-not-disturb) from
 * dependency-property callbacks to the host's adaptors, and handles the device-transition timer,
 * duration ticks and id lookups. Each callback acts only when client.LocalUpdate is true. It reads
 * what it needs on the UI thread, then hands the adaptor call to
 * DispatcherExtensions.RunWithoutAccess. If that call throws AdaptorException, it goes back to the
 * manager's Dispatcher to record an Error, and for some settings it restores the old value inside
 * client.RunNonLocalUpdate. Selecting a line opens a device transition: it sets the
 * switch-in-progress flags and arms deviceTransitionTimer, and TerminateDeviceTransition or the
 * timeout handler closes it.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using Data;
    using ServiceAdaptors.Exceptions;

    ///<summary>
    ///
    /// This class manages conversations. It maintains a list of current conversations and implements
    /// methods for manipulating the conversations.
    /// 
    /// It derives from DependencyObject so its properties can raise change notifications. Since action methods, such as
    /// those which manipulate a conversation are performed through an Adaptor, many of these methods return void and expect
    /// the class to use event handlers to made the appropriate manipulations to internal state.
    /// 
    /// Convenience methods are available to access the conversations in the conversation list by current conversation state.
    /// 
    /// This class also provides some information about the availability of function within the current conversation
    /// by maintaining an internal set of flags which are easily referenceable.
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region Property Change Handlers

        /// <summary>
        /// Sends a new line selection to DeviceAdaptor.SelectDeviceAndLine and wraps it in a device
        /// transition, so the UI can show a switch in progress until the transition ends.
        /// </summary>
        private static void OnSelectedLineChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            // Changes made while client.LocalUpdate is false keep their new value but start no
            // transition and send no request.
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            // The transition starts before the request is handed off, so the flags and timer are
            // already set even if the adaptor answers quickly. On failure, the catch below ends
            // the transition.
            conversationManager.StartDeviceOrLineTransition();
            // The line id and device name are read here on the dispatcher thread, because the
            // delegate below runs without dispatcher access and cannot read dependency properties.
            string lineId = conversationManager.SelectedLine.LineId;
            string deviceName = conversationManager.SelectedDevice.Name;
            // The previous line is kept so it can be restored if the adaptor rejects the
            // selection.
            Line oldLine = (Line)args.OldValue;

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(delegate
            {
                try
                {
                    conversationManager.client.host.DeviceAdaptor.SelectDeviceAndLine(deviceName, lineId);
                }
                catch (AdaptorException)
                {
                    // The error work needs dispatcher access because it raises an event, sets a
                    // dependency property and ends the transition.
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(delegate
                    {
                        Error error = new Error(ErrorType.SelectDeviceAndLineFailed);
                        conversationManager.client.AddError(error);
                        // The event still carries the rejected line as SelectedLine, because the
                        // revert on the next line runs after it.
                        conversationManager.OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, conversationManager.PhoneMode, conversationManager.SelectedDevice, conversationManager.SelectedLine));
                        // The old line is restored through client.RunNonLocalUpdate rather than by
                        // a plain assignment.
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.SelectedLine = oldLine));
                        // Stops the timer, copies each device's DynamicAvailability back into
                        // Availability and clears both switch flags.
                        conversationManager.TerminateDeviceTransition();
                    }));
                }
            }));
        }

        /// <summary>
        /// Sends the chosen audio input device to AudioAdaptor.SetAudioInputDevice, and restores
        /// the previous device if the adaptor throws AdaptorException.
        /// </summary>
        private static void OnSelectedAudioInputDeviceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                // "Null" is only the text shown in the debug log when no device is selected; it is
                // never sent to the adaptor.
                string loggedName = "Null";
                if (conversationManager.SelectedAudioInputDevice != null)
                {
                    loggedName = conversationManager.SelectedAudioInputDevice.Name;
                }
                log.Debug("OnSelectedAudioInputDeviceChanged : LocalUpdate value is " + conversationManager.client.LocalUpdate
                    + " Not sending SetAudioInputDevice request to BELVIFEN for Device : " + loggedName);
                return;
            }

            // When the selection is cleared, deviceName stays null and null is passed to the
            // adaptor as it is.
            string deviceName = null;
            if (conversationManager.SelectedAudioInputDevice != null)
            {
                deviceName = conversationManager.SelectedAudioInputDevice.Name;
            }
            // Captured before the hand-off so the failure path can put the previous device back.
            AudioDevice oldDevice = (AudioDevice)args.OldValue;

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(delegate
            {
                try
                {
                    log.Debug("Sending SetAudioInputDevice request to BELVIFEN for Device : " + deviceName);
                    conversationManager.client.host.AudioAdaptor.SetAudioInputDevice(deviceName);
                }
                catch (AdaptorException ex)
                {
                    // The error is recorded and the old device restored with dispatcher access,
                    // because the adaptor call runs without it.
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(delegate
                    {
                        conversationManager.client.AddError(new Error(ErrorType.SetSelectedAudioInputDeviceFailed, ex));
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.SelectedAudioInputDevice = oldDevice));
                    }));
                }
                catch (NullReferenceException)
                {
                    log.Warn("Attempted to select audio device after host was destroyed");
                }
                catch (ObjectDisposedException)
                {
                    log.Warn("Attempted to select audio device after proxy was stopped");
                }
            }));
        }

        /// <summary>
        /// Same flow as the audio input handler, but it calls SetAudioOutputDevice and records
        /// SetSelectedAudioOutputDeviceFailed.
        /// </summary>
        private static void OnSelectedAudioOutputDeviceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                string loggedName = "Null";
                if (conversationManager.SelectedAudioOutputDevice != null)
                {
                    loggedName = conversationManager.SelectedAudioOutputDevice.Name;
                }
                log.Debug("OnSelectedAudioOutputDeviceChanged : LocalUpdate value is " + conversationManager.client.LocalUpdate
                    + " Not sending SetAudioOutputDevice request to BELVIFEN for Device : " + loggedName);
                return;
            }

            // A null selection is passed to the adaptor as a null name.
            string deviceName = null;
            if (conversationManager.SelectedAudioOutputDevice != null)
            {
                deviceName = conversationManager.SelectedAudioOutputDevice.Name;
            }
            AudioDevice oldDevice = (AudioDevice)args.OldValue;

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(delegate
            {
                try
                {
                    log.Debug("Sending SetAudioOutputDevice request to BELVIFEN for Device : " + deviceName);
                    conversationManager.client.host.AudioAdaptor.SetAudioOutputDevice(deviceName);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(delegate
                    {
                        conversationManager.client.AddError(new Error(ErrorType.SetSelectedAudioOutputDeviceFailed, ex));
                        // Restores the previous output device once the error has been recorded.
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.SelectedAudioOutputDevice = oldDevice));
                    }));
                }
                catch (NullReferenceException)
                {
                    log.Warn("Attempted to select audio device after host was destroyed");
                }
                catch (ObjectDisposedException)
                {
                    log.Warn("Attempted to select audio device after proxy was stopped");
                }
            }));
        }

        /// <summary>
        /// Same flow as the other audio handlers, but it calls SetRingerDevice and records
        /// SetSelectedAudioRingerDeviceFailed.
        /// </summary>
        private static void OnSelectedAudioRingerDeviceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                string loggedName = "Null";
                if (conversationManager.SelectedAudioRingerDevice != null)
                {
                    loggedName = conversationManager.SelectedAudioRingerDevice.Name;
                }
                log.Debug("OnSelectedAudioRingerDeviceChanged : LocalUpdate value is " + conversationManager.client.LocalUpdate
                    + " Not sending SetRingerDevice request to BELVIFEN for Device : " + loggedName);
                return;
            }

            // Left null when no ringer device is selected, and sent to the adaptor that way.
            string deviceName = null;
            if (conversationManager.SelectedAudioRingerDevice != null)
            {
                deviceName = conversationManager.SelectedAudioRingerDevice.Name;
            }
            AudioDevice oldDevice = (AudioDevice)args.OldValue;

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(delegate
            {
                try
                {
                    log.Debug("Sending SetRingerDevice request to BELVIFEN for Device : " + deviceName);
                    conversationManager.client.host.AudioAdaptor.SetRingerDevice(deviceName);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(delegate
                    {
                        conversationManager.client.AddError(new Error(ErrorType.SetSelectedAudioRingerDeviceFailed, ex));
                        // Restores the previous ringer device once the error has been recorded.
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.SelectedAudioRingerDevice = oldDevice));
                    }));
                }
                catch (NullReferenceException)
                {
                    log.Warn("Attempted to select audio device after host was destroyed");
                }
                catch (ObjectDisposedException)
                {
                    log.Warn("Attempted to select audio device after proxy was stopped");
                }
            }));
        }

        /// <summary>
        /// Starts or stops statistics capture on the current voice conversation to match the flag.
        /// Unlike the other callbacks here, it does not check LocalUpdate and runs on the calling
        /// thread.
        /// </summary>
        private static void OnCaptureCurrentVoiceConversationStatisticsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            log.Debug("Invoke method OnCaptureCurrentVoiceConversationStatisticsChanged(). ");
            // With no current voice conversation the change is only logged. The flag keeps its
            // value, and this method does not apply it to a conversation that starts later.
            if (conversationManager.CurrentVoiceConversation == null)
            {
                log.Debug("CurrentVoiceConversation is NULL");
                return;
            }

            // True starts capture and false stops it, so turning it on twice calls
            // StartStatisticsCapture twice.
            if (conversationManager.CaptureCurrentVoiceConversationStatistics)
            {
                conversationManager.CurrentVoiceConversation.StartStatisticsCapture();
            }
            else
            {
                conversationManager.CurrentVoiceConversation.StopStatisticsCapture();
            }
        }

        /// <summary>
        /// Passes the new flag to VideoAdaptor.AttemptVideoWithHandsetCalls. On failure it only
        /// records an error; the property keeps the value that was set.
        /// </summary>
        private static void OnAttemptVideoWithHandsetCallsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    // The new value is unboxed from the captured args inside the background
                    // delegate; a bool is not a dependency-property read.
                    conversationManager.client.host.VideoAdaptor.AttemptVideoWithHandsetCalls((bool)args.NewValue);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.AttemptVideoWithHandsetCallsFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Applies one mute flag to three adaptor settings in turn: new calls, resumed calls and
        /// escalation. Each step runs only if the one before it succeeded.
        /// </summary>
        private static void OnMuteVideoOnAllNewCallsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(delegate
            {
                // The same value is used for all three calls. For example, setting the property to
                // true sends true to each adaptor method.
                bool mute = (bool)args.NewValue;

                try
                {
                    conversationManager.client.host.VideoAdaptor.MuteVideoOnAllNewCalls(mute);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.MuteVideoOnAllNewCallsFailed, ex))));
                    // Returning here skips the resumed-call and escalation calls. Unlike the later
                    // failures, this path does not change the property.
                    return;
                }

                try
                {
                    conversationManager.client.host.VideoAdaptor.MuteVideoOnAllResumedCalls(mute);
                }
                catch (AdaptorException ex)
                {
                    // After the second or third call fails, the property is forced to false rather
                    // than back to args.OldValue, whatever value was requested.
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.MuteVideoOnAllNewCalls = false))));
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.MuteVideoOnAllResumedCallsFailed, ex))));
                    // Returning here skips the escalation call.
                    return;
                }

                try
                {
                    conversationManager.client.host.VideoAdaptor.MuteVideoOnEscalation(mute);
                }
                catch (AdaptorException ex)
                {
                    // Same handling as a resumed-call failure: the property is set to false and an
                    // escalation-specific error is recorded.
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.MuteVideoOnAllNewCalls = false))));
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.MuteVideoOnEscalationFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Sends the mute-video-on-audio-mute flag to the video adaptor. It only records an error
        /// on failure and never reverts the property.
        /// </summary>
        private static void OnMuteVideoOnAudioMuteChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            // A change is ignored not only when it is non-local but also when
            // Capabilities.VideoEnabled is false. In that case the property changes and nothing is
            // sent.
            if (!conversationManager.client.LocalUpdate || !conversationManager.Capabilities.VideoEnabled)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.MuteVideoOnAudioMute((bool)args.NewValue);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.MuteVideoOnAudioMuteFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Sends the new low bit rate level to the video adaptor after it passes through Convert.
        /// On failure it only records SetLowBitRateLevelFailed.
        /// </summary>
        private static void OnLowBitRateLevelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.SetLowBitRateLevel(Convert((LowBitRateLevel)args.NewValue));
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.SetLowBitRateLevelFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Turns static throttling on or off in the video adaptor. A failure is recorded but the
        /// property is not reverted.
        /// </summary>
        private static void OnStaticThrottlingEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.EnableStaticThrottling((bool)args.NewValue);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.EnabledStaticThrottlingFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Turns dynamic throttling on or off in the video adaptor. A failure is recorded but the
        /// property is not reverted.
        /// </summary>
        private static void OnDynamicThrottlingEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.EnableDynamicThrottling((bool)args.NewValue);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.EnabledDynamicThrottlingFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Sends the encode cap, after VideoStreamConnectionInfo.ConvertVideoService maps the
        /// ProfileLevel, to the video adaptor. A failure is only recorded.
        /// </summary>
        private static void OnThrottleEncodeCapChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.SetThrottleEncodeCap(VideoStreamConnectionInfo.ConvertVideoService((ProfileLevel)args.NewValue));
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.SetThrottleEncodeCapFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Works like the encode-cap handler but calls SetThrottleDecodeCap and records
        /// SetThrottleDecodeCapFailed.
        /// </summary>
        private static void OnThrottleDecodeCapChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.VideoAdaptor.SetThrottleDecodeCap(VideoStreamConnectionInfo.ConvertVideoService((ProfileLevel)args.NewValue));
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                        conversationManager.client.AddError(new Error(ErrorType.SetThrottleDecodeCapFailed, ex))));
                }
            }));
        }

        /// <summary>
        /// Sends the instant-message do-not-disturb flag to InstantMessageAdaptor.SetDND, and
        /// restores args.OldValue if the adaptor throws AdaptorException.
        /// </summary>
        private static void OnInstantMessageDndEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationManager conversationManager = obj as ConversationManager;
            if (!conversationManager.client.LocalUpdate)
            {
                return;
            }

            // The flag is read from the property on the dispatcher thread, not from args, and is
            // captured for the background delegate.
            bool enabled = conversationManager.InstantMessageDndEnabled;
            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, new ThreadStart(() =>
            {
                try
                {
                    conversationManager.client.host.InstantMessageAdaptor.SetDND(enabled);
                }
                catch (AdaptorException ex)
                {
                    DispatcherExtensions.RunWithAccess(conversationManager.Dispatcher, new ThreadStart(() =>
                    {
                        conversationManager.client.AddError(new Error(ErrorType.SetInstantMessageDndFailed, ex));
                        // The old value comes from the captured args, so the revert needs no extra
                        // state.
                        conversationManager.client.RunNonLocalUpdate(new ThreadStart(() => conversationManager.InstantMessageDndEnabled = (bool)args.OldValue));
                    }));
                }
            }));
        }

        #endregion // Property Change Handlers

        #region Conversation Timer

        /// <summary>
        /// Calls UpdateDuration on every subconversation first and then on every conversation, once
        /// per tick of the conversation timer.
        /// </summary>
        private void OnConversationTimerTick(object sender, EventArgs e)
        {
            foreach (SubConversation subConversation in SubConversations)
            {
                subConversation.UpdateDuration();
            }
            foreach (Conversation conversation in Conversations)
            {
                conversation.UpdateDuration();
            }
        }

        #endregion // Conversation Timer

        #region Device Transitions

        /// <summary>
        /// Opens a phone-mode transition. It sets both flags, so TerminateDeviceTransition later
        /// clears both, and while PhoneModeSwitchInProgress is true a timeout never reports
        /// SwitchToSelectedNotAllowed.
        /// </summary>
        internal void StartPhoneModeTransition()
        {
            PhoneModeSwitchInProgress = true;
            DeviceOrLineSwitchInProgress = true;
            StartDeviceTransitionTimer();
        }

        /// <summary>
        /// Opens a device or line transition that leaves PhoneModeSwitchInProgress unchanged, then
        /// starts the timeout.
        /// </summary>
        private void StartDeviceOrLineTransition()
        {
            DeviceOrLineSwitchInProgress = true;
            StartDeviceTransitionTimer();
        }

        /// <summary>
        /// Ends any transition. It stops the timer first so the transition is not reported as timed
        /// out afterwards, then sets each device's Availability from its DynamicAvailability.
        /// </summary>
        private void TerminateDeviceTransition()
        {
            ResetDeviceTransitionTimer();
            foreach (Device device in devices)
            {
                device.Availability = device.DynamicAvailability;
            }
            PhoneModeSwitchInProgress = false;
            DeviceOrLineSwitchInProgress = false;
        }

        /// <summary>
        /// Resetting before enabling makes a countdown that is already running start again from
        /// zero. When deviceTransitionTimer is null there is no timeout, so a transition ends only
        /// through TerminateDeviceTransition.
        /// </summary>
        private void StartDeviceTransitionTimer()
        {
            if (deviceTransitionTimer != null)
            {
                ResetDeviceTransitionTimer();
                deviceTransitionTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Stop is called only if the timer is enabled, and Enabled is then set to false either
        /// way. A null timer makes this do nothing.
        /// </summary>
        private void ResetDeviceTransitionTimer()
        {
            if (deviceTransitionTimer != null)
            {
                if (deviceTransitionTimer.Enabled)
                {
                    deviceTransitionTimer.Stop();
                }
                deviceTransitionTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Runs when the transition timer fires. It stops the timer and then, on the manager's
        /// Dispatcher, chooses an error type, records the error, raises the device-and-line error
        /// event and ends the transition.
        /// </summary>
        private void HandleDeviceTransitionTimeout(object sender, EventArgs e)
        {
            ResetDeviceTransitionTimer();
            // The work is queued with BeginInvoke because it reads SelectedDevice,
            // PhoneModeSwitchInProgress and PhoneMode and raises an event, which need dispatcher
            // access.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
            {
                // Example: a device that is NotAllowed outside a phone-mode switch gives
                // SwitchToSelectedNotAllowed. NotAllowed during a phone-mode switch, or any other
                // non-Available state, gives SelectedDeviceWentOutOfService, and an Available
                // device leaves Unknown.
                ErrorType errorType = ErrorType.Unknown;
                if (SelectedDevice != null)
                {
                    if (SelectedDevice.DynamicAvailability == DeviceAvailability.NotAllowed && !PhoneModeSwitchInProgress)
                    {
                        errorType = ErrorType.SwitchToSelectedNotAllowed;
                    }
                    else if (SelectedDevice.DynamicAvailability != DeviceAvailability.Available)
                    {
                        errorType = ErrorType.SelectedDeviceWentOutOfService;
                    }
                }
                else
                {
                    // Having no selected device is reported the same way as a device going out of
                    // service.
                    errorType = ErrorType.SelectedDeviceWentOutOfService;
                }

                Error error = new Error(errorType);
                client.AddError(error);
                // Unlike the line-selection failure, this event is raised without a line argument.
                OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, PhoneMode, SelectedDevice));
                TerminateDeviceTransition();
            }));
        }

        #endregion // Device Transitions

        #region Lookup Helpers

        /// <summary>
        /// Looks up a subconversation by id. An unknown id is logged and null is returned, so
        /// callers must check for null.
        /// </summary>
        private SubConversation GetConversationOrLogFailure(string conversationId)
        {
            SubConversation conversation = GetSubConversationById(conversationId);
            if (conversation == null)
            {
                log.Error("Event has referenced an unknown ConversationId:" + conversationId);
            }
            return conversation;
        }

        /// <summary>
        /// A null participantId returns null without logging. A non-null id that is missing from
        /// the conversation is logged and also returns null. The conversation itself must not be
        /// null, because it is used directly.
        /// </summary>
        private SubParticipant GetParticipantOrLogFailure(SubConversation conversation, string participantId)
        {
            SubParticipant participant = null;
            if (participantId != null)
            {
                participant = conversation.GetParticipantByParticipantId(participantId);
                if (participant == null)
                {
                    log.Error("Event with ConversationId:" + conversation.ConversationId + " has referenced a participant using ParticipantId:"
                        + participantId + " which does not exist in the conversation");
                }
            }
            return participant;
        }

        /// <summary>
        /// Resolves the conversation first. If it is unknown, that failure is logged and null is
        /// returned without trying the participant lookup.
        /// </summary>
        private SubParticipant GetParticipantOrLogFailure(string conversationId, string participantId)
        {
            SubConversation conversation = GetConversationOrLogFailure(conversationId);
            if (conversation != null)
            {
                return GetParticipantOrLogFailure(conversation, participantId);
            }
            return null;
        }

        /// <summary>
        /// Returns the named device, or null after logging an error when GetDevice finds nothing
        /// for that name.
        /// </summary>
        private Device GetDeviceOrLogFailure(string deviceName)
        {
            Device device = GetDevice(deviceName);
            if (device == null)
            {
                log.Error("Event with Device:" + deviceName + " has referenced an unknown device");
            }
            return device;
        }

        #endregion // Lookup Helpers
    }
}
