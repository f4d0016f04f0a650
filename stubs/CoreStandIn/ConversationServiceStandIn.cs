namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
    using Capability = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCapability;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

    /// <summary>
    /// The conversation service: the conversations started through it and their participants,
    /// kept in memory. The local participant is the client, under its client name, with each media
    /// type asked of the remote participants ACTIVE; the remote media stay PENDING, as the
    /// stand-in reaches no one to answer. A call can take video (the local stream, the remote
    /// video PENDING) and mute it; a group chat's own IM media is ACTIVE once the instant message
    /// service has made its room.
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

        /// <summary>The instant message service makes the rooms of the group chats.</summary>
        internal InstantMessageServiceStandIn InstantMessageStandIn;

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
                    Listener.ConversationServiceCapability[] capabilities = { Listener.ConversationServiceCapability.START_AUDIO_CONVERSATION, Listener.ConversationServiceCapability.START_VIDEO_CONVERSATION };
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
            return new startConversationResponse(Start(request.clientId, request.participants, Copy.To<Listener.ConversationConfigType>(request.conversationConfig), null));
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

        /// <summary>Called by the instant message service: a group chat of the client in the room of that config.</summary>
        internal void JoinRoom(string clientId, Listener.IMConfigType room)
        {
            Start(clientId, new Participant[0], new Listener.ConversationConfigType { imConfig = room }, null);
        }

        private string Start(string clientId, Participant[] participants, Listener.ConversationConfigType config, Listener.Association association)
        {
            Session session = Core.Get(clientId);
            Listener.Conversation conversation = new Listener.Conversation();
            conversation.conversationId = Guid.NewGuid().ToString("N");
            conversation.localParticipant = new Listener.Participant();
            conversation.localParticipant.participantId = session.ClientName;
            conversation.localParticipant.mediaData = new Listener.Media[0];
            conversation.initiatorParticipantId = session.ClientName;
            conversation.config = config;
            conversation.association = association;
            conversation.remoteParticipants = new Listener.Participant[0];
            Listener.Participant[] added = Copy.To<Listener.Participant[]>(participants ?? new Participant[0]);
            Join(conversation, added);
            Listener.Participant local = conversation.localParticipant;
            List<Capability> capabilities = new List<Capability> { Capability.END_CONVERSATION, Capability.ADD_PARTICIPANTS, Capability.REMOVE_PARTICIPANTS, Capability.MERGE_CONVERSATION };
            Listener.IMConfigType room = config?.imConfig;
            if (room != null && room.groupChat)
            {
                // Its room is made now when asked to be made as it starts, else by createChatRoom:
                // until then the own IM media is PENDING and CREATE_CHAT_ROOM is offered.
                if (room.autoCreateRoom && room.roomUri == null)
                {
                    InstantMessageStandIn.NewRoom(session, room);
                }
                Listener.Media im = new Listener.Media { type = Listener.MediaType.INSTANT_MESSAGE, state = room.roomUri == null ? Listener.MediaState.PENDING : Listener.MediaState.ACTIVE };
                local.mediaData = local.mediaData.Where(m => m.type != im.type).Concat(new[] { im }).ToArray();
                capabilities.AddRange(new[] { Capability.UPDATE_CONFIG_IM_ALL, Capability.UPDATE_CONFIG_IM_ROOM_SUBJECT });
                if (room.roomUri == null)
                {
                    capabilities.Add(Capability.CREATE_CHAT_ROOM);
                }
                else if (InstantMessageStandIn.Owns(session, room.roomUri))
                {
                    capabilities.Add(Capability.DESTROY_CHAT_ROOM);
                }
            }
            if (local.mediaData.Any(m => m.type == Listener.MediaType.VOICE))
            {
                capabilities.AddRange(new[] { local.mediaData.Any(m => m.type == Listener.MediaType.VIDEO) ? Capability.REMOVE_VIDEO_MEDIA : Capability.ADD_VIDEO_MEDIA, Capability.MUTE_VIDEO });
            }
            conversation.capabilities = capabilities.ToArray();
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
            End(conversationId, Listener.ConversationEndedReason.NORMAL);
        }

        /// <summary>Called by the instant message service: each conversation in the room ends, as the room is destroyed.</summary>
        internal void EndRoom(string roomUri)
        {
            string[] inRoom;
            lock (sync)
            {
                inRoom = conversations.Values.Where(c => c.config?.imConfig?.roomUri == roomUri).Select(c => c.conversationId).ToArray();
            }
            Array.ForEach(inRoom, id => End(id, Listener.ConversationEndedReason.GROUP_CHAT_DESTROYED));
        }

        /// <summary>When the conversation started.</summary>
        internal DateTime StartOf(string conversationId)
        {
            lock (sync)
            {
                Find(conversationId);
                return started[conversationId];
            }
        }

        private void End(string conversationId, Listener.ConversationEndedReason reason)
        {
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
            Send((client, sequenceNumber, id) => client.onConversationEnded(sequenceNumber, id, conversationId, reason, null));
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
                Listener.Conversation conversation = Find(conversationId);
                // The client sends no room uri (the core gives it): a group chat keeps its room's,
                // and its room takes the subject and persistence set.
                if (config?.imConfig != null)
                {
                    config.imConfig.roomUri = conversation.config?.imConfig?.roomUri;
                    InstantMessageStandIn.RoomUpdated(config.imConfig);
                }
                conversation.config = config;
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

        /// <summary>
        /// Video joins the call: the local participant's ACTIVE, the remote participants' PENDING;
        /// ADD_VIDEO_MEDIA gives way to REMOVE_VIDEO_MEDIA.
        /// </summary>
        public void addMediaToConversation(string clientId, string conversationId, MediaType mediaType)
        {
            SetVideo(clientId, conversationId, mediaType, Listener.MediaState.ACTIVE, Listener.MediaState.PENDING, Capability.ADD_VIDEO_MEDIA, Capability.REMOVE_VIDEO_MEDIA);
        }

        /// <summary>Video leaves the call: every participant's INACTIVE; REMOVE_VIDEO_MEDIA gives way to ADD_VIDEO_MEDIA.</summary>
        public void removeMediaFromConversation(string clientId, string conversationId, MediaType mediaType)
        {
            SetVideo(clientId, conversationId, mediaType, Listener.MediaState.INACTIVE, Listener.MediaState.INACTIVE, Capability.REMOVE_VIDEO_MEDIA, Capability.ADD_VIDEO_MEDIA);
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

        /// <summary>The video of the call is muted: MUTE_VIDEO gives way to UNMUTE_VIDEO.</summary>
        public void mute(string clientId, string conversationId, MediaType mediaType)
        {
            VideoOnly(clientId, mediaType);
            Swap(conversationId, Capability.MUTE_VIDEO, Capability.UNMUTE_VIDEO);
        }

        public void unmute(string clientId, string conversationId, MediaType mediaType)
        {
            VideoOnly(clientId, mediaType);
            Swap(conversationId, Capability.UNMUTE_VIDEO, Capability.MUTE_VIDEO);
        }

        /// <summary>
        /// Called by the instant message service: the group chat gets the room that create makes
        /// of its config (which gains the room's uri and name), CREATE_CHAT_ROOM gives way to
        /// DESTROY_CHAT_ROOM and its own IM media becomes ACTIVE.
        /// </summary>
        internal void CreateRoom(string conversationId, Action<Listener.IMConfigType> create)
        {
            Swap(conversationId, Capability.CREATE_CHAT_ROOM, Capability.DESTROY_CHAT_ROOM);
            Listener.ConversationConfigType config;
            string localId;
            Listener.Media im;
            lock (sync)
            {
                Listener.Conversation conversation = Find(conversationId);
                create(conversation.config.imConfig);
                config = conversation.config;
                localId = conversation.localParticipant.participantId;
                im = conversation.localParticipant.mediaData.Single(m => m.type == Listener.MediaType.INSTANT_MESSAGE);
                im.state = Listener.MediaState.ACTIVE;
                im = Copy.Clone(im);
            }
            Send((client, sequenceNumber, id) => client.onParticipantMediaDataUpdated(sequenceNumber, id, conversationId, localId, im));
            Send((client, sequenceNumber, id) => client.onConversationConfigUpdated(sequenceNumber, id, conversationId, config));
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
                Array.ForEach(participant.mediaData, m =>
                {
                    m.state = Listener.MediaState.PENDING;
                    m.videoMediaInfo = StreamOf(m.type, false);
                });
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
                .Select(type => new Listener.Media { type = type, state = Listener.MediaState.ACTIVE, videoMediaInfo = StreamOf(type, true) }).ToArray();
            local.mediaData = local.mediaData.Concat(added).ToArray();
            return added;
        }

        /// <summary>
        /// The stream of video media: the local participant's is the stand-in's local stream 0; a
        /// remote participant's has none (-1), as no one sends one here.
        /// </summary>
        private static Listener.VideoMediaInfo StreamOf(Listener.MediaType type, bool local)
        {
            return type == Listener.MediaType.VIDEO ? new Listener.VideoMediaInfo { streamId = local ? 0 : -1 } : null;
        }

        /// <summary>
        /// Swaps the capabilities, then sets the video of each participant of the call (video media
        /// added where it has none) to its state and sends it.
        /// </summary>
        private void SetVideo(string clientId, string conversationId, MediaType mediaType, Listener.MediaState localState, Listener.MediaState remoteState, Capability from, Capability to)
        {
            VideoOnly(clientId, mediaType);
            Swap(conversationId, from, to);
            List<KeyValuePair<string, Listener.Media>> updated = new List<KeyValuePair<string, Listener.Media>>();
            lock (sync)
            {
                Listener.Conversation conversation = Find(conversationId);
                foreach (Listener.Participant participant in new[] { conversation.localParticipant }.Concat(conversation.remoteParticipants))
                {
                    bool local = participant == conversation.localParticipant;
                    Listener.Media video = participant.mediaData.FirstOrDefault(m => m.type == Listener.MediaType.VIDEO);
                    if (video == null)
                    {
                        video = new Listener.Media { type = Listener.MediaType.VIDEO, videoMediaInfo = StreamOf(Listener.MediaType.VIDEO, local) };
                        participant.mediaData = participant.mediaData.Concat(new[] { video }).ToArray();
                    }
                    video.state = local ? localState : remoteState;
                    updated.Add(new KeyValuePair<string, Listener.Media>(participant.participantId, Copy.Clone(video)));
                }
            }
            foreach (KeyValuePair<string, Listener.Media> media in updated)
            {
                Send((client, sequenceNumber, id) => client.onParticipantMediaDataUpdated(sequenceNumber, id, conversationId, media.Key, media.Value));
            }
        }

        /// <summary>Only video is added, removed, muted or unmuted: no call server carries other media here.</summary>
        private static void VideoOnly(string clientId, MediaType mediaType)
        {
            Core.Get(clientId);
            if (mediaType != MediaType.VIDEO)
            {
                throw new FaultException("Only video is added, removed, muted or unmuted by the core stand-in.");
            }
        }

        /// <summary>Puts one capability of the conversation in place of another it offers, and sends its capabilities.</summary>
        private void Swap(string conversationId, Capability from, Capability to)
        {
            Capability[] capabilities;
            lock (sync)
            {
                Listener.Conversation conversation = Find(conversationId);
                if (!conversation.capabilities.Contains(from))
                {
                    throw new FaultException("Conversation " + conversationId + " does not offer " + from + ".");
                }
                conversation.capabilities = conversation.capabilities.Select(c => c == from ? to : c).ToArray();
                capabilities = conversation.capabilities;
            }
            Send((client, sequenceNumber, id) => client.onConversationCapabilitiesUpdated(sequenceNumber, id, conversationId, capabilities));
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
