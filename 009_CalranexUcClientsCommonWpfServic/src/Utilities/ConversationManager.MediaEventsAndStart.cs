namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    using Calranex.Uc.Clients.Common.ServiceAdaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Represents the Conversation Manager for WPF client
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region -Callbacks-
        #region -AudioAdaptor-
        /// <summary>
        /// DeviceUnplugged callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorDeviceUnplugged(object sender, AudioDeviceUnpluggedEventArgs e)
        {
            log.Info("Processing DeviceUnplugged Event");

            //refreshes the audio devices for usability
            RefreshAudioDevices();
        }
        /// <summary>
        /// InputDeviceChanged callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorInputDeviceChanged(object sender, AudioInputDeviceChangedEventArgs e)
        {
            log.Info("Processing InputDeviceChanged Event");

            //refreshes the audio devices for usability
            RefreshAudioDevices();
        }

        /// <summary>
        /// OutputDeviceChanged callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorOutputDeviceChanged(object sender, AudioOutputDeviceChangedEventArgs e)
        {
            log.Info("Processing OutputDeviceChanged Event");

            //refreshes the audio devices for usability
            RefreshAudioDevices();
        }

        /// <summary>
        /// RingerDeviceChanged callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorRingerDeviceChanged(object sender, AudioRingerDeviceChangedEventArgs e)
        {
            log.Info("Processing RingerDeviceChanged Event");

            //refreshes the audio devices for usability
            RefreshAudioDevices();
        }

        /// <summary>
        /// AudioSnapshot callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorAudioSnapshot(object sender, AudioSnapshotEventArgs e)
        {
            // The whole handler is marshalled through the dispatcher, so the device lists, volumes
            // and selection below are only touched on the object's own thread.
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                try
                {
                    log.Info("Processing AudioSnapshot Event");

                    //Handle getting call capabilities.
                    Capabilities.Update(e.Capabilities);

                    // These assignments go through RunNonLocalUpdate, so they are applied as
                    // updates coming from the adaptor rather than from the local user.
                    client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                    {
                        //Handle getting the Settings.
                        this.CurrentInputVolume = CoerceVolumeLevel(e.Settings.currentInputVolume);
                        this.DefaultInputVolume = CoerceVolumeLevel(e.Settings.defaultInputVolume);
                        client.RunNonLocalUpdate(this, ConversationManager.CurrentOutputVolumeProperty, CoerceVolumeLevel(e.Settings.currentOutputVolume));
                        this.DefaultOutputVolume = CoerceVolumeLevel(e.Settings.defaultOutputVolume);
						
						
                        	// A ringer volume saved in the client config takes priority over the
                        	// one in the snapshot. It is coerced and then pushed back to the audio
                        	// adaptor, so the adaptor matches the saved value.
                        	if (client.Config.ContainsKey(RingerDeviceVolumeConfigKey))
	                        {
	                            try
	                            {
	                                // The invariant culture makes a saved value such as "50" parse
	                                // the same way whatever the user's locale is. A missing or
	                                // malformed value throws here and is handled by the catch
	                                // below.
	                                int configVolume = int.Parse(client.Config[RingerDeviceVolumeConfigKey], CultureInfo.InvariantCulture);
	                                log.Debug("Saved RingerVolume in userData.properties : " + configVolume);
	                                this.RingerVolume = CoerceVolumeLevel(configVolume);
	                                client.host.AudioAdaptor.SetRingerVolume(this.RingerVolume);
	                                RingerVolumeSet = true;
	                            }
	                            catch (Exception ex)
	                            {
	                                // On a parse or adaptor failure, RingerVolume keeps whatever
	                                // value it already had, and the flag records that no volume
	                                // was applied.
	                                log.Error("Exception : " + ex.Message);
	                                RingerVolumeSet = false;
	                            }
	                        }
	                        else
	                        {
	                            // The snapshot value is coerced and stored even when it is -1. In
	                            // that case only the Set flag shows that the adaptor reported no
	                            // volume.
	                            RingerVolume = CoerceVolumeLevel(e.Settings.ringerVolume);

	                            // The value -1 from the adaptor means "not available". The same
	                            // rule decides each of the Set flags below.
	                            if (e.Settings.ringerVolume == -1)
	                            {
	                                this.RingerVolumeSet = false;
	                            }
	                            else
	                            {
	                                this.RingerVolumeSet = true;
	                            }
	                        }

                        // Both device lists are cleared and rebuilt from the snapshot rather than
                        // merged. A device missing from this snapshot therefore drops out of the
                        // list.
                        audioInputDevices.Clear();
                        AddNewAudioDevices(audioInputDevices, e.InputDevices);

                        audioOutputDevices.Clear();
                        AddNewAudioDevices(audioOutputDevices, e.OutputDevices);

                        if (e.Settings.currentOutputVolume == -1)
                        {
                            this.CurrentOutputVolumeSet = false;
                        }
                        else
                        {
                            this.CurrentOutputVolumeSet = true;
                        }

                        if (e.Settings.defaultOutputVolume == -1)
                        {
                            this.DefaultOutputVolumeSet = false;
                        }
                        else
                        {
                            this.DefaultOutputVolumeSet = true;
                        }

                        if (e.Settings.currentInputVolume == -1)
                        {
                            this.CurrentInputVolumeSet = false;
                        }
                        else
                        {
                            this.CurrentInputVolumeSet = true;
                        }

                        if (e.Settings.defaultInputVolume == -1)
                        {
                            this.DefaultInputVolumeSet = false;
                        }
                        else
                        {
                            this.DefaultInputVolumeSet = true;
                        }
						
                        // The message player follows the current output volume after coercion, not
                        // the raw adaptor value.
                        client.CommunicationEventManager.MessagePlayer.Volume = CurrentOutputVolume;

                        // Mute state is applied last, after the volumes and devices have been
                        // refreshed.
                        UpdateMuted(e.Settings.muted);
                    }));

                    // When the snapshot names no input device, null is passed on to the restore
                    // step. The same applies to the output and ringer devices.
                    AudioDevice inputDevice = null;
                    if (e.Settings.inputDevice != null)
                    {
                        inputDevice = GetAudioInputDeviceOrLogFailure(e.Settings.inputDevice.name);
                    }

                    AudioDevice outputDevice = null;
                    if (e.Settings.outputDevice != null)
                    {
                        outputDevice = GetAudioOutputDeviceOrLogFailure(e.Settings.outputDevice.name);
                    }

                    AudioDevice ringerDevice = null;
                    if (e.Settings.ringerDevice != null)
                    {
                        // The ringer device is looked up among the output devices, because ringing
                        // plays through an output.
                        ringerDevice = GetAudioOutputDeviceOrLogFailure(e.Settings.ringerDevice.name);
                    }

                    RestoreAudioDeviceSelection(inputDevice, outputDevice, ringerDevice);

                    // Auto-selection runs after the saved selection has been restored, so it sees
                    // the restored devices.
                    AutoSelectAudioDevices();
                }
                catch (NullReferenceException ex)
                {
                    // A NullReferenceException can come from any missing part of the snapshot.
                    // Auto-selection still runs so the client is not left without chosen audio
                    // devices.
                    AutoSelectAudioDevices();
                    log.Error("NullReferenceException while handling AudioAdaptorSnapshot", ex);
                }

                // This runs after the try/catch, so the snapshot is marked processed even when a
                // NullReferenceException was caught. Any other exception type leaves the handler
                // before this line and the snapshot stays unmarked.
                this.client.Functions.AudioAdaptorWrapper.MarkSnapshotAsProcessed();
            }));

        }

        /// <summary>
        /// MuteStateChanged callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorMuteStateChanged(object sender, MuteStateChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing MuteStateChanged Event - IsMuted:" + e.IsMuted);
                UpdateMuted(e.IsMuted);
            }));
        }

        /// <summary>
        /// Error callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorError(object sender, ErrorEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing AudioAdaptorError Event - Code:" + e.ErrorCode);
                client.AddError(new Error(ErrorType.PhoneAdaptor, e));
            }));
        }

        /// <summary>
        /// Audio capabilities updated callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnAudioAdaptorCapabilitiesUpdated(object sender, AudioCapabilitiesUpdatedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing AudioCapabilitiesUpdated Event");

                //Handle getting call capabilities
                Capabilities.Update(e.Capabilities);
            }));
        }
        #endregion

        #region -VideoAdaptor-
        /// <summary>
        /// The video adaptor capabilities updated callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnVideoAdaptorCapabilitiesUpdated(object sender, VideoCapabilitiesUpdatedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoAdaptorCapabilitiesUpdated");

                Capabilities.Update(e.Capabilities);
                // Static throttling is switched on only once. It is skipped when the capabilities
                // already set static throttling preferences or when it is already enabled.
                if (!Capabilities.SetStaticThrottlingPreferences && !StaticThrottlingEnabled)
                {
                    // KEY POINTS :
                    // 1) when a video call is made over DPM especially the saa call
                    // over a pstn gateway, dpm base video capability may have tcp transport excluded (since we dpm did outbound as sip
                    // and not over a tcp) and only if we enable static throttling we get the capability to do a tcp transport if re invited
                    // 2) for saa case, capability is checked when we do calls to ringinglogics handle incoming anonymous call, hence handle it here
                    StaticThrottlingEnabled = true;
                    client.host.VideoAdaptor.EnableStaticThrottling(true);
                }
            }));
        }

        /// <summary>
        /// The video adaptor device added callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnVideoAdaptorDeviceAdded(object sender, VideoDeviceAddedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("Processing OnVideoAdaptorDeviceAdded for device with id: " + e.VideoDevice.deviceId);
                    }

                    if (this.ForceVideoDeviceAutoSelectionOnAddRemoveDevices)
                    {
                        // The force flag is set before AutoSelectVideoDevice runs at the end of
                        // this handler, so that run sees it.
                        forceVideoDeviceSelection = true;
                    }
                    
                    // A device id that is already known is updated in place. This means a repeated
                    // add event never creates a duplicate entry.
                    VideoDevice device = GetVideoDevice(e.VideoDevice.deviceId);
                    if (device != null)
                    {
                        device.Update(e.VideoDevice);
                    }
                    else
                    {
                        device = new VideoDevice(e.VideoDevice, client);
                        videoDevices.Add(device);
                        log.Debug("Video device added : " + device.Name + "(" + device.OSDeviceString + ")");
                    }

                    // The selection changes only when the adaptor reports this device as selected
                    // and it is not already the current selection.
                    if (e.VideoDevice.selected && SelectedVideoDevice != device)
                    {
                        client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                        {
                            this.SelectedVideoDevice = device;
                        }));
                    }

                    // The new or updated device is passed to auto-selection as a candidate.
                    AutoSelectVideoDevice(device);
                }));
        }

        /// <summary>
        /// The video adaptor device removed callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnVideoDeviceRemovedAdaptor(object sender, VideoDeviceRemovedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoDeviceRemovedAdaptor for device with id: " + e.VideoDeviceId);
                // An unknown id yields null, so nothing is removed from the list.
                var device = GetVideoDeviceOrLogFailure(e.VideoDeviceId);
                if (device != null)
                {
                    videoDevices.Remove(device);
                }

                // With an unknown id, device is null. If nothing is selected at that point, this
                // comparison is still true and the selection is set to null again.
                if (SelectedVideoDevice == device)
                {
                    if (this.ForceVideoDeviceAutoSelectionOnAddRemoveDevices)
                    {
                        forceVideoDeviceSelection = true;
                    }

                    client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                    {
                        this.SelectedVideoDevice = null;
                    }));
                }

                // Auto-selection runs after every removal, whether or not the removed device was
                // the selected one.
                AutoSelectVideoDevice();
            }));
        }

        /// <summary>
        /// Video device selected callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoDeviceSelectedAdaptor(object sender, VideoDeviceSelectedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoDeviceSelectedAdaptor");
                    var device = GetVideoDeviceOrLogFailure(e.VideoDeviceId);
                    // The adaptor's selection is applied only while client.LocalUpdate is true.
                    // Otherwise the event is logged and ignored.
                    if (client.LocalUpdate)
                    {
                        if (device != null)
                        {
                            client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                               {
                                   this.SelectedVideoDevice = device;
                               }));
                        }
                        else
                        {
                            log.Error("Received a OnVideoDeviceSelectedAdaptor message for a video device that the client has not yet become aware off");
                        }
                    };
                }));
        }

        /// <summary>
        /// Video disable state changed callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoAdaptorDisableStateChanged(object sender, VideoDisableStateChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoAdaptorDisableStateChanged");
            }));

        }

        /// <summary>
        /// Video setting attempt with phone audio callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoAttemptWithHandsetCallsChanged(object sender, VideoAttemptWithHandsetCallsChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoAttemptWithHandsetCallsChanged");
                    AttemptVideoWithHandsetCalls = e.AttemptVideoWithHandsetCalls;
                }));
            }));
        }

        /// <summary>
        /// Video setting mute on new call started callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoMuteOnAllNewCallsChanged(object sender, VideoMuteOnAllNewCallsChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoMuteOnAllNewCallsChanged");
                    MuteVideoOnAllNewCalls = e.MuteVideoOnAllNewCalls;
                }));
            }));
        }

        /// <summary>
        /// Video setting mute on call resume callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoMuteOnAllResumedCallsChanged(object sender, VideoMuteOnAllResumedCallsChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoMuteOnAllResumedCallsChanged");
                    MuteVideoOnAllNewCalls = e.MuteVideoOnAllResumedCalls;
                }));
            }));
        }

        /// <summary>
        /// Video setting mute on call escalation callback.
        /// </summary>
        /// <param name="sender">Originator of the callback.</param>
        /// <param name="e">Event args.</param>
        private void OnVideoMuteOnEscalationChanged(object sender, VideoMuteOnEscalationChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoMuteOnEscalationChanged");
                    MuteVideoOnAllNewCalls = e.MuteVideoOnEscalation;
                }));
            }));
        }

        /// <summary>
        /// The video mute on audio mute changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">the callback args</param>
        private void OnVideoMuteOnAudioMuteChanged(object sender, VideoMuteOnAudioMuteChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoMuteOnAudioMuteChanged");
                    MuteVideoOnAudioMute = e.MuteOnAudioMute;
                }));
            }));
        }

        /// <summary>
        /// On LowBitRate changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnLowBitRateLevelChanged(object sender, VideoLowBitRateLevelChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnLowBitRateLevelChanged");
                    this.LowBitRateLevel = Convert(e.LowBitRateLevel);
                }));

            }));
        }

        /// <summary>
        /// On StaticThrottling Enabled changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnStaticThrottlingEnabledChanged(object sender, VideoStaticThrottlingEnabledEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnStaticThrottlingEnabledChanged");
                    this.StaticThrottlingEnabled = e.StaticThrottlingEnabled;
                }));
            }));
        }

        /// <summary>
        /// On DynamicThrottling Enabled changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnDynamicThrottlingEnabledChanged(object sender, VideoDynamicThrottlingEnabledEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnDynamicThrottlingEnabledChanged");
                    this.DynamicThrottlingEnabled = e.DynamicThrottlingEnabled;
                }));
            }));
        }

        /// <summary>
        /// On ThrottleEncodeCad changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnThrottleEncodeCapChanged(object sender, VideoThrottleEncodeCapChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnThrottleEncodeCapChanged");
                    this.ThrottleEncodeCap = VideoStreamConnectionInfo.Convert(e.ProfileLevel);
                }));
            }));
        }

        /// <summary>
        /// On ThrottleDecodeCad changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnThrottleDecodeCapChanged(object sender, VideoThrottleDecodeCapChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnThrottleDecodeCapChanged");
                    this.ThrottleDecodeCap = VideoStreamConnectionInfo.Convert(e.ProfileLevel);
                }));
            }));
        }

        /// <summary>
        /// The on video render fullscreen exited callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnVideoRenderFullscreenExited(object sender, VideoRenderFullscreenExitedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoRenderFullscreenExited");
            }));
        }

        /// <summary>
        /// Video pause status changed callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback args</param>
        private void OnVideoAdaptorPauseStateChanged(object sender, VideoPauseStateChangedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoAdaptorPauseStateChanged");
            }));
        }

        /// <summary>
        /// Video device in use callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback arg</param>
        private void OnVideoDeviceInUse(object sender, VideoDeviceInUseEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoDeviceInUse Event for VideoDeviceId:" + e.VideoDeviceId);
                    // Handling of a device in use is optional. Without a delegate the event is
                    // only logged.
                    if (HandleVideoDeviceInUse != null)
                    {
                        HandleVideoDeviceInUse(e.VideoDeviceId);
                    }
                    else
                    {
                        log.Warn("The client has not defined a delegate to handle the OnVideoDeviceInUse callback");
                    }
                }));
        }

        /// <summary>
        /// The video adaptor snapshot callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnVideoAdaptorSnapshot(object sender, VideoSnapshotEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnVideoAdaptorSnapshot");

                    // Handle getting call capabilities
                    Capabilities.Update(e.Capabilities);
                    
                    // Process VideoSettings
                    this.AttemptVideoWithHandsetCalls = e.VideoSettings.attemptVideoWithHandsetCalls;
                    this.MuteVideoOnAudioMute = e.VideoSettings.muteVideoOnAudioMute;
                    // Muting video on all new calls is taken as true only when the snapshot asks
                    // to mute both new calls and resumed calls.
                    this.MuteVideoOnAllNewCalls = e.VideoSettings.muteVideoOnAllNewCalls && e.VideoSettings.muteVideoOnAllResumedCalls;
                    this.LowBitRateLevel = Convert(e.VideoSettings.lowBitRateLevel);
                    this.StaticThrottlingEnabled = e.VideoSettings.staticThrottlingEnabled;
                    this.DynamicThrottlingEnabled = e.VideoSettings.dynamicThrottlingEnabled;

                    // Handle processing the VideoDevices
                    foreach (ServiceAdaptors.CallbackListeners.VideoService.VideoDevice dev in e.VideoDeviceList)
                    {
                        var device = GetVideoDevice(dev.deviceId);
                        if (device != null)
                        {
                            device.Update(dev);
                        }
                        else
                        {
                            device = new VideoDevice(dev, client);
                            videoDevices.Add(device);
                        }

                        // When several snapshot devices are flagged as selected, the last one in
                        // the list wins.
                        if (dev.selected && this.SelectedVideoDevice != device)
                        {
                            this.SelectedVideoDevice = device;
                        }
                    }

                    // Auto-selection runs once after the whole list has been merged, not once per
                    // device.
                    AutoSelectVideoDevice();
                }));
            }));
        }

        /// <summary>
        /// The video adaptor error callback
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void OnVideoAdaptorError(object sender, ErrorEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnVideoAdaptorError");
                client.AddError(new Error(ErrorType.VideoAdaptor, e));
            }));
        }
        #endregion

        #region -WebConfAdaptor-
        /// <summary>
        /// The web conference adaptor capabilities callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnWebConfAdaptorSnapshot(object sender, WebConfSnapshotEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(delegate()
            {
                client.RunNonLocalUpdate(new System.Threading.ThreadStart(() =>
                {
                    log.Info("Processing OnWebConfAdaptorSnapshot");
                    Capabilities.Update(e.Capabilities);

                    // A default WebConfCapability value in the capabilities drops any pending web
                    // conference callback. A conference that is created later is then reported as
                    // unexpected.
                    if (e.Capabilities.Contains(default(ServiceAdaptors.CallbackListeners.WebConfService.WebConfCapability)))
                    {
                        webConfCallBack = null;
                    }
                }));
            }));
        }

        /// <summary>
        /// The web conference adaptor capabilities callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnWebConfAdaptorCapabilitiesUpdated(object sender, WebConfCapabilitiesUpdatedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnWebConfAdaptorCapabilitiesUpdated Event");
                Capabilities.Update(e.Capabilities);

                if (e.Capabilities.Contains(default(ServiceAdaptors.CallbackListeners.WebConfService.WebConfCapability)))
                {
                    webConfCallBack = null;
                }
            }));
        }

        /// <summary>
        /// The web conference adaptor web conference created callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnWebConfAdaptorWebConferenceCreated(object sender, WebConferenceCreatedEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnWebConfAdaptorWebConferenceCreated Event");

                // Only one web conference request can be pending at a time. The callback holds the
                // expected handle as its key.
                if (webConfCallBack != null)
                {
                    if (webConfCallBack.Value.Key == e.Handle)
                    {
                        // The callback is invoked once and then cleared, so a second created event
                        // with the same handle is ignored.
                        webConfCallBack.Value.Value(MeetingInfo.Convert(e.MeetingInfo));
                        webConfCallBack = null;
                    }
                    else
                    {
                        log.Warn("Detected a OnWebConfAdaptorWebConferenceCreated callback that was not created by this client. " +
                        "This callback will be ignored because the web conference handle did not match the expected handle.");
                    }
                }
                else
                {
                    log.Warn("Detected a OnWebConfAdaptorWebConferenceCreated callback that was not created by this client. " +
                        "This callback will be ignored because a web conference was not expected.");

                }
            }));
        }

        /// <summary>
        /// The web conference adaptor error callback
        /// </summary>
        /// <param name="sender">Originator of the callback</param>
        /// <param name="e">Event args</param>
        private void OnWebConfAdaptorError(object sender, ErrorEventArgs e)
        {
            this.Dispatcher.RunWithAccess(new System.Threading.ThreadStart(() =>
            {
                log.Info("Processing OnWebConfAdaptorError");
                client.AddError(new Error(ErrorType.WebConfAdaptor, e));
            }));
        }
        #endregion
        #endregion

        #region -Operations-
        #region -StartConversation-
        /// <summary>
        /// Perform a normal single party call.
        /// </summary>        
        /// <param name="remoteParticipants">An array of one participant.</param>
        public void StartConversation(params Participant[] remoteParticipants)
        {
            // A null config selects the default call parameters.
            StartConversation(null, remoteParticipants);
        }

        /// <summary>
        /// Perform a normal call, multi-party call or DVO call.
        /// </summary>
        /// <param name="config">Call parameters</param>
        /// <param name="remoteParticipants">A list of participants</param>
        public void StartConversation(ConversationConfig config, params Participant[] remoteParticipants)
        {
            // Two or more participants without an IM config always start a managed voice
            // conference. DVO mode and normal calls are not considered in that case. A null
            // participant array throws here.
            if (remoteParticipants.Length > 1 && (config == null || config.IMConfig == null))
            {
                StartManagedVoiceConference(remoteParticipants);
            }
            else
            {
                // A DVO call is used only when no participant carries IM media. An empty array
                // passes this check.
                if (ServicesClient.Instance.DVOMode && IsParticipantMediaVoiceOrVideo(remoteParticipants))
                {
                    StartDVOConversation(config, false, remoteParticipants);
                }
                else
                {
                    StartNormalConversation(config, remoteParticipants);
                }
            }
        }

        /// <summary>
        /// This returns true for an empty array, and false as soon as any participant has IM media.
        /// </summary>
        private bool IsParticipantMediaVoiceOrVideo(params Participant[] remoteParticipants)
        {
            foreach (Participant participant in remoteParticipants)
            {
                if (participant.IMMedia != null)
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Perform a normal synchronous call.  Returns a web conference link if possible.
        /// </summary>        
        /// <param name="remoteParticipants">An array of one participant.</param>
        /// <returns>A web conference link if possible.</returns>      
        public string StartSyncConversation(params Participant[] remoteParticipants)
        {
            // A null config selects the default call parameters.
            return StartSyncConversation(null, remoteParticipants);
        }

        /// <summary>
        /// Perform a synchronous normal call, multi-party call or DVO call.
        /// </summary>
        /// <param name="remoteParticipants">An array of one participant.</param>
        /// <returns>A web conference link if possible.</returns>       
        public string StartSyncConversation(ConversationConfig config, params Participant[] remoteParticipants)
        {
            // The routing here matches StartConversation, but each path returns a web conference
            // link, which may be null.
            if (remoteParticipants.Length > 1 && (config == null || config.IMConfig == null))
            {
                return StartManagedVoiceConference(remoteParticipants);
            }
            else
            {
                if (ServicesClient.Instance.DVOMode && IsParticipantMediaVoiceOrVideo(remoteParticipants))
                {
                    return StartDVOConversation(config, true, remoteParticipants);
                }
                else
                {
                    return StartSyncNormalConversation(config, remoteParticipants);
                }
            }
        }

        public Participant[] ContactArrayToParticipantArray(Contact[] contacts, MediaType mediaType)
        {
            // Participants are built one per contact in the same order, and each gets its own
            // Media of the given type. A null contacts array throws here.
            Participant[] participants = new Participant[contacts.Length];
            int cnt = 0;
            foreach (var currentContact in contacts)
            {
                participants[cnt++] = new Participant(currentContact, new Media(mediaType));
            }
            return participants;
        }

        /// <summary>
        /// Perform a DVO call by calling the DVO callback number and remembering the target number.
        /// </summary>
        /// <param name="config">Call parameters</param>
        /// <param name="isSynchronous">Whether the call is started synchronously.</param>
        /// <param name="remoteParticipants">A list of participants</param>
        /// <returns>A web conference link if possible.</returns>
        private string StartDVOConversation(ConversationConfig config, bool isSynchronous, params Participant[] remoteParticipants)
        {
            string webConfLink = null;
            // The DVO callback number is dialled as a voice call with no contact attached.
            Participant callbackParticipant = new Participant((Contact)null, new Media(MediaType.Voice, ServicesClient.Instance.DVOCallbackNumber));
            Participant[] callbackParticipants = new Participant[] { callbackParticipant };

            // The asynchronous path always returns null, because only the synchronous call
            // produces a link.
            if (!isSynchronous)
            {
                StartNormalConversation(config, callbackParticipants);
            }
            else
            {
                webConfLink = StartSyncNormalConversation(config, callbackParticipants);
            }

            // The target is recorded after the callback call has been started, and it is taken
            // only from the first participant. An empty array, or a first participant with no
            // voice media, throws here.
            ServicesClient.Instance.DVOTargetNumber = remoteParticipants[0].VoiceMedia.Address;
            return webConfLink;
        }
        #endregion
        #endregion
    }
}
