namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Threading;
  using Calranex.Uc.Clients.Common.ServiceAdaptors;
  using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
  using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
  using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
  using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
  using Error = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error;

  /// <summary>
  /// Manages the collection of conversations
  /// </summary>
  public partial class ConversationManager : DependencyObject, IServicesClientUtility
  {
    #region device adaptor event handlers
    /// <summary>
    /// called when DeviceSnapshotEventArgs event received by 
    /// OnDeviceAdaptorDeviceSnapshot
    /// </summary>
    private void OnDeviceAdaptorDeviceSnapshot(object sender, DeviceSnapshotEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing DeviceSnapshot Event");
        LoadDevices(e.Devices);

        // Loading devices replaces the device collection with a new instance.  So setting the SelectedDevice via a binding
              // is either going to set it to null or assign it to a device with the same name -both of which normally break
        // the link between the combo-box and SelectedDevice.  So we have to have to do the give the combo-box a moment to
        // complete all its initialization processing before setting the SelectedDevice.
        client.RunNonLocalUpdate(delegate
        {
          // The snapshot may name a device that is not in the freshly loaded list yet.
          SelectedDeskphoneDevice = GetDeviceOrLogFailure(e.PhoneControlDeviceName);
          if (SelectedDeskphoneDevice == null)
          {
            // The requested name is kept so the selection can be applied once a device with that
            // name appears.
            prematureSelectedDeskphoneDeviceName = e.PhoneControlDeviceName;
          }

          SelectedSoftphoneDevice = GetDeviceOrLogFailure(e.SoftphoneDeviceName);
          if (SelectedSoftphoneDevice == null)
          {
            // Same as the deskphone case: the softphone name is kept until a matching device
            // appears.
            prematureSelectedSoftphoneDeviceName = e.SoftphoneDeviceName;
          }
          PhoneMode = Convert(e.PhoneMode);

          // Capabilities are applied after the selected devices and mode, within the same deferred
          // update.
          Capabilities.Update(e.Capabilities);

          // Need to ensure that the SelectedDevice gets re-selected after the device list has been cleared.  Otherwise users will
          // have to actively change the device that they want, even if that is exactly what the previously selected device.
          UpdateSelectedDevice();
        });
      });
    }

    private void UpdateSelectedDevice()
    {
      log.Info("UpdateSelectedDevice");
      // Any mode other than PhoneControl or Softphone leaves SelectedDevice unchanged.
      if (PhoneMode == PhoneMode.PhoneControl)
      {
        if (ServicesClient.GetVirtualizedRegKeyValue())
        {
          // When the registry value is set, selection goes through the virtual-device path instead
          // of direct assignment.
          virtualDeviceSelection(SelectedDeskphoneDevice);
        }
        else
        {
          if (SelectedDeskphoneDevice != null && !string.IsNullOrEmpty(SelectedDeskphoneDevice.Name))
          {
            log.Info("Selecting device " + SelectedDeskphoneDevice.Name);
          }
          // This can assign null when no deskphone device matched, which clears the selection.
          SelectedDevice = SelectedDeskphoneDevice;
        }
      }
      else if (PhoneMode == PhoneMode.SoftPhone)
      {
        SelectedDevice = SelectedSoftphoneDevice;
      }
    }

    /// <summary>
    /// called when DeviceCapabilitiesUpdatedEventArgs event received by 
    /// OnDeviceAdaptorCapabilitiesUpdated
    /// </summary>
    private void OnDeviceAdaptorCapabilitiesUpdated(object sender, DeviceCapabilitiesUpdatedEventArgs e)
    {
      // This method always called from a non-local Update Thread.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing DeviceCapabilitiesUpdated Event");
        Capabilities.Update(e.Capabilities);
      });
    }

    /// <summary>
    /// called when DevicePhoneModeUpdatedEventArgs event received by
    /// OnDeviceAdaptorDevicePhoneModeUpdated
    /// </summary>
    private void OnDeviceAdaptorDevicePhoneModeUpdated(object sender, DevicePhoneModeUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing DevicePhoneModeUpdated Event");
        client.RunNonLocalUpdate(delegate
        {
          // Mode and selected device are changed in the same update, so the selection always
          // follows the new mode.
          PhoneMode = Convert(e.PhoneMode);
          UpdateSelectedDevice();
        });

        // Message waiting is recalculated after the mode change has been queued.
        UpdateMessageWaiting();
        if (DeviceOrLineSwitchInProgress)
        {
          TerminateDeviceTransition();
        }
      });
    }
    #endregion

    #region phone adaptor event handlers
    /// <summary>
    /// Called when PhoneCallAuthorizationCodeExpectedEventArgs received by 
    /// OnPhoneAdaptorCallAuthorizationCodeExpected
    /// </summary>
    private void OnPhoneAdaptorCallAuthorizationCodeExpected(object sender, PhoneCallAuthorizationCodeExpectedEventArgs e)
    {
      // Methods always run on the UI Thread.
      Dispatcher.RunWithAccess(delegate
      {
              // The PhoneParticipantUpdatedEventArgs event will be recieved as well, with
        // call state will be Alerting. the PhoneParticipant Enc will sequence
        // after this event unless a time out occurs
              // this method always called on UI thread
        log.Info("Processing OnPhoneAdaptorCallAuthorizationCodeExpected Event");
        SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
        if (conversation != null)
        {
          // A FAC prompt is only flagged while the call has not reached Disconnected, so a prompt
          // arriving late for an ended call is ignored. This relies on the VoiceCallState values
          // being ordered by call progress.
          if (conversation.VoiceCallState < VoiceCallState.Disconnected)
          {
            conversation.IsFACRequired = true;
            SyncContainingSupraConversation(conversation);
          }
        }
      });
    }

    /// <summary>
    /// called when CallParkedEventArgs received by
    /// OnPhoneAdaptorCallParked
    /// </summary>
    private void OnPhoneAdaptorCallParked(object sender, CallParkedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        // This method always called from a non-local Update Thread.
        log.Info("Processing CallParkFeatureStateUpdated Event");
        SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
        if (conversation != null)
        {
          // The park number is copied even when empty, so a later event can clear it.
          conversation.ParkedDirectoryNumber = e.ParkedToNumber;
          if (!string.IsNullOrEmpty(conversation.ParkedDirectoryNumber))
          {
            // A conversation that holds a park number is not disposed automatically when it ends.
            // An empty or null number leaves the flag as it was.
            conversation.autoDisposeWhenEnded = false;
          }
          Conversation conversation1 = GetContainingSupraConversation(conversation);
          if (conversation1 != null)
          {
            // The supra conversation is resynced so it reflects the park number.
            conversation1.SyncWithSubConversations();
          }
        }
      });
    }

    /// <summary>
    /// called when DoNotDisturbStateUpdatedEventArgs received by 
    /// OnPhoneAdaptorDoNotDisturbFeatureStateUpdated
    /// </summary>
    private void OnPhoneAdaptorDoNotDisturbFeatureStateUpdated(object sender, DoNotDisturbStateUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing DoNotDisturbFeatureStateUpdated Event");
        DoNotDisturb.Update(e.DndFeatureInformation);
      });
    }

    /// <summary>
    /// called when LineStateRemovedEventArgs received by 
    /// OnPhoneAdaptorLineStateRemoved
    /// </summary>
    private void OnPhoneAdaptorLineStateRemoved(object sender, LineStateRemovedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing LineStateRemoved Event");
        Line line = GetLineOrLogFailure(e.LineId);
        if (line != null)
        {
          // Unknown line ids are only logged by the lookup, and nothing is removed.
          lines.Remove(line);
        }
      });
    }

    /// <summary>
    /// called when PhoneParticipantUpdatedEventArgs event received by 
    /// OnPhoneAdaptorPhoneParticipantUpdated
    /// </summary>
    private void OnPhoneAdaptorPhoneParticipantUpdated(object sender, PhoneParticipantUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneParticipantUpdated Event - ParticipantId:" + e.PhoneParticipant.participantId +
          " ContactId:" + e.PhoneParticipant.contactId +
          " ConversationId:" + e.PhoneParticipant.conversationId +
          " CallState:" + e.PhoneParticipant.callState +
          " Capabilities:" + e.PhoneParticipant.capabilities);
        SubConversation conversation = GetConversationOrLogFailure(e.PhoneParticipant.conversationId);
        if (conversation != null)
        {
          // update the whole participant collection in the converation so we know it is current
          conversation.VoiceCallState = SubConversation.Convert(e.PhoneParticipant.callState);
          conversation.Capabilities.Update(e.PhoneParticipant.capabilities);

          // The FAC flag is cleared once the call moves past Created, so the prompt disappears
          // when the participant update that follows the code request reports a later state.
          if (conversation.IsFACRequired && conversation.VoiceCallState != VoiceCallState.Created)
          {
            conversation.IsFACRequired = false;
          }

          // lets get this people's details
          SubParticipant participant = conversation.GetParticipantByParticipantId(e.PhoneParticipant.participantId);
          // Name and line are only taken over when a name is supplied, so an empty name never
          // blanks the current display name. This assumes the participant has at least one media
          // entry.
          if (participant != null && !string.IsNullOrEmpty(e.PhoneParticipant.participantName))
          {
            participant.Media[0].DisplayName = e.PhoneParticipant.participantName;
            participant.LineId = e.PhoneParticipant.lineId;
          }

          // The supra conversation is resynced after state, capabilities and participant details
          // change, so it sees all of them together.
          SyncContainingSupraConversation(conversation);
        }
        else
        {
          // No conversation exists yet for this id, so the state is kept by conversation id for
          // later use. A second early update for the same id overwrites the first, so only the
          // latest state is kept.
          prematureVoiceCallStateUpdates[e.PhoneParticipant.conversationId] = SubConversation.Convert(e.PhoneParticipant.callState);
        }
        // Collections and the current voice conversation are refreshed even when the conversation
        // was unknown.
        UpdateConversationCollections();
        UpdateCurrentVoiceConversation();
      });
    }

    /// <summary>
    /// called when PhoneSnapshotEventArgs event received by 
    /// OnPhoneAdaptorPhoneSnapshot
    /// </summary>
    private void OnPhoneAdaptorPhoneSnapshot(object sender, PhoneSnapshotEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneSnapshot Event");
        if (e.PhoneData != null && e.PhoneData.phoneParticipants != null)
        {
          // should always be voice messages if this event happened - ensured in catch snapshot
          foreach (PhoneParticipant participant in e.PhoneData.phoneParticipants)
          {
            SubConversation conversation = GetConversationOrLogFailure(participant.conversationId);
            if (conversation != null)
            {
              // Only conversations that already exist are updated here. Unknown ids are only
              // logged.
              conversation.VoiceCallState = SubConversation.Convert(participant.callState);
              conversation.Capabilities.Update(participant.capabilities);
            }
          }

          // Collections are refreshed once after the whole loop, not per participant.
          UpdateConversationCollections();
        }
        if (e.PhoneData != null)
        {
          LoadLines(e.PhoneData.lines);

          client.RunNonLocalUpdate(delegate
          {
            // The default line is looked up after LoadLines so the new line collection is searched.
            SelectedLine = GetLineOrLogFailure(e.PhoneData.defaultLineId);
            if (SelectedLine == null)
            {
              // The id is kept so a line added later with this id can be selected.
              prematureSelectedLineId = e.PhoneData.defaultLineId;
            }
          });

          // Participants load after lines, so line ids they refer to already exist.
          LoadPhoneParticipants(e.PhoneData.phoneParticipants);
          DoNotDisturb.Update(e.PhoneData.doNotDisturbFeatureInformation);
        }
        UpdateCurrentVoiceConversation();

        // Phone capabilities are applied last in the snapshot.
        Capabilities.Update(e.Capabilities);
      });
    }

    /// <summary>
    /// called when PhoneLineStateUpdatedEventArgs event received by 
    /// OnPhoneAdaptorLineStateUpdated
    /// </summary>
    private void OnPhoneAdaptorLineStateUpdated(object sender, PhoneLineStateUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneLineStateUpdated Event - Line ID:" + e.LineState.lineId +
          " DisplayName:" + e.LineState.displayName);
        Line line = GetLineOrLogFailure(e.LineState.lineId);
        if (line != null)
        {
          // The forward-state event is only raised for an existing line after it has been updated.
          // A new line does not raise it.
          line.Update(e.LineState, client);
          
          if (yn != null)
            yn(this, new EventArgs());

          else
            log.Warn("Cannot publish event for CallForwardSetter.CallForwardStateChangeEvent, no Handler set up to receive event");
        }
        else
        {
          line = new Line(e.LineState, client);
          lines.Add(line);
          // A newly added line becomes the selection only if nothing is selected and its id
          // matches the default line that arrived before the line existed. The pending id is then
          // cleared so it is not applied twice.
          if (SelectedLine == null && line.LineId.Equals(prematureSelectedLineId))
          {
            client.RunNonLocalUpdate(delegate
            {
              SelectedLine = line;
              prematureSelectedLineId = null;
            });
          }
        }
        // Message waiting is recalculated for both updated and newly added lines.
        UpdateMessageWaiting();
      });
    }

    /// <summary>
    /// called when ErrorEventArgs event received by 
    /// OnPhoneAdaptorError
    /// </summary>
    private void OnPhoneAdaptorError(object sender, ServiceAdaptors.Events.ErrorEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing PhoneAdaptorError Event - Code:" + e.ErrorCode);
        // The error is recorded with the client before the device and line error event is raised.
        Error error = new Error(ErrorType.PhoneAdaptor, e);
        client.AddError(error);
        OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error));

        // Only the busy code marks the conversation. Every error has already been recorded and
        // published above.
        if (error.Code == ErrorCode.NumberBusy)
        {
          SubConversation busyConversation = null;
          string conversationId = null;
          // If several ConversationID details are present, the last one wins.
          foreach (TranslatedErrorDetail errorDetail in e.ErrorDetails)
          {
            if (errorDetail.Key == "ConversationID")
            {
              conversationId = errorDetail.Value;
            }
          }

          if (conversationId != null)
          {
            // A busy error without a ConversationID detail changes no conversation.
            busyConversation = GetConversationOrLogFailure(conversationId);
            if (busyConversation != null)
              busyConversation.VoiceCallState = VoiceCallState.Busy;
          }
        }
      });
    }

    /// <summary>
    /// called when PhoneResetEventArgs event received by 
    /// OnPhoneAdaptorPhoneReset
    /// </summary>
    private void OnPhoneAdaptorPhoneReset(object sender, PhoneResetEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneReset Event - Reason:" + e.Reason);
        // A reset reloads lines before reselecting the default line, as the snapshot does.
        LoadLines(e.PhoneData.lines);

        client.RunNonLocalUpdate(delegate
        {
          SelectedLine = GetLineOrLogFailure(e.PhoneData.defaultLineId);
        });
        if (SelectedLine == null)
        {
          prematureSelectedLineId = e.PhoneData.defaultLineId;
        }

        LoadPhoneParticipants(e.PhoneData.phoneParticipants);
        DoNotDisturb.Update(e.PhoneData.doNotDisturbFeatureInformation);
      });
    }

    /// <summary>
    /// called when PhoneCapabilitiesUpdatedEventArgs event received by 
    /// OnPhoneAdaptorCapabilitiesUpdated
    /// </summary>
    private void OnPhoneAdaptorCapabilitiesUpdated(object sender, PhoneCapabilitiesUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneCapabilitiesUpdated Event");
        // Capability changes are dropped until the client is Started. The snapshot handlers apply
        // capabilities unconditionally.
        if (client.State != ServicesClientState.Started)
        {
          return;
        }
        Capabilities.Update(e.Capabilities);
      });
    }

    /// <summary>
    /// called when PhoneDefaultLineUpdatedEventArgs event received by 
    /// OnPhoneAdaptorPhoneDefaultLineUpdated
    /// </summary>
    private void OnPhoneAdaptorPhoneDefaultLineUpdated(object sender, PhoneDefaultLineUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing PhoneCapabilitiesUpdated Event");

        client.RunNonLocalUpdate(delegate
        {
          SelectedLine = GetLineOrLogFailure(e.LineId);
        });

        if (SelectedLine == null)
        {
          // Kept so the line can be selected once it is added.
          prematureSelectedLineId = e.LineId;
        }
        else if (DeviceOrLineSwitchInProgress)
        {
          TerminateDeviceTransition();
        }
      });
    }
    #endregion

    #region im adaptor event handlers
    /// <summary>
    /// called when OnInstantMessageChatRoomBookmarksAdded event received by OnInstantMessageChatRoomBookmarksAdded
    /// </summary>
    private void OnInstantMessageChatRoomBookmarksAdded(object sender, InstantMessageOnChatRoomBookmarksAddedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing OnInstantMessageChatRoomBookmarksAdded Event");

        foreach (ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark chatRoomBookmark in e.ChatRoomBookmarks)
        {
          // Each adaptor bookmark is wrapped in a Data bookmark. Duplicates are not checked, so a
          // repeated add yields two entries.
          chatRoomBookmarks.Add(new Data.ChatRoomBookmark(client, chatRoomBookmark));
        }
      });
    }

    /// <summary>
    /// called when OnInstantMessageChatRoomBookmarkRemoved event received by OnInstantMessageChatRoomBookmarksRemoved
    /// </summary>
    private void OnInstantMessageChatRoomBookmarkRemoved(object sender, InstantMessageOnChatRoomBookmarkRemovedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing OnInstantMessageChatRoomBookmarksRemoved Event");

        Data.ChatRoomBookmark bookmarkToRemove = null;
        foreach (Data.ChatRoomBookmark chatRoomBookmark in ChatRoomBookmarks)
        {
          // The loop does not stop at the first match, so the last matching bookmark is removed.
          // Only one is removed even if several match.
          if (chatRoomBookmark.Matches(e.ChatRoomBookmark))
          {
            bookmarkToRemove = chatRoomBookmark;
          }
        }

        if (bookmarkToRemove != null)
        {
          chatRoomBookmarks.Remove(bookmarkToRemove);
        }
      });
    }

    /// <summary>
    /// Called when MaxMessageSize event is received by OnIMMaxMessageSizeUpdated 
    /// </summary>
    private void OnInstantMessageMaxMessageSizeUpdated(object sender, InstantMessageMaxMessageSizeUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing OnInstantMessageMaxMessageSizeUpdated Event");
        // Taken as sent, with no range check.
        MaxInstantMessageSize = e.MaxMessageSize;
      });
    }

    /// <summary>
    /// Called when IsCopyPasteEnabled event is received by OnIMIsCopyPasteEnabled 
    /// </summary>
    private void OnInstantMessageOnIsCopyPasteEnabled(object sender, InstantMessageOnIsCopyPasteEnabledEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing OnInstantMessageOnIsCopyPasteEnabled Event");
        IsCopyPasteEnabled = e.IsEnabled;
      });
    }

    private void OnInstantMessageOnIMRecordAvoidanceEnabled(object sender, InstantMessageOnIMRecordAvoidanceEnabledEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing OnInstantMessageOnIMRecordAvoidanceEnabled Event");
        IMRecordAvoidanceEnabled = e.IsEnabled;
      });
    }

    private void OnInstantMessageOnDNDEnabled(object sender, InstantMessageOnDNDEnabledEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing OnInstantMessageOnDNDEnabled Event");
        client.RunNonLocalUpdate(delegate
        {
          // Set inside the non-local update, unlike the other IM flags here.
          InstantMessageDndEnabled = e.Enabled;
        });
      });
    }

    /// <summary>
    /// Called when InstantMessageSnapshotEventArgs is received by OnInstantMessageAdaptorSnapshot 
    /// </summary>
    private void OnInstantMessageAdaptorSnapshot(object sender, InstantMessageSnapshotEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing InstantMessageSnapshot Event");
        // The snapshot sets every IM setting at once. DND is set in a non-local update, as the
        // single DND event does, so the value is not sent back to the adaptor.
        Capabilities.Update(e.Capabilities);
        MaxInstantMessageSize = e.InstantMessageData.maxMessageSize;
        IsCopyPasteEnabled = e.InstantMessageData.isCopyPasteEnabled;
        IMRecordAvoidanceEnabled = e.InstantMessageData.isInstantMessageRecordAvoidanceEnabled;
        client.RunNonLocalUpdate(delegate { InstantMessageDndEnabled = e.InstantMessageData.DNDNoNotifyEnabled; });

        // Bookmarks load last, after the limits and flags.
        LoadBookmarks(e.InstantMessageData.chatRoomBookmarks);
      });
    }

    /// <summary>
    /// called when InstantMessageCapabilitiesUpdatedEventArgs event received by 
    /// OnInstantMessageAdaptorCapabilitiesUpdated
    /// </summary>
    private void OnInstantMessageAdaptorCapabilitiesUpdated(object sender, InstantMessageCapabilitiesUpdatedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing InstantMessageCapabilitiesUpdated Event");
        // Same Started check as the phone capabilities handler.
        if (client.State != ServicesClientState.Started)
        {
          return;
        }
        Capabilities.Update(e.Capabilities);
      });
    }

    /// <summary>
    /// called when InstantMessagesAddedEventArgs received by
    /// OnInstantMessageAdaptorMessagesAdded
    /// </summary>
    private void OnInstantMessageAdaptorMessagesAdded(object sender, InstantMessagesAddedEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
        SubConversation conversation = null;
        Conversation supraConversation = null;
        // This method always called from a non-local Update Thread.
        try
        {
          log.Info("Processing InstantMessageAdded Event for ConversationId:" + e.ConversationId);

          conversation = GetConversationOrLogFailure(e.ConversationId);
          // Called before the null check, so the lookup is also given a null conversation.
          supraConversation = GetContainingSupraConversation(conversation);
          if (conversation != null)
          {
            foreach (ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessage message in e.InstantMessages)
            {
              SubParticipant subParticipant = GetParticipantOrLogFailure(conversation, message.participantId);
              // The participant is null when there is no supra conversation or no match. The supra
              // conversation still receives the message.
              Participant participant = supraConversation != null ? supraConversation.GetMatchingParticipant(subParticipant) : null;

              conversation.ProcessInstantMessage(message, subParticipant);

              if (supraConversation != null)
              {
                supraConversation.ProcessInstantMessage(message, participant);
              }
            }
          }
        }
        finally
        {
          // This runs in finally so the UI is told about the messages processed before any
          // failure, even if a later message throws.
          if (supraConversation != null)
          {
            supraConversation.FireConversationMessagesUpdated();
          }
        }
      });
    }

    /// <summary>
    /// called when InstantMessageIsTypingIndicatorEventArgs received by
    /// OnInstantMessageAdaptorIsTyping
    /// </summary>
    private void OnInstantMessageAdaptorIsTyping(object sender, InstantMessageIsTypingIndicatorEventArgs e)
    {
      Dispatcher.RunWithAccess(delegate
      {
              // This method always called from a non-local Update Thread.
        log.Info("Processing InstantMessageAdaptorIsTyping Event for ConversationId:" + e.ConversationId + " ParticipantId:" + e.ParticipantId);
        SubConversation conversation = GetConversationOrLogFailure(e.ConversationId);
        if (conversation != null)
        {
          SubParticipant participant = conversation.GetParticipantByParticipantId(e.ParticipantId);
          if (participant != null)
          {
            conversation.client.RunNonLocalUpdate(delegate
                    {
                      // The typing flag is set inside a non-local update. The supra conversation
                      // is then resynced so it shows the change.
                      participant.IsTyping = e.IsTyping;
                    });

            SyncContainingSupraConversation(conversation);
          }
        }
      });

      
    }

    /// <summary>
    /// called when IMAdaptorError event received by 
    /// OnInstantMessageAdaptorError
    /// </summary>
    private void OnInstantMessageAdaptorError(object sender, ServiceAdaptors.Events.ErrorEventArgs e)
    {
      Dispatcher.RunWithAccess(
        delegate
        {
          // The first dispatch only handles send failures, marking the failed participant in the
          // supra conversation. The second dispatch below records every error, send failures
          // included.
          if (e.ErrorCode == (int)ErrorCode.FailedToSendInstantMessage)
          {
            string conversationId = null;
            string uri = null;

            foreach (TranslatedErrorDetail errorDetail in e.ErrorDetails)
            {
              switch (errorDetail.Key)
              {
                case "ConversationID":
                  conversationId = errorDetail.Value;
                  break;

                // A missing Uri detail leaves uri null, and that null is passed to the participant
                // lookup.
                case "Uri":
                  uri = errorDetail.Value;
                  break;
              }
            }

            log.Info("Processing FailedToSendInstanceMessage Event ConversationId:" + conversationId);
            SubConversation conversation = GetConversationOrLogFailure(conversationId);
            Conversation supraConv = GetContainingSupraConversation(conversation);
            if (supraConv != null)
            {
              Participant participant = supraConv.GetParticipantByUri(uri);
              supraConv.ProcessSendingFailureMessage(participant);
            }
          }
        }
      );

      Dispatcher.RunWithAccess(delegate
      {
        // This method always called from a non-local Update Thread.
        log.Info("Processing InstantMessageError Event - Code:" + e.ErrorCode);
        // Every IM adaptor error is recorded, including the send failure handled above.
        client.AddError(new Error(ErrorType.InstantMessageAdaptor, e));
      });
    }
    #endregion

    #region audio adaptor event handlers
    /// <summary>
    /// Called when CurrentOutputVolumeChangedEventArgs received by 
    /// OnAudioAdaptorCurrentOutputVolumeChanged
    /// </summary>
    private void OnAudioAdaptorCurrentOutputVolumeChanged(object sender, AudioCurrentOutputVolumeChangedEventArgs e)
    {
      // Use foreground task to ensure that the set call does not run before the get has run.  Otherwise the get can return an old 
      // value which actually causes the volume to revert.  Only occurs with volume increasing keyboard shortcuts.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing CurrentOutputVolumeChanged Event - VolumeLevel:" + e.VolumeLevel);
        client.RunNonLocalUpdate(delegate
        {
                // This method always called from a non-local Update Thread.
          client.RunNonLocalUpdate(this, CurrentOutputVolumeProperty, CoerceVolumeLevel(e.VolumeLevel));
          // A level of -1 means no value is known. The coerced level is still written, but the Set
          // flag tells the UI not to treat it as real.
          if (e.VolumeLevel == -1)
          {
            CurrentOutputVolumeSet = false;
          }
          else
          {
            CurrentOutputVolumeSet = true;
          }
        });
      });
    }

    /// <summary>
    /// Called when DefaultOutputVolumeChangedEventArgs received by 
    /// OnAudioAdaptorDefaultOutputVolumeChanged
    /// </summary>
    private void OnAudioAdaptorDefaultOutputVolumeChanged(object sender, AudioDefaultOutputVolumeChangedEventArgs e)
    {
      // Use foreground task to ensure that the set call does not run before the get has run.  Otherwise the get can return an old 
      // value which actually causes the volume to revert.  Only occurs with volume increasing keyboard shortcuts.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing DefaultOutputVolumeChanged Event - VolumeLevel:" + e.VolumeLevel);
        client.RunNonLocalUpdate(delegate
        {
                // This method always called from a non-local Update Thread.
          DefaultOutputVolume = CoerceVolumeLevel(e.VolumeLevel);
          // -1 clears the Set flag, as for the current output volume.
          if (e.VolumeLevel == -1)
          {
            DefaultOutputVolumeSet = false;
          }
          else
          {
            DefaultOutputVolumeSet = true;
          }
        });
      });
    }

    /// <summary>
    /// Called when CurrentInputVolumeChangedEventArgs received by 
    /// OnAudioAdaptorCurrentInputVolumeChanged
    /// </summary>
    private void OnAudioAdaptorCurrentInputVolumeChanged(object sender, AudioCurrentInputVolumeChangedEventArgs e)
    {
      // Use foreground task to ensure that the set call does not run before the get has run.  Otherwise the get can return an old 
      // value which actually causes the volume to revert.  Only occurs with volume increasing keyboard shortcuts.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing CurrentInputVolumeChanged Event - VolumeLevel:" + e.VolumeLevel);
        client.RunNonLocalUpdate(delegate
        {
                // This method always called from a non-local Update Thread.
          CurrentInputVolume = CoerceVolumeLevel(e.VolumeLevel);
          // -1 clears the Set flag, as for the output volumes.
          if (e.VolumeLevel == -1)
          {
            CurrentInputVolumeSet = false;
          }
          else
          {
            CurrentInputVolumeSet = true;
          }
        });
      });
    }

    /// <summary>
    /// Called when DefaultInputVolumeChangedEventArgs received by 
    /// OnAudioAdaptorDefaultInputVolumeChanged
    /// </summary>
    private void OnAudioAdaptorDefaultInputVolumeChanged(object sender, AudioDefaultInputVolumeChangedEventArgs e)
    {
      // Use foreground task to ensure that the set call does not run before the get has run.  Otherwise the get can return an old 
      // value which actually causes the volume to revert.  Only occurs with volume increasing keyboard shortcuts.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing DefaultInputVolumeChanged Event - VolumeLevel:" + e.VolumeLevel);
        client.RunNonLocalUpdate(delegate
        {
                // This method always called from a non-local Update Thread.
          DefaultInputVolume = CoerceVolumeLevel(e.VolumeLevel);
          // -1 clears the Set flag, as for the other volumes.
          if (e.VolumeLevel == -1)
          {
            DefaultInputVolumeSet = false;
          }
          else
          {
            DefaultInputVolumeSet = true;
          }
        });
      });
    }

    /// <summary>
    /// Called when RingerVolumeChangedEventArgs received by 
    /// OnAudioAdaptorRingerVolumeChanged
    /// </summary>
    private void OnAudioAdaptorRingerVolumeChanged(object sender, AudioRingerVolumeChangedEventArgs e)
    {
      // Use foreground task to ensure that the set call does not run before the get has run.  Otherwise the get can return an old 
      // value which actually causes the volume to revert.  Only occurs with volume increasing keyboard shortcuts.
      Dispatcher.RunWithAccess(delegate
      {
        log.Info("Processing RingerVolumeChanged Event - VolumeLevel:" + e.VolumeLevel);
        client.RunNonLocalUpdate(delegate
        {
                // This method always called from a non-local Update Thread.
          RingerVolume = CoerceVolumeLevel(e.VolumeLevel);
          // -1 clears the Set flag, as for the other volumes.
          if (e.VolumeLevel == -1)
          {
            RingerVolumeSet = false;
          }
          else
          {
            RingerVolumeSet = true;
          }
        });
      });
    }

    /// <summary>
    /// Unlike the other handlers, this does not go through the dispatcher itself. It only logs and
    /// asks for a device refresh.
    /// </summary>
    private void OnAudioAdaptorInputDeviceRemoved(object sender, AudioInputDeviceRemovedEventArgs e)
    {
      log.Info("Processing InputDeviceRemoved Event");

      RefreshAudioDevices();
    }

    /// <summary>
    /// Same refresh as for a removed input device.
    /// </summary>
    private void OnAudioAdaptorOutputDeviceRemoved(object sender, AudioOutputDeviceRemovedEventArgs e)
    {
      log.Info("Processing OutputDeviceRemoved Event");

      RefreshAudioDevices();
    }

    /// <summary>
    /// A plugged-in device triggers the same full refresh as a removal.
    /// </summary>
    private void OnAudioAdaptorDevicePluggedIn(object sender, AudioDevicePluggedInEventArgs e)
    {
      log.Info("Processing DevicePluggedIn Event");

      RefreshAudioDevices();
    }
    #endregion
  }
}
