namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

    /// <summary>
    /// The conversation service: the conversations started through it and their participants,
    /// kept in memory. The local participant is the client, under its client name, with each media
    /// type asked of the remote participants ACTIVE; the remote media stay PENDING, as the
    /// stand-in reaches no one to answer.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class ConversationServiceStandIn : ConversationService
    {
        private const string ListenerName = "ConversationCallbackListener";
        private readonly object sync = new object();
        private readonly Dictionary<string, Listener.Conversation> conversations = new Dictionary<string, Listener.Conversation>();
        private readonly Dictionary<string, DateTime> started = new Dictionary<string, DateTime>();
        private readonly PhoneServiceStandIn phone;
        private readonly CommunicationHistoryServiceStandIn history;
        private readonly ContactServiceStandIn contacts;

        /// <summary>
        /// The phone service is told of the calls, the history of the conversations that end; the
        /// contact service knows the contacts of the addresses invited.
        /// </summary>
        internal ConversationServiceStandIn(PhoneServiceStandIn phone, CommunicationHistoryServiceStandIn history, ContactServiceStandIn contacts)
        {
            this.phone = phone;
            this.history = history;
            this.contacts = contacts;
        }

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Conversation", delegate
            {
                lock (sync)
                {
                    Listener.Conversation[] list = conversations.Values.ToArray();
                    Listener.ConversationServiceCapability[] capabilities = { Listener.ConversationServiceCapability.START_AUDIO_CONVERSATION };
                    session.Callback<Listener.ConversationCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onConversationSnapshot(sequenceNumber, session.ClientId, list, capabilities));
                }
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Conversation");
        }

        /// <summary>
        /// Starts a conversation of the client with the participants given: onConversationStarted,
        /// which lists them, then onParticipantAdded for each of them.
        /// </summary>
        public startConversationResponse startConversation(startConversationRequest request)
        {
            return new startConversationResponse(Start(request.clientId, request.participants, request.conversationConfig, null));
        }

        /// <summary>
        /// A consultation call to the contact or number, associated with the conversation it
        /// transfers (the association 009 reads as the attended transfer from it).
        /// </summary>
        internal string Consult(string clientId, string conversationId, string contactId, string number)
        {
            return Start(clientId, new[] { Callee(contactId, number) }, null, new Listener.Association { conversationId = conversationId, type = Listener.AssociationType.ATTENDED_TRANSFER });
        }

        /// <summary>The participant a call reaches: the contact at its number, or the number.</summary>
        internal Participant Callee(string contactId, string number)
        {
            Media voice = new Media { type = MediaType.VOICE, address = contactId == null ? number : contacts.NumberOf(contactId) };
            return new Participant { contactId = contactId, mediaData = new[] { voice } };
        }

        private string Start(string clientId, Participant[] participants, ConversationConfigType config, Listener.Association association)
        {
            Session session = Core.Get(clientId);
            Listener.Conversation conversation = new Listener.Conversation();
            conversation.conversationId = Guid.NewGuid().ToString("N");
            conversation.localParticipant = new Listener.Participant();
            conversation.localParticipant.participantId = session.ClientName;
            conversation.localParticipant.mediaData = new Listener.Media[0];
            conversation.initiatorParticipantId = session.ClientName;
            conversation.config = Copy.To<Listener.ConversationConfigType>(config);
            conversation.capabilities = new[] { Listener.ConversationCapability.END_CONVERSATION, Listener.ConversationCapability.ADD_PARTICIPANTS, Listener.ConversationCapability.REMOVE_PARTICIPANTS, Listener.ConversationCapability.MERGE_CONVERSATION };
            conversation.association = association;
            conversation.remoteParticipants = new Listener.Participant[0];
            Listener.Participant[] added = Copy.To<Listener.Participant[]>(participants ?? new Participant[0]);
            Join(conversation, added);
            // Sent as it starts, listing its participants, in a copy that later changes leave alone.
            Listener.Conversation sent = Copy.Clone(conversation);
            sent.localParticipant = Copy.Clone(conversation.localParticipant);
            string conversationId = conversation.conversationId;
            lock (sync)
            {
                conversations.Add(conversationId, conversation);
                started.Add(conversationId, DateTime.UtcNow);
            }
            Send((client, sequenceNumber, id) => client.onConversationStarted(sequenceNumber, id, sent));
            SendAdded(conversationId, added);
            phone.ConversationStarted(conversationId, added, association == null ? null : association.conversationId);
            return conversationId;
        }

        public void endConversation(string clientId, string conversationId)
        {
            Core.Get(clientId);
            Listener.Conversation conversation;
            DateTime start;
            lock (sync)
            {
                conversation = Find(conversationId);
                start = started[conversationId];
                conversations.Remove(conversationId);
                started.Remove(conversationId);
            }
            phone.ConversationEnded(conversationId);
            Send((client, sequenceNumber, id) => client.onConversationEnded(sequenceNumber, id, conversationId, Listener.ConversationEndedReason.NORMAL, null));
            history.ConversationEnded(conversation, start);
        }

        public addParticipantsResponse addParticipants(addParticipantsRequest request)
        {
            Core.Get(request.clientId);
            lock (sync)
            {
                Find(request.conversationId);
            }
            phone.ConversationStarted(request.conversationId, Add(request.conversationId, request.participants));
            return new addParticipantsResponse();
        }

        public removeParticipantsResponse removeParticipants(removeParticipantsRequest request)
        {
            Core.Get(request.clientId);
            string conversationId = request.conversationId;
            string[] removed;
            lock (sync)
            {
                Listener.Conversation conversation = Find(conversationId);
                string[] ids = request.participantIds ?? new string[0];
                removed = conversation.remoteParticipants.Where(p => ids.Contains(p.participantId)).Select(p => p.participantId).ToArray();
                conversation.remoteParticipants = conversation.remoteParticipants.Where(p => !ids.Contains(p.participantId)).ToArray();
            }
            foreach (string participantId in removed)
            {
                Send((client, sequenceNumber, id) => client.onParticipantRemoved(sequenceNumber, id, conversationId, participantId));
            }
            return new removeParticipantsResponse();
        }

        public void updateConversationConfig(string clientId, string conversationId, ConversationConfigType conversationConfig)
        {
            Core.Get(clientId);
            Listener.ConversationConfigType config = Copy.To<Listener.ConversationConfigType>(conversationConfig);
            lock (sync)
            {
                Find(conversationId).config = config;
            }
            Send((client, sequenceNumber, id) => client.onConversationConfigUpdated(sequenceNumber, id, conversationId, config));
        }

        public acceptIncomingConversationResponse acceptIncomingConversation(acceptIncomingConversationRequest request)
        {
            throw Reply.NotServed("acceptIncomingConversation");
        }

        public void rejectIncomingConversation(string clientId, string conversationId, string reason)
        {
            throw Reply.NotServed("rejectIncomingConversation");
        }

        public void addMediaToConversation(string clientId, string conversationId, MediaType mediaType)
        {
            throw Reply.NotServed("addMediaToConversation");
        }

        public void removeMediaFromConversation(string clientId, string conversationId, MediaType mediaType)
        {
            throw Reply.NotServed("removeMediaFromConversation");
        }

        /// <summary>
        /// The remote participants of the second conversation join the first (with their media as
        /// given), and the second ends.
        /// </summary>
        public void merge(string clientId, string firstConversationId, string secondConversationId)
        {
            Core.Get(clientId);
            Participant[] moved;
            lock (sync)
            {
                Find(firstConversationId);
                if (firstConversationId == secondConversationId)
                {
                    throw new FaultException("A conversation cannot be merged with itself.");
                }
                moved = Copy.To<Participant[]>(Find(secondConversationId).remoteParticipants);
            }
            phone.ConversationStarted(firstConversationId, Add(firstConversationId, moved));
            endConversation(clientId, secondConversationId);
        }

        public void mute(string clientId, string conversationId, MediaType mediaType)
        {
            throw Reply.NotServed("mute");
        }

        public void unmute(string clientId, string conversationId, MediaType mediaType)
        {
            throw Reply.NotServed("unmute");
        }

        /// <summary>
        /// The conversation of the client with these addresses among its remote participants
        /// (their media address or the contact of that SIP URI), or a new one with them reached by
        /// instant message.
        /// </summary>
        internal string ConversationWith(string clientId, string[] uris)
        {
            Core.Get(clientId);
            string[] contactIds = uris.Select(contacts.ContactIdOf).ToArray();
            lock (sync)
            {
                Listener.Conversation found = conversations.Values.FirstOrDefault(c => uris.Select((uri, i) => c.remoteParticipants.Any(p =>
                    (contactIds[i] != null && p.contactId == contactIds[i]) || p.mediaData.Any(m => string.Equals(m.address, uri, StringComparison.OrdinalIgnoreCase)))).All(has => has));
                if (found != null)
                {
                    return found.conversationId;
                }
            }
            Participant[] invited = uris.Select((uri, i) => new Participant { contactId = contactIds[i], mediaData = new[] { new Media { type = MediaType.INSTANT_MESSAGE, address = uri } } }).ToArray();
            return startConversation(new startConversationRequest(clientId, invited, null)).conversationId;
        }

        /// <summary>
        /// Adds the participants and sends onParticipantAdded; a media type new to the conversation
        /// is added to the local participant.
        /// </summary>
        private Listener.Participant[] Add(string conversationId, Participant[] given)
        {
            Listener.Participant[] added = Copy.To<Listener.Participant[]>(given ?? new Participant[0]);
            Listener.Media[] localAdded;
            string localId;
            lock (sync)
            {
                Listener.Conversation conversation = Find(conversationId);
                localAdded = Join(conversation, added);
                localId = conversation.localParticipant.participantId;
            }
            foreach (Listener.Media media in localAdded)
            {
                Send((client, sequenceNumber, id) => client.onParticipantMediaDataUpdated(sequenceNumber, id, conversationId, localId, media));
            }
            SendAdded(conversationId, added);
            return added;
        }

        /// <summary>
        /// Puts the participants in the conversation (an id is given to those without, their media
        /// PENDING); answers the media types the local participant gained.
        /// </summary>
        private static Listener.Media[] Join(Listener.Conversation conversation, Listener.Participant[] added)
        {
            foreach (Listener.Participant participant in added)
            {
                participant.participantId = participant.participantId ?? Guid.NewGuid().ToString("N");
                participant.mediaData = participant.mediaData ?? new Listener.Media[0];
                Array.ForEach(participant.mediaData, m => m.state = Listener.MediaState.PENDING);
            }
            conversation.remoteParticipants = conversation.remoteParticipants.Concat(added).ToArray();
            return LocalMedia(conversation, added);
        }

        /// <summary>onParticipantAdded for each; 009 takes one it already lists as an update.</summary>
        private static void SendAdded(string conversationId, Listener.Participant[] added)
        {
            foreach (Listener.Participant participant in added)
            {
                Send((client, sequenceNumber, id) => client.onParticipantAdded(sequenceNumber, id, conversationId, participant));
            }
        }

        /// <summary>Gives the local participant, ACTIVE, each media type of the participants it lacks.</summary>
        private static Listener.Media[] LocalMedia(Listener.Conversation conversation, Listener.Participant[] participants)
        {
            Listener.Participant local = conversation.localParticipant;
            Listener.Media[] added = participants.SelectMany(p => p.mediaData ?? new Listener.Media[0]).Select(m => m.type).Distinct()
                .Where(type => !local.mediaData.Any(m => m.type == type))
                .Select(type => new Listener.Media { type = type, state = Listener.MediaState.ACTIVE }).ToArray();
            local.mediaData = local.mediaData.Concat(added).ToArray();
            return added;
        }

        private Listener.Conversation Find(string conversationId)
        {
            Listener.Conversation conversation;
            if (conversationId == null || !conversations.TryGetValue(conversationId, out conversation))
            {
                throw new FaultException("No conversation " + conversationId + ".");
            }
            return conversation;
        }

        private static void Send(Action<Listener.ConversationCallbackListenerClient, int, string> call)
        {
            foreach (Session session in Core.Subscribed("Conversation"))
            {
                string id = session.ClientId;
                session.Callback<Listener.ConversationCallbackListenerClient>(ListenerName, (client, sequenceNumber) => call(client, sequenceNumber, id));
            }
        }
    }
}
