/*
 * Holds one list of events, newest first, guarded by one lock, and fed by ConversationEnded and by
 * ReadMailbox. Every read path calls ReadMailbox, so files that appear in the mailbox folder are
 * picked up on the next read. Writes change the list under the lock: marking read or deleted,
 * purging, and trimming to maxEvents. Each write then notifies every "CommunicationHistory"
 * subscriber through Send, outside the lock. The message id of each purged voicemail is kept in
 * purgedMessages, so the next mailbox scan does not add that file again. Transcripts come from
 * InstantMessageStandIn, which has to be assigned before getInstantMessageTranscriptsByEventId is
 * called.
 */
namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;

    /// <summary>
    /// The communication history: one event for each conversation that ended, under the
    /// conversation's id (its transcript is what the instant message service kept of it), and one
    /// VOICEMAIL event for each message of the mailbox, kept in memory, newest first, at most the
    /// number set by setMaxEvents. The mailbox is the folder named by the environment variable
    /// CUCSF_STANDIN_MAILBOX (none when unset): each file is one message, its name the message id
    /// and its time the message time. Its files are read, never changed.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class CommunicationHistoryServiceStandIn : CommunicationHistoryService
    {
        private const string ListenerName = "CommunicationHistoryCallbackListener";
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly object sync = new object();
        private readonly List<Listener.Event> events = new List<Listener.Event>();
        private readonly HashSet<string> purgedMessages = new HashSet<string>();
        private readonly string mailbox = Environment.GetEnvironmentVariable("CUCSF_STANDIN_MAILBOX");
        private int maxEvents = int.MaxValue;

        /// <summary>The instant message service keeps the messages of each conversation.</summary>
        internal InstantMessageServiceStandIn InstantMessageStandIn;

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("CommunicationHistory", delegate
            {
                Listener.EventCounts counts = Counts();
                Listener.CommunicationHistoryCapability[] capabilities = { Listener.CommunicationHistoryCapability.HorizonCapabilityConversationsEvents };
                session.Callback<Listener.CommunicationHistoryCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onCommunicationHistorySnapshot(sequenceNumber, session.ClientId, counts, capabilities));
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("CommunicationHistory");
        }

        /// <summary>Answers with the events kept so far.</summary>
        public void initialize(string clientId)
        {
            Session session = Core.Get(clientId);
            Listener.Event[] all;
            lock (sync)
            {
                ReadMailbox();
                all = events.ToArray();
            }
            if (all.Length > 0)
            {
                session.Callback<Listener.CommunicationHistoryCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onCommunicationEventsAdded(sequenceNumber, session.ClientId, all));
            }
        }

        /// <summary>
        /// Called by the conversation service when a conversation ends: the event of that
        /// conversation, placed by the local participant, unread.
        /// </summary>
        internal void ConversationEnded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation conversation, DateTime started)
        {
            Listener.Event added = new Listener.Event();
            added.eventId = conversation.conversationId;
            added.eventType = Listener.EventType.CONVERSATION;
            added.eventActivity = Listener.EventActivity.PLACED;
            added.timestamp = (long)(started - Epoch).TotalMilliseconds;
            added.duration = (long)(DateTime.UtcNow - started).TotalMilliseconds;
            added.initiatorParticipantId = conversation.initiatorParticipantId;
            added.localParticipant = Copy.To<Listener.Participant>(conversation.localParticipant);
            added.remoteParticipants = Copy.To<Listener.Participant[]>(conversation.remoteParticipants);
            added.conversationDetails = new Listener.ConversationDetails();
            string[] purged;
            lock (sync)
            {
                events.Insert(0, added);
                purged = events.Skip(maxEvents).Select(e => e.eventId).ToArray();
                events.RemoveAll(e => purged.Contains(e.eventId));
            }
            Send((client, sequenceNumber, id) => client.onCommunicationEventsAdded(sequenceNumber, id, new[] { added }));
            SendPurged(purged);
        }

        public void setMaxEvents(string clientId, int maxEvents)
        {
            Core.Get(clientId);
            string[] purged;
            lock (sync)
            {
                this.maxEvents = maxEvents;
                purged = events.Skip(maxEvents).Select(e => e.eventId).ToArray();
                events.RemoveAll(e => purged.Contains(e.eventId));
            }
            SendPurged(purged);
        }

        public getEventsResponse getEvents(getEventsRequest request)
        {
            Core.Get(request.clientId);
            lock (sync)
            {
                ReadMailbox();
                return new getEventsResponse(Copy.To<Event[]>(events.Skip(request.offset).Take(request.maxRecords).ToArray()));
            }
        }

        public getEventsByTypeResponse getEventsByType(getEventsByTypeRequest request)
        {
            Core.Get(request.clientId);
            Listener.EventType type = Copy.To<Listener.EventType>(request.type);
            lock (sync)
            {
                ReadMailbox();
                return new getEventsByTypeResponse(Copy.To<Event[]>(events.Where(e => e.eventType == type).Skip(request.offset).Take(request.maxRecords).ToArray()));
            }
        }

        public EventCounts getEventCounts(string clientId)
        {
            Core.Get(clientId);
            return Copy.To<EventCounts>(Counts());
        }

        public markEventsReadResponse markEventsRead(markEventsReadRequest request)
        {
            Modify(request.clientId, request.eventIds, e => e.read = true);
            return new markEventsReadResponse();
        }

        public markEventsUnreadResponse markEventsUnread(markEventsUnreadRequest request)
        {
            Modify(request.clientId, request.eventIds, e => e.read = false);
            return new markEventsUnreadResponse();
        }

        public deleteEventsResponse deleteEvents(deleteEventsRequest request)
        {
            Modify(request.clientId, request.eventIds, e => e.deleted = true);
            return new deleteEventsResponse();
        }

        public undeleteEventsResponse undeleteEvents(undeleteEventsRequest request)
        {
            Modify(request.clientId, request.eventIds, e => e.deleted = false);
            return new undeleteEventsResponse();
        }

        public purgeEventsResponse purgeEvents(purgeEventsRequest request)
        {
            Purge(request.clientId, e => (request.eventIds ?? new string[0]).Contains(e.eventId));
            return new purgeEventsResponse();
        }

        public void purgeDeletedEvents(string clientId)
        {
            Purge(clientId, e => e.deleted);
        }

        public void purgeDeletedEventsByType(string clientId, EventType type)
        {
            Listener.EventType listenerType = Copy.To<Listener.EventType>(type);
            Purge(clientId, e => e.deleted && e.eventType == listenerType);
        }

        /// <summary>The messages of the event's conversation, sent as historical ones.</summary>
        public void getInstantMessageTranscriptsByEventId(string clientId, string eventId)
        {
            Session session = Core.Get(clientId);
            lock (sync)
            {
                if (!events.Any(e => e.eventId == eventId && e.eventType == Listener.EventType.CONVERSATION))
                {
                    throw new FaultException("No conversation event " + eventId + ".");
                }
            }
            Listener.InstantMessageData[] transcript = Copy.To<Listener.InstantMessageData[]>(InstantMessageStandIn.MessagesOf(eventId));
            Array.ForEach(transcript, m => m.isHistorical = true);
            session.Callback<Listener.CommunicationHistoryCallbackListenerClient>(ListenerName,
                (client, sequenceNumber) => client.onInstantMessageTranscriptsRetrieved(sequenceNumber, session.ClientId, eventId, transcript));
        }

        private void Modify(string clientId, string[] eventIds, Action<Listener.Event> change)
        {
            Core.Get(clientId);
            Listener.Event[] modified;
            lock (sync)
            {
                modified = events.Where(e => (eventIds ?? new string[0]).Contains(e.eventId)).ToArray();
                Array.ForEach(modified, change);
            }
            if (modified.Length > 0)
            {
                Send((client, sequenceNumber, id) => client.onCommunicationEventsModified(sequenceNumber, id, modified));
            }
        }

        private void Purge(string clientId, Func<Listener.Event, bool> match)
        {
            Core.Get(clientId);
            string[] purged;
            lock (sync)
            {
                purged = events.Where(match).Select(e => e.eventId).ToArray();
                purgedMessages.UnionWith(events.Where(e => purged.Contains(e.eventId) && e.voicemailDetails != null).Select(e => e.voicemailDetails.messageId));
                events.RemoveAll(e => purged.Contains(e.eventId));
            }
            SendPurged(purged);
        }

        private void SendPurged(string[] eventIds)
        {
            if (eventIds.Length > 0)
            {
                Send((client, sequenceNumber, id) => client.onCommunicationEventsPurged(sequenceNumber, id, eventIds));
            }
        }

        /// <summary>
        /// The counts of the events kept: the totals count every event of the type, the deleted
        /// ones too, as getEvents returns them all.
        /// </summary>
        internal Listener.EventCounts Counts()
        {
            lock (sync)
            {
                ReadMailbox();
                Listener.EventCounts counts = new Listener.EventCounts();
                counts.conversationTotal = (uint)events.Count(e => e.eventType == Listener.EventType.CONVERSATION);
                counts.voiceMailTotal = (uint)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL);
                counts.unreadConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && !e.deleted && !e.read);
                counts.unreadVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && !e.deleted && !e.read);
                counts.deletedConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && e.deleted);
                counts.deletedVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && e.deleted);
                counts.deletedUnreadConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && e.deleted && !e.read);
                counts.deletedUnreadVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && e.deleted && !e.read);
                return counts;
            }
        }

        /// <summary>True when the mailbox holds the message (not purged).</summary>
        internal bool HasMessage(string messageId)
        {
            lock (sync)
            {
                ReadMailbox();
                return events.Any(e => e.voicemailDetails != null && e.voicemailDetails.messageId == messageId);
            }
        }

        /// <summary>
        /// Adds a VOICEMAIL event, unread and received, for each file of the mailbox not yet known
        /// or purged, in its place by time.
        /// </summary>
        private void ReadMailbox()
        {
            if (string.IsNullOrEmpty(mailbox) || !Directory.Exists(mailbox))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(mailbox))
            {
                string messageId = Path.GetFileName(file);
                if (purgedMessages.Contains(messageId) || events.Any(e => e.voicemailDetails != null && e.voicemailDetails.messageId == messageId))
                {
                    continue;
                }
                Listener.Event message = new Listener.Event();
                message.eventId = Guid.NewGuid().ToString("N");
                message.eventType = Listener.EventType.VOICEMAIL;
                message.eventActivity = Listener.EventActivity.RECEIVED;
                message.timestamp = (long)(File.GetLastWriteTimeUtc(file) - Epoch).TotalMilliseconds;
                message.localParticipant = new Listener.Participant { mediaData = new[] { new Listener.Media { type = Listener.MediaType.VOICE } } };
                message.remoteParticipants = new Listener.Participant[0];
                message.voicemailDetails = new Listener.VoiceMailDetails { messageId = messageId, downloadStatus = Listener.VoiceMailDownloadState.DOWNLOADED, importance = Listener.VoiceMailMessageImportance.NORMAL, sensitivity = Listener.VoiceMailMessageSensitivity.NORMAL };
                int index = events.FindIndex(e => e.timestamp < message.timestamp);
                events.Insert(index < 0 ? events.Count : index, message);
            }
        }

        private static void Send(Action<Listener.CommunicationHistoryCallbackListenerClient, int, string> call)
        {
            foreach (Session session in Core.Subscribed("CommunicationHistory"))
            {
                string id = session.ClientId;
                session.Callback<Listener.CommunicationHistoryCallbackListenerClient>(ListenerName, (client, sequenceNumber) => call(client, sequenceNumber, id));
            }
        }
    }
}
