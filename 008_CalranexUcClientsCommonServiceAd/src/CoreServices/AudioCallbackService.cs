/*
 * Receives audio-state notifications over a WCF (System.ServiceModel) callback endpoint and turns
 * each one into an event-args object. Each object is queued on EventQueueManager under a fixed
 * string key, together with the request's sequence number. One lazily created instance hosts the
 * listener. StartCallbackService first stops any host it already runs, then opens a new one
 * through ServiceHelper and sets isHostStarted; StopCallbackService closes the host, or aborts it
 * if closing fails, and clears the flag. Every handler follows the same path: it silently drops
 * calls that IsValidRequester rejects, queues the event when the request's clientId equals
 * ContextManager.Instance.ClientId, and otherwise logs a fatal entry with both IDs masked by
 * PrintoutHelper.PrintSecuredClientId.
 */
using System;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// The ServiceBehavior attribute sets the name and XML namespace under which WCF describes this
    /// service implementation. The operations themselves come from the AudioCallbackListener
    /// contract the class implements, while host state and logging come from the CallbackService
    /// base class.
    /// </summary>
    [ServiceBehavior(Name = "AudioCallbackListener", Namespace = "http://client.audio.v2.soap.uc.calranex.com")]
    public class AudioCallbackService : CallbackService, AudioCallbackListener
    {
        /// <summary>
        /// Holds the one shared object that Instance hands out. It stays null until the first read
        /// of Instance.
        /// </summary>
        private static AudioCallbackService instance = null;
 
        /// <summary>
        /// The constructor is private, so code outside the class can only obtain the object through
        /// Instance.
        /// </summary>
        private AudioCallbackService() { }

        /// <summary>
        /// Lazy accessor for the shared object. The first read creates it, and every later read
        /// returns that same reference, so all callers start and stop the same host.
        /// </summary>
        public static AudioCallbackService Instance
        {
            get 
            {
                // There is no lock around this check-and-create step. It only decides whether the
                // field still needs to be filled.
                if (instance == null)
                {
                    instance = new AudioCallbackService();
                }
                return instance;
            }
        }

        /// <summary>
        /// Opens the callback host. Failures of the four caught exception types are logged with
        /// message and stack trace and then rethrown to the caller. Exceptions of any other type
        /// pass through unlogged.
        /// </summary>
        public override void StartCallbackService()
        {
            // Stops any earlier host first, so calling Start twice replaces the running host
            // instead of opening a second one. If the stop step itself rethrows a close failure,
            // this method ends before a new host is opened.
            this.StopCallbackService();

            try
            {
                // The host field inherited from CallbackService is passed by ref, so the helper
                // can put a new host into it. The next line reads that host's Description, so the
                // field must be non-null once the helper returns. The arguments are the concrete
                // service type and the contract type.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(AudioCallbackService), typeof(AudioCallbackListener));
                // Only the address of the first endpoint in the host description is logged.
                AudioCallbackService.log.Info("Audio Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);

                // Setting hostStarted flag, if exception will not reach this section
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // In this branch and the three below, isHostStarted is still false from
                // StopCallbackService. StopCallbackService will therefore treat the host as not
                // started until a later start succeeds.
                AudioCallbackService.log.Error("ArgumentNullException occured opening Audio Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException e)
            {
                // Same log-and-rethrow pattern as the other catches, for
                // InvalidOperationException.
                AudioCallbackService.log.Error("InvalidOperationException occured opening Audio Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                // Same log-and-rethrow pattern, for a host that reached the faulted state while
                // opening.
                AudioCallbackService.log.Error("CommunicationObjectFaultedException occured opening Audio Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                // Same log-and-rethrow pattern, for an open that did not finish in time.
                AudioCallbackService.log.Error("TimeoutException occured opening Audio Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }

        /// <summary>
        /// Closes the running host. It does nothing when isHostStarted is false, so it is safe to
        /// call before any start, and StartCallbackService relies on that when it calls this first.
        /// </summary>
        public override void StopCallbackService()
        {
            if (isHostStarted == true)
            {
                AudioCallbackService.log.Info("Closing Audio Service Callback Listener");

                try
                {
                    // Close is tried first, as the graceful shutdown. The two catches below handle
                    // the cases where it fails.
                    callbackServiceHost.Close();
                    AudioCallbackService.log.Info("Audio Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    string message = "Audio Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // When Close reports a faulted host, Abort tears it down immediately. The
                    // error is then logged and the exception rethrown, so the caller still sees
                    // the failure.
                    callbackServiceHost.Abort();
                    AudioCallbackService.log.Error(message + "[StackTrace = " + e.StackTrace + "]");
                    throw e;
                }
                catch (TimeoutException e)
                {
                    string message = "Audio Callback Service could not be stopped - TimeoutException. Aborting now.";
                    // The timeout path mirrors the faulted path: abort the host, log, rethrow.
                    callbackServiceHost.Abort();
                    AudioCallbackService.log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                finally
                {
                    // The flag is cleared on every path, including after an abort and a rethrow. A
                    // failed close therefore still leaves the service marked as stopped, and the
                    // next StopCallbackService call does nothing.
                    this.isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// Error callback
        /// </summary>
        public void onError(onError request)
        {
            // IsValidRequester comes from the base class and checks the current WCF operation
            // context. When it fails, the call returns without logging or queuing anything. Every
            // handler below starts with this same check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // An event is accepted only when it is addressed to the client ID currently held by
            // ContextManager. A mismatch drops the event; nothing is queued.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Wraps the server's error payload so that queue consumers receive it as
                // ErrorEventArgs.
                ErrorEventArgs args = new ErrorEventArgs(request.Error);
                // EventQueueManager receives the request's sequence number along with the key and
                // the args. Ordering and dispatch of the queued events are left to it.
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_ERROR", args);
                // The debug check avoids building the message text when debug logging is off.
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onError: " + args.ErrorCode);
                }
            }
            else
            {
                // Both IDs go through PrintSecuredClientId before they are written, so the log
                // never receives the raw values from this path.
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onError. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Audio Snapshot Callback
        /// </summary>
        public void onAudioSnapshot(onAudioSnapshot request)
        {
            // Same requester check as the other handlers; a rejected caller gets an empty return.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match as the other handlers. On a mismatch the snapshot is dropped
            // and a fatal entry is logged below.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // A snapshot carries the full audio state in one event: settings, capabilities,
                // and the input and output device lists.
                AudioSnapshotEventArgs args = new AudioSnapshotEventArgs(request.audioSettings, request.capabilities,
                    request.inputDevices, request.outputDevices);
                // The snapshot is queued before any debug text is built, so a failure while
                // building that text cannot stop the event from being queued.
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_SNAPSHOT", args);
                // For debugging purposes, print out snapshot on log
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // Builds one bracketed debug line with sections separated by slashes, for
                    // example "[ClientId = x/AudioSettings = (...)/Capabilities =
                    // (A,B)/InputDevices = (Mic1,Mic2)/OutputDevices = (NULL)]".
                    StringBuilder snapshot = new StringBuilder();
                    AudioCapability[] capabilities = request.capabilities;

                    // audioSettings is dereferenced directly here. When debug logging is on, this
                    // step expects the request to carry a settings object.
                    snapshot.Append("AudioCallbackService.onAudioSnapshot. [ClientId = " + PrintoutHelper.PrintSecuredClientId(request.clientId)
                        + "/AudioSettings = (CurrentInputVolume = " + request.audioSettings.currentInputVolume
                        + ",CurrentOutputVolume = " + request.audioSettings.currentOutputVolume
                        + ",DefaultInputVolume = " + request.audioSettings.defaultInputVolume
                        + ",DeaultOutputVolume = " + request.audioSettings.defaultOutputVolume
                        + ",RingerVolume = " + request.audioSettings.ringerVolume
                        + ",Muted = " + request.audioSettings.muted);

                    snapshot.Append(",InputDevice = ");
                    // Each selected device is written by its name. A missing device is written as
                    // the literal NULL instead.
                    if (request.audioSettings.inputDevice != null)
                        snapshot.Append(request.audioSettings.inputDevice.name);
                    else
                        snapshot.Append("NULL");

                    snapshot.Append(",OutputDevice = ");
                    if (request.audioSettings.outputDevice != null)
                        snapshot.Append(request.audioSettings.outputDevice.name);
                    else
                        snapshot.Append("NULL");

                    snapshot.Append(",RingerDevice = ");
                    if (request.audioSettings.ringerDevice != null)
                        snapshot.Append(request.audioSettings.ringerDevice.name);
                    else
                        snapshot.Append("NULL");

                    snapshot.Append(")/Capabilities = (");
                    // A comma goes before every element except the first. Three capabilities A, B,
                    // C give "A,B,C", and an empty array gives "()". The array itself is read
                    // without a null test.
                    for (int i=0;i<capabilities.Length;i++)
                    {
                        if (i!=0) snapshot.Append(",");
                        snapshot.Append(capabilities[i].ToString());
                    }

                    snapshot.Append(")/InputDevices = (");
                    // The device lists are null-tested. A null list prints NULL, while an empty
                    // list leaves the parentheses empty.
                    if (request.inputDevices != null)
                    {
                        // Uses the same comma-join as the capabilities loop, writing each input
                        // device's name.
                        for (int i=0;i<request.inputDevices.Length;i++)
                        {
                            if (i != 0) snapshot.Append(",");
                            snapshot.Append(request.inputDevices[i].name);
                        }
                    }
                    else
                    {
                        snapshot.Append("NULL");
                    }

                    snapshot.Append(")/OutputDevices = (");
                    if (request.outputDevices != null)
                    {
                        // Same join for output device names.
                        for (int i = 0; i < request.outputDevices.Length; i++)
                        {
                            if (i != 0) snapshot.Append(",");
                            snapshot.Append(request.outputDevices[i].name);
                        }
                    }
                    else
                    {
                        snapshot.Append("NULL");
                    }
                    // Closes the final section and the bracket that opened the line.
                    snapshot.Append(")]");

                    AudioCallbackService.log.Debug(snapshot.ToString());
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onAudioSnapshot. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Mute callback
        /// </summary>
        public void onMuteStateUpdated(onMuteStateUpdated request)
        {
            // Same requester check; a rejected caller gets an empty return.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match. On a mismatch the mute change is dropped and a fatal entry is
            // logged.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only the new mute flag is passed on, queued under AUDIO_MUTED.
                MuteStateChangedEventArgs args = new MuteStateChangedEventArgs(request.isMuted);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_MUTED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onMuteStateChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/Muted = " + request.isMuted + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onMuteStateChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// current input volume callback
        /// </summary>
        public void onCurrentInputVolumeUpdated(onCurrentInputVolumeUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The volume level is passed into the args as received, with no range check or
                // conversion here. The same is true for the other volume handlers below.
                AudioCurrentInputVolumeChangedEventArgs args = new AudioCurrentInputVolumeChangedEventArgs(request.volumeLevel);
                // Each volume kind has its own queue key, so consumers tell current, default and
                // ringer volumes apart by key alone.
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_CURRENT_INPUT_VOLUME_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onCurrentInputVolumeChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/VolumeLevel = " + request.volumeLevel + "]");
                }
            }
            else
            {
                // The mismatch is logged at fatal level, with both IDs masked.
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onMuteStateChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// default input volume callback
        /// </summary>
        public void onDefaultInputVolumeUpdated(onDefaultInputVolumeUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The default input level is wrapped unchanged.
                AudioDefaultInputVolumeChangedEventArgs args = new AudioDefaultInputVolumeChangedEventArgs(request.volumeLevel);
                // Queued under its own key, separate from the current-input key.
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_DEFAULT_INPUT_VOLUME_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onDefaultInputVolumeChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/VolumeLevel = " + request.volumeLevel + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onDefaultInputVolumeChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// current output volume callback
        /// </summary>
        public void onCurrentOutputVolumeUpdated(onCurrentOutputVolumeUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The current output level is wrapped unchanged.
                AudioCurrentOutputVolumeChangedEventArgs args = new AudioCurrentOutputVolumeChangedEventArgs(request.volumeLevel);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_CURRENT_OUTPUT_VOLUME_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onCurrentOutputVolumeChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/VolumeLevel = " + request.volumeLevel + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onCurrentOutputVolumeChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// default output volume callback
        /// </summary>
        public void onDefaultOutputVolumeUpdated(onDefaultOutputVolumeUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The default output level is wrapped unchanged.
                AudioDefaultOutputVolumeChangedEventArgs args = new AudioDefaultOutputVolumeChangedEventArgs(request.volumeLevel);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_DEFAULT_OUTPUT_VOLUME_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onDefaultOutputVolumeChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/VolumeLevel = " + request.volumeLevel + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onDefaultOutputVolumeChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// ringer output volume callback
        /// </summary>
        public void onRingerVolumeUpdated(onRingerVolumeUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The ringer level is wrapped unchanged and queued under the ringer key.
                AudioRingerVolumeChangedEventArgs args = new AudioRingerVolumeChangedEventArgs(request.volumeLevel);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_RINGER_VOLUME_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onRingerVolumeChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/VolumeLevel = " + request.volumeLevel + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onRingerVolumeChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// input device callback
        /// </summary>
        public void onInputDeviceUpdated(onInputDeviceUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The newly selected input device object is passed to consumers whole.
                AudioInputDeviceChangedEventArgs args = new AudioInputDeviceChangedEventArgs(request.inputDevice);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_INPUT_DEVICE_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // The debug text reads the device's name, so with debug logging on this step
                    // expects a non-null device.
                    AudioCallbackService.log.Debug("AudioCallbackService.onInputDeviceChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/Device = " + request.inputDevice.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onInputDeviceChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// output device callback
        /// </summary>
        public void onOutputDeviceUpdated(onOutputDeviceUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The newly selected output device object is passed whole.
                AudioOutputDeviceChangedEventArgs args = new AudioOutputDeviceChangedEventArgs(request.outputDevice);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_OUTPUT_DEVICE_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // The debug text reads the output device's name, so the same non-null
                    // expectation applies when debug is on.
                    AudioCallbackService.log.Debug("AudioCallbackService.onOutputDeviceChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/Device = " + request.outputDevice.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onOutputDeviceChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// ringer device callback
        /// </summary>
        public void onRingerDeviceUpdated(onRingerDeviceUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The newly selected ringer device object is passed whole.
                AudioRingerDeviceChangedEventArgs args = new AudioRingerDeviceChangedEventArgs(request.ringerDevice);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_RINGER_DEVICE_CHANGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onRingerDeviceChanged. [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "/Device = " + request.ringerDevice.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onRingerDeviceChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// capabilities callback when capabilities update
        /// </summary>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The args carry the full replacement capability array, not a difference from the
                // previous one.
                AudioCapabilitiesUpdatedEventArgs args = new AudioCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_CAPABILITIES_UPDATED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // Builds the same comma-joined capability list as the snapshot handler, for
                    // example "[ClientID = x/Capabilities = (A,B)]".
                    StringBuilder snapshot = new StringBuilder();
                    snapshot.Append("AudioCallbackService.onCapabilitiesUpdated. ");
                    snapshot.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));

                    snapshot.Append("/Capabilities = (");
                    AudioCapability[] capabilities = request.capabilities;
                    // A comma goes before every element except the first. An empty array yields
                    // "()".
                    for (int i = 0; i < capabilities.Length; i++)
                    {
                        if (i != 0) snapshot.Append(",");
                        snapshot.Append(capabilities[i].ToString());
                    }
                    snapshot.Append(")]");
                    AudioCallbackService.log.Debug(snapshot.ToString());
                }
            }
            else
            {
                // A client-ID mismatch is logged at fatal level, and the capability update is
                // dropped.
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onRingerDeviceChanged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// device plugged in callback
        /// </summary>
        public void onDevicePluggedIn(onDevicePluggedIn request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Plug-in events carry only the device that appeared.
                AudioDevicePluggedInEventArgs args = new AudioDevicePluggedInEventArgs(request.device);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_DEVICE_PLUGGED_IN", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // Unlike the volume handlers, this debug line omits the client ID and writes
                    // only the device name.
                    AudioCallbackService.log.Debug("AudioCallbackService.onDevicePluggedIn. [Device = " + request.device.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onDevicePluggedIn. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// device unplugged callback
        /// </summary>
        public void onDeviceUnplugged(onDeviceUnplugged request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Unplug events carry only the device that disappeared.
                AudioDeviceUnpluggedEventArgs args = new AudioDeviceUnpluggedEventArgs(request.device);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_DEVICE_UN_PLUGGED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onDeviceUnplugged. [Device = " + request.device.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onDeviceUnplugged. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// input device removed callback
        /// </summary>
        public void onInputDeviceRemoved(onInputDeviceRemoved request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Removal of an input device is queued with the removed device object.
                AudioInputDeviceRemovedEventArgs args = new AudioInputDeviceRemovedEventArgs(request.device);
                // Queue consumers must use this key string exactly as written to receive the
                // event.
                EventQueueManager.AddItem(request.sequenceNumber, "ADUIO_INPUT_DEVICE_REMOVED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onInputDeviceRemoved. [Device = " + request.device.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onInputDeviceRemoved. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// output device removed callback
        /// </summary>
        public void onOutputDeviceRemoved(onOutputDeviceRemoved request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Removal of an output device is queued with the removed device object.
                AudioOutputDeviceRemovedEventArgs args = new AudioOutputDeviceRemovedEventArgs(request.device);
                // Queue consumers must use this key string exactly as written to receive the
                // event.
                EventQueueManager.AddItem(request.sequenceNumber, "ADUIO_OUTPUT_DEVICE_REMOVED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    AudioCallbackService.log.Debug("AudioCallbackService.onOutputDeviceRemoved. [Device = " + request.device.name + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onOutputDeviceRemoved. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Dead connection callback
        /// </summary>
        public void onDeadConnectionStateUpdated(onDeadConnectionStateUpdated request)
        {
            // Same requester check.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Same client-ID match.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // This event carries only the call ID from the request. No device or volume data
                // is attached.
                AudioDeadConnectionStateUpdatedEventArgs args = new AudioDeadConnectionStateUpdatedEventArgs(request.callId);
                EventQueueManager.AddItem(request.sequenceNumber, "AUDIO_DEAD_CONNECTION_STATE_UPDATED", args);
                if (AudioCallbackService.log.IsDebugEnabled)
                {
                    // The debug line writes the call ID unmasked, unlike the client IDs, which
                    // always go through PrintSecuredClientId.
                    AudioCallbackService.log.Debug("AudioCallbackService.onDeadConnectionStateUpdated. [CallId = " + request.callId + "]");
                }
            }
            else
            {
                AudioCallbackService.log.Fatal("Incorrect ID received for callback AudioCallbackService.onDeadConnectionStateUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }
    }
}
