namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;

    /// <summary>
    /// The communication history: one event for each conversation that ended, kept in memory,
    /// newest first, at most the number set by setMaxEvents.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class CommunicationHistoryServiceStandIn : CommunicationHistoryService
    {
        private const string ListenerName = "CommunicationHistoryCallbackListener";
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly object sync = new object();
        private readonly List<Listener.Event> events = new List<Listener.Event>();
        private int maxEvents = int.MaxValue;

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
            added.eventId = Guid.NewGuid().ToString("N");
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
                return new getEventsResponse(Copy.To<Event[]>(events.Skip(request.offset).Take(request.maxRecords).ToArray()));
            }
        }

        public getEventsByTypeResponse getEventsByType(getEventsByTypeRequest request)
        {
            Core.Get(request.clientId);
            Listener.EventType type = Copy.To<Listener.EventType>(request.type);
            lock (sync)
            {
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

        public void getInstantMessageTranscriptsByEventId(string clientId, string eventId)
        {
            throw Reply.NotServed("getInstantMessageTranscriptsByEventId");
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

        private Listener.EventCounts Counts()
        {
            lock (sync)
            {
                Listener.EventCounts counts = new Listener.EventCounts();
                counts.conversationTotal = (uint)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && !e.deleted);
                counts.voiceMailTotal = (uint)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && !e.deleted);
                counts.unreadConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && !e.deleted && !e.read);
                counts.unreadVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && !e.deleted && !e.read);
                counts.deletedConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && e.deleted);
                counts.deletedVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && e.deleted);
                counts.deletedUnreadConversationCount = (ushort)events.Count(e => e.eventType == Listener.EventType.CONVERSATION && e.deleted && !e.read);
                counts.deletedUnreadVoiceMailCount = (ushort)events.Count(e => e.eventType == Listener.EventType.VOICEMAIL && e.deleted && !e.read);
                return counts;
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
