/*
 * Keeps the manager's derived conversation lists in step with the master conversations collection,
 * picks the current voice conversation, and sends device, line, web-conference and voicemail
 * requests through the host's adaptors. UpdateConversationCollections rebuilds
 * localVoiceConversations first and then localConversations, which reads the voice list.
 * UpdateCurrentVoiceConversation chooses among the voice list and moves statistics capture to the
 * chosen call. GetVoicemailPilot calls its adaptor directly; the other adaptor requests are passed
 * to DispatcherExtensions.RunWithoutAccess, and an AdaptorException becomes an Error added through
 * RunWithAccess on the manager's Dispatcher instead of reaching the caller. Device and line
 * changes call StartDeviceOrLineTransition, and the failure paths call TerminateDeviceTransition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

using InstantMessageContent = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent;
using AdaptorPhoneMode = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.PhoneMode;
using ServicePhoneMode = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.PhoneMode;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {
        #region Public methods

        /// <summary>
        /// Returns a value indicating whether conversation corresponding to the specified id exists
        /// in the list of subconversations that belong to the current conversation being saved.
        /// </summary>
        /// <param name="conversationId">conversation id</param>
        /// <returns>true if conversation with the specified id exists; false otherwise</returns>
        public bool ConversationExists(string conversationId)
        {
            // Linear scan over SubConversations using a case-sensitive ordinal string comparison;
            // the first match returns true, and an empty collection gives false.
            foreach (SubConversation subConversation in this.SubConversations)
            {
                string conversationUri = subConversation.ConversationId;

                if (conversationUri.Equals(conversationId))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Chooses CurrentVoiceConversation from localVoiceConversations in three passes, stopping
        /// at the first that finds one. Example: with [A held, B started and accepted] the first
        /// pass picks B. With only A held and no valid current call, the third pass picks A. If no
        /// pass finds a call, the property becomes null.
        /// </summary>
        private void UpdateCurrentVoiceConversation()
        {
            log.Debug("Invoke method UpdateCurrentVoiceConversation(). ");

            Conversation conversation = null;
            log.Debug("this.UpdateLocalVoiceConversations Count ---->  " + localVoiceConversations.Count);
            // Pass one keeps list order, so the earliest matching entry wins; the update methods
            // insert new calls at index 0, so that entry is the most recently added of the
            // matches.
            foreach (Conversation locVoiceConv in localVoiceConversations)
            {
                if (locVoiceConv.IsVoiceConversation())
                {
                    // For held calls, ensure that LocalParticipant is Active/Pending
                    if (locVoiceConv.State == ConversationState.Started &&
                        locVoiceConv.AcceptanceState == ConversationAcceptanceState.Accepted &&
                        (locVoiceConv.LocalParticipant.IsVoiceActiveOrPending()) &&
                        locVoiceConv.VoiceCallState != VoiceCallState.Held)
                    {
                        log.Debug("got first voice conversation not in a held state");
                        conversation = locVoiceConv;
                        break;
                    }
                }
            }

            // Pass two keeps the existing current call when pass one found nothing, so a held
            // current call stays current. Unlike pass one, it needs neither Accepted state nor the
            // call still being in localVoiceConversations, but it rejects a shared line.
            if (conversation == null
                && CurrentVoiceConversation != null
                && CurrentVoiceConversation.IsVoiceConversation()
                && CurrentVoiceConversation.State == ConversationState.Started
                && CurrentVoiceConversation.LocalParticipant.IsVoiceActiveOrPending()
                && CurrentVoiceConversation.VoiceCallState != VoiceCallState.SharedLine)
            {
                log.Debug("not found so we stuck with current if not null and still valid");
                conversation = CurrentVoiceConversation;
            }

            if (conversation == null)
            {
                // Pass three drops the Accepted and not-held conditions, so a held call can still
                // become current when it is the only started one with an active or pending local
                // participant.
                foreach (Conversation locVoiceConv in localVoiceConversations)
                {
                    if (locVoiceConv.IsVoiceConversation()
                        && locVoiceConv.State == ConversationState.Started
                        && locVoiceConv.LocalParticipant.IsVoiceActiveOrPending())
                    {
                        conversation = locVoiceConv;
                        break;
                    }
                }
            }

            // Stop capture on the outgoing call before starting it on the new one, so statistics
            // are only collected for one call at a time. Capture is stopped only while that call
            // is still Started; a call that has already ended is left alone.
            if (CurrentVoiceConversation != null && conversation != CurrentVoiceConversation
                && CaptureCurrentVoiceConversationStatistics
                && CurrentVoiceConversation.State == ConversationState.Started)
            {
                CurrentVoiceConversation.StopStatisticsCapture();
            }

            // StartStatisticsCapture runs on every update while a conversation is chosen and
            // capture is enabled, including when the chosen call is the same as before.
            if (conversation != null && CaptureCurrentVoiceConversationStatistics)
            {
                log.Debug("Present CurrentVoiceConversation is ----> " + conversation.ConversationId);
                try
                {
                    conversation.StartStatisticsCapture();
                }
                catch (ConversationMediaTypeException e)
                {
                    ///This exception occurs when the local participant has only joined presence.audio; and calling StartStatisticsCapture() does not make sense.
                    log.Warn("Start statistics capture failed as current voice conversation contains no audio sub conversation", e);
                }
            }
            
            // Assigned only after capture has been moved, because the stop step above compares the
            // new choice against the previous value of this property.
            CurrentVoiceConversation = conversation;

            if (CurrentVoiceConversation != null)
            {
                log.Debug("Original CurrentVoiceConversation is ----> " + CurrentVoiceConversation.ConversationId);
            }
        }        

        /// <summary>
        /// Starts device selection events.
        /// </summary>
        public void EnableDeviceSelectionEvents()
        {
            // The adaptor call and its error handling run inside RunWithoutAccess. An
            // AdaptorException is not thrown to the caller; it becomes an
            // EnableDeviceSelectionEventsFailed error added through RunWithAccess on the same
            // Dispatcher.
            DispatcherExtensions.RunWithoutAccess(Dispatcher, () =>
                {
                    try
                    {
                        client.host.DeviceAdaptor.EnableDeviceSelectionEvents();
                    }
                    catch (AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                            {
                                client.AddError(new Error(ErrorType.EnableDeviceSelectionEventsFailed, e));
                            });
                    }
                });
        }

        /// <summary>
        /// Stops device selection events.
        /// </summary>
        public void DisableDeviceSelectionEvents()
        {
            // Follows the same pattern as EnableDeviceSelectionEvents, reporting failure as
            // DisableDeviceSelectionEventsFailed.
            DispatcherExtensions.RunWithoutAccess(Dispatcher, () =>
                {
                    try
                    {
                        client.host.DeviceAdaptor.DisableDeviceSelectionEvents();
                    }
                    catch (AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                            {
                                client.AddError(new Error(ErrorType.DisableDeviceSelectionEventsFailed, e));
                            });
                    }
                });
        }

        /// <summary>
        /// Create web conference with desribed data.
        /// </summary>
        public void CreateWebConference(WebConfCreatedDelegate confCreated, ushort numParticipants, int duration, string meetingPassword, string preferredMeetingId)
        {
            // Delegates with an empty meeting title, so both overloads share one request path.
            CreateWebConference(confCreated, numParticipants, duration, meetingPassword, preferredMeetingId, "");
        }

        /// <summary>
        /// Requests a conference from the web conference adaptor and keeps only the handle of the
        /// result, paired with confCreated in webConfCallBack. The field holds a single pair, so
        /// each successful call replaces the pair stored by the previous one. On AdaptorException
        /// the old pair is kept and a CreateWebConferenceFailed error is added instead.
        /// </summary>
        public void CreateWebConference(WebConfCreatedDelegate confCreated, ushort numParticipants, int duration, string meetingPassword, string preferredMeetingId, string meetingTitle)
        {
            DispatcherExtensions.RunWithoutAccess(Dispatcher, () =>
            {
                try
                {
                    log.Info("CreateWebConference has been called");
                    string handle = client.host.WebConfAdaptor.CreateWebConference(numParticipants, duration, meetingPassword, preferredMeetingId, meetingTitle).handle;
                    webConfCallBack = new KeyValuePair<string, WebConfCreatedDelegate>(handle, confCreated);
                }
                catch (AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.CreateWebConferenceFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Send IM invites for newly created web conference.
        /// </summary>
        public void SendWebConferenceInvites(Contact[] contacts, string richTextContent, string plainTextContent, InstantMessagePriority priority)
        {
            // A null or empty contact array sends nothing and raises no error.
            if (contacts != null && contacts.Length > 0)
            {
                // The message content and the URI array are built on the calling thread before the
                // request is dispatched, so the lambda only reads these locals.
                InstantMessageContent content = new InstantMessageContent();
                content.plainTextPayload = plainTextContent;
                content.richTextPayload = richTextContent;
                content.messagePriority = WpfServicesClient.Data.InstantMessage.Convert(priority);

                // One URI per contact, in the same order as the contacts array.
                string[] contactUris = new string[contacts.Length];

                for (int i = 0; i < contacts.Length; i++)
                {
                    contactUris[i] = contacts[i].Uri;
                }

                DispatcherExtensions.RunWithoutAccess(Dispatcher, () =>
                {
                    try
                    {
                        log.Info("SendWebConferenceInvites has been called");
                        client.host.InstantMessageAdaptor.SendWebConferenceInvites(content, contactUris);
                    }
                    catch (AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                        {
                            client.AddError(new Error(ErrorType.SendWebConferenceInvitesFailed, e));
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Accepts a device only when its name starts with vxc, compared case-insensitively under
        /// the current culture; for example VXC-Desk matches and DeskPhone does not. An accepted
        /// device is added to devices and set as both SelectedDevice and SelectedDeskphoneDevice
        /// through client.RunLocalUpdate. Any other device is only logged.
        /// </summary>
        private void virtualDeviceSelection(Data.Device device)
        {
            log.Info("virtualDeviceSelection");

            if (device.Name.StartsWith("vxc", true, CultureInfo.CurrentCulture))
            {
                this.devices.Add(device);

                client.RunLocalUpdate(() =>
                {
                    SelectedDevice = device;
                    SelectedDeskphoneDevice = device;
                });
            }
            else
            {
                log.Info("We are ignoring this device as it is incorrectly configured in a visualized environment");
            }
        }

        /// <summary>
        /// GetVoicemailPilot is used to fetch VoicemailPilot-Number.
        /// </summary>
        public string GetVoicemailPilot()
        {
            // Unlike the other adaptor requests here, this one runs directly on the calling thread
            // and returns its value. On AdaptorException a GetVoicemailPilotFailed error is added
            // through RunWithAccess and null is returned, so callers must handle null.
            try
            {
                return client.host.PhoneAdaptor.GetVoicemailPilotNumber();
            }
            catch (AdaptorException e)
            {
                DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                {
                    client.AddError(new Error(ErrorType.GetVoicemailPilotFailed, e));
                });
            }
            return null;
        }


        /// <summary>
        /// The order matters: UpdateLocalConversations tests membership in localVoiceConversations,
        /// so the voice list must be brought up to date first.
        /// </summary>
        internal void UpdateConversationCollections()
        {
            UpdateLocalVoiceConversations();
            UpdateLocalConversations();
        }

        /// <summary>
        /// Adds qualifying voice or video conversations from conversations to
        /// localVoiceConversations, then removes entries that no longer qualify. Each addition is
        /// guarded by Contains and inserted at index 0, so the list has no duplicates and the
        /// newest additions come first.
        /// </summary>
        internal void UpdateLocalVoiceConversations()
        {
            log.Debug("Updating Local Voice Conversations");
            try
            {
                foreach (Conversation conversation in conversations)
                {
                    if (conversation.IsVoiceConversation() || conversation.IsVideoConversation())
                    {
                        log.Debug("Conversation:" + conversation.ConversationId);
                        // With no current media types, only two kinds of call are taken: an
                        // off-hook call owned by the client user, or a connected conference with
                        // more than one remote participant.
                        if (conversation.CurrentMediaTypes.Count == 0)
                        {
                            // No media active on conversation
                            log.Debug("Current (Active or Pending) conversation media count is 0");
                            // Off-hook case: the local participant's contact matches the client
                            // user by ContactId, and the call is neither a shared line nor
                            // disconnected.
                            if (conversation.LocalParticipant.Contact != null && ServicesClient.Instance.ClientUser != null &&
                                    string.Equals(conversation.LocalParticipant.Contact.ContactId, ServicesClient.Instance.ClientUser.ContactId) &&
                                    conversation.VoiceCallState != VoiceCallState.SharedLine &&
                                    conversation.VoiceCallState != VoiceCallState.Disconnected &&
                                    !localVoiceConversations.Contains(conversation))
                            {
                                // Off HOOK Call
                                log.Debug("Call is DP Offhook");
                                localVoiceConversations.Insert(0, conversation);
                            }
                            else if (conversation.RemoteParticipants.Count > 1 &&
                                     conversation.VoiceCallState == VoiceCallState.Connected &&
                                     !localVoiceConversations.Contains(conversation))
                            {
                                // Managed Conference
                                log.Debug("Call is Managed Conference");
                                localVoiceConversations.Insert(0, conversation);
                            }
                        }
                        else
                        {
                            // This test passes over only a connected one-to-one call whose local
                            // participant's contact is a different user. Every other
                            // media-carrying call goes on to the shared-line and disconnected
                            // checks.
                            if (conversation.VoiceCallState != VoiceCallState.Connected ||
                                conversation.RemoteParticipants.Count != 1 ||
                                conversation.LocalParticipant.Contact == null ||
                                conversation.LocalParticipant.Contact.ContactId == ServicesClient.Instance.ClientUser.ContactId)
                            {
                                // Remote participant
                                if (conversation.VoiceCallState != VoiceCallState.SharedLine &&
                                    conversation.VoiceCallState != VoiceCallState.Disconnected &&
                                    !localVoiceConversations.Contains(conversation))
                                {
                                    // Presented Call
                                    log.Debug("Call is P2P Call - Non Shared Line,  Non Disconnected (can happen when shared line ends, but won't remove exsiting calls which go disconnected)");
                                    localVoiceConversations.Insert(0, conversation);
                                    // The continue skips the diagnostic logging below. That
                                    // logging therefore runs for every media-carrying conversation
                                    // not added here, including one already in the list.
                                    continue;
                                }
                            }

                            // Consider Call as Not Valid (Some states may proove to be valid later on)
                            log.Debug("Call is Shared Line - Ignore");
                            log.Debug("VoiceCallState:" + conversation.VoiceCallState);
                            log.Debug("Remote Participant Count:" + conversation.RemoteParticipants.Count);
                            if (conversation.LocalParticipant.Contact != null)
                            {
                                log.Debug("Local Participant:" + conversation.LocalParticipant.Contact.DisplayName);
                            }
                        }
                    }
                }

                // Removals are collected first and applied afterwards, because changing an
                // ObservableCollection while enumerating it throws InvalidOperationException.
                List<Conversation> removeConversations = new List<Conversation>();
                foreach (Conversation conversation in localVoiceConversations)
                {
                    // An entry is dropped when it has left conversations, has become a shared
                    // line, or has media but neither voice nor video. A call with zero media types
                    // is kept, so an off-hook call stays listed.
                    if (!conversations.Contains(conversation) ||
                        conversation.VoiceCallState == VoiceCallState.SharedLine ||
                        (conversation.CurrentMediaTypes.Count > 0 &&
                        !conversation.CurrentMediaTypes.Contains(MediaType.Voice) &&
                        !conversation.CurrentMediaTypes.Contains(MediaType.Video)))
                    {
                        removeConversations.Add(conversation);
                    }
                }

                foreach (Conversation conversation in removeConversations)
                {
                    localVoiceConversations.Remove(conversation);
                }
            }
            catch (ArgumentOutOfRangeException exception)
            {
                // An ArgumentOutOfRangeException is only logged at debug level. The update stops
                // where it was thrown, so the list can be left partly updated until the next call.
                log.Debug(exception);
            }
        }

        /// <summary>
        /// Keeps localConversations as the conversations that are either in localVoiceConversations
        /// or are IM conversations, with the newest additions at index 0. It then sets
        /// PassiveVoiceConversationInProgress from the difference in size between the two
        /// collections.
        /// </summary>
        internal void UpdateLocalConversations()
        {
            log.Debug("Updating Local Voice Conversations");
            try
            {
                foreach (Conversation conversation in conversations)
                {
                    if (!localConversations.Contains(conversation))
                    {
                        if (localVoiceConversations.Contains(conversation) || conversation.IsIMConversation())
                        {
                            localConversations.Insert(0, conversation);
                        }
                    }
                }

                List<Conversation> removeConversations = new List<Conversation>();
                foreach (Conversation conversation in localConversations)
                {
                    // A voice conversation is removed once it drops out of the voice list; any
                    // other entry is removed only when it is gone from conversations.
                    if ((conversation.IsVoiceConversation() && !localVoiceConversations.Contains(conversation)) ||
                        !conversations.Contains(conversation))
                        {
                            removeConversations.Add(conversation);
                        }
                }

                foreach (Conversation conversation in removeConversations)
                {
                    localConversations.Remove(conversation);
                }

                // Any conversation not represented locally counts as passive. For example, five
                // conversations against four local ones gives true, and equal counts give false.
                if (conversations.Count > localConversations.Count)
                {
                    PassiveVoiceConversationInProgress = true;
                }
                else
                {
                    PassiveVoiceConversationInProgress = false;
                }
            }
            catch (ArgumentOutOfRangeException exception)
            {
                log.Debug(exception);
            }
        }

        public void ObserveConversations(NotifyCollectionChangedEventHandler eventHandler, bool observe)
        {
            // Removing before adding means repeated calls with observe true leave the handler
            // attached once, and observe false just detaches it; removing a handler that was never
            // attached does nothing.
            conversations.CollectionChanged -= eventHandler;

            if (observe)
            {
                conversations.CollectionChanged += eventHandler;
            }
        }

        public void ObserveLocalVoiceConversations(NotifyCollectionChangedEventHandler eventHandler, bool observe)
        {
            // Same detach-then-attach pattern as ObserveConversations, applied to
            // localVoiceConversations.
            localVoiceConversations.CollectionChanged -= eventHandler;

            if (observe)
            {
                localVoiceConversations.CollectionChanged += eventHandler;
            }
        }

        public void ObserveLocalConversations(NotifyCollectionChangedEventHandler eventHandler, bool observe)
        {
            // Same detach-then-attach pattern as ObserveConversations, applied to
            // localConversations.
            localConversations.CollectionChanged -= eventHandler;

            if (observe)
            {
                localConversations.CollectionChanged += eventHandler;
            }
        }

        public Device GetDevice(string name)
        {
            if (name != null)
            {
                // Returns the first device whose Name equals name under a case-sensitive ordinal
                // comparison; a null name or no match gives null.
                foreach (Device c in Devices)
                {
                    if (name.Equals(c.Name))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public List<Device> GetAvailableDevices()
        {
            // Builds a new list on each call, so changes to the returned list do not touch
            // Devices.
            List<Device> availableDevices = new List<Device>();
            foreach (Device c in Devices)
            {
                if (c.Availability == DeviceAvailability.Available)
                {
                    availableDevices.Add(c);
                }
            }
            return availableDevices;
        }

        public AudioDevice GetAudioInputDevice(string name)
        {
            if (name != null)
            {
                // Same first-match, case-sensitive lookup as GetDevice, over AudioInputDevices.
                foreach (AudioDevice c in AudioInputDevices)
                {
                    if (name.Equals(c.Name))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public AudioDevice GetAudioOutputDevice(string name)
        {
            if (name != null)
            {
                // Same first-match, case-sensitive lookup as GetDevice, over AudioOutputDevices.
                foreach (AudioDevice c in AudioOutputDevices)
                {
                    if (name.Equals(c.Name))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public VideoDevice GetVideoDevice(int id)
        {
            // Matches on the numeric DeviceId and returns the first hit, or null when none
            // matches.
            foreach (VideoDevice c in VideoDevices)
            {
                if (id == c.DeviceId)
                {
                    return c;
                }
            }
            return null;
        }

        public Line GetLine(string lineId)
        {
            if (lineId != null)
            {
                // Searches the lines field by LineId with the same first-match rule; a null lineId
                // returns null.
                foreach (Line c in lines)
                {
                    if (lineId.Equals(c.LineId))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        #endregion Private methods

        #region Phone device control methods

        public void SwitchPhoneMode()
        {
            // Unknown is treated like PhoneControl and moves to SoftPhone, and SoftPhone moves to
            // PhoneControl. Any other value leaves the mode unchanged.
            if (PhoneMode == PhoneMode.PhoneControl || PhoneMode == PhoneMode.Unknown)
            {
                PhoneMode = PhoneMode.SoftPhone;
            }
            else if (PhoneMode == PhoneMode.SoftPhone)
            {
                PhoneMode = PhoneMode.PhoneControl;
            }
        }

        /// <summary>
        /// Sends the device name and line id exactly as given. It does not check availability or
        /// whether they differ from the current selection. A failure adds a
        /// SelectDeviceAndLineFailed error and raises OnPhoneDeviceAndLineErrorEvent with the
        /// requested names.
        /// </summary>
        public void SelectDeviceAndLine(string deviceName, string lineId)
        {
            // The transition starts before the asynchronous request. It is ended here on failure,
            // after the error has been raised on the UI thread, else when the service reports the
            // selection done.
            StartDeviceOrLineTransition();
            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                   {
                       try
                       {
                           client.host.DeviceAdaptor.SelectDeviceAndLine(deviceName, lineId);
                       }
                       catch (AdaptorException e)
                       {
                           DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                           {
                               Error error = new Error(ErrorType.SelectDeviceAndLineFailed, e);
                               client.AddError(error);
                               OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, PhoneMode, deviceName, lineId));

                               TerminateDeviceTransition();
                           });
                       }
                   });
        }

        /// <summary>
        /// Validates the inputs before delegating. A device with a null or blank name, or with no
        /// usable line from either lineDescription or device.DefaultLine, is only logged and starts
        /// no transition. Because Name and LineId are strings, the calls below bind to the public
        /// string overload, so Availability is not checked on this path.
        /// </summary>
        public void SelectDeviceAndLine(Device device, LineDescription lineDescription)
        {
            if (device != null && device.Name != null && device.Name.Trim().Length > 0)
            {
                log.Debug("Switching selected device to [" + device.Name + "]");

                if (lineDescription != null && lineDescription.LineId != null && lineDescription.LineId.Trim().Length > 0)
                {
                    // Returns early when both the device name and the line id equal the current
                    // selection, so selecting the already selected device with its current line
                    // starts no transition and sends nothing.
                    if (SelectedDevice != null && device.Name == SelectedDevice.Name &&
                        SelectedLine != null && SelectedLine.LineId.Equals(lineDescription.LineId))
                    {
                        log.Debug("Select Device and Line - no change to current settings");
                        return;     // Return from function if nothing has changed
                    }

                    SelectDeviceAndLine(device.Name, lineDescription.LineId);
                    log.Debug("Finished update of Devices list");
                    return;
                }

                log.Debug("Select Device and Line - no line set then use default line if available");

                // With no usable line description, the device's default line is used, provided its
                // id is not blank.
                if (device.DefaultLine != null && device.DefaultLine.LineId != null && device.DefaultLine.LineId.Trim().Length > 0)
                {
                    SelectDeviceAndLine(device.Name, device.DefaultLine.LineId);

                    log.Debug("Finished update of Devices list");
                    return;
                }

                log.Error("Cannot set Selected Device and Line, no line description.");
                return;
            }

            log.Error("Cannot set Selected Device and Line, no device information.");
        }

        /// <summary>
        /// Availability decides the outcome. Available forwards to the string overload, which
        /// starts the transition a second time. NotAllowed, NotAvailable and Unknown each add an
        /// error, raise OnPhoneDeviceAndLineErrorEvent with the current SelectedDevice and
        /// SelectedLine rather than the requested ones, and end the transition.
        /// </summary>
        private void SelectDeviceAndLine(Device device, string lineId)
        {
            StartDeviceOrLineTransition();

            if (device != null)
            {
                switch (device.Availability)
                {
                    case DeviceAvailability.Available:
                        SelectDeviceAndLine(device.Name, lineId);
                        return;
                    case DeviceAvailability.NotAllowed:
                        Error deviceNotAllowed = new Error(ErrorType.SwitchToSelectedNotAllowed);
                        client.AddError(deviceNotAllowed);
                        OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(deviceNotAllowed, PhoneMode, SelectedDevice, SelectedLine));

                        TerminateDeviceTransition();
                        return;
                    case DeviceAvailability.NotAvailable:
                        Error deviceUnavailable = new Error(ErrorType.SelectedDeviceNotAvailable);
                        client.AddError(deviceUnavailable);
                        OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(deviceUnavailable, PhoneMode, SelectedDevice, SelectedLine));

                        TerminateDeviceTransition();
                        return;
                    // Unknown availability is reported with the same SwitchToSelectedNotAllowed
                    // error type as NotAllowed.
                    case DeviceAvailability.Unknown:
                        Error deviceUnknown = new Error(ErrorType.SwitchToSelectedNotAllowed);
                        client.AddError(deviceUnknown);
                        OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(deviceUnknown, PhoneMode, SelectedDevice, SelectedLine));

                        TerminateDeviceTransition();
                        return;
                }
            }
        }

        /// <summary>
        /// Sends SelectDeviceAndLine for the currently selected device with the given line id;
        /// SelectedDevice must be set, since its Name is read here.
        /// </summary>
        public void SelectDefaultLine(string lineId)
        {
            StartDeviceOrLineTransition();
            // The name is captured before dispatch, so the request targets the device that was
            // selected when this method was called.
            string deviceName = SelectedDevice.Name;

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                    {
                        try
                        {
                            client.host.DeviceAdaptor.SelectDeviceAndLine(deviceName, lineId);
                        }
                        catch (AdaptorException e)
                        {
                            DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                            {
                                // Uses the same adaptor call as SelectDeviceAndLine but reports
                                // failure as SelectDefaultLineFailed, so listeners can tell the
                                // two requests apart.
                                Error error = new Error(ErrorType.SelectDefaultLineFailed, e);
                                client.AddError(error);
                                OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, PhoneMode, deviceName, lineId));

                                TerminateDeviceTransition();
                            });
                        }
                    });
        }

        /// <summary>
        /// Starts the transition only when deviceName equals the selected device's Name; for any
        /// other device the request is sent without starting one.
        /// </summary>
        public void SetDefaultLine(string deviceName, string lineId)
        {
            if (SelectedDevice != null && deviceName != null && deviceName.Equals(SelectedDevice.Name))
            {
                StartDeviceOrLineTransition();
            }

            DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                    {
                        try
                        {
                            client.host.DeviceAdaptor.SetDefaultLine(deviceName, lineId);
                        }
                        catch (AdaptorException e)
                        {
                            DispatcherExtensions.RunWithAccess(Dispatcher, () =>
                            {
                                Error error = new Error(ErrorType.SetDefaultLineFailed, e);
                                client.AddError(error);
                                OnPhoneDeviceAndLineErrorEvent(new PhoneDeviceAndLineErrorEventArgs(error, PhoneMode, deviceName, lineId));

                                TerminateDeviceTransition();
                            });
                        }
                    });
        }

        /// <summary>
        /// Maps adaptor callback phone modes to PhoneMode. Only PHONE_CONTROL and SOFTPHONE are
        /// mapped; any other value throws ArgumentException.
        /// </summary>
        private static PhoneMode Convert(AdaptorPhoneMode adaptorPhoneMode)
        {
            AdaptorPhoneMode pm = adaptorPhoneMode;
            switch (pm)
            {
                case AdaptorPhoneMode.PHONE_CONTROL:
                    return PhoneMode.PhoneControl;
                case AdaptorPhoneMode.SOFTPHONE:
                    return PhoneMode.SoftPhone;
            }
            throw new ArgumentException("Unexpected phone mode");
        }

        /// <summary>
        /// Wraps each adaptor audio device in a new AudioDevice, keeping the array order, and
        /// returns a new collection on every call.
        /// </summary>
        private static ObservableCollection<AudioDevice> Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice[] adaptorAudioDevices)
        {
            ObservableCollection<AudioDevice> res = new ObservableCollection<AudioDevice>();

            foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice adaptorAudioDevice in adaptorAudioDevices)
            {
                AudioDevice audioDevice = new AudioDevice(adaptorAudioDevice);
                res.Add(audioDevice);
            }

            return res;
        }

        /// <summary>
        /// Replaces the bookmark list: it is cleared first, and a null array leaves it empty. Each
        /// adaptor bookmark becomes a ChatRoomBookmark built with client.
        /// </summary>
        private void LoadBookmarks(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark[] adaptorBookmarks)
        {
            chatRoomBookmarks.Clear();
            if (adaptorBookmarks != null)
            {
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark bookmark in adaptorBookmarks)
                {
                    ChatRoomBookmark bm = new ChatRoomBookmark(client, bookmark);
                    chatRoomBookmarks.Add(bm);
                }
            }
        }

        #endregion Phone device control methods

        #region Utility methods

        /// <summary>
        /// The reverse direction, for service requests: PhoneControl and SoftPhone map to
        /// PHONE_CONTROL and SOFTPHONE. Unknown or any other value throws ArgumentException, so
        /// check the mode before converting.
        /// </summary>
        internal static ServicePhoneMode Convert(PhoneMode phoneMode)
        {
            PhoneMode pm = phoneMode;
            switch (pm)
            {
                case PhoneMode.PhoneControl:
                    return ServicePhoneMode.PHONE_CONTROL;
                case PhoneMode.SoftPhone:
                    return ServicePhoneMode.SOFTPHONE;
            }
            throw new ArgumentException("Unexpected phone mode");
        }

        #endregion Utility methods
    }
}
