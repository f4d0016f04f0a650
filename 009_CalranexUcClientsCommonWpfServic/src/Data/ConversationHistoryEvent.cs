/*
 * Wraps one conversation history event as a WPF dependency object, so room, group chat, priority
 * and media details can be bound as read-only properties. Each Update overload takes one of the
 * two adaptor event shapes and runs the same steps: the base update, the read flag, the instant
 * message details, merging participant media types, and finally the invite flag. Room and
 * transcript actions pass adaptor calls to RunWithoutAccess, and any AdaptorException comes back
 * through RunWithAccess into the client's error list. Getting a transcript takes two calls:
 * RefreshInstantMessageTranscript clears and requests it, and ProcessTranscriptMessage adds each
 * message as it arrives.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Windows;
    using Calranex.Uc.Clients.Common.ServiceAdaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using log4net;

    /// <summary>
    /// Adds conversation-specific state to CommunicationEvent; both constructors route through the
    /// same Update logic used for later changes.
    /// </summary>
    public class ConversationHistoryEvent : CommunicationEvent
    {
        /// <summary>
        /// Shared logger for the class; in this file it is written only when a transcript message
        /// has no participant and is not a subject or privacy update.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each property is registered read-only: the private key is needed to write the value, and
        /// the public DependencyProperty is what bindings use. Booleans default to false until
        /// Update sets them.
        /// </summary>
        private static readonly DependencyPropertyKey IsGroupChatPropertyKey = DependencyProperty.RegisterReadOnly("IsGroupChat", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsGroupChatProperty = IsGroupChatPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsGroupChatInvitePropertyKey = DependencyProperty.RegisterReadOnly("IsGroupChatInvite", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsGroupChatInviteProperty = IsGroupChatInvitePropertyKey.DependencyProperty;

        /// <summary>
        /// Null until an update carries instant message details; DestroyChatRoom and
        /// RejectChatRoomInvite throw while it is null or empty.
        /// </summary>
        private static readonly DependencyPropertyKey RoomUriPropertyKey = DependencyProperty.RegisterReadOnly("RoomUri", typeof(string), typeof(ConversationHistoryEvent), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RoomUriProperty = RoomUriPropertyKey.DependencyProperty;

        /// <summary>
        /// RoomAvailable is not filled by Update; it keeps its default of false until its internal
        /// setter is called.
        /// </summary>
        private static readonly DependencyPropertyKey RoomAvailablePropertyKey = DependencyProperty.RegisterReadOnly("RoomAvailable", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty RoomAvailableProperty = RoomAvailablePropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to Normal, which is also the value kept when no update carries instant message
        /// details.
        /// </summary>
        private static readonly DependencyPropertyKey InstantMessagePriorityPropertyKey = DependencyProperty.RegisterReadOnly("InstantMessagePriority", typeof(InstantMessagePriority), typeof(ConversationHistoryEvent), new UIPropertyMetadata(InstantMessagePriority.Normal));
        public static readonly DependencyProperty InstantMessagePriorityProperty = InstantMessagePriorityPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey RoomNamePropertyKey = DependencyProperty.RegisterReadOnly("RoomName", typeof(string), typeof(ConversationHistoryEvent), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RoomNameProperty = RoomNamePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey PersistentRoomPropertyKey = DependencyProperty.RegisterReadOnly("PersistentRoom", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty PersistentRoomProperty = PersistentRoomPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey NonBELVIFENRoomConfigPropertyKey = DependencyProperty.RegisterReadOnly("NonBELVIFENRoomConfig", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty NonBELVIFENRoomConfigProperty = NonBELVIFENRoomConfigPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ExternalRoomDomainPropertyKey = DependencyProperty.RegisterReadOnly("ExternalRoomDomain", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ExternalRoomDomainProperty = ExternalRoomDomainPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey RoomDestroyablePropertyKey = DependencyProperty.RegisterReadOnly("RoomDestroyable", typeof(bool), typeof(ConversationHistoryEvent), new UIPropertyMetadata(false));
        public static readonly DependencyProperty RoomDestroyableProperty = RoomDestroyablePropertyKey.DependencyProperty;

        /// <summary>
        /// Set when a transcript request is sent and cleared when any transcript message arrives or
        /// the request fails, so repeated refresh calls in between send nothing and leave the
        /// collection alone.
        /// </summary>
        private bool transcriptRefreshRequested = false;

        /// <summary>
        /// Nothing in this class reassigns this, so every message is added with Ascending.
        /// </summary>
        private System.ComponentModel.ListSortDirection conversationMessageDirection = System.ComponentModel.ListSortDirection.Ascending;

        /// <summary>
        /// Grows only: types are added when first seen and are never removed, even if a later
        /// update no longer lists them.
        /// </summary>
        private ObservableCollection<MediaType> mediaTypes = new ObservableCollection<MediaType>();

        private ReadOnlyObservableCollection<MediaType> readOnlyMediaTypes;

        /// <summary>
        /// Emptied by RefreshInstantMessageTranscript and filled one message at a time by
        /// ProcessTranscriptMessage.
        /// </summary>
        internal SortableObservableCollection<ConversationMessage> conversationMessages = new SortableObservableCollection<ConversationMessage>();

        private ReadOnlyObservableCollection<ConversationMessage> readOnlyConversationMessages;

        /// <summary>
        /// Constructs ConversationHistoryEvent from a communication history event.
        /// </summary>
        /// <param name="adaptorEvent">The event.</param>
        /// <param name="client">The services client object.</param>
        internal ConversationHistoryEvent(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event adaptorEvent, ServicesClient client)
            : base(adaptorEvent, client)
        {
            // Runs after the base constructor, so the derived fields come from the same code path
            // as later updates.
            Update(adaptorEvent);
        }

        internal ConversationHistoryEvent(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event adaptorEvent, ServicesClient client)
            : base(adaptorEvent, client)
        {
            Update(adaptorEvent);
        }

        public bool IsGroupChat
        {
            get { return (bool)GetValue(IsGroupChatProperty); }
            // Only Update writes this; the setter needs the private key.
            private set { SetValue(IsGroupChatPropertyKey, value); }
        }

        public bool IsGroupChatInvite
        {
            get { return (bool)GetValue(IsGroupChatInviteProperty); }
            private set { SetValue(IsGroupChatInvitePropertyKey, value); }
        }

        public string RoomUri
        {
            get { return (string)GetValue(RoomUriProperty); }
            private set { SetValue(RoomUriPropertyKey, value); }
        }

        public bool RoomAvailable
        {
            get { return (bool)GetValue(RoomAvailableProperty); }
            // Internal setter, so code elsewhere in the assembly can record availability; Update
            // itself never touches it.
            internal set { SetValue(RoomAvailablePropertyKey, value); }
        }

        public ReadOnlyObservableCollection<MediaType> MediaTypes
        {
            // The wrapper is built on first read and then reused, and it is a live view over
            // mediaTypes, so types added later show up to existing bindings.
            get
            {
                if (readOnlyMediaTypes == null)
                {
                    readOnlyMediaTypes = new ReadOnlyObservableCollection<MediaType>(mediaTypes);
                }

                return readOnlyMediaTypes;
            }
        }

        public ReadOnlyObservableCollection<ConversationMessage> ConversationMessages
        {
            // Same lazy, reused wrapper pattern; because it wraps the live collection, the Clear
            // and add calls made during a transcript refresh reach bound views directly.
            get
            {
                if (readOnlyConversationMessages == null)
                {
                    readOnlyConversationMessages = new ReadOnlyObservableCollection<ConversationMessage>(this.conversationMessages);
                }

                return readOnlyConversationMessages;
            }
        }

        public InstantMessagePriority InstantMessagePriority
        {
            get { return (InstantMessagePriority)GetValue(InstantMessagePriorityProperty); }
            private set { SetValue(InstantMessagePriorityPropertyKey, value); }
        }

        public string RoomName
        {
            get { return (string)GetValue(RoomNameProperty); }
            private set { SetValue(RoomNamePropertyKey, value); }
        }

        public bool PersistentRoom
        {
            get { return (bool)GetValue(PersistentRoomProperty); }
            private set { SetValue(PersistentRoomPropertyKey, value); }
        }

        public bool NonBELVIFENRoomConfig
        {
            get { return (bool)GetValue(NonBELVIFENRoomConfigProperty); }
            private set { SetValue(NonBELVIFENRoomConfigPropertyKey, value); }
        }

        public bool ExternalRoomDomain
        {
            get { return (bool)GetValue(ExternalRoomDomainProperty); }
            private set { SetValue(ExternalRoomDomainPropertyKey, value); }
        }

        public bool RoomDestroyable
        {
            get { return (bool)GetValue(RoomDestroyableProperty); }
            // Like RoomAvailable, this is never set by Update and stays false until its internal
            // setter is called.
            internal set { SetValue(RoomDestroyablePropertyKey, value); }
        }

        /// <summary>
        /// Raised only through FireConversationMessagesUpdated.
        /// </summary>
        public event EventHandler<EventArgs> ConversationMessagesUpdated;

        /// <summary>
        /// Handles the callback listener event shape; the other overload repeats these steps for
        /// the service client shape.
        /// </summary>
        internal override void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event adaptorEvent)
        {
            base.Update(adaptorEvent);

            // Only a CONVERSATION event with MISSED activity can stay unread; every other type or
            // activity marks the event read, and a later update never sets it back to unread.
            if (adaptorEvent.eventType != Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.EventType.CONVERSATION ||
                adaptorEvent.eventActivity != Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.EventActivity.MISSED)
            {
                Read = true;
            }

            // When the details are null, every room field keeps its earlier value (or its default
            // on the first update), while media types and the invite flag are still recalculated.
            if (adaptorEvent.instantMessageDetails != null)
            {
                this.RoomUri = adaptorEvent.instantMessageDetails.roomUri;
                this.IsGroupChat = adaptorEvent.instantMessageDetails.groupChat;
                // An unexpected priority throws here, after RoomUri and IsGroupChat are already
                // assigned; the remaining fields, media types and invite flag are then left
                // untouched for this update.
                this.InstantMessagePriority = ConversationHistoryEvent.Convert(adaptorEvent.instantMessageDetails.priority);
                // The base Priority is derived from the value just stored. For example, adaptor
                // HIGH becomes InstantMessagePriority.High, which becomes
                // CommunicationEventPriority.High.
                this.Priority = ConversationHistoryEvent.Convert(this.InstantMessagePriority);
                this.RoomName = adaptorEvent.instantMessageDetails.roomName;
                this.PersistentRoom = adaptorEvent.instantMessageDetails.persistentRoom;
                this.NonBELVIFENRoomConfig = adaptorEvent.instantMessageDetails.nonBELVIFENRoomConfig;
                this.ExternalRoomDomain = adaptorEvent.instantMessageDetails.externalRoomDomain;
            }

            // Remote participants are merged first, then the local one, which sets the order in
            // which new types appear in MediaTypes.
            UpdateMediaTypes(this.remoteParticipants);
            UpdateMediaTypes(this.LocalParticipant);

            // WARNING: Making this call now as the IsIMInvite method uses the updated localParticipant info.
            // If any new media types are added in the future, DO NOT MOVE the call otherwise IsIMInvite may stop working.
            this.IsGroupChatInvite = this.IsIMInvite();
        }

        /// <summary>
        /// Handles the service client event shape with the same steps, order and exception
        /// behaviour as the callback listener overload.
        /// </summary>
        internal override void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event adaptorEvent)
        {
            base.Update(adaptorEvent);

            if (adaptorEvent.eventType != Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType.CONVERSATION ||
                adaptorEvent.eventActivity != Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventActivity.MISSED)
            {
                Read = true;
            }

            if (adaptorEvent.instantMessageDetails != null)
            {
                this.RoomUri = adaptorEvent.instantMessageDetails.roomUri;
                this.IsGroupChat = adaptorEvent.instantMessageDetails.groupChat;
                this.InstantMessagePriority = ConversationHistoryEvent.Convert(adaptorEvent.instantMessageDetails.priority);
                this.Priority = ConversationHistoryEvent.Convert(this.InstantMessagePriority);
                this.RoomName = adaptorEvent.instantMessageDetails.roomName;
                this.PersistentRoom = adaptorEvent.instantMessageDetails.persistentRoom;
                this.NonBELVIFENRoomConfig = adaptorEvent.instantMessageDetails.nonBELVIFENRoomConfig;
                this.ExternalRoomDomain = adaptorEvent.instantMessageDetails.externalRoomDomain;
            }

            UpdateMediaTypes(this.remoteParticipants);
            UpdateMediaTypes(this.LocalParticipant);

            // WARNING: Making this call now as the IsIMInvite method uses the updated localParticipant info.
            // If any new media types are added in the future, DO NOT MOVE the call otherwise IsIMInvite may stop working.
            this.IsGroupChatInvite = this.IsIMInvite();
        }

        /// <summary>
        /// Converts a callback-side priority. HIGH maps to High, LOW to Low and NORMAL to
        /// Normal; any other value throws.
        /// </summary>
        internal static InstantMessagePriority Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.MessagePriorityData adaptorMessagePriority)
        {
            switch (adaptorMessagePriority)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.MessagePriorityData.HIGH:
                    return InstantMessagePriority.High;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.MessagePriorityData.LOW:
                    return InstantMessagePriority.Low;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.MessagePriorityData.NORMAL:
                    return InstantMessagePriority.Normal;

                default:
                    // This exception is not caught inside Update, so it reaches whoever called
                    // Update or the constructor.
                    throw new ArgumentException("Unexpected message priority");
            }
        }

        /// <summary>
        /// Same mapping as the callback listener overload, for the service client enum: HIGH to
        /// High, LOW to Low, NORMAL to Normal, and anything else throws.
        /// </summary>
        internal static InstantMessagePriority Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.MessagePriorityData adaptorMessagePriority)
        {
            switch (adaptorMessagePriority)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.MessagePriorityData.HIGH:
                    return InstantMessagePriority.High;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.MessagePriorityData.LOW:
                    return InstantMessagePriority.Low;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.MessagePriorityData.NORMAL:
                    return InstantMessagePriority.Normal;

                default:
                    throw new ArgumentException("Unexpected message priority");
            }
        }

        /// <summary>
        /// One-to-one mapping from the instant message priority to the general event priority; it
        /// only throws for a value outside the three named members.
        /// </summary>
        internal static CommunicationEventPriority Convert(InstantMessagePriority messagePriority)
        {
            switch (messagePriority)
            {
                case InstantMessagePriority.High:
                    return CommunicationEventPriority.High;

                case InstantMessagePriority.Low:
                    return CommunicationEventPriority.Low;

                case InstantMessagePriority.Normal:
                    return CommunicationEventPriority.Normal;

                default:
                    throw new ArgumentException("Unexpected event priority");
            }
        }

        public void JoinChatRoom()
        {
            // Passes RoomUri straight through without checking it, including when it is null.
            this.client.ConversationManager.JoinChatRoom(this.RoomUri);
        }

        public void JoinChatRoom(string passowrd)
        {
            // Same as the parameterless overload, but also forwards the given password to the
            // conversation manager.
            this.client.ConversationManager.JoinChatRoom(this.RoomUri, passowrd);
        }

        public void DestroyChatRoom()
        {
            // A null reason is forwarded to the adaptor unchanged.
            this.DestroyChatRoom(null);
        }

        public void DestroyChatRoom(string reason)
        {
            // With no room URI the exception is thrown at once on the calling thread, before any
            // work is queued.
            if (!string.IsNullOrEmpty(this.RoomUri))
            {
                // Copied into a local so the delegate given to RunWithoutAccess uses a plain
                // string instead of reading the dependency property, which WPF allows only on the
                // object's own thread.
                var roomUri = this.RoomUri;
                this.Dispatcher.RunWithoutAccess(
                    delegate
                    {
                        try
                        {
                            this.client.host.InstantMessageAdaptor.DestroyChatRoom(roomUri, reason);
                        }
                        catch (AdaptorException ae)
                        {
                            // The error is added inside RunWithAccess, so AddError runs with
                            // dispatcher access rather than in the delegate's own context.
                            this.Dispatcher.RunWithAccess(delegate { this.client.AddError(new Error(ErrorType.JoinChatRoomFailed, ae)); });
                        }
                    });
            }
            else
            {
                throw new InvalidOperationException("This event has no room uri specified");
            }
        }

        public void RejectChatRoomInvite()
        {
            // A null reason is forwarded to the adaptor unchanged.
            this.RejectChatRoomInvite(null);
        }

        /// <summary>
        /// Runs three chained steps: reject the invite, delete this history event, then purge it.
        /// Each step runs only if the previous one succeeded, and the error type recorded names the
        /// first step that failed. For example, if DeleteEvents throws, DeleteEventFailed is added,
        /// PurgeEvents never runs, and the invite stays rejected.
        /// </summary>
        public void RejectChatRoomInvite(string reason)
        {
            if (!string.IsNullOrEmpty(this.RoomUri))
            {
                var roomUri = this.RoomUri;
                // EventId is captured as well, for the same reason as roomUri, before the delegate
                // is handed off.
                var eventId = this.EventId;
                this.Dispatcher.RunWithoutAccess(
                    delegate
                    {
                        try
                        {
                            this.client.host.InstantMessageAdaptor.RejectChatRoomInvite(roomUri, reason);
                            try
                            {
                                // The single event ID is wrapped in an array because the adaptor
                                // takes a batch.
                                this.client.host.CommunicationHistoryAdaptor.DeleteEvents(new string[] { eventId });
                                try
                                {
                                    this.client.host.CommunicationHistoryAdaptor.PurgeEvents(new string[] { eventId });
                                }
                                catch (AdaptorException ae)
                                {
                                    this.Dispatcher.RunWithAccess(delegate { this.client.AddError(new Error(ErrorType.PurgeEventFailed, ae)); });
                                }
                            }
                            catch (AdaptorException ae)
                            {
                                this.Dispatcher.RunWithAccess(delegate { this.client.AddError(new Error(ErrorType.DeleteEventFailed, ae)); });
                            }
                        }
                        catch (AdaptorException ae)
                        {
                            this.Dispatcher.RunWithAccess(delegate { this.client.AddError(new Error(ErrorType.RejectChatRoomInviteFailed, ae)); });
                        }
                    });
            }
            else
            {
                throw new InvalidOperationException("This event has no room uri specified");
            }
        }

        public void BookmarkChatRoom()
        {
            // Does nothing unless the local participant has IM media and RoomUri is non-null. An
            // empty RoomUri still gets through this check.
            if (this.IsIMEvent() && this.RoomUri != null)
            {
                this.client.ConversationManager.BookmarkChatRoom(this.RoomName, this.RoomUri);
            }
        }

        public void RefreshRoomAvailability()
        {
            // The manager takes a list, so the single URI is wrapped in one; a null RoomUri is
            // still added as the only entry.
            var roomUris = new System.Collections.Generic.List<string>();
            roomUris.Add(this.RoomUri);
            this.client.CommunicationEventManager.RefreshRoomAvailability(roomUris);
        }

        public void RefreshRoomDestroyable()
        {
            // Passes the current RoomUri unchanged, whatever it holds.
            this.client.CommunicationEventManager.RefreshRoomDestroyable(this.RoomUri);
        }

        public void RefreshInstantMessageTranscript()
        {
            // Skipped while a request is outstanding and for pending group chat invites, so an
            // invite never has its transcript fetched or its message list cleared.
            if (!this.transcriptRefreshRequested && !this.IsGroupChatInvite)
            {
                this.transcriptRefreshRequested = true;
                // Cleared before the request, so the messages that arrive afterwards rebuild the
                // list from empty instead of being appended to an old copy.
                this.conversationMessages.Clear();
                var eventId = this.EventId;

                this.Dispatcher.RunWithoutAccess(
                    delegate
                    {
                        try
                        {
                            // The result is not read here. The request flag stays set until
                            // ProcessTranscriptMessage runs or this call throws.
                            this.client.host.CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId(eventId);
                        }
                        catch (AdaptorException ae)
                        {
                            this.Dispatcher.RunWithAccess(
                                delegate
                            {
                                // Clearing the flag after a failure lets a later
                                // RefreshInstantMessageTranscript call try again.
                                this.transcriptRefreshRequested = false;
                                this.client.AddError(new Error(ErrorType.GetInstantMessageTranscriptsFailed, ae));
                            });
                        }
                    });
            }
        }
                
        /// <summary>
        /// Adds one transcript entry to conversationMessages, with the type of entry chosen by
        /// updateType and by whether a participant was resolved.
        /// </summary>
        internal void ProcessTranscriptMessage(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData message, HistoricalParticipant historicalParticipant)
        {
            // Any arriving message clears the flag, so another refresh can start (and clear the
            // list again) after the first message, not only after the last one.
            this.transcriptRefreshRequested = false;
            // datetime is read as milliseconds after midnight 1970-01-01. The DateTime built here
            // has Unspecified kind, which ToLocalTime treats as UTC. For example, 86,400,000 gives
            // 1970-01-02 00:00 UTC, then shifted to local time.
            DateTime imDate = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(message.datetime).ToLocalTime();
            // With a participant, only IM, JOIN, LEAVE and REMOVED are added, and any other type
            // is ignored without logging. Without one, only SUBJECT_CHANGE and PRIVACY_CHANGE are
            // kept, and everything else is logged and dropped.
            if (historicalParticipant != null)
            {
                if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.IM)
                {
                    // The instant message is built from the raw message, so imDate plays no part
                    // in this branch.
                    InstantMessage im = new InstantMessage(message);
                    this.conversationMessages.AddInstantMessage(im, historicalParticipant, this.conversationMessageDirection);
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.JOIN)
                {
                    this.conversationMessages.AddConversationMessage(new ParticipantJoinedMessage(imDate, historicalParticipant), this.conversationMessageDirection);
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.LEAVE)
                {
                    this.conversationMessages.AddConversationMessage(new ParticipantLeftMessage(imDate, historicalParticipant), this.conversationMessageDirection);
                }

                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.REMOVED)
                {
                    this.conversationMessages.AddConversationMessage(new ParticipantRemovedMessage(imDate, historicalParticipant), this.conversationMessageDirection);
                }
            }
            else
            {
                if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.SUBJECT_CHANGE)
                {
                    // Subject changes need no participant and take both the old and new subject
                    // from subjectUpdateCore.
                    this.conversationMessages.AddConversationMessage(new SubjectChangedMessage(imDate, message.subjectUpdateCore.oldSubject, message.subjectUpdateCore.newSubject),
                                                                     this.conversationMessageDirection);
                }

                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageUpdateType.PRIVACY_CHANGE)
                {
                    this.conversationMessages.AddConversationMessage(new PrivacyUpdateMessage(imDate, message.privacyUpdate), this.conversationMessageDirection);
                }

                else
                {
                    // The message is discarded after logging; nothing is added and no error is
                    // reported to the client.
                    ConversationHistoryEvent.log.Error("Cannot find correct participant so dropping message");
                }
            }
        }

        private void UpdateMediaTypes(ObservableCollection<HistoricalParticipant> participants)
        {
            // Each participant is merged in collection order through the single-participant
            // overload.
            foreach (HistoricalParticipant participant in participants)
            {
                this.UpdateMediaTypes(participant);
            }
        }

        private void UpdateMediaTypes(HistoricalParticipant participant)
        {
            foreach (HistoricalMedia media in participant.Media)
            {
                // The Contains check keeps each type only once, in the order it is first seen. For
                // example, remote media [A, B] followed by local media [B] gives [A, B].
                if (!this.MediaTypes.Contains(media.Type))
                {
                    this.mediaTypes.Add(media.Type);
                }
            }
        }

        public bool IsVoiceEvent()
        {
            // Only the local participant is checked; remote participants' media play no part in
            // the result.
            if (this.LocalParticipant.IsVoiceParticipant())
            {
                return true;
            }

            return false;
        }

        public bool IsIMEvent()
        {
            // Same as IsVoiceEvent but for IM; BookmarkChatRoom relies on this as one of its two
            // conditions.
            if (this.LocalParticipant.IsIMParticipant())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only for a group chat whose local IM media has a Pending invite state. A
        /// missing IM media object or missing IMMediaInfo counts as not an invite. It reads
        /// IsGroupChat, so Update must set that first.
        /// </summary>
        internal bool IsIMInvite()
        {
            if (this.IsGroupChat == true)
            {
                HistoricalMedia localParticipantMediaObj = this.LocalParticipant.GetIMMedia();

                if (localParticipantMediaObj != null && localParticipantMediaObj.IMMediaInfo != null && localParticipantMediaObj.IMMediaInfo.InviteState == InvitationStatus.Pending)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        internal void FireConversationMessagesUpdated()
        {
            // Does nothing when there are no subscribers; otherwise it passes this event as the
            // sender with an empty EventArgs.
            if (this.ConversationMessagesUpdated != null)
            {
                this.ConversationMessagesUpdated(this, new EventArgs());
            }
        }
    }
}
