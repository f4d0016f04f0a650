/*
 * Turns callbacks from the conversation and device adaptors into changes to the manager's
 * conversations, participants, media and devices. Each handler wraps its work in
 * Dispatcher.RunWithAccess, which suits the DependencyObject's dispatcher affinity. The handlers
 * find their target by id through the ...OrLogFailure helpers, which log and return null when
 * nothing matches, then change it and call SyncContainingSupraConversation so the grouping
 * Conversation picks up the change. CreateNewConversation either restarts a known sub-conversation
 * or creates one and attaches it to a supra Conversation. A device selection that names a device
 * not yet known is kept in the premature...DeviceName fields and applied once a matching device is
 * added or updated.
 */
using System;
using System.Linq;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using ConversationService = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using DeviceService = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// The ConversationManager class provides event notification and conversation control.
    /// </summary>
    /// 
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {        

        #region private methods
        /// <summary>
        /// Gets audio output device by name.  If the device is not found, it logs a failure message.
        /// </summary>
        /// <param name="deviceName">Audio device name.</param>
        /// <returns>AudioDevice object or null if device is not found.</returns>        
        private AudioDevice GetAudioOutputDeviceOrLogFailure(string deviceName)
        {
            // The lookup itself is done by GetAudioOutputDevice. This wrapper only adds the error
            // log, so callers must still handle a null result.
            AudioDevice audioDevice = GetAudioOutputDevice(deviceName);
            if (audioDevice == null)
            {
                log.Error("Event with AudioDevice:" + deviceName + " has referenced an unknown audio output device");
            }
            return audioDevice;
        }

        /// <summary>
        /// Gets audio input device by name.  If the device is not found, it logs a failure message.
        /// </summary>
        /// <param name="deviceName">Audio device name.</param>
        /// <returns>AudioDevice object or null if device is not found.</returns>        
        private AudioDevice GetAudioInputDeviceOrLogFailure(string deviceName)
        {
            // This mirrors the output variant but searches the input devices only. A null result
            // is logged and then returned unchanged.
            AudioDevice audioDevice = GetAudioInputDevice(deviceName);
            if (audioDevice == null)
            {
                log.Error("Event with AudioDevice:" + deviceName + " has referenced an unknown audio input device");
            }
            return audioDevice;
        }


        /// <summary>
        /// Gets audio device (without specifying whether input or output) by name.  If the device is not found, it logs a failure message.
        /// </summary>
        /// <param name="deviceName">Audio device name.</param>
        /// <returns>AudioDevice object or null if device is not found.</returns>        
        private AudioDevice GetAudioDeviceOrLogFailure(string deviceName)
        {
            // Input devices are searched first, so a name present in both lists resolves to the
            // input device. The output list is tried only when the input lookup returns null.
            AudioDevice audioDevice = GetAudioInputDevice(deviceName);
            if (audioDevice == null)
            {
                audioDevice = GetAudioOutputDevice(deviceName);
            }
            // The error is logged only when neither the input list nor the output list matched the
            // name.
            if (audioDevice == null)
            {
                log.Error("Event with AudioDevice:" + deviceName + " has referenced an unknown audio device");
            }
            return audioDevice;
        }

        /// <summary>
        /// Gets video device by name.  If the device is not found, it logs a failure message.
        /// </summary>
        /// <param name="deviceId">Video device name.</param>
        /// <returns>VideoDevice object or null if device is not found.</returns>        
        private VideoDevice GetVideoDeviceOrLogFailure(int deviceId)
        {
            // The key is the integer device id, not a name, and the log message reports that id.
            VideoDevice videoDevice = GetVideoDevice(deviceId);
            if (videoDevice == null)
            {
                log.Error("Event with Video Device id:" + deviceId + " has referenced an unknown device");
            }
            return videoDevice;
        }

        /// <summary>
        /// Gets line by lineId.  If the line is not found, it logs a failure message.
        /// </summary>
        /// <param name="lineId">lineId.</param>
        /// <returns>Line object or null if line is not found.</returns>        
        private Line GetLineOrLogFailure(string lineId)
        {
            // A null result is logged and passed back; the caller decides whether to skip the
            // event.
            Line line = GetLine(lineId);
            if (line == null)
            {
                log.Error("Event with Line:" + lineId + " has referenced an unknown line");
            }
            return line;
        }

        /// <summary>
        /// Gets media by conversationId, participantId and mediaType.  If the media is not found, it logs a failure message.
        /// </summary>
        /// <param name="conversationId">conversationId.</param>
        /// <param name="participantId">participantId.</param>
        /// <param name="mediaType">mediaType.</param>
        /// <returns>Media object or null if media is not found.</returns>        
        private Media GetMediaOrLogFailure(string conversationId, string participantId, MediaType mediaType)
        {
            // The participant helper logs its own failure. When the participant is missing, this
            // method returns null without adding the media warning below.
            SubParticipant participant = GetParticipantOrLogFailure(conversationId, participantId);
            Media media = null;
            if (participant != null)
            {
                // Only the first media entry of the requested type is taken. Any later entries of
                // the same type on that participant are ignored.
                foreach (Media mediaInstance in participant.Media)
                {
                    if (mediaInstance.Type == mediaType)
                    {
                        media = mediaInstance;
                        break;
                    }
                }
                if (media == null)
                {
                    // This is only a warning because the media-updated handler below treats a null
                    // result as a new media entry and adds it to the participant.
                    log.Warn("Event with ConversationId:" + conversationId + " and participant with ParticipantId:" + participantId + " has referenced a media type: " + mediaType + " which does not exist in the participant");
                }
            }
            return media;
        }

        /// <summary>
        /// Creates a new conversation from a Conversation Adaptor object.
        /// </summary>
        /// <param name="adaptorConversation">Conversation Adaptor object.</param>
        private void CreateNewConversation(ConversationService.Conversation adaptorConversation)
        {
            // Both the started handler and the snapshot handler route here, so the same
            // conversation id can arrive twice. A known id restarts the existing object in place
            // rather than adding a duplicate.
            SubConversation conversation = GetSubConversationById(adaptorConversation.conversationId);
            if (conversation != null)
            {
                // On restart, none of the new-conversation steps run: no premature state is
                // applied, the timer is not started and no supra conversation is attached.
                log.Info("Event has referenced ConversationId:" + adaptorConversation.conversationId + " which already exists so treating as a restart");
                conversation.RestartFromNewConversation(adaptorConversation);
            }
            else
            {
                conversation = new SubConversation(adaptorConversation, client);
                log.Debug("NewConversation " + conversation);
                // A voice call state can arrive before its conversation exists.
                // prematureVoiceCallStateUpdates holds it keyed by conversation id, and it is
                // applied and then removed here so it is not applied to a later conversation
                // again.
                if( prematureVoiceCallStateUpdates.ContainsKey( conversation.ConversationId ) )
                {
                    conversation.VoiceCallState = prematureVoiceCallStateUpdates[ conversation.ConversationId ];
                    prematureVoiceCallStateUpdates.Remove( conversation.ConversationId );
                }
                // conversationTimer is started for each newly created sub-conversation. Restarts
                // through the branch above do not start it.
                conversationTimer.Start();
                subConversations.Add( conversation );
                // A supra Conversation whose IsExpecting accepts this sub-conversation absorbs it.
                // Otherwise a new Conversation is created around it, so each new sub-conversation
                // ends up held by a supra conversation.
                Conversation co = GetExistingSupraConversation( conversation );
                if( co == null )
                {
                    conversations.Add( new Conversation( conversation, client ) );
                }
                else
                {
                    co.AddSubConversation( conversation );
                }
                    
            }
            // These refreshes run on both the restart path and the create path. UpdateMuted is
            // given the manager's stored muted value, which re-applies it after the set of
            // conversations changed.
            UpdateConversationCollections();
            UpdateCurrentVoiceConversation();
            UpdateMuted(muted);
          
        }

        /// <summary>
        /// Returns the first supra conversation in list order that reports IsExpecting for the
        /// sub-conversation, or null when none does.
        /// </summary>
        private Conversation GetExistingSupraConversation( SubConversation conversation )
        {
            foreach( Conversation con in conversations )
            {
                if( con.IsExpecting( conversation ) )
                {
                    return con;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches by membership in each supra conversation's subConversations list rather than by
        /// id. Returns null when no supra conversation holds the sub-conversation.
        /// </summary>
        internal Conversation GetContainingSupraConversation( SubConversation conversation )
        {
            foreach( Conversation con in conversations )
            {
                if( con.subConversations.Contains( conversation ) )
                {
                    return con;
                }
            }
            return null;
        }

        /// <summary>
        /// Precondition: the sub-conversation must already be held by a supra conversation, because
        /// the lookup result is used without a null check.
        /// </summary>
        internal void SyncContainingSupraConversation( SubConversation conversation )
        {
            GetContainingSupraConversation( conversation ).SyncWithSubConversations();
        }
        #endregion

        #region utility methods
        /// <summary>
        /// Coerces the volume level to a valid range, between 0 and 256.
        /// </summary>
        /// <param name="volumeLevel">Volume level.</param>
        /// <returns>Volume level between 0 and 256, inclusive.</returns>        
        private int CoerceVolumeLevel(int volumeLevel)
        {
            // Out-of-range values are reset to 0, not clamped to the nearest bound. For example,
            // 300 returns 0 and -5 returns 0, while 0 and 256 are both kept.
            if ((volumeLevel < 0) || (volumeLevel > 256))
            {
                log.Error("AudioAdaptor: Volume set to an invalid value. ");
                return 0;                
            }
            else
            {
                return volumeLevel;
            }
        }
        #endregion

        #region Select Video Device Handling

        /// <summary>
        /// This overload passes no just-added device, so the selection falls straight from the
        /// saved preference to the last device in VideoDevices.
        /// </summary>
        private void AutoSelectVideoDevice()
        {
            AutoSelectVideoDevice(null);
        }

        private void AutoSelectVideoDevice(VideoDevice deviceJustAdded)
        {
            // Runs only when an auto-selection mode is set or forceVideoDeviceSelection asks for a
            // single forced pass. The finally block clears that flag, so a forced pass covers one
            // call only.
            if (VideoDeviceAutoSelectionMode != AutoSelectionMode.None || forceVideoDeviceSelection)
            {                
                try
                {
                    // The flag stays raised for the whole selection, including the
                    // SelectedVideoDevice assignment below, and is lowered in finally.
                    suppressRetainingVideoDeviceSelection = true;

                    VideoDevice videoDeviceToBeSelected = null;

                    #region Attempt to select the Video Device as per userData.properties entry

                    // First priority is the device whose OSDeviceString equals the id saved under
                    // SelectedVideoDeviceConfigKey in client.Config. The comparison is exact,
                    // case-sensitive string equality.
                    if (client.Config.ContainsKey(SelectedVideoDeviceConfigKey))
                    {
                        string videoDeviceId = client.Config[SelectedVideoDeviceConfigKey];
                        log.Debug("Preferred Video Device ID currently saved in userData.properties = (" + videoDeviceId + ")");

                        foreach (VideoDevice videoDevice in VideoDevices)
                        {
                            log.Debug("Comparing video device <===> " + videoDevice.Name + "(" + videoDevice.OSDeviceString + ")");

                            // The first device that matches ends the search.
                            if (videoDeviceId.Equals(videoDevice.OSDeviceString))
                            {
                                videoDeviceToBeSelected = videoDevice;
                                break;
                            }
                        }
                    }

                    #endregion

                    #region Final selection of the videoDeviceToBeSelected

                    VideoDevice newSelectedVideoDevice = null;
                    // The fallback order is the saved preference, then the device just added, then
                    // the last entry in VideoDevices. With an empty list and no other candidate,
                    // nothing is selected.
                    if (videoDeviceToBeSelected != null)
                    {
                        log.Debug("Preferred Video device found : (" + videoDeviceToBeSelected.Name + ")(" + videoDeviceToBeSelected.OSDeviceString + "). Setting this as current video device.");
                        newSelectedVideoDevice = videoDeviceToBeSelected;
                    }
                    else if (deviceJustAdded != null)
                    {
                        log.Debug("No Preferred Video device found. Setting Just Plugged In : (" + deviceJustAdded.Name + ")(" + deviceJustAdded.OSDeviceString + ") as current video device.");
                        newSelectedVideoDevice = deviceJustAdded;
                    }
                    else if (VideoDevices.Count > 0)
                    {
                        // The last entry in the collection is taken, not the first.
                        VideoDevice videoDevice = VideoDevices.Last();

                        //Select Last occurence of valid video device object from the VideoDevices Collection.
                        log.Debug("No Preferred Video device found. Setting (" + videoDevice.Name + ")(" + videoDevice.OSDeviceString + ") as current video device.");
                        newSelectedVideoDevice = videoDevice;
                    }

                    #endregion

                    #region Perform Actual Selection 

                    // The assignment is skipped when the chosen device is the same as
                    // pendingVideoDeviceSelection, so a selection already pending is not issued
                    // again.
                    if (newSelectedVideoDevice != null && newSelectedVideoDevice != pendingVideoDeviceSelection)
                    {
                        log.Debug("Current Video device set to : " + newSelectedVideoDevice.Name + "(" + newSelectedVideoDevice.OSDeviceString + ")");
                        // Setting the property happens while suppressRetainingVideoDeviceSelection
                        // is still true.
                        SelectedVideoDevice = newSelectedVideoDevice;
                    }

                    #endregion
                }
                finally
                {
                    // Both flags are reset even if the selection throws, so neither stays set
                    // after the call returns.
                    forceVideoDeviceSelection = false;
                    suppressRetainingVideoDeviceSelection = false;
                }
            }
        }
        #endregion

        #region conversation event handling
        /// <summary>
        /// Handles ParticipantAdded events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ParticipantAddedEventArgs object.</param>        
        private void OnConversationAdaptorParticipantAdded(object sender, ParticipantAddedEventArgs e)
        {
            // Every handler in this file wraps its work in Dispatcher.RunWithAccess, which suits
            // the manager's DependencyObject dispatcher affinity.
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ParticipantJoined Event - ParticipantId:" + e.Participant.participantId +
                        " ConversationId:" + e.ConversationId);

                    // Each media entry of the joining participant is logged for tracing only; the
                    // data is not used further here.
                    foreach (ConversationService.Media media in e.Participant.mediaData)
                    {
                        log.Info("MediaType:" + media.type + " MediaAddress:" + media.address + "MediaState:" + media.state);
                    }

                    // When the conversation id is unknown, the event is logged by the helper and
                    // otherwise ignored.
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);

                    if (conversation != null)
                    {
                        // A participant already known under this id is updated in place, so a
                        // repeated ParticipantAdded event does not create a second participant.
                        SubParticipant participant = conversation.GetParticipantByParticipantId(e.Participant.participantId);
                        if (participant != null)
                        {
                            // Media types are recomputed after the update because the
                            // participant's media may have changed.
                            participant.Update(e.Participant);
                            conversation.UpdateCurrentMediaTypes();
                        }
                        else
                        {
                            participant = conversation.AddRemoteParticipant(e.Participant);                            

                            //The current media types are decided once all conversation events have been processed, so a
                            //conversation whose events are still incomplete is not set to MediaType None (which broke e.g. missed calls).
                            conversation.UpdateCurrentMediaTypes();
                        }
                        // The sync runs after either branch, so the supra conversation reflects
                        // the added or updated participant.
                        SyncContainingSupraConversation( conversation );
                    }

                });
        }

        /// <summary>
        /// Handles ParticipantRemoved events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ParticipantRemovedEventArgs object.</param>        
        private void OnConversationAdaptorParticipantRemoved(object sender, ParticipantRemovedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ParticipantRemoved Event - ParticipantId:" + e.ParticipantId + " ConversationId:" + e.ConversationId);
                    // Both lookups log their own failure. An unknown conversation or participant
                    // turns the event into a no-op.
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    if (conversation != null)
                    {
                        SubParticipant participant = GetParticipantOrLogFailure(conversation, e.ParticipantId);
                        if (participant != null)
                        {
                            // The sync happens only after an actual removal.
                            conversation.RemoveRemoteParticipant(participant);
                            SyncContainingSupraConversation(conversation);
                        }
                    }
                });
        }

        /// <summary>
        /// Handles ParticipantMediaDataUpdated events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ParticipantMediaDataEventArgs object.</param>        
        private void OnConversationAdaptorParticipantMediaDataUpdated(object sender, ParticipantMediaDataEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ParticipantMediaDataUpdated Event- ParticipantId:" + e.ParticipantId +
                        " ConversationId:" + e.ConversationId +
                        " MediaState:" + e.Media.state +
                        " MediaType:" + e.Media.type +
                        " MediaAddress:" + e.Media.address);
                    // The media lookup runs before the conversation check. When the conversation
                    // is unknown, the helpers log it and the whole update is skipped, because
                    // participant stays null.
                    Media media = GetMediaOrLogFailure(e.ConversationId, e.ParticipantId, Media.Convert(e.Media.type));
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);

                    SubParticipant participant = null;
                    if (conversation != null)
                    {
                        // The participant is fetched separately because the media helper returns
                        // only the Media and not its owner.
                        participant = GetParticipantOrLogFailure(e.ConversationId, e.ParticipantId);
                    }

                    if (participant != null)
                    {
                        // A new media entry starts from Unknown rather than Inactive. Its first
                        // event therefore never triggers the video start or stop rendering below.
                        MediaState oldMediaState = MediaState.Unknown;

                        if (media != null)
                        {
                            // The old state is captured before Update so the transition tests
                            // below can compare the old state with the new one.
                            oldMediaState = media.State;
                            // Known media entries are updated in place; only a missing type
                            // creates a new entry.
                            media.Update(e.Media);
                        }
                        else
                        {
                            // Create the new media subscrpition ...
                            media = new Media(e.Media);

                            // .. and store it on the participant
                            participant.media.Add(media);
                        }

                        // Media types and the participant's derived properties are recomputed
                        // after the media change and before the render decisions and sync below.
                        conversation.UpdateCurrentMediaTypes();

                        participant.UpdateMediaDerivedProperties();

                        // Handle video Rendering scenarios

                        if (media.Type == MediaType.Video)
                        {
                            // Video is rendered only when the state moves into or out of Inactive:
                            // shown on a move out of Inactive (only the local participant's video is
                            // started here), hidden on a move into it.
                            if ((oldMediaState == MediaState.Inactive) && (media.State != MediaState.Inactive))
                            {
                                // Activation renders only the local participant's stream, into
                                // LocalVideoWindowHandle with true. For example, local video
                                // moving from Inactive to Active calls RenderVideo(streamId, local
                                // handle, true).
                                if (participant == conversation.LocalParticipant)
                                {
                                    conversation.RenderVideo(media.VideoMediaInfo.streamId, conversation.LocalVideoWindowHandle, true);
                                }
                            }
                            else if ((oldMediaState != MediaState.Inactive) && (media.State == MediaState.Inactive))
                            {
                                if (participant == conversation.LocalParticipant)
                                {
                                    // Deactivation stops rendering in the matching window: the
                                    // local window for the local participant and the remote window
                                    // for any other participant.
                                    conversation.RenderVideo(media.VideoMediaInfo.streamId, conversation.LocalVideoWindowHandle, false);
                                }
                                else
                                {
                                    conversation.RenderVideo(media.VideoMediaInfo.streamId, conversation.RemoteVideoWindowHandle, false);
                                }
                            }
                        }

                        // The sync and the voice-conversation refresh run only when a participant
                        // was found.
                        SyncContainingSupraConversation(conversation);
                        UpdateCurrentVoiceConversation();
                    }
                });
        }

        /// <summary>
        /// Handles ParticipantChanged events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ParticipantChangedEventArgs object.</param>        
        private void OnConversationAdaptorParticipantChanged(object sender, ParticipantChangedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ParticipantChanged Event - OldParticipantId:" + e.OldParticipantId + " ConversationId:" + e.ConversationId);
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    // The participant is found by OldParticipantId, and its data is then
                    // overwritten from e.Participant.
                    SubParticipant participant = GetParticipantOrLogFailure(e.ConversationId, e.OldParticipantId);
                    if (participant != null)
                    {
                        participant.Update(e.Participant);                        
                        // The sync runs only when the old participant was found.
                        SyncContainingSupraConversation(conversation);
                    }
                });
        }

        /// <summary>
        /// Handles Error events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ErrorEventArgs object.</param>        
        private void OnConversationAdaptorError(object sender, ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationAdaptorError Event - Code:" + e.ErrorCode);
                    // Adaptor errors are logged and added to the client's errors; no conversation
                    // state changes.
                    client.AddError(new Error(ErrorType.ConversationAdaptor, e));                    
                });
        }        

        /// <summary>
        /// Handles ConversationEnded events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationEndedEventArgs object.</param>        
        private void OnConversationAdaptorConversationEnded(object sender, ConversationEndedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationEnded Event - ConversationId:" + e.ConversationId + " " +
                        SubConversations.Count);
                    // Ended events are dropped unless the client is in the Started state, which
                    // leaves conversation state untouched in any other client state.
                    if (client.State != ServicesClientState.Started)
                    {
                        return;
                    }
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    if (conversation != null)
                    {
                        // The reason fields are set and synced before SetToEndState and synced
                        // again after it. The supra conversation therefore sees the reason first
                        // and the end state second.
                        conversation.EndedReason = Convert(e.Reason);
                        conversation.EndedReasonText = e.ReasonText;
                        SyncContainingSupraConversation(conversation);
                        conversation.SetToEndState();
                        SyncContainingSupraConversation(conversation);
                    }
                    // Collections and the current voice conversation are refreshed even when the
                    // conversation id was unknown.
                    UpdateConversationCollections();
                    UpdateCurrentVoiceConversation();
                });
        }

        /// <summary>
        /// Handles ConversationStarted events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationStartedEventArgs object.</param>        
        private void OnConversationAdaptorConversationStarted(object sender, ConversationStartedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationStarted Event - ConversationId:" + e.Conversation.conversationId + " Initiator" + e.Conversation.initiatorParticipantId);
                    // Both creating a new conversation and restarting a known one are handled
                    // inside CreateNewConversation.
                    CreateNewConversation(e.Conversation);
                });
        }

        /// <summary>
        /// Handles ConversationSnapshot events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationSnapshotEventArgs object.</param>        
        private void OnConversationAdaptorConversationSnapshot(object sender, ConversationSnapshotEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationSnapshot Event - Num Conversations:" + e.Conversations.Length);
                    // Each snapshot entry goes through the same path as a start event, so known
                    // ids are restarted rather than duplicated. An empty snapshot changes no
                    // conversations.
                    foreach (ConversationService.Conversation conversation in e.Conversations)
                    {                        
                        log.Info("Snapshot ConversationId:" + conversation.conversationId);
                        CreateNewConversation(conversation);
                    }                    
                    // Service capabilities are applied only after all snapshot conversations have
                    // been created.
                    Capabilities.Update(e.Capabilities);
                });
        }

        /// <summary>
        /// Handles ConversationAdaptorCapabilitiesUpdated events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationServiceCapabilitiesUpdatedEventArgs object.</param>        
        private void OnConversationAdaptorCapabilitiesUpdated(object sender, ConversationServiceCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationAdaptorCapabilitiesUpdated Event");                    
                    // This updates the manager-wide Capabilities, not those of any single
                    // conversation.
                    Capabilities.Update(e.Capabilities);
                });
        }

        /// <summary>
        /// Handles ConversationCapabilitiesUpdated events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationCapabilitiesUpdatedEventArgs object.</param>        
        private void OnConversationAdaptorConversationCapabilitiesUpdated(object sender, ConversationCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationCapabilitiesUpdated Event for ConversationId:" + e.ConversationId);
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    if (conversation != null)
                    {
                        // Capabilities are updated before the acceptance state is derived from
                        // them.
                        conversation.Capabilities.Update(e.Capabilities);
                        log.Debug("Acceptance state before [" + conversation.AcceptanceState + "]");
                        // The acceptance state follows only the Accept capability. Accept being
                        // true gives Pending, and false gives Accepted, whatever the state was
                        // before.
                        if (conversation.Capabilities.Accept)
                        {
                            log.Debug("Acceptance state - setting state to Pending");
                            conversation.AcceptanceState = ConversationAcceptanceState.Pending;
                        }
                        else
                        {
                            log.Debug("Acceptance state - setting state to Accepted");
                            conversation.AcceptanceState = ConversationAcceptanceState.Accepted;
                        }
                        log.Debug("Acceptance state after [" + conversation.AcceptanceState + "]");
                        SyncContainingSupraConversation(conversation);
                    }
                });
        }

        /// <summary>
        /// Handles ConversationRemoteMediaOffered events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationRemoteMediaOfferedEventArgs object.</param>        
        private void OnConversationAdaptorRemoteMediaOffered(object sender, ConversationRemoteMediaOfferedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing RemoteMediaOffered Event for ConversationId:" + e.ConversationId +
                        ", ParticipantId: " + e.ParticipantId +
                        ", MediaType:" + e.MediaType);
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    if (conversation != null)
                    {
                        log.Debug("Invoking delegate for RemoteMediaOffered for ConversationId:" + e.ConversationId +
                            ", ParticipantId: " + e.ParticipantId +
                            ", MediaType:" + e.MediaType);
                        // The offer is handed to HandleRemoteMediaOffer together with the supra
                        // conversation, not the sub-conversation.
                        Conversation conv = GetContainingSupraConversation(conversation);
                        if (conv != null)
                        {
                            if (HandleRemoteMediaOffer != null)
                            {
                                // The event data is converted into ConversationRemoteMediaOffered
                                // before it reaches the client's delegate.
                                HandleRemoteMediaOffer(conv, ConversationRemoteMediaOffered.Convert(e));
                            }
                            else
                            {
                                // When no delegate is set, the offer is only logged as a warning
                                // and no error is added.
                                log.Warn("The client has not defined a delegate to handle remote media offered requests");
                            }
                        }
                        else
                        {
                            // A sub-conversation not held by any supra conversation adds a
                            // RemoteMediaOfferedFailed error.
                            Dispatcher.RunWithAccess(delegate { client.AddError(new Error(ErrorType.RemoteMediaOfferedFailed)); });
                        }
                    }
                    else
                    {
                        // An unknown conversation id adds the same RemoteMediaOfferedFailed error.
                        Dispatcher.RunWithAccess(delegate { client.AddError(new Error(ErrorType.RemoteMediaOfferedFailed)); });
                    }
                });
        }
        #endregion

        #region utility event handling

        /// <summary>
        /// Handles ConversationConfigUpdated events from Conversation Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ConversationConfigUpdatedEventArgs object.</param>        
        private void OnConversationAdaptorConversationConfigUpdated(object sender, ConversationConfigUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing ConversationConfigUpdated Event - ConversationId:" + e.ConversationId);
                    SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
                    if (conversation != null)
                    {
                        // The sub-conversation's Config is updated and then synced to its supra
                        // conversation.
                        conversation.Config.Update(e.ConversationConfig);
                        SyncContainingSupraConversation(conversation);
                    }
                });
        }

        /// <summary>
        /// Handles Error events from Device Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">ErrorEventArgs object.</param>        
        private void OnDeviceAdaptorError(object sender, ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing DeviceAdaptorError Event - Code:" + e.ErrorCode);                    
                    // A device adaptor error is added to the client's errors, raised as a
                    // PhoneDeviceAndLineErrorEvent, and then ends any device transition.
                    Error error = new Error(ErrorType.DeviceAdaptor, e);                    
                    client.AddError(error);
                    OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error));
                    TerminateDeviceTransition();
                });
        }

        /// <summary>
        /// Handles DeviceRemoved events from Device Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">DeviceRemovedEventArgs object.</param>        
        private void OnDeviceAdaptorDeviceRemoved(object sender, DeviceRemovedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing DeviceRemoved Event");
                    // Devices are removed by name. An unknown name is only logged, and counts are
                    // refreshed only after an actual removal.
                    Device device = GetDeviceOrLogFailure(e.DeviceName);
                    if (device != null)
                    {
                        devices.Remove(device);
                        UpdateDeviceCounts();
                    }
                });
        }

        /// <summary>
        /// Handles DeviceSelected events from Device Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">DeviceSelectedEventArgs object.</param>        
        private void OnDeviceAdaptorDeviceSelected(object sender, DeviceSelectedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing DeviceSelected Event");
                    // The selection is made inside client.RunNonLocalUpdate. The phone mode in the
                    // event decides whether the deskphone slot or the softphone slot is set.
                    client.RunNonLocalUpdate(delegate
                        {
                            if (e.PhoneMode.Equals(DeviceService.PhoneMode.PHONE_CONTROL))
                            {
                                // An unknown name leaves the slot null and keeps the name in
                                // prematureSelectedDeskphoneDeviceName. The DeviceAdded and
                                // DeviceUpdated handlers apply it once that device appears.
                                SelectedDeskphoneDevice = GetDeviceOrLogFailure(e.DeviceName);
                                if (this.SelectedDeskphoneDevice == null)
                                {
                                    prematureSelectedDeskphoneDeviceName = e.DeviceName; 
                                }
                            }
                            else if (e.PhoneMode.Equals(DeviceService.PhoneMode.SOFTPHONE))
                            {
                                // Softphone selection follows the same pending-name scheme, using
                                // prematureSelectedSoftphoneDeviceName.
                                SelectedSoftphoneDevice = GetDeviceOrLogFailure(e.DeviceName);
                                if (this.SelectedSoftphoneDevice == null)
                                {
                                    prematureSelectedSoftphoneDeviceName = e.DeviceName; 
                                }
                            }
                            // UpdateSelectedDevice and the DoNotDisturb reset run for any phone
                            // mode in the event, including modes other than the two handled above.
                            UpdateSelectedDevice();
                            Capabilities.SetDoNotDisturbNotImplemented(false);
                        });
                    // A device or line switch in progress ends once the selection event arrives.
                    if (DeviceOrLineSwitchInProgress)
                    {
                        TerminateDeviceTransition();
                    }
                });
        }

        /// <summary>
        /// Handles DeviceUpdated events from Device Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">DeviceUpdatedEventArgs object.</param>        
        private void OnDeviceAdaptorDeviceUpdated(object sender, DeviceUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing DeviceUpdated Event");
                    // An update for an unknown name creates the device, so DeviceUpdated can also
                    // introduce devices. The helper logs an error before the device is created.
                    Device device = GetDeviceOrLogFailure(e.Device.deviceName);
                    if (device != null)
                    {
                        device.Update(e.Device);
                    }
                    else
                    {
                        device = new Device(e.Device, client);

                        // When GetVirtualizedRegKeyValue returns true, the new device is passed to
                        // virtualDeviceSelection instead of being added to devices.
                        if (ServicesClient.GetVirtualizedRegKeyValue())
                        {
                            virtualDeviceSelection(device);
                        }
                        else
                        {
                            devices.Add(device);
                        }

                        // A pending deskphone name is checked first; the softphone name is checked
                        // only when that fails. A null pending name never matches, so with no
                        // pending selection neither branch runs.
                        if ((SelectedDeskphoneDevice == null) && (device.Name.Equals(prematureSelectedDeskphoneDeviceName)))
                        {                            
                            client.RunNonLocalUpdate(delegate
                                {
                                    if (ServicesClient.GetVirtualizedRegKeyValue())
                                    {
                                        virtualDeviceSelection(device);
                                    }
                                    else
                                    {
                                        log.Info("Setting SelectedDeskphoneDevice " + device.Name);
                                        // Assigning the device and clearing the pending name
                                        // together means a later device with the same name is not
                                        // selected again.
                                        SelectedDeskphoneDevice = device;
                                        prematureSelectedDeskphoneDeviceName = null;

                                        // The overall selected device follows the deskphone only
                                        // in PhoneControl mode, and follows the softphone only in
                                        // SoftPhone mode.
                                        if (this.PhoneMode == PhoneMode.PhoneControl)
                                        {
                                            SelectedDevice = device;
                                        }
                                    }
                                });
                        }
                        else if ((SelectedSoftphoneDevice == null) && device.Name.Equals(prematureSelectedSoftphoneDeviceName))
                        {
                            client.RunNonLocalUpdate(delegate
                                {
                                    // Unlike the deskphone branch, the softphone branch does not
                                    // check the virtualization setting before selecting.
                                    SelectedSoftphoneDevice = device;
                                    prematureSelectedSoftphoneDeviceName = null;

                                    if (this.PhoneMode == PhoneMode.SoftPhone)
                                    {
                                        SelectedDevice = device;
                                    }
                                    
                                });
                        }                        
                    }
                    // Counts are refreshed whether the device was updated or newly created.
                    UpdateDeviceCounts();

                    // When the selected device reports NotAvailable after the update, any device
                    // transition ends.
                    if ((device != null) && (device == SelectedDevice) && (device.DynamicAvailability == DeviceAvailability.NotAvailable))
                    {
                        TerminateDeviceTransition();
                    }
                });
        }

        /// <summary>
        /// Handles DeviceAdded events from Device Adaptor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">DeviceAddedEventArgs object.</param>        
        private void OnDeviceAdaptorDeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
                {
                    log.Info("Processing DeviceAdded Event");
                    // This follows the same flow as DeviceUpdated: known names are updated, and
                    // unknown ones are created and matched against pending selections. Unlike
                    // DeviceUpdated, it ends with no availability check.
                    Device device = GetDeviceOrLogFailure(e.Device.deviceName);
                    if (device != null)
                    {
                        device.Update(e.Device);
                    }
                    else
                    {
                        // A new Device is built from the event data and the client. Where it is
                        // stored depends on the virtualization setting read next.
                        device = new Device(e.Device, client);

                        if (ServicesClient.GetVirtualizedRegKeyValue())
                        {
                            virtualDeviceSelection(device);
                        }
                        else
                        {
                            devices.Add(device);
                        }

                        if ((SelectedDeskphoneDevice == null) && device.Name.Equals(prematureSelectedDeskphoneDeviceName))
                        {
                            
                            client.RunNonLocalUpdate(delegate
                                {
                                    if (ServicesClient.GetVirtualizedRegKeyValue())
                                    {
                                        virtualDeviceSelection(device);
                                    }
                                    else
                                    {
                                        // The name is logged only when it is not empty; the
                                        // assignment below runs either way.
                                        if ((device != null) && (!String.IsNullOrEmpty(device.Name)))
                                        {
                                            log.Info("Setting SelectedDeskphoneDevice " + device.Name);
                                        }
                                        SelectedDeskphoneDevice = device;
                                        prematureSelectedDeskphoneDeviceName = null;

                                        if (this.PhoneMode == PhoneMode.PhoneControl)
                                        {
                                            // The overall SelectedDevice changes only in
                                            // PhoneControl mode; otherwise only the deskphone slot
                                            // is set.
                                            SelectedDevice = device;
                                        }
                                    }
                                });
                        }
                        else if ((SelectedSoftphoneDevice == null) && device.Name.Equals(prematureSelectedSoftphoneDeviceName))
                        {
                            client.RunNonLocalUpdate(delegate
                                {
                                    SelectedSoftphoneDevice = device;
                                    prematureSelectedSoftphoneDeviceName = null;

                                    if (this.PhoneMode == PhoneMode.SoftPhone)
                                    {
                                        // The overall SelectedDevice follows the softphone only in
                                        // SoftPhone mode.
                                        SelectedDevice = device;
                                    }
                                });
                        }                          
                    }                    
                    // Counts are refreshed after every DeviceAdded event, whether the device was
                    // new or already known.
                    UpdateDeviceCounts();
                });
        }    
        #endregion
    }
}
