namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;
    using Conversations = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;

    /// <summary>
    /// The instant message service: the messages of each conversation, the bookmarks, the chat
    /// rooms and the do-not-disturb setting, kept in memory. A message sent is added to its
    /// conversation and sent to every client subscribed to instant messages. A chat room, made for
    /// a group chat, is kept until its owner destroys it.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class InstantMessageServiceStandIn : InstantMessageService
    {
        private const string ListenerName = "InstantMessageCallbackListener";

        /// <summary>The largest message, in characters, that sendInstantMessage accepts.</summary>
        private const int MaxMessageSize = 65536;

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly object sync = new object();
        private readonly Dictionary<string, List<Listener.InstantMessage>> conversations = new Dictionary<string, List<Listener.InstantMessage>>();
        private readonly ConversationServiceStandIn conversationService;
        private readonly List<Listener.ChatRoomBookmark> bookmarks = new List<Listener.ChatRoomBookmark>();
        private readonly List<Room> rooms = new List<Room>();
        private readonly SystemServiceStandIn system;
        private bool dndNoNotifyEnabled;

        /// <summary>
        /// The conversation service finds (or starts) the conversation of an invite and keeps the
        /// group chats in the rooms; the system service knows the user's domain, the rooms' domain.
        /// </summary>
        internal InstantMessageServiceStandIn(ConversationServiceStandIn conversationService, SystemServiceStandIn system)
        {
            this.conversationService = conversationService;
            this.system = system;
        }

        /// <summary>A chat room: its uri, name, subject and persistence, as a group chat's config carries them, and its owner.</summary>
        private class Room
        {
            internal Conversations.IMConfigType Config;
            internal string Owner;
        }

        /// <summary>
        /// Called by the conversation service: makes the room of a group chat's config, owned by the
        /// client. Its name is the config's, else the client's name and the time, with a number
        /// added while a room has that name; its uri is the name at the user's domain. The
        /// config gains both; a persistent room is bookmarked as addChatRoomBookmark bookmarks one.
        /// </summary>
        internal void NewRoom(Session owner, Conversations.IMConfigType config)
        {
            string name = string.IsNullOrEmpty(config.roomName) ? owner.ClientName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") : config.roomName;
            lock (sync)
            {
                config.roomName = name;
                for (int i = 1; Find(config.roomName) != null; i++)
                {
                    config.roomName = name + i;
                }
                config.roomUri = config.roomName + "@" + system.Domain;
                rooms.Add(new Room { Owner = owner.ClientName, Config = new Conversations.IMConfigType { groupChat = true, roomUri = config.roomUri, roomName = config.roomName, subject = config.subject, persistRoom = config.persistRoom } });
            }
            if (config.persistRoom)
            {
                AddBookmark(new Listener.ChatRoomBookmark { nickname = config.roomName, uri = config.roomUri });
            }
        }

        /// <summary>Called by the conversation service: the room of a group chat takes the subject and persistence of its config.</summary>
        internal void RoomUpdated(Conversations.IMConfigType config)
        {
            lock (sync)
            {
                Room room = Find(config.roomUri);
                if (room != null)
                {
                    room.Config.subject = config.subject;
                    room.Config.persistRoom = config.persistRoom;
                }
            }
        }

        /// <summary>True for a known room that the client owns.</summary>
        internal bool Owns(Session session, string roomUri)
        {
            lock (sync)
            {
                Room room = Find(roomUri);
                return room != null && room.Owner == session.ClientName;
            }
        }

        /// <summary>The messages of the conversation so far.</summary>
        internal Listener.InstantMessage[] MessagesOf(string conversationId)
        {
            lock (sync)
            {
                List<Listener.InstantMessage> messages;
                return conversations.TryGetValue(conversationId, out messages) ? messages.ToArray() : new Listener.InstantMessage[0];
            }
        }

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("InstantMessage", delegate
            {
                Listener.InstantMessageData data = new Listener.InstantMessageData();
                data.maxMessageSize = MaxMessageSize;
                lock (sync)
                {
                    data.DNDNoNotifyEnabled = dndNoNotifyEnabled;
                    data.chatRoomBookmarks = bookmarks.ToArray();
                }
                Listener.InstantMessageCapability[] capabilities = { Listener.InstantMessageCapability.P2P_INSTANT_MESSAGING, Listener.InstantMessageCapability.AD_HOC_GROUP_CHAT, Listener.InstantMessageCapability.PERSISTENT_GROUP_CHAT, Listener.InstantMessageCapability.SEND_IS_TYPING };
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onInstantMessageSnapshot(sequenceNumber, session.ClientId, data, capabilities));
            });
            return new subscribeResponse();
        }

        public unsubscribeResponse unsubscribe(unsubscribeRequest request)
        {
            Core.Get(request.clientId).Unsubscribe("InstantMessage");
            return new unsubscribeResponse();
        }

        /// <summary>Answers with the messages of each conversation so far.</summary>
        public initializeResponse1 initialize(initializeRequest request)
        {
            Session session = Core.Get(request.initialize.clientId);
            lock (sync)
            {
                foreach (KeyValuePair<string, List<Listener.InstantMessage>> conversation in conversations)
                {
                    string conversationId = conversation.Key;
                    Listener.InstantMessage[] messages = conversation.Value.ToArray();
                    session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onInstantMessagesAdded(sequenceNumber, session.ClientId, conversationId, messages));
                }
            }
            return Reply.Empty<initializeResponse1>();
        }

        /// <summary>
        /// Adds the message of the sender to its conversation and sends it to every client
        /// subscribed to instant messages.
        /// </summary>
        private void Deliver(Session sender, string conversationId, Listener.InstantMessageContent content)
        {
            Listener.InstantMessage message = new Listener.InstantMessage();
            message.updateType = Listener.InstantMessageUpdateType.IM;
            message.datetime = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
            message.participantId = sender.ClientName;
            message.messageContent = content;
            message.success = true;
            message.isRead = true;
            message.messageSource = Listener.MessageSourceType.PC;
            message.connectionStatus = Listener.ConnectionStatus.CONNECTED;
            lock (sync)
            {
                List<Listener.InstantMessage> messages;
                if (!conversations.TryGetValue(conversationId, out messages))
                {
                    messages = new List<Listener.InstantMessage>();
                    conversations.Add(conversationId, messages);
                }
                messages.Add(message);
            }
            foreach (Session session in Core.Subscribed("InstantMessage"))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onInstantMessagesAdded(sequenceNumber, session.ClientId, conversationId, new[] { message }));
            }
        }

        public sendInstantMessageResponse1 sendInstantMessage(sendInstantMessageRequest request)
        {
            Session sender = Core.Get(request.sendInstantMessage.clientId);
            string conversationId = request.sendInstantMessage.conversationId;
            Listener.InstantMessageContent content = request.sendInstantMessage.instantMessageContent;
            if (conversationId == null || content == null)
            {
                throw new FaultException("sendInstantMessage needs a conversation and a content.");
            }
            int size = Math.Max((content.plainTextPayload ?? string.Empty).Length, (content.richTextPayload ?? string.Empty).Length);
            if (size > MaxMessageSize)
            {
                throw new FaultException("The message is longer than " + MaxMessageSize + " characters.");
            }

            Deliver(sender, conversationId, content);
            return Reply.Empty<sendInstantMessageResponse1>();
        }

        public markConversationReadResponse1 markConversationRead(markConversationReadRequest request)
        {
            Core.Get(request.markConversationRead.clientId);
            lock (sync)
            {
                List<Listener.InstantMessage> messages;
                if (conversations.TryGetValue(request.markConversationRead.conversationId ?? string.Empty, out messages))
                {
                    messages.ForEach(m => m.isRead = true);
                }
            }
            return Reply.Empty<markConversationReadResponse1>();
        }

        /// <summary>Tells the other subscribed clients that this one is typing.</summary>
        public setIsTypingIndicatorResponse1 setIsTypingIndicator(setIsTypingIndicatorRequest request)
        {
            Session sender = Core.Get(request.setIsTypingIndicator.clientId);
            string conversationId = request.setIsTypingIndicator.conversationId;
            bool isTyping = request.setIsTypingIndicator.isTyping;
            foreach (Session session in Core.Subscribed("InstantMessage").Where(s => s != sender))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onIsTypingIndicator(sequenceNumber, session.ClientId, conversationId, sender.ClientName, isTyping));
            }
            return Reply.Empty<setIsTypingIndicatorResponse1>();
        }

        public setDNDNoNotifyEnabledResponse1 setDNDNoNotifyEnabled(setDNDNoNotifyEnabledRequest request)
        {
            Core.Get(request.setDNDNoNotifyEnabled.clientId);
            bool enabled = request.setDNDNoNotifyEnabled.enabled;
            lock (sync)
            {
                dndNoNotifyEnabled = enabled;
            }
            foreach (Session session in Core.Subscribed("InstantMessage"))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDNDNoNotifyEnabledUpdated(sequenceNumber, session.ClientId, enabled));
            }
            return Reply.Empty<setDNDNoNotifyEnabledResponse1>();
        }

        public addChatRoomBookmarkResponse addChatRoomBookmark(addChatRoomBookmarkRequest request)
        {
            Core.Get(request.clientId);
            AddBookmark(request.chatRoomBookmark);
            return new addChatRoomBookmarkResponse();
        }

        public removeChatRoomBookmarkResponse removeChatRoomBookmark(removeChatRoomBookmarkRequest request)
        {
            Core.Get(request.clientId);
            if (request.chatRoomBookmark == null || RemoveBookmarks(request.chatRoomBookmark.uri) == 0)
            {
                throw new FaultException("No such chat room bookmark.");
            }
            return new removeChatRoomBookmarkResponse();
        }

        /// <summary>
        /// The group chat gets its room (see NewRoom): the conversation service sends its config,
        /// capabilities and own IM media.
        /// </summary>
        public createChatRoomResponse1 createChatRoom(createChatRoomRequest request)
        {
            Session session = Core.Get(request.createChatRoom.clientId);
            conversationService.CreateRoom(request.createChatRoom.conversationId, config => NewRoom(session, config));
            return Reply.Empty<createChatRoomResponse1>();
        }

        /// <summary>A group chat of the client in a known room starts (it has no password here).</summary>
        public joinChatRoomResponse1 joinChatRoom(joinChatRoomRequest request)
        {
            Core.Get(request.joinChatRoom.clientId);
            Conversations.IMConfigType room;
            lock (sync)
            {
                room = Copy.Clone(Known(request.joinChatRoom.roomUri).Config);
            }
            conversationService.JoinRoom(request.joinChatRoom.clientId, room);
            return Reply.Empty<joinChatRoomResponse1>();
        }

        public setIncomingPayloadPlaintextOnlyResponse1 setIncomingPayloadPlaintextOnly(setIncomingPayloadPlaintextOnlyRequest request)
        {
            throw Reply.NotServed("setIncomingPayloadPlaintextOnly");
        }

        /// <summary>The names or uris given that are those of a room, ignoring case.</summary>
        public doesChatRoomExistResponse doesChatRoomExist(doesChatRoomExistRequest request)
        {
            Core.Get(request.doesChatRoomExist.clientId);
            lock (sync)
            {
                return new doesChatRoomExistResponse((request.doesChatRoomExist.roomUris ?? new string[0]).Where(s => Find(s) != null).ToArray());
            }
        }

        /// <summary>
        /// Its owner destroys the room: each conversation in it ends (GROUP_CHAT_DESTROYED) and its
        /// bookmarks go.
        /// </summary>
        public destroyChatRoomResponse1 destroyChatRoom(destroyChatRoomRequest request)
        {
            Session session = Core.Get(request.destroyChatRoom.clientId);
            string roomUri;
            lock (sync)
            {
                Room room = Known(request.destroyChatRoom.roomUri);
                roomUri = room.Config.roomUri;
                if (room.Owner != session.ClientName)
                {
                    throw new FaultException("Only its owner destroys the chat room " + roomUri + ".");
                }
                rooms.Remove(room);
            }
            conversationService.EndRoom(roomUri);
            RemoveBookmarks(roomUri);
            return Reply.Empty<destroyChatRoomResponse1>();
        }

        /// <summary>
        /// Delivers the invite as an instant message of the sender in the conversation with the
        /// invited participants (started when there is none).
        /// </summary>
        public sendWebConferenceInvitesResponse1 sendWebConferenceInvites(sendWebConferenceInvitesRequest request)
        {
            sendWebConferenceInvites given = request.sendWebConferenceInvites;
            Session sender = Core.Get(given.clientId);
            if (given.inviteMessage == null || given.participantUris == null || given.participantUris.Length == 0)
            {
                throw new FaultException("sendWebConferenceInvites needs an invite and the participants' URIs.");
            }
            Deliver(sender, conversationService.ConversationWith(given.clientId, given.participantUris), given.inviteMessage);
            return Reply.Empty<sendWebConferenceInvitesResponse1>();
        }

        public isDestroyChatRoomAllowedResponse1 isDestroyChatRoomAllowed(isDestroyChatRoomAllowedRequest request)
        {
            isDestroyChatRoomAllowedResponse1 reply = Reply.Empty<isDestroyChatRoomAllowedResponse1>();
            reply.isDestroyChatRoomAllowedResponse.allowed = Owns(Core.Get(request.isDestroyChatRoomAllowed.clientId), request.isDestroyChatRoomAllowed.roomUri);
            return reply;
        }

        public rejectChatRoomInviteResponse1 rejectChatRoomInvite(rejectChatRoomInviteRequest request)
        {
            throw Reply.NotServed("rejectChatRoomInvite");
        }

        /// <summary>The room of that uri or name, ignoring case; null when there is none.</summary>
        private Room Find(string uriOrName)
        {
            return rooms.FirstOrDefault(r => string.Equals(r.Config.roomUri, uriOrName, StringComparison.OrdinalIgnoreCase) || string.Equals(r.Config.roomName, uriOrName, StringComparison.OrdinalIgnoreCase));
        }

        private Room Known(string roomUri)
        {
            Room room = Find(roomUri);
            if (room == null)
            {
                throw new FaultException("No chat room " + roomUri + ".");
            }
            return room;
        }

        private void AddBookmark(Listener.ChatRoomBookmark bookmark)
        {
            lock (sync)
            {
                bookmarks.Add(bookmark);
            }
            foreach (Session session in Core.Subscribed("InstantMessage"))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onChatRoomBookmarksAdded(sequenceNumber, session.ClientId, new[] { bookmark }));
            }
        }

        /// <summary>Drops the bookmarks of the room and sends each; answers how many there were.</summary>
        private int RemoveBookmarks(string roomUri)
        {
            Listener.ChatRoomBookmark[] removed;
            lock (sync)
            {
                removed = bookmarks.Where(b => b.uri == roomUri).ToArray();
                bookmarks.RemoveAll(removed.Contains);
            }
            foreach (Listener.ChatRoomBookmark bookmark in removed)
            {
                foreach (Session session in Core.Subscribed("InstantMessage"))
                {
                    session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onChatRoomBookmarkRemoved(sequenceNumber, session.ClientId, bookmark));
                }
            }
            return removed.Length;
        }
    }
}
