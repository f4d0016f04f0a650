namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Calranex.Uc.Clients.Common.ServiceAdaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        /// <summary>
        /// Releases all associated resources and resets all fields and properties to their
        /// initial values, effectively making this instance reusable.
        /// </summary>
        public void Destroy()
        {
            // Capabilities are cleared before the adaptor handlers are removed, so a capabilities
            // event arriving during teardown can still repopulate them until its handler is
            // unhooked below.
            this.Capabilities.Clear();
            
            // Unhook from Services adaptor 
            this.client.host.ConversationAdaptor.OnConversationStarted -= this.ConversationAdaptorConversationStartedEventHandler;
            this.client.host.ConversationAdaptor.OnConversationEnded -= this.ConversationAdaptorConversationEndedEventHandler;
            this.client.host.ConversationAdaptor.OnError -= this.ConversationAdaptorErrorEventHandler;
            this.client.host.ConversationAdaptor.OnConversationSnapshot -= this.ConversationAdaptorConversationSnapshotEventHandler;
            this.client.host.ConversationAdaptor.OnParticipantChanged -= this.ConversationAdaptorParticipantChangedEventHandler;
            this.client.host.ConversationAdaptor.OnParticipantJoined -= this.ConversationAdaptorParticipantAddedEventHandler;
            this.client.host.ConversationAdaptor.OnParticipantMediaDataUpdated -= this.ConversationAdaptorParticipantMediaDataUpdatedEventHandler;
            this.client.host.ConversationAdaptor.OnParticipantRemoved -= this.ConversationAdaptorParticipantRemovedEventHandler;
            this.client.host.ConversationAdaptor.OnCapabilitiesUpdated -= this.ConversationAdaptorCapabilitiesUpdatedEventHandler;
            this.client.host.ConversationAdaptor.OnConversationCapabilitiesUpdated -= this.ConversationAdaptorConversationCapabilitiesUpdatedEventHandler;
            this.client.host.ConversationAdaptor.OnRemoteMediaOffered -= this.ConversationAdaptorRemoteMediaOfferedEventHandler;
            this.client.host.ConversationAdaptor.OnConversationConfigUpdated -= this.ConversationAdaptorConversationConfigUpdatedEventHandler;
            this.client.host.DeviceAdaptor.OnDeviceSnapshot -= this.DeviceAdaptorDeviceSnapshotEventHandler;
            this.client.host.DeviceAdaptor.OnDeviceUpdated -= this.DeviceAdaptorDeviceUpdatedHandler;
            this.client.host.DeviceAdaptor.OnDeviceAdded -= this.DeviceAdaptorDeviceAddedHandler;
            this.client.host.DeviceAdaptor.OnDeviceSelected -= this.DeviceAdaptorDeviceSelectedHandler;
            this.client.host.DeviceAdaptor.OnDeviceRemoved -= this.DeviceAdaptorDeviceRemovedHandler;
            this.client.host.DeviceAdaptor.OnError -= this.DeviceAdaptorErrorEventHandler;
            this.client.host.DeviceAdaptor.OnCapabilitiesUpdated -= this.DeviceAdaptorCapabilitiesUpdatedHandler;
            this.client.host.DeviceAdaptor.OnPhoneModeUpdated -= this.DeviceAdaptorDevicePhoneModeUpdatedHandler;
            this.client.host.PhoneAdaptor.OnError -= this.PhoneAdaptorErrorEventHandler;
            this.client.host.PhoneAdaptor.OnLineStateUpdated -= this.PhoneAdaptorLineStateUpdatedEventHandler;
            this.client.host.PhoneAdaptor.OnPhoneSnapshot -= this.PhoneAdaptorPhoneSnapshotEventHandler;
            this.client.host.PhoneAdaptor.OnPhoneParticipantUpdated -= this.PhoneAdaptorPhoneParticipantUpdatedEventHandler;
            this.client.host.PhoneAdaptor.OnLineStateRemoved -= this.PhoneAdaptorLineStateRemovedHandler;
            this.client.host.PhoneAdaptor.OnDoNotDisturbFeatureStateUpdated -= this.PhoneAdaptorDoNotDisturbFeatureStateUpdatedHandler;
            this.client.host.PhoneAdaptor.OnCallParked -= this.PhoneAdaptorCallParkedHandler;
            this.client.host.PhoneAdaptor.OnPhoneReset -= this.PhoneAdaptorPhoneResetHandler;
            this.client.host.PhoneAdaptor.OnCapabilitiesUpdated -= this.PhoneAdaptorCapabilitiesUpdatedHandler;
            this.client.host.PhoneAdaptor.OnDefaultLineUpdated -= this.PhoneAdaptorPhoneDefaultLineUpdatedHandler;
            this.client.host.PhoneAdaptor.OnPhoneCallAuthorizationCodeExpected -= this.PhoneAdaptorPhoneCallAuthorizationCodeExpectedHandler;

            this.client.host.InstantMessageAdaptor.OnError -= this.InstantMessageAdaptorErrorEventHandler;
            this.client.host.InstantMessageAdaptor.OnInstantMessagesAdded -= this.InstantMessageAdaptorMessageAddedEventHandler;
            this.client.host.InstantMessageAdaptor.OnIsTypingIndicator -= this.InstantMessageAdaptorIsTypingEventHandler;
            this.client.host.InstantMessageAdaptor.OnCapabilitiesUpdated -= this.InstantMessageAdaptorCapabilitiesUpdatedEventHandler;
            this.client.host.InstantMessageAdaptor.OnIMSnapshot -= this.InstantMessageAdaptorSnapshotEventHandler;
            this.client.host.InstantMessageAdaptor.OnMaxMessageSizeUpdated -= this.InstantMessageAdaptorMaxMessageSizeUpdatedEventHandler;
            this.client.host.InstantMessageAdaptor.IsCopyPasteEnabled -= this.InstantMessageAdaptorIsCopyPasteEnabledEventHandler;
            this.client.host.InstantMessageAdaptor.IMRecordAvoidanceEnabled -= this.InstantMessageAdaptorIMRecordAvoidanceEnabledEventHandler;
            this.client.host.InstantMessageAdaptor.OnDNDEnabled -= this.InstantMessageAdaptorDNDEnabledEventHandler;
            this.client.host.InstantMessageAdaptor.OnChatRoomBookmarkRemoved -= this.InstantMessageOnChatRoomBookmarkRemovedEventHandler;
            this.client.host.InstantMessageAdaptor.OnChatRoomBookmarksAdded -= this.InstantMessageOnChatRoomBookmarksAddedEventHandler;

            this.client.host.AudioAdaptor.OnAudioSnapshot -= this.AudioAdaptorAudioSnapshotEventHandler;
            this.client.host.AudioAdaptor.OnError -= this.AudioAdaptorErrorEventHandler;
            this.client.host.AudioAdaptor.OnCurrentInputVolumeChanged -= this.AudioAdaptorCurrentInputVolumeChangedEventHandler;
            this.client.host.AudioAdaptor.OnCurrentOutputVolumeChanged -= this.AudioAdaptorCurrentOutputVolumeChangedEventHandler;
            this.client.host.AudioAdaptor.OnInputDeviceChanged -= this.AudioAdaptorInputDeviceChangedEventHandler;
            this.client.host.AudioAdaptor.OnOutputDeviceChanged -= this.AudioAdaptorOutputDeviceChangedEventHandler;
            this.client.host.AudioAdaptor.OnRingerDeviceChanged -= this.AudioAdaptorRingerDeviceChangedEventHandler;
            this.client.host.AudioAdaptor.OnMuteStateChanged -= this.AudioAdaptorMuteStateChangedEventHandler;
            this.client.host.AudioAdaptor.OnCapabilitiesUpdated -= this.AudioAdaptorCapabilitiesUpdatedEventHandler;
            this.client.host.AudioAdaptor.OnDevicePluggedIn -= this.AudioAdaptorDevicePluggedInEventHandler;
            this.client.host.AudioAdaptor.OnDeviceUnplugged -= this.AudioAdaptorDeviceUnpluggedEventHandler;
            this.client.host.AudioAdaptor.OnInputDeviceRemoved -= this.AudioAdaptorInputDeviceRemovedEventHandler;
            this.client.host.AudioAdaptor.OnOutputDeviceRemoved -= this.AudioAdaptorOutputDeviceRemovedEventHandler;

            this.client.host.VideoAdaptor.OnCapabilitiesUpdated -= this.VideoAdaptorCapabilitiesUpdatedEventHandler;
            this.client.host.VideoAdaptor.OnVideoDeviceAdded -= this.VideoAdaptorDeviceAddedEventHandler;
            this.client.host.VideoAdaptor.OnVideoDeviceRemoved -= this.VideoAdaptorDeviceRemovedEventHandler;
            this.client.host.VideoAdaptor.OnVideoDeviceSelected -= this.VideoAdaptorDeviceSelectedEventHandler;
            this.client.host.VideoAdaptor.OnVideoDisableStateChanged -= this.VideoAdaptorDisableStateChangedEventHandler;
            this.client.host.VideoAdaptor.OnAttemptWithHandsetCallsChanged -= this.VideoAdaptorAttemptWithHandsetCallsChangedEventHandler;
            this.client.host.VideoAdaptor.OnMuteOnAllNewCallsChanged -= this.VideoAdaptorMuteVideoOnAllNewCallsChangedEventHandler;
            this.client.host.VideoAdaptor.OnMuteOnAllResumedCallsChanged -= this.VideoAdaptorMuteVideoOnAllResumedCallsChangedEventHandler;
            this.client.host.VideoAdaptor.OnMuteVideoOnEscalationChanged -= this.VideoAdaptorMuteVideoOnEscalationChangedEventHandler;
            this.client.host.VideoAdaptor.OnMuteVideoOnAudioMuteChanged -= this.VideoAdaptorMuteOnAudioMuteChangedEventHandler;
            this.client.host.VideoAdaptor.OnRenderFullsscreenExited -= this.VideoAdaptorRenderFullscreenExitedEventHandler;
            this.client.host.VideoAdaptor.OnPauseVideoStateChanged -= this.VideoAdaptorPauseStateChangedEventHandler;
            this.client.host.VideoAdaptor.OnLowBitRateLevelChanged -= this.VideoAdaptorLowBitRateLevelChangedEventHandler;
            this.client.host.VideoAdaptor.OnVideoDeviceInUse -= this.VideoAdaptorOnVideoDeviceInUseEventHandler;
            this.client.host.VideoAdaptor.OnVideoSnapshot -= this.VideoAdaptorSnapshotEventHandler;
            this.client.host.VideoAdaptor.OnError -= this.VideoAdaptorErrorEventHandler;
            this.client.host.VideoAdaptor.OnStaticThrottlingEnabledChanged -= this.VideoAdaptorStaticThrottlingEnabledChangedEventHandler;
            this.client.host.VideoAdaptor.OnDynamicThrottlingEnabledChanged -= this.VideoAdaptorDynamicThrottlingEnabledChangedEventHandler;
            this.client.host.VideoAdaptor.OnThrottleEncodeCapChanged -= this.VideoAdaptorThrottleEncodeCapChangedEventHandler;
            this.client.host.VideoAdaptor.OnThrottleDecodeCapChanged -= this.VideoAdaptorThrottleDecodeCapChangedEventHandler;

            this.client.host.WebConfAdaptor.OnWebConfSnapshot -= this.WebConfAdaptorSnapshotEventHandler;
            this.client.host.WebConfAdaptor.OnCapabilitiesUpdated -= this.WebConfAdaptorCapabilitiesUpdatedEventHandler;
            this.client.host.WebConfAdaptor.OnWebConferenceCreated -= this.WebConferenceAdaptorConferenceCreatedEventHandler;
            this.client.host.WebConfAdaptor.OnError -= this.WebConferenceAdaptorErrorEventHandler;

            // The timer handlers are detached before the timers are stopped, so an elapse that is
            // already queued cannot run transition or tick logic against a half-destroyed
            // instance.
            this.deviceTransitionTimer.Elapsed -= this.HandleDeviceTransitionTimeout;
            this.conversationTimer.Tick -= this.OnConversationTimerTick;
            this.conversationTimer.Stop();
            this.deviceTransitionTimer.Stop();
            // Conversations are disposed last, after every event source is detached, so no adaptor
            // or timer callback can recreate or touch a conversation while it is being disposed.
            this.DisposeAllConversations();
        }

        /// <summary>
        /// Called by the CLR whenever changes to the CurrentVolume property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnCurrentOutputVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The local and remote paths share one flag pair. latestCurrentOutputVolumeSetByBELVIFEN is
            // true when the most recent change came from the host. lastClientCurrentOutputVolume
            // holds the last value the user chose.
            var cm = obj as ConversationManager;
            // Unlike the other volume handlers, this asks the client whether this specific
            // property and value is a local update, instead of reading the global LocalUpdate
            // flag.
            if (cm.client.IsLocalUpdate(obj, args.Property, args.NewValue))
            {
                // Only one worker per property runs at a time. Further slider moves while it waits
                // only record the newest value in the else branch, and the running worker picks it
                // up.
                if (!cm.currentOutputVolumeChangeInProgress)
                {
                    cm.currentOutputVolumeChangeInProgress = true;

                    var clientOutputVolume = cm.CurrentOutputVolume;
                    var oldVolume = (int)args.OldValue;

                    // The delay is read once on the UI thread, so the whole settle loop uses the
                    // same interval.
                    int sliderBindingDelay = cm.sliderBindingDelay;

                    // The user's value is recorded and the host flag is cleared before the worker
                    // starts, so the first settle check compares against this value.
                    cm.lastClientCurrentOutputVolume = clientOutputVolume;
                    cm.latestCurrentOutputVolumeSetByBELVIFEN = false;
                    // The settle wait and the service call run off the UI thread, so sleeping here
                    // does not freeze the slider.
                    DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                                {
                                    try
                                    {
                                        var latestVolume = clientOutputVolume;
                                        while (true)
                                        {
                                            // Settle loop. The worker sleeps, then rereads the
                                            // volume, and sends only when two reads in a row
                                            // match. Example: the user drags 40 to 55 within one
                                            // delay. The first check sees 55 against 40 and loops.
                                            // The next check sees 55 against 55, breaks, and 55 is
                                            // sent once.
                                            Thread.Sleep(sliderBindingDelay);
                                            latestVolume = clientOutputVolume;

                                            // If the host has set the property since the user's
                                            // last move, the property now holds the host's value.
                                            // The worker uses the last value the user chose
                                            // instead, so a remote update is not sent back as if
                                            // the user had picked it.
                                            if (cm.latestCurrentOutputVolumeSetByBELVIFEN)
                                            {
                                                latestVolume = cm.lastClientCurrentOutputVolume;
                                            }
                                            else
                                            {
                                                // The property is read on the owning dispatcher,
                                                // because the dependency property can only be read
                                                // on the thread that owns it.
                                                cm.Dispatcher.RunWithAccess(
                                                    true, () => { latestVolume = cm.CurrentOutputVolume; });
                                            }

                                            if (latestVolume == clientOutputVolume)
                                            {
                                                break;
                                            }

                                            clientOutputVolume = latestVolume;
                                        }

                                        // The service call happens only after the value has
                                        // settled, so one drag produces one request instead of one
                                        // per tick.
                                        try
                                        {
                                            cm.client.host.AudioAdaptor.SetCurrentOutputVolume(clientOutputVolume);
                                        }
                                        catch (AdaptorException e)
                                        {
                                            // On failure, the error is reported and the property
                                            // is put back to the value from before this change,
                                            // all on the UI thread.
                                            cm.Dispatcher.RunWithAccess(() =>
                                                {
                                                    var error = new Error(
                                                        ErrorType.SetCurrentOutputVolumeFailed, e);
                                                    cm.client.AddError(error);
                                                    // The rollback runs as a non-local update so this
                                                    // handler treats it as remote and does not send the
                                                    // old value back to the service.
                                                    cm.client.RunNonLocalUpdate(
                                                        cm, ConversationManager.CurrentOutputVolumeProperty, oldVolume);
                                                });
                                        }
                                        catch (NullReferenceException)
                                        {
                                            // A null reference here is logged and dropped instead
                                            // of rolled back, since the host may already be gone
                                            // after a shutdown.
                                            log.Warn("Null Reference exception encountered because client host is null - can happen just after a shutdown");
                                        }
                                    }
                                    finally
                                    {
                                        // The flag is cleared in finally so a failure or exception
                                        // still lets the next slider move start a new worker.
                                        // Without this, all later changes would only be recorded
                                        // and never sent.
                                        cm.currentOutputVolumeChangeInProgress = false;
                                    }
                                });
                }
                else
                {
                    // A worker is already waiting. The newest user value is stored, and the host
                    // flag is cleared so the worker will read and send the property value.
                    cm.lastClientCurrentOutputVolume = (int)args.NewValue;
                    cm.latestCurrentOutputVolumeSetByBELVIFEN = false;
                }
            }
            else
            {
                // A remote change does not start a send. It only marks the property as host-set,
                // so a running worker uses the user's last value.
                cm.latestCurrentOutputVolumeSetByBELVIFEN = true;
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the DefaultOutputVolume property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnDefaultOutputVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            // Only local changes are sent. While a worker is settling, further changes start
            // nothing, and the running worker reads the latest property value on its next check.
            if (cm.client.LocalUpdate && !cm.defaultOutputVolumeChangeInProgress)
            {
                cm.defaultOutputVolumeChangeInProgress = true;

                var volume = cm.DefaultOutputVolume;
                var oldVolume = (int)args.OldValue;

                // The delay is read once on the UI thread for the whole settle loop.
                int sliderBindingDelay = cm.sliderBindingDelay;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        while (true)
                        {
                            // Same settle rule as the other volumes: a value is sent only after
                            // two checks one delay apart agree.
                            Thread.Sleep(sliderBindingDelay);
                            var latestVolume = volume;
                            cm.Dispatcher.RunWithAccess(true, () =>
                            {
                                latestVolume = cm.DefaultOutputVolume;
                            });

                            if (latestVolume == volume)
                            {
                                break;
                            }

                            volume = latestVolume;
                        }

                        try
                        {
                            cm.client.host.AudioAdaptor.SetDefaultOutputVolume(volume);
                        }
                        catch (AdaptorException e)
                        {
                            cm.Dispatcher.RunWithAccess(() =>
                            {
                                var error = new Error(ErrorType.SetDefaultOutputVolumeFailed, e);
                                cm.client.AddError(error);
                                // The old value is restored as a non-local update so the restore
                                // is not sent to the service again.
                                cm.client.RunNonLocalUpdate(() => { cm.DefaultOutputVolume = oldVolume; });
                            });
                        }
                        catch (NullReferenceException)
                        {
                            log.Warn("Null Reference exception encountered because client host is null - can happen just after a shutdown");
                        }
                    }
                    finally
                    {
                        // The flag is cleared in finally, so any exit path lets the next change
                        // start a new worker.
                        cm.defaultOutputVolumeChangeInProgress = false;
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the CurrentInputVolume property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnCurrentInputVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            // Only local changes start a worker, and only one worker per property runs at a time.
            // Later moves are picked up by the running worker's next read.
            if (cm.client.LocalUpdate && !cm.currentInputVolumeChangeInProgress)
            {
                cm.currentInputVolumeChangeInProgress = true;

                var volume = cm.CurrentInputVolume;
                var oldVolume = (int)args.OldValue;

                int sliderBindingDelay = cm.sliderBindingDelay;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        while (true)
                        {
                            // The value is sent only after two reads one delay apart agree.
                            Thread.Sleep(sliderBindingDelay);
                            var latestVolume = volume;
                            cm.Dispatcher.RunWithAccess(true, () => { latestVolume = cm.CurrentInputVolume; });

                            if (latestVolume == volume)
                            {
                                break;
                            }

                            volume = latestVolume;
                        }

                        try
                        {
                            cm.client.host.AudioAdaptor.SetCurrentInputVolume(volume);
                        }
                        catch (AdaptorException e)
                        {
                            cm.Dispatcher.RunWithAccess(() =>
                            {
                                var error = new Error(ErrorType.SetCurrentInputVolumeFailed, e);
                                cm.client.AddError(error);
                                // The restore runs as a non-local update so it is not sent back to
                                // the service.
                                cm.client.RunNonLocalUpdate(() => { cm.CurrentInputVolume = oldVolume; });
                            });
                        }
                        catch (NullReferenceException)
                        {
                            log.Warn("Null Reference exception encountered because client host is null - can happen just after a shutdown");
                        }
                    }
                    finally
                    {
                        // The flag is cleared in finally so the next local change can start a new
                        // worker after any exit.
                        cm.currentInputVolumeChangeInProgress = false;
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the DefaultInputVolume property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnDefaultInputVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            // Only local changes start a worker, and only one runs at a time for this property.
            if (cm.client.LocalUpdate && !cm.defaultInputVolumeChangeInProgress)
            {
                cm.defaultInputVolumeChangeInProgress = true;

                var volume = cm.DefaultInputVolume;
                var oldVolume = (int)args.OldValue;

                int sliderBindingDelay = cm.sliderBindingDelay;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        while (true)
                        {
                            // The value is sent only after two reads one delay apart agree.
                            Thread.Sleep(sliderBindingDelay);
                            var latestVolume = volume;
                            cm.Dispatcher.RunWithAccess(true, () => { latestVolume = cm.DefaultInputVolume; });

                            if (latestVolume == volume)
                            {
                                break;
                            }

                            volume = latestVolume;
                        }

                        try
                        {
                            cm.client.host.AudioAdaptor.SetDefaultInputVolume(volume);
                        }
                        catch (AdaptorException e)
                        {
                            cm.Dispatcher.RunWithAccess(() =>
                            {
                                var error = new Error(ErrorType.SetDefaultInputVolumeFailed, e);
                                cm.client.AddError(error);
                                // The restore runs as a non-local update so it is not sent back to
                                // the service.
                                cm.client.RunNonLocalUpdate(() => { cm.DefaultInputVolume = oldVolume; });
                            });
                        }
                        catch (NullReferenceException)
                        {
                            log.Warn("Null Reference exception encountered because client host is null - can happen just after a shutdown");
                        }
                    }
                    finally
                    {
                        // The flag is cleared in finally so the next local change can start a new
                        // worker after any exit.
                        cm.defaultInputVolumeChangeInProgress = false;
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the RingerVolume property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnRingerVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            // Only local changes start a worker, and only one runs at a time for the ringer
            // volume.
            if (cm.client.LocalUpdate && !cm.ringerVolumeChangeInProgress)
            {
                cm.ringerVolumeChangeInProgress = true;

                var volume = cm.RingerVolume;
                var oldVolume = (int)args.OldValue;

                int sliderBindingDelay = cm.sliderBindingDelay;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        while (true)
                        {
                            // The value is sent only after two reads one delay apart agree.
                            Thread.Sleep(sliderBindingDelay);
                            var latestVolume = volume;
                            cm.Dispatcher.RunWithAccess(true, () => { latestVolume = cm.RingerVolume; });

                            if (latestVolume == volume)
                            {
                                break;
                            }

                            volume = latestVolume;
                        }

                        try
                        {
                            cm.client.host.AudioAdaptor.SetRingerVolume(volume);
                            // The ringer volume is saved to config only after the service accepts
                            // it, so a failed set never persists a value the service rejected.
                            cm.client.Config[ConversationManager.RingerDeviceVolumeConfigKey] = volume.ToString();
                        }
                        catch (AdaptorException e)
                        {
                            cm.Dispatcher.RunWithAccess(() =>
                            {
                                var error = new Error(ErrorType.SetRingerVolumeFailed, e);
                                cm.client.AddError(error);
                                // The restore runs as a non-local update so it is not sent back to
                                // the service.
                                cm.client.RunNonLocalUpdate(() => { cm.RingerVolume = oldVolume; });
                            });
                        }
                        catch (NullReferenceException)
                        {
                            log.Warn("Null Reference exception encountered because client host is null - can happen just after a shutdown");
                        }
                    }
                    finally
                    {
                        // The flag is cleared in finally so the next local change can start a new
                        // worker after any exit.
                        cm.ringerVolumeChangeInProgress = false;
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the PhoneMode property are made. This method
        /// will determine if the change was done outside of ConversationManager (ie: remotely
        /// from the BELVIFEN host) or done within ConversationManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnPhoneModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            if (cm.client.LocalUpdate)
            {
                // The transition starts before the request is sent, so the transition state is
                // already set while the host is switching modes. The failure path below ends it.
                cm.StartPhoneModeTransition();

                var phoneMode = cm.PhoneMode;
                var oldPhoneMode = (PhoneMode)args.OldValue;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        // Phone mode has no settle delay. Each local change is sent at once.
                        cm.client.host.DeviceAdaptor.SetPhoneMode(Convert(phoneMode));
                    }
                    catch (AdaptorException e)
                    {
                        cm.Dispatcher.RunWithAccess(() =>
                        {
                            var error = new Error(ErrorType.SetPhoneModeFailed, e);
                            cm.client.AddError(error);
                            // Listeners get both the old and the attempted mode before the
                            // property is reverted, so they can tell what was tried.
                            cm.OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, oldPhoneMode, phoneMode));
                            // The revert runs as a non-local update so it does not start another
                            // transition and send.
                            cm.client.RunNonLocalUpdate(() => { cm.PhoneMode = oldPhoneMode; });
                            // The transition is ended after the revert, so the UI leaves the
                            // transitional state showing the restored mode.
                            cm.TerminateDeviceTransition();
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever changes to the SelectedDevice property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnSelectedDeviceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;
            
            // Deselect any previously selected phone line
            cm.client.RunNonLocalUpdate(() =>
            {
                if (cm.SelectedDevice == null)
                {
                    cm.SelectedLine = null;
                }
            });

            if (cm.client.LocalUpdate && cm.SelectedDevice != null)
            {
                // The transition starts before the request is sent. On failure it is ended below
                // after the revert.
                cm.StartDeviceOrLineTransition();

                // The name is read on the UI thread before switching threads, because the worker
                // cannot read the dependency property.
                var deviceName = cm.SelectedDevice.Name;
                var oldDevice = (Device)args.OldValue;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        cm.client.host.DeviceAdaptor.SelectDevice(deviceName);
                    }
                    catch (AdaptorException)
                    {
                        cm.Dispatcher.RunWithAccess(() =>
                        {
                            var error = new Error(ErrorType.SetSelectedDeviceFailed);
                            cm.client.AddError(error);
                            // The error event is raised while SelectedDevice still holds the
                            // attempted device, before the revert below.
                            cm.OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, cm.PhoneMode, cm.SelectedDevice));
                            // The revert runs as a non-local update so it is not sent back to the
                            // service.
                            cm.client.RunNonLocalUpdate(() => { cm.SelectedDevice = oldDevice; });
                            cm.TerminateDeviceTransition();
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Called by the CLR whenever the SelectedVideoDevice property is coerced.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="value">Video device value being used to cause property change event.</param>
        /// <returns>Actual value that will be used.</returns>
        private static object OnSelectedVideoDeviceCoerced(DependencyObject obj, object value)
        {
            var cm = obj as ConversationManager;

            if (cm.client.LocalUpdate)
            {
                var selectedDevice = (VideoDevice)value;
            }

            // The value is always returned unchanged.
            return value;
        }

        /// <summary>
        /// Called by the CLR whenever changes to the SelectedVideoDevice property are made. This method
        /// will determine if the change was done outside of ConferenceManager (ie: remotely
        /// from the BELVIFEN host) or done within ConferenceManager.
        /// 
        /// Local changes will cause a service change event to be sent to BELVIFEN.
        /// </summary>
        /// <param name="obj">Dependency object whose property was changed (will always be this object).</param>
        /// <param name="args">Event arguments specifying old/new values.</param>
        private static void OnSelectedVideoDeviceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var cm = obj as ConversationManager;

            if (cm.client.LocalUpdate)
            {
                // The id and the old device are read on the UI thread before the worker runs.
                var deviceId = cm.SelectedVideoDevice.DeviceId;
                var oldDevice = (VideoDevice)args.OldValue;

                // Retain the selected video device in the configuration file.
                if (!cm.suppressRetainingVideoDeviceSelection)
                {
                    cm.client.Config[ConversationManager.SelectedVideoDeviceConfigKey] =
                        cm.SelectedVideoDevice.OSDeviceString;
                }

                // The requested device is recorded before sending, so it can be matched against
                // the host's later selection event.
                cm.pendingVideoDeviceSelection = cm.SelectedVideoDevice;

                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                {
                    try
                    {
                        cm.client.host.VideoAdaptor.SetVideoDevice(deviceId);
                    }
                    catch (AdaptorException e)
                    {
                        cm.Dispatcher.RunWithAccess(() =>
                        {
                            ErrorCode errorCode = Error.ExtractErrorCode(e);
                            // An invalid device id adds no user-visible error, but the selection
                            // is still reverted below.
                            if (errorCode != ErrorCode.Unknown && errorCode == ErrorCode.VideoInvalidDeviceId)
                            {
                                log.Warn("Not adding an error for VideoInvalidDeviceId fault exception - likely SC to BELVIFEN timing issue");
                            }
                            else
                            {
                                cm.client.AddError(new Error(ErrorType.SetSelectedDeviceFailed, e));
                            }

                            // The revert runs as a non-local update so it is not sent back to the
                            // service.
                            cm.client.RunNonLocalUpdate(() => { cm.SelectedVideoDevice = oldDevice; });
                        });
                    }
                    catch (NullReferenceException)
                    {
                        // After teardown, a null host or a disposed proxy is only logged. No
                        // revert runs in either case.
                        log.Warn("Attempted to select video device after host was destroyed");
                    }
                    catch (ObjectDisposedException)
                    {
                        log.Warn("Attempted to select video device after proxy was stopped");
                    }
                });
            }
        }
    }
}
