/*
 * Adds Order(4) tests to the partial CoreStandInTests, so they run after the registration,
 * presence, contact, message and config tests and before the Order(9) unregister test, on the host
 * the other part registers. Each test attaches handlers that fill its own BlockingCollections,
 * calls Subscribe to get the adaptor's snapshot, drives one operation through the adaptors and
 * waits with the shared WaitFor for the callback that shows its effect. Handlers are never
 * detached, so later Subscribe calls and events also feed the collections of tests that have
 * already finished.
 */
using System.Collections.Concurrent;
using System.Linq;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
using NUnit.Framework;
using ConversationParticipant = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant;
using ConversationMedia = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media;
using ConversationMediaType = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using DtmfCharacter = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter;
using ListenerAssociationType = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.AssociationType;
using ListenerCallCapability = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallCapability;
using ListenerCallState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState;
using ListenerEndedReason = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationEndedReason;
using HistoryEventType = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType;
using ImContent = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent;
using NewContact = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact;
using ListenerForwardState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState;
using ListenerMedia = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Media;
using ListenerMediaState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState;
using ListenerMediaType = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType;
using PlayerState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.MessagePlayerEventType;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    /// <summary>
    /// The adaptors ClientHost starts for audio, devices, web conferences and conversations,
    /// each subscribed and then used for one job against the core stand-in.
    /// </summary>
    public partial class CoreStandInTests
    {
        /// <summary>
        /// Setting a volume level and muting must each come back as its own audio callback, and the
        /// getter must agree with the level set.
        /// </summary>
        [Test, Order(4)]
        public void AudioVolumeAndMute_ArriveAsAudioUpdates()
        {
            BlockingCollection<AudioSnapshotEventArgs> snapshots = new BlockingCollection<AudioSnapshotEventArgs>();
            BlockingCollection<AudioCurrentOutputVolumeChangedEventArgs> volumes = new BlockingCollection<AudioCurrentOutputVolumeChangedEventArgs>();
            BlockingCollection<MuteStateChangedEventArgs> mutes = new BlockingCollection<MuteStateChangedEventArgs>();
            host.AudioAdaptor.OnAudioSnapshot += (s, e) => snapshots.Add(e);
            host.AudioAdaptor.OnCurrentOutputVolumeChanged += (s, e) => volumes.Add(e);
            host.AudioAdaptor.OnMuteStateChanged += (s, e) => mutes.Add(e);
            host.AudioAdaptor.Subscribe();
            // The first snapshot shows the subscription is in place before the changes are made;
            // its content is not checked.
            WaitFor(snapshots, e => true);

            host.AudioAdaptor.SetCurrentOutputVolume(37);
            host.AudioAdaptor.Mute();

            // WaitFor drops items that do not match, so an earlier volume event with another level
            // is skipped rather than failing the test.
            WaitFor(volumes, e => e.VolumeLevel == 37);
            WaitFor(mutes, e => e.IsMuted);
            Assert.AreEqual(37, host.AudioAdaptor.GetCurrentOutputVolume());
        }

        [Test, Order(4)]
        public void SelectDeviceAndLineFromTheSnapshot_ArrivesAsTheSelectedDeviceWhoseDefaultLineCallsForward()
        {
            BlockingCollection<DeviceSnapshotEventArgs> snapshots = new BlockingCollection<DeviceSnapshotEventArgs>();
            BlockingCollection<DeviceSelectedEventArgs> selections = new BlockingCollection<DeviceSelectedEventArgs>();
            BlockingCollection<PhoneLineStateUpdatedEventArgs> lines = new BlockingCollection<PhoneLineStateUpdatedEventArgs>();
            BlockingCollection<PhoneDefaultLineUpdatedEventArgs> defaultLines = new BlockingCollection<PhoneDefaultLineUpdatedEventArgs>();
            host.DeviceAdaptor.OnDeviceSnapshot += (s, e) => snapshots.Add(e);
            host.DeviceAdaptor.OnDeviceSelected += (s, e) => selections.Add(e);
            host.PhoneAdaptor.OnLineStateUpdated += (s, e) => lines.Add(e);
            host.PhoneAdaptor.OnDefaultLineUpdated += (s, e) => defaultLines.Add(e);
            // Both adaptors are subscribed because the device selection is reported by the device
            // adaptor, while line state and the default line come through the phone adaptor.
            host.DeviceAdaptor.Subscribe();
            host.PhoneAdaptor.Subscribe();
            var device = WaitFor(snapshots, e => true).Devices.Single(d => d.deviceName == "SEP0011AABBCCDD");
            // The line id is not known in advance; it is read from the snapshot's line description
            // whose directory number is 1002.
            string lineId = device.lineDescriptions.Single(l => l.directoryNumber == "1002").lineId;

            host.DeviceAdaptor.SelectDeviceAndLine(device.deviceName, lineId);

            WaitFor(selections, e => e.DeviceName == device.deviceName);
            // The first line-state update for the chosen line must carry its directory number,
            // which shows that the selection reached the phone side.
            Assert.AreEqual("1002", WaitFor(lines, e => e.LineState.lineId == lineId).LineState.directoryNumber);
            WaitFor(defaultLines, e => e.LineId == lineId);
            // Forwarding is sent on the line just made the default. The matching update must show
            // the forward state and the same number, and earlier updates for the line are dropped
            // by WaitFor.
            host.PhoneAdaptor.CallForwardToNumber("+15550199", lineId);
            WaitFor(lines, e => e.LineState.lineId == lineId && e.LineState.callForward.state == ListenerForwardState.FORWARD_TO_NUMBER && e.LineState.callForward.number == "+15550199");
        }

        /// <summary>
        /// Creating a web conference must yield a created event with the returned handle and
        /// meeting data. Sending invites by instant message must then bring the invitee into a
        /// conversation that carries the invite text.
        /// </summary>
        [Test, Order(4)]
        public void CreateWebConference_ArrivesAsTheCreatedConference()
        {
            BlockingCollection<WebConfSnapshotEventArgs> snapshots = new BlockingCollection<WebConfSnapshotEventArgs>();
            BlockingCollection<WebConferenceCreatedEventArgs> created = new BlockingCollection<WebConferenceCreatedEventArgs>();
            host.WebConfAdaptor.OnWebConfSnapshot += (s, e) => snapshots.Add(e);
            host.WebConfAdaptor.OnWebConferenceCreated += (s, e) => created.Add(e);
            host.WebConfAdaptor.Subscribe();
            WaitFor(snapshots, e => true);

            string handle = host.WebConfAdaptor.CreateWebConference(4, 30, "sesame", "room-42", "Design review").handle;

            // The created event is matched by the handle the create call returned, and the meeting
            // id and title passed in must come back in its meeting data.
            WebConferenceCreatedEventArgs conference = WaitFor(created, e => e.Handle == handle);
            Assert.AreEqual("room-42", conference.MeetingInfo.meetingId);
            Assert.AreEqual("Design review", conference.MeetingInfo.meetingTitle);
            // The conversation adaptor is subscribed only now, so its joined events start after
            // the conference exists.
            BlockingCollection<ParticipantAddedEventArgs> joined = new BlockingCollection<ParticipantAddedEventArgs>();
            host.ConversationAdaptor.OnParticipantJoined += (s, e) => joined.Add(e);
            host.ConversationAdaptor.Subscribe();
            string contactId = host.ContactAdaptor.CreateNewContact(new NewContact { displayName = "Alan Kay", sipUri = "alan@example.org" });
            host.InstantMessageAdaptor.SendWebConferenceInvites(new ImContent { plainTextPayload = "join room-42" }, new[] { "alan@example.org" });
            string conversationId = WaitFor(joined, e => e.Participant.contactId == contactId).ConversationId;
            // messagesAdded is the shared collection filled since the one-time setup; the invite
            // text must appear in the conversation the participant joined.
            WaitFor(messagesAdded, e => e.ConversationId == conversationId && e.InstantMessages.Any(m => m.messageContent.plainTextPayload == "join room-42"));
        }

        /// <summary>
        /// A started voice conversation must list its participant, show the local voice media
        /// active and the remote one pending, and end with the normal reason.
        /// </summary>
        [Test, Order(4)]
        public void StartConversationWithAParticipant_AddsTheParticipantAndEndConversationEndsIt()
        {
            BlockingCollection<ConversationSnapshotEventArgs> snapshots = new BlockingCollection<ConversationSnapshotEventArgs>();
            BlockingCollection<ConversationStartedEventArgs> started = new BlockingCollection<ConversationStartedEventArgs>();
            BlockingCollection<ParticipantAddedEventArgs> joined = new BlockingCollection<ParticipantAddedEventArgs>();
            BlockingCollection<ConversationEndedEventArgs> ended = new BlockingCollection<ConversationEndedEventArgs>();
            host.ConversationAdaptor.OnConversationSnapshot += (s, e) => snapshots.Add(e);
            host.ConversationAdaptor.OnConversationStarted += (s, e) => started.Add(e);
            host.ConversationAdaptor.OnParticipantJoined += (s, e) => joined.Add(e);
            host.ConversationAdaptor.OnConversationEnded += (s, e) => ended.Add(e);
            host.ConversationAdaptor.Subscribe();
            WaitFor(snapshots, e => true);

            // The participant id is a plain string, not a contact created through the contact
            // adaptor; the second argument is left null.
            string conversationId = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("grace", "+15550100") }, null);

            var conversation = WaitFor(started, e => e.Conversation.conversationId == conversationId).Conversation;
            Assert.AreEqual("grace", conversation.remoteParticipants.Single().contactId, "the started conversation lists its participant");
            // Single requires the local participant to have exactly one media entry.
            ListenerMedia local = conversation.localParticipant.mediaData.Single();
            Assert.AreEqual(ListenerMediaType.VOICE, local.type);
            Assert.AreEqual(ListenerMediaState.ACTIVE, local.state);
            ParticipantAddedEventArgs added = WaitFor(joined, e => e.ConversationId == conversationId);
            Assert.AreEqual("grace", added.Participant.contactId);
            Assert.AreEqual("+15550100", added.Participant.mediaData.Single().address);
            // The remote voice media is still PENDING when the joined event comes, while the local
            // one is already ACTIVE in the started conversation.
            Assert.AreEqual(ListenerMediaState.PENDING, added.Participant.mediaData.Single().state);
            host.ConversationAdaptor.EndConversation(conversationId);
            Assert.AreEqual(ListenerEndedReason.NORMAL, WaitFor(ended, e => e.ConversationId == conversationId).Reason);
        }
        /// <summary>
        /// Merging must report the second conversation's participant as joined to the first and
        /// must end the second; the first is ended at the close of the test.
        /// </summary>
        [Test, Order(4)]
        public void MergeConversation_MovesTheSecondsParticipantsIntoTheFirstAndEndsTheSecond()
        {
            BlockingCollection<ParticipantAddedEventArgs> joined = new BlockingCollection<ParticipantAddedEventArgs>();
            BlockingCollection<ConversationEndedEventArgs> ended = new BlockingCollection<ConversationEndedEventArgs>();
            host.ConversationAdaptor.OnParticipantJoined += (s, e) => joined.Add(e);
            host.ConversationAdaptor.OnConversationEnded += (s, e) => ended.Add(e);
            host.ConversationAdaptor.Subscribe();
            string first = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("ada", "+15550131") }, null);
            string second = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("alan", "+15550132") }, null);

            host.ConversationAdaptor.MergeConversation(first, second);

            // The joined event for the merged participant comes under the first conversation's id,
            // not the second's.
            WaitFor(joined, e => e.ConversationId == first && e.Participant.contactId == "alan");
            WaitFor(ended, e => e.ConversationId == second);
            host.ConversationAdaptor.EndConversation(first);
        }

        /// <summary>
        /// One voice call is followed through the phone adaptor's participant updates: DIALING with
        /// the dialled number, HELD after Hold, and DISCONNECTED after the conversation ends.
        /// </summary>
        [Test, Order(4)]
        public void PhoneCall_IsDialedHeldAndDisconnected()
        {
            BlockingCollection<PhoneSnapshotEventArgs> snapshots = new BlockingCollection<PhoneSnapshotEventArgs>();
            BlockingCollection<PhoneParticipantUpdatedEventArgs> updates = new BlockingCollection<PhoneParticipantUpdatedEventArgs>();
            host.PhoneAdaptor.OnPhoneSnapshot += (s, e) => snapshots.Add(e);
            host.PhoneAdaptor.OnPhoneParticipantUpdated += (s, e) => updates.Add(e);
            host.PhoneAdaptor.Subscribe();
            WaitFor(snapshots, e => true);

            // The conversation is started through the conversation adaptor, yet its call states
            // are reported by the phone adaptor under the same conversation id.
            string conversationId = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("linus", "+15550111") }, null);
            Assert.AreEqual("+15550111", WaitFor(updates, e => e.PhoneParticipant.conversationId == conversationId && e.PhoneParticipant.callState == ListenerCallState.DIALING).PhoneParticipant.participantNumber);
            host.PhoneAdaptor.Hold(conversationId);
            WaitFor(updates, e => e.PhoneParticipant.conversationId == conversationId && e.PhoneParticipant.callState == ListenerCallState.HELD);
            host.ConversationAdaptor.EndConversation(conversationId);
            WaitFor(updates, e => e.PhoneParticipant.conversationId == conversationId && e.PhoneParticipant.callState == ListenerCallState.DISCONNECTED);
        }

        /// <summary>
        /// A tone is sent only after the call's capabilities list SEND_DTMF, and for an id the core
        /// does not know, SendDtmfTone must throw.
        /// </summary>
        [Test, Order(4)]
        public void DialPadTone_IsAcceptedOnACallAndRefusedForAnUnknownConversation()
        {
            BlockingCollection<PhoneParticipantUpdatedEventArgs> updates = new BlockingCollection<PhoneParticipantUpdatedEventArgs>();
            host.PhoneAdaptor.OnPhoneParticipantUpdated += (s, e) => updates.Add(e);
            host.PhoneAdaptor.Subscribe();
            string conversationId = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("edsger", "+15550141") }, null);
            CollectionAssert.Contains(WaitFor(updates, e => e.PhoneParticipant.conversationId == conversationId).PhoneParticipant.capabilities, ListenerCallCapability.SEND_DTMF);

            host.PhoneAdaptor.SendDtmfTone(conversationId, DtmfCharacter.FIVE);

            // Assert.Catch also accepts exceptions derived from AdaptorException, unlike
            // Assert.Throws, which requires the exact type.
            Assert.Catch<AdaptorException>(() => host.PhoneAdaptor.SendDtmfTone("no-such-conversation", DtmfCharacter.FIVE));
            host.ConversationAdaptor.EndConversation(conversationId);
        }

        /// <summary>
        /// Cancelling an attended transfer must end only the consultation. Completing one must end
        /// both the original call and the consultation, and an unattended transfer must end the
        /// call.
        /// </summary>
        [Test, Order(4)]
        public void Transfers_ConsultAssociatedCancelKeepsTheCallCompleteEndsBothUnattendedEndsTheCall()
        {
            BlockingCollection<ConversationStartedEventArgs> started = new BlockingCollection<ConversationStartedEventArgs>();
            BlockingCollection<ConversationEndedEventArgs> ended = new BlockingCollection<ConversationEndedEventArgs>();
            host.ConversationAdaptor.OnConversationStarted += (s, e) => started.Add(e);
            host.ConversationAdaptor.OnConversationEnded += (s, e) => ended.Add(e);
            host.ConversationAdaptor.Subscribe();
            // The transfer target is a contact with only a business phone, so the consultation
            // call must go to that number.
            string contactId = host.ContactAdaptor.CreateNewContact(new NewContact { displayName = "Barbara Liskov", businessPhone = "+15550152" });
            string call = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("tony", "+15550151") }, null);

            // The returned id is the new consultation conversation, whose started event links back
            // to the original call with an ATTENDED_TRANSFER association.
            string consultation = host.PhoneAdaptor.AttendedTransferToContact(call, contactId);
            var consulting = WaitFor(started, e => e.Conversation.conversationId == consultation).Conversation;
            Assert.AreEqual(call, consulting.association.conversationId);
            Assert.AreEqual(ListenerAssociationType.ATTENDED_TRANSFER, consulting.association.type);
            Assert.AreEqual("+15550152", consulting.remoteParticipants.Single().mediaData.Single().address);
            // The original call is used again for a second transfer after this cancel, so
            // cancelling must leave it alive.
            host.PhoneAdaptor.CancelAttendedTransfer(consultation);
            WaitFor(ended, e => e.ConversationId == consultation);
            string second = host.PhoneAdaptor.AttendedTransferToNumber(call, "+15550153");
            // Completing is called with the consultation id, and both it and the original call
            // must then end.
            host.PhoneAdaptor.CompleteAttendedTransfer(second);
            WaitFor(ended, e => e.ConversationId == call);
            WaitFor(ended, e => e.ConversationId == second);

            // A separate call is needed for the unattended transfer, because the first call ended
            // with the completed transfer.
            string other = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("niklaus", "+15550154") }, null);
            host.PhoneAdaptor.UnattendedTransferToNumber(other, "+15550155");
            WaitFor(ended, e => e.ConversationId == other);
        }

        /// <summary>
        /// An ended call must enter the history unread and become read when marked. After the event
        /// is deleted, a fresh snapshot's totals must match the number of events GetEvents returns.
        /// </summary>
        [Test, Order(4)]
        public void EndedConversation_IsAddedToTheHistoryMarkedReadAndDeletedWithTotalsThatMatchGetEvents()
        {
            BlockingCollection<CommunicationHistorySnapShotEventArgs> snapshots = new BlockingCollection<CommunicationHistorySnapShotEventArgs>();
            BlockingCollection<CommunicationHistoryEventsAddedEventArgs> added = new BlockingCollection<CommunicationHistoryEventsAddedEventArgs>();
            BlockingCollection<CommunicationHistoryEventsModifiedEventArgs> modified = new BlockingCollection<CommunicationHistoryEventsModifiedEventArgs>();
            host.CommunicationHistoryAdaptor.OnCommunicationHistorySnapShot += (s, e) => snapshots.Add(e);
            host.CommunicationHistoryAdaptor.OnEventsAdded += (s, e) => added.Add(e);
            host.CommunicationHistoryAdaptor.OnEventsModified += (s, e) => modified.Add(e);
            host.CommunicationHistoryAdaptor.Subscribe();
            WaitFor(snapshots, e => true);
            string conversationId = host.ConversationAdaptor.StartConversation(new[] { VoiceParticipant("margaret", "+15550122") }, null);

            host.ConversationAdaptor.EndConversation(conversationId);

            // The added event that lists the participant must hold exactly one history event, and
            // its id is used for the mark and delete calls.
            var historyEvent = WaitFor(added, e => e.HistoryEvents.Any(h => h.remoteParticipants.Any(p => p.contactId == "margaret"))).HistoryEvents.Single();
            Assert.IsFalse(historyEvent.read);
            host.CommunicationHistoryAdaptor.MarkEventsRead(new[] { historyEvent.eventId });
            Assert.IsTrue(WaitFor(modified, e => e.HistoryEvents.Any(h => h.eventId == historyEvent.eventId)).HistoryEvents.Single().read);
            host.CommunicationHistoryAdaptor.DeleteEvents(new[] { historyEvent.eventId });
            // Subscribing again is how a fresh snapshot is obtained, with counts taken after the
            // deletion.
            host.CommunicationHistoryAdaptor.Subscribe();
            var counts = WaitFor(snapshots, e => true).EventCounts;
            // Conversation and voicemail totals are summed because the history holds both kinds;
            // the call with 0 and 1000 is expected to return every event.
            Assert.AreEqual(counts.conversationTotal + counts.voiceMailTotal, host.CommunicationHistoryAdaptor.GetEvents(0, 1000).Length, "the snapshot totals page through every event");
        }

        /// <summary>
        /// Choosing a video device, muting video with audio and pausing must each arrive as a video
        /// callback. The render call has no callback to wait for and must only return without
        /// throwing.
        /// </summary>
        [Test, Order(4)]
        public void VideoDeviceSelectionMuteOnAudioMuteAndPause_ArriveAsVideoUpdatesAndTheLocalVideoRenders()
        {
            BlockingCollection<VideoSnapshotEventArgs> snapshots = new BlockingCollection<VideoSnapshotEventArgs>();
            BlockingCollection<VideoDeviceSelectedEventArgs> selections = new BlockingCollection<VideoDeviceSelectedEventArgs>();
            BlockingCollection<VideoMuteOnAudioMuteChangedEventArgs> mutes = new BlockingCollection<VideoMuteOnAudioMuteChangedEventArgs>();
            BlockingCollection<VideoPauseStateChangedEventArgs> pauses = new BlockingCollection<VideoPauseStateChangedEventArgs>();
            host.VideoAdaptor.OnVideoSnapshot += (s, e) => snapshots.Add(e);
            host.VideoAdaptor.OnVideoDeviceSelected += (s, e) => selections.Add(e);
            host.VideoAdaptor.OnMuteVideoOnAudioMuteChanged += (s, e) => mutes.Add(e);
            host.VideoAdaptor.OnPauseVideoStateChanged += (s, e) => pauses.Add(e);
            host.VideoAdaptor.Subscribe();
            // The mute-on-audio-mute setting must start off, so the later true value shows a real
            // change.
            Assert.IsFalse(WaitFor(snapshots, e => true).VideoSettings.muteVideoOnAudioMute);

            host.VideoAdaptor.SetVideoDevice(7);
            host.VideoAdaptor.MuteVideoOnAudioMute(true);
            host.VideoAdaptor.PauseVideo(true);
            host.VideoAdaptor.RenderVideo(0, 11, ShowCommand.SHOW);

            // Each change has its own collection and is matched by the value sent, so the
            // callbacks may arrive in any order.
            WaitFor(selections, e => e.VideoDeviceId == 7);
            WaitFor(mutes, e => e.MuteOnAudioMute);
            WaitFor(pauses, e => e.Pause);
        }

        /// <summary>
        /// The voicemail file written by the one-time setup must show up as one unread message, as
        /// a VOICEMAIL history event, and as a player session that becomes ready. Once its history
        /// event is marked read, the unread count must be zero.
        /// </summary>
        [Test, Order(4)]
        public void MailboxMessage_IsAVoiceMailEventOpenedReadyToPlayAndMarkedRead()
        {
            BlockingCollection<VoiceMailSnapshotEventArgs> snapshots = new BlockingCollection<VoiceMailSnapshotEventArgs>();
            BlockingCollection<VoiceMailMessagePlayerEventArgs> players = new BlockingCollection<VoiceMailMessagePlayerEventArgs>();
            host.VoiceMailAdaptor.OnVoiceMailSnapshot += (s, e) => snapshots.Add(e);
            host.VoiceMailAdaptor.OnMessagePlayerEvent += (s, e) => players.Add(e);
            host.VoiceMailAdaptor.Subscribe();
            Assert.AreEqual(1, WaitFor(snapshots, e => true).MessageCounts.unreadVoiceMailCount);
            // Single requires exactly one voicemail event in the history, and its message id is
            // the name of the file in the mailbox folder.
            var message = host.CommunicationHistoryAdaptor.GetEvents(0, 1000).Single(e => e.eventType == HistoryEventType.VOICEMAIL);
            Assert.AreEqual("vm-0042", message.voicemailDetails.messageId);

            string sessionId = host.VoiceMailAdaptor.OpenMessagePlayerForReview("vm-0042");
            WaitFor(players, e => e.Session.sessionId == sessionId && e.Event.eventType == PlayerState.PLAYBACK_READY);
            // The message is marked read through the history adaptor, and the voicemail adaptor's
            // next snapshot must reflect this.
            host.CommunicationHistoryAdaptor.MarkEventsRead(new[] { message.eventId });

            // Subscribing again brings a fresh snapshot, in which the unread count must have
            // dropped from 1 to 0.
            host.VoiceMailAdaptor.Subscribe();
            Assert.AreEqual(0, WaitFor(snapshots, e => true).MessageCounts.unreadVoiceMailCount, "a message marked read");
        }

        /// <summary>
        /// Builds a conversation-service participant with one VOICE media entry addressed to the
        /// given number; the contact id is used as given.
        /// </summary>
        private static ConversationParticipant VoiceParticipant(string contactId, string number)
        {
            ConversationMedia voice = new ConversationMedia();
            voice.type = ConversationMediaType.VOICE;
            voice.address = number;
            ConversationParticipant participant = new ConversationParticipant();
            participant.contactId = contactId;
            participant.mediaData = new[] { voice };
            return participant;
        }
    }
}
