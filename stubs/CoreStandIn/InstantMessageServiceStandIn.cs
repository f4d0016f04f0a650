namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;

    /// <summary>
    /// The instant message service: the messages of each conversation, the bookmarks and the
    /// do-not-disturb setting, kept in memory. A message sent is added to its conversation and
    /// sent to every client subscribed to instant messages.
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
        private bool dndNoNotifyEnabled;

        /// <summary>The conversation service finds (or starts) the conversation of an invite.</summary>
        internal InstantMessageServiceStandIn(ConversationServiceStandIn conversationService)
        {
            this.conversationService = conversationService;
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
                Listener.InstantMessageCapability[] capabilities = { Listener.InstantMessageCapability.P2P_INSTANT_MESSAGING, Listener.InstantMessageCapability.SEND_IS_TYPING };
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
            Listener.ChatRoomBookmark bookmark = request.chatRoomBookmark;
            lock (sync)
            {
                bookmarks.Add(bookmark);
            }
            foreach (Session session in Core.Subscribed("InstantMessage"))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onChatRoomBookmarksAdded(sequenceNumber, session.ClientId, new[] { bookmark }));
            }
            return new addChatRoomBookmarkResponse();
        }

        public removeChatRoomBookmarkResponse removeChatRoomBookmark(removeChatRoomBookmarkRequest request)
        {
            Core.Get(request.clientId);
            Listener.ChatRoomBookmark bookmark = request.chatRoomBookmark;
            lock (sync)
            {
                if (bookmark == null || bookmarks.RemoveAll(b => b.uri == bookmark.uri) == 0)
                {
                    throw new FaultException("No such chat room bookmark.");
                }
            }
            foreach (Session session in Core.Subscribed("InstantMessage"))
            {
                session.Callback<Listener.InstantMessageCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onChatRoomBookmarkRemoved(sequenceNumber, session.ClientId, bookmark));
            }
            return new removeChatRoomBookmarkResponse();
        }

        public createChatRoomResponse1 createChatRoom(createChatRoomRequest request)
        {
            throw Reply.NotServed("createChatRoom");
        }

        public joinChatRoomResponse1 joinChatRoom(joinChatRoomRequest request)
        {
            throw Reply.NotServed("joinChatRoom");
        }

        public setIncomingPayloadPlaintextOnlyResponse1 setIncomingPayloadPlaintextOnly(setIncomingPayloadPlaintextOnlyRequest request)
        {
            throw Reply.NotServed("setIncomingPayloadPlaintextOnly");
        }

        public doesChatRoomExistResponse doesChatRoomExist(doesChatRoomExistRequest request)
        {
            throw Reply.NotServed("doesChatRoomExist");
        }

        public destroyChatRoomResponse1 destroyChatRoom(destroyChatRoomRequest request)
        {
            throw Reply.NotServed("destroyChatRoom");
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
            throw Reply.NotServed("isDestroyChatRoomAllowed");
        }

        public rejectChatRoomInviteResponse1 rejectChatRoomInvite(rejectChatRoomInviteRequest request)
        {
            throw Reply.NotServed("rejectChatRoomInvite");
        }
    }
}
