using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using log4net;
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// A wrapper around the video callback service to make sure there is only one instance of the service at any given time
    /// </summary>
    [ServiceBehavior(Name = "VideoCallbackListener", Namespace = "http://client.video.v2.soap.uc.calranex.com")]
    public class VideoCallbackService : CallbackService, VideoCallbackListener
    {
        /// <summary>
        /// This is the single shared instance. It is created on first use of Instance, and WCF is
        /// given this type when the host is started.
        /// </summary>
        private static VideoCallbackService instance = null;

        /// <summary>
        /// initialize
        /// </summary>
        private VideoCallbackService()
            : base()
        {
        }

        /// <summary>
        /// return an instance of video call back service
        /// </summary>
        public static VideoCallbackService Instance
        {
            get
            {
                // The instance is created on first access. The constructor is private, so in this
                // file this getter is the only way to get an instance.
                if (instance == null)
                {
                    instance = new VideoCallbackService();
                }

                // The field is already typed as VideoCallbackService, so this cast never changes
                // the result.
                return (VideoCallbackService)instance;
            }
        }

        /// <summary>
        /// Open an instance with the service to listen for callbacks
        /// </summary>
        public override void StartCallbackService()
        {
            // A restart goes through here first, so any host this instance already opened is
            // closed before a new one is opened. If closing throws, the exception leaves this
            // method before a new host is started.
            StopCallbackService();

            try
            {
                // Start callback service.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(VideoCallbackService), typeof(VideoCallbackListener));
                // This reads Endpoints[0], so the helper must have configured at least one
                // endpoint on the host. With none, indexing throws, and that exception is not one
                // of the types caught below, so it reaches the caller unlogged and isHostStarted
                // stays false.
                log.Info("Video Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);

                // The flag is set only after the host started and its address was logged. If any
                // step above throws, the flag keeps the false value left by StopCallbackService,
                // so a later stop does not try to close a host that never opened.
                isHostStarted = true;
            }
            catch (ArgumentNullException ex)
            {
                // Each catch below logs the message and stack trace and then rethrows, so the
                // caller still sees the failure. Exception types not listed here propagate without
                // this log line.
                log.Error("ArgumentNullException occured opening Video Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException from WCF usually means the host was in the wrong state
                // or misconfigured. It is logged and rethrown in the same way as the other
                // failures.
                log.Error("InvalidOperationException occured opening Video Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // A faulted host cannot be opened again. The caller must handle the rethrown
                // exception; nothing here retries.
                log.Error("CommunicationObjectFaultedException occured opening Video Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (TimeoutException ex)
            {
                // A timeout while opening is logged and rethrown. The host is not aborted here,
                // and isHostStarted stays false.
                log.Error("TimeoutException occured opening Video Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
        }

        /// <summary>
        /// Close the service
        /// </summary>
        public override void StopCallbackService()
        {
            // stop the service
            if (isHostStarted)
            {
                // This only runs when a host was marked as started, so calling stop twice, or
                // before any start, does nothing.
                log.Info("Closing Video Service Callback Listener");
                // The outer finally clears isHostStarted on every path, including when Close
                // throws. A failed close is therefore not attempted again on the next stop or
                // restart.
                try
                {
                    // Close is the graceful shutdown. If it fails with a fault or a timeout, the
                    // host is aborted so its listener is released before the exception is
                    // rethrown.
                    try
                    {
                        // close the callback service
                        callbackServiceHost.Close();
                        log.Info("Video Service Callback Listener Closed.");
                    }
                    catch (CommunicationObjectFaultedException ex)
                    {
                        string debug = "Video Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                        // Abort is called before logging so the listener is torn down even if
                        // logging itself fails.
                        callbackServiceHost.Abort();
                        log.Error(debug + "[StackTrace = " + ex.StackTrace + "]");
                        // The exception is rethrown after the abort. The caller sees the failure,
                        // but the host is already down and the flag is cleared by the finally
                        // block.
                        throw ex;
                    }
                    catch (TimeoutException ex)
                    {
                        string debug = "Video Callback Service could not be stopped - TimeoutException. Aborting now.";
                        // Same handling as a faulted close: abort first, then log, then rethrow.
                        callbackServiceHost.Abort();
                        log.Error(debug + "[StackTrace = " + ex.StackTrace + ")");
                        throw ex;
                    }
                }
                finally
                {
                    // Mark service as stopped.
                    isHostStarted = false;
                }
            }
        }

        #region Error Callback Handling
        /// <summary>
        /// 2.2.24.2  Error Callback
        /// </summary>
        /// <param name="request">
        /// <see cref="onErrorMessage">onErrorMessage</see>
        /// </param>
        /// <remarks>
        /// It is sent when an error occurs. The clientId and correlationId associated with the failed operation are provided.
        /// 
        /// See <a href="SharedCallback.htm#2.2.24.2_Error_Callback">
        ///     Calranex Common Component Framework Solution.pdf Section 2.2.24.2 
        /// </a>
        /// </remarks>
        public void onError(onError request)
        {
            // The sender is checked before the request is read. A rejected call returns with
            // nothing queued and nothing logged, so the engine gets an ordinary empty reply.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }
            
            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                ErrorEventArgs e = new ErrorEventArgs(request.Error);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_ERROR", e);

                // The debug text is built only when debug logging is on, so the string work costs
                // nothing otherwise.
                if (log.IsDebugEnabled)
                {
                    // The error is queued before this log line, so a logging failure cannot drop
                    // the event.
                    log.Debug("VideoCallbackService.onError: " + e.ErrorCode);
                }
            }
            else
            {
                // A request carrying another client's ID is logged but never queued. The expected
                // ID goes through PrintSecuredClientId, while the received ID is written as it
                // arrived.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onError. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        #endregion

        #region Video Event Callbacks
        /// <summary>
        /// Returns the information after each capture. The information that was predefined by syncState is returned.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoSnapshotMessage">onVideoSnapshot</see>
        /// </param>
        /// <remarks>
        /// Called after every snapshot capture, if enabled at the setting (see setSyncState).
        /// </remarks>
        public void onVideoSnapshot(onVideoSnapshot request)
        {
            // As in every callback here, the sender check comes first and a rejected call returns
            // silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoSnapshotEventArgs e = new VideoSnapshotEventArgs(request.videoSettings, request.capabilities, request.videoDeviceList);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_SNAP_SHOT", e);

                if (log.IsDebugEnabled)
                {
                    // Capabilities are joined with commas for the log. For example, two entries A
                    // and B give "A,B," and then "A,B" after the last comma is removed. An empty
                    // list leaves the builder empty and logs "()".
                    StringBuilder capabilities = new StringBuilder();
                    // The list is enumerated only when debug logging is on. A null list would
                    // throw here, after the event has already been queued.
                    foreach (VideoCapability cap in request.capabilities)
                    {
                        capabilities.Append(cap.ToString() + ",");
                    }

                    // The length check stops Remove from being called on an empty builder, where
                    // index -1 would throw.
                    if (capabilities.Length > 0)
                    {
                        // This removes only the single trailing comma added by the loop.
                        capabilities.Remove(capabilities.Length - 1, 1);
                    }

                    // Devices are logged by deviceId only, using the same comma joining as the
                    // capabilities.
                    StringBuilder devices = new StringBuilder();
                    foreach (VideoDevice dev in request.videoDeviceList)
                    {
                        devices.Append(dev.deviceId + ",");
                    }

                    // The same empty-list guard as above: with no devices, nothing is removed and
                    // "()" is logged.
                    if (devices.Length > 0)
                    {
                        devices.Remove(devices.Length - 1, 1);
                    }

                    // videoSettings is read here only under debug logging. A null settings object
                    // would throw after queuing, and the exception would escape to WCF.
                    log.Debug("VideoCallbackService.onVideoSnapshot. " +
                        "[VidoDisabled = " + request.videoSettings.videoDisabled + "/" +
                        "MuteVidoOnAudioMut = " + request.videoSettings.muteVideoOnAudioMute + "/" +
                        "MuteVideoOnEscalation = " + request.videoSettings.muteVideoOnEscalation + "/" +
                        "Capabilities = (" + capabilities.ToString() + ")/" +
                        "VideoDevices = (" + devices.ToString() + ")]");
                }
            }
            else
            {
                // A mismatched ID is not queued; the event is dropped and only this log records
                // it.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoSnapshot. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Returns the information if it is changed. The information that was predefined by syncState is returned.
        /// </summary>
        /// <param name="request">
        /// <see cref="onCapabilitiesUpdatedMessage">onCapabilitiesUpdated</see>
        /// </param>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            // The sender check happens before the client ID check, so a rejected sender is never
            // logged as a mismatch.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoCapabilitiesUpdatedEventArgs e = new VideoCapabilitiesUpdatedEventArgs(request.capabilities);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_CAPABILITIES_UPDATED", e);

                if (log.IsDebugEnabled)
                {
                    // This uses the same comma joining as in onVideoSnapshot. An empty capability
                    // list logs "()".
                    StringBuilder capabilities = new StringBuilder();
                    foreach (VideoCapability cap in request.capabilities)
                    {
                        capabilities.Append(cap.ToString() + ",");
                    }

                    // This guard keeps Remove from running on an empty builder.
                    if (capabilities.Length > 0)
                    {
                        capabilities.Remove(capabilities.Length - 1, 1);
                    }

                    log.Debug("VideoCallbackService.onCapabilitiesUpdated. " + 
                        "[Capabilities = (" + capabilities.ToString() + ")]");
                }
            }
            else
            {
                // The expected ID is masked and the received ID is logged in full, as in every
                // callback here.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onCapabilitiesUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the video-enabled stste change.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoDisableStateChangedMessage">onVideoDisableStateChanged</see>
        /// </param>
        public void onVideoDisableStateChanged(onVideoDisableStateChanged request)
        {
            // A rejected sender returns before the request fields are read.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDisableStateChangedEventArgs e = new VideoDisableStateChangedEventArgs(request.disabled);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DISABLE_STATE_CHANGED", e);

                // The debug guard prevents the string concatenation when debug logging is off.
                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onVideoDisableStateChanged. " +
                        "[Diabled = " + request.disabled + "]");
                }
            }
            else
            {
                // With a mismatched ID, the state change is not queued.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoDisableStateChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the setting of the video mute on audio mute .
        /// </summary>
        /// <param name="request">
        /// <see cref="onMuteVideoOnAudioMuteChangedMessage">onMuteVideoOnAudioMuteChanged</see>
        /// </param>
        public void onMuteVideoOnAudioMuteChanged(onMuteVideoOnAudioMuteChanged request)
        {
            // This callback uses the same sender check and client ID check as the others.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoMuteOnAudioMuteChangedEventArgs e = new VideoMuteOnAudioMuteChangedEventArgs(request.muteVideoOnAudioMute);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_MUTE_VIDEO_ON_AUDIO_MUTE_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onMuteVideoOnAudioMuteChanged. " +
                        "[MuteVidoOnAudioMute = " + request.muteVideoOnAudioMute + "]");
                }
            }
            else
            {
                // With a mismatched ID, the setting change is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onMuteVideoOnAudioMuteChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the setting of the video mute on escalation.
        /// </summary>
        /// <param name="request">
        /// <see cref="onMuteVideoOnEscalationChangedMessage">onMuteVideoOnEscalationChanged</see>
        /// </param>
        public void onMuteVideoOnEscalationChanged(onMuteVideoOnEscalationChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoMuteOnEscalationChangedEventArgs e = new VideoMuteOnEscalationChangedEventArgs(request.muteVideoOnEscalation);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_MUTE_VIDEO_ON_HP_CALL", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onMuteVideoOnEscalationChanged. " +
                        "[MuteVideoOnEscalation = " + request.muteVideoOnEscalation + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onMuteVideoOnEscalationChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the Video Pause state changed.
        /// </summary>
        /// <param name="request">
        /// <see cref="onPauseVideoStateChangedMessage">onPauseVideoStateChanged</see>
        /// </param>
        public void onPauseVideoStateChanged(onPauseVideoStateChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoPauseStateChangedEventArgs e = new VideoPauseStateChangedEventArgs(request.pause);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_PAUSE_VIDEO_STATE_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onPauseVideoStateChanged. " +
                        "[Pause = " + request.pause + "]");
                }
            }
            else
            {
                // With a mismatched ID, the pause change is not delivered.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onPauseVideoStateChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the Video Device selected.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoDeviceSelectedMessage">onVideoDeviceSelected</see>
        /// </param>
        public void onVideoDeviceSelected(onVideoDeviceSelected request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDeviceSelectedEventArgs e = new VideoDeviceSelectedEventArgs(request.videoDeviceId);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DEVICE_SELECTED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onVideoDeviceSelected. " +
                        "[VideoDeviceId = " + request.videoDeviceId + "]");
                }
            }
            else
            {
                // With a mismatched ID, the selection is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoDeviceSelected. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies that the video device is added.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoDeviceAddedMessage">onVideoDeviceAdded</see>
        /// </param>
        public void onVideoDeviceAdded(onVideoDeviceAdded request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDeviceAddedEventArgs e = new VideoDeviceAddedEventArgs(request.videoDevice);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DEVICE_ADDED", e);

                // videoDevice is dereferenced only when debug logging is on. A null device would
                // throw after queuing.
                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onVideoDeviceAdded. " +
                        "[VideoDeviceId = " + request.videoDevice.deviceId + "]");
                }
            }
            else
            {
                // With a mismatched ID, the added device is not announced.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoDeviceAdded. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies that the video device is removed.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoDeviceRemovedMessage">onVideoDeviceRemoved</see>
        /// </param>
        public void onVideoDeviceRemoved(onVideoDeviceRemoved request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDeviceRemovedEventArgs e = new VideoDeviceRemovedEventArgs(request.videoDeviceId);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DEVICE_REMOVED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onVideoDeviceRemoved. " +
                        "[VideoDeviceId = " + request.videoDeviceId + "]");
                }
            }
            else
            {
                // With a mismatched ID, the removal is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoDeviceRemoved. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the attempting video with handset calls change.
        /// </summary>
        /// <param name="request">
        /// <see cref="onAttemptVideoWithHandsetCallsChangedMessage">onAttemptVideoWithHandsetCallsChanged</see>
        /// </param>
        public void onAttemptVideoWithHandsetCallsChanged(onAttemptVideoWithHandsetCallsChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoAttemptWithHandsetCallsChangedEventArgs e = new VideoAttemptWithHandsetCallsChangedEventArgs(request.attemptVideoWithHandsetCalls);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_ATTEMPT_WITH_HANDSET_CALLS_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onAttemptVideoWithHandsetCallsChanged. " +
                        "[AttempVideoWithHandsetCallsChanged = " + request.attemptVideoWithHandsetCalls + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onAttemptVideoWithHandsetCallsChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies that the remote video has exited fullscreen.
        /// </summary>
        /// <param name="request">
        /// <see cref="onRenderVideoFullscreenExitedMessage">onRenderVideoFullscreenExited</see>
        /// </param>
        public void onRenderVideoFullscreenExited(onRenderVideoFullscreenExited request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoRenderFullscreenExitedEventArgs e = new VideoRenderFullscreenExitedEventArgs(request.streamId, request.localStream);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_RENDER_FULLSCREEN_EXITED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onRenderVideoFullscreenExited. " +
                        "[StreamId = " + request.streamId + "/" +
                        "LocalStream = " + request.localStream + "]");
                }
            }
            else
            {
                // With a mismatched ID, the fullscreen exit is not queued.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onRenderVideoFullscreenExited. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the mute video on all new calls setting change.
        /// </summary>
        /// <param name="request">
        /// <see cref="onMuteVideoOnAllNewCallsChangedMessage">onMuteVideoOnAllNewCallsChanged</see>
        /// </param>
        public void onMuteVideoOnAllNewCallsChanged(onMuteVideoOnAllNewCallsChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoMuteOnAllNewCallsChangedEventArgs e = new VideoMuteOnAllNewCallsChangedEventArgs(request.muteVideoOnAllNewCalls);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_MUTE_ON_ALL_NEW_CALLS_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onMuteVideoOnAllNewCallsChanged. " +
                        "[Mute = " + request.muteVideoOnAllNewCalls + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onMuteVideoOnAllNewCallsChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies about the mute video on all resumed calls setting change.
        /// </summary>
        /// <param name="request">
        /// <see cref="onMuteVideoOnAllResumedCallsChangedMessage">onMuteVideoOnAllResumedCallsChanged</see>
        /// </param>
        public void onMuteVideoOnAllResumedCallsChanged(onMuteVideoOnAllResumedCallsChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoMuteOnAllResumedCallsChangedEventArgs e = new VideoMuteOnAllResumedCallsChangedEventArgs(request.muteVideoOnAllResumedCalls);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_MUTE_ON_ALL_RESUMED_CALLS_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onMuteVideoOnAllResumedCallsChanged. " +
                        "[Mute = " + request.muteVideoOnAllResumedCalls + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onMuteVideoOnAllResumedCallsChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies that the video bit rate setting has changed.
        /// </summary>
        /// <param name="request">
        /// <see cref="onLowBitRateLevelChangedMessage">onLowBitRateLevelChanged</see>
        /// </param>
        public void onLowBitRateLevelChanged(onLowBitRateLevelChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoLowBitRateLevelChangedEventArgs e = new VideoLowBitRateLevelChangedEventArgs(request.lowBitRateLevel);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_SET_MAX_VIDEO_BIT_RATE", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onLowBitRateLevelChanged. " +
                        "[LowBitRateLevel = " + request.lowBitRateLevel + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onLowBitRateLevelChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies that the video device in use.
        /// </summary>
        /// <param name="request">
        /// <see cref="onVideoDeviceInUseMessage">onVideoDeviceInUse</see>
        /// </param>
        public void onVideoDeviceInUse(onVideoDeviceInUse request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDeviceInUseEventArgs e = new VideoDeviceInUseEventArgs(request.videoDeviceId);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DEVICE_IN_USE", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onVideoDeviceInUse. " +
                        "[VideoDeviceId = " + request.videoDeviceId + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onVideoDeviceInUse. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies whether the static video throttling is enabled.
        /// </summary>
        /// <param name="request">
        /// <see cref="onStaticThrottlingEnabledChangedMessage">onStaticThrottlingEnabledChanged</see>
        /// </param>
        public void onStaticThrottlingEnabledChanged(onStaticThrottlingEnabledChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoStaticThrottlingEnabledEventArgs e = new VideoStaticThrottlingEnabledEventArgs(request.staticThrottlingEnabled);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_STATIC_THROTTLING_ENABLED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onStaticThrottlingEnabledChanged. " +
                        "[Enabled = " + request.staticThrottlingEnabled + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onStaticThrottlingEnabledChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Notifies whether the dynamic video throttling is enabled.
        /// </summary>
        /// <param name="request">
        /// <see cref="onDynamicThrottlingEnabledChangedMessage">onDynamicThrottlingEnabledChanged</see>
        /// </param>
        public void onDynamicThrottlingEnabledChanged(onDynamicThrottlingEnabledChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoDynamicThrottlingEnabledEventArgs e = new VideoDynamicThrottlingEnabledEventArgs(request.dynamicThrottlingEnabled);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_DYNAMIC_THROTTLING_ENABLED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onDynamicThrottlingEnabledChanged. " +
                        "[Enabled = " + request.dynamicThrottlingEnabled + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onDynamicThrottlingEnabledChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called whenever the maximum level of video sent changes.
        /// </summary>
        /// <param name="request">
        /// <see cref="onThrottleEncodeCapChangedMessage">onThrottleEncodeCapChanged</see>
        /// </param>
        public void onThrottleEncodeCapChanged(onThrottleEncodeCapChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoThrottleEncodeCapChangedEventArgs e = new VideoThrottleEncodeCapChangedEventArgs(request.profileLevel);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_THROTTLING_ENCODE_CAP_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onThrottleEncodeCapChanged. " +
                        "[ProfileLevel = " + request.profileLevel + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onThrottleEncodeCapChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called whenever the maximum level of video received changes.
        /// </summary>
        /// <param name="request">
        /// <see cref="onThrottleDecodeCapChangedMessage">onThrottleDecodeCapChanged</see>
        /// </param>
        public void onThrottleDecodeCapChanged(onThrottleDecodeCapChanged request)
        {
            // A rejected sender returns silently.
            if (!IsValidRequester(OperationContext.Current))
            {
                // security breech - fail silently.
                return;
            }

            // Validate currently connected client is matching the response. For old
            // clients we continue to mix the events into a single queue since it does
            // not carry any extra information when thrown.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // instantiate EventArgs object for this event
                VideoThrottleDecodeCapChangedEventArgs e = new VideoThrottleDecodeCapChangedEventArgs(request.profileLevel);

                // store the EventArgs and its event type in the queue for event notification
                EventQueueManager.AddItem(request.sequenceNumber, "VIDEO_THROTTLING_DECODE_CAP_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoCallbackService.onThrottleDecodeCapChanged. " +
                        "[ProfileLevel = " + request.profileLevel + "]");
                }
            }
            else
            {
                // With a mismatched ID, the event is dropped and only logged.
                log.Fatal("Incorrect ID received for callback VideoCallbackService.onThrottleDecodeCapChanged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        #endregion
    }
}
