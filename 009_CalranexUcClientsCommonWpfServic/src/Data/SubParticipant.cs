/*
 * Represents one participant of a sub-conversation as a WPF DependencyObject whose properties the
 * UI can bind to. Participants built from service callback data look up their Contact through the
 * conversation's client and rebuild their Media list. UpdateMediaDerivedProperties then recomputes
 * CurrentMediaTypes, IsJoinedToIMGroupChat and IsVoiceSecure from that list. Muted and IsTyping
 * are the two properties with callbacks. When the client's LocalUpdate flag is set, the coerce
 * callback rejects invalid requests, and the changed callback pushes the value to the audio or IM
 * adaptor off the UI thread, reporting failures and reverting the property on the conversation's
 * dispatcher. Conversion helpers turn participants into the service-client Participant type or
 * ParticipantId arrays, and SubLocalParticipant marks the only kind of participant those callbacks
 * let the client modify.
 */
using System;
using System.Collections.Generic;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class SubParticipant : DependencyObject
    {
        #region Fields

        /// <summary>
        /// Shared by every instance and by SubLocalParticipant; the declaring type in this static
        /// initializer is SubParticipant, so subclass messages log under the same logger name.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Owning conversation, assigned only by the internal callback constructor. Initialize and
        /// the Muted and IsTyping callbacks reach the client, state, dispatcher and conversation id
        /// through it. The other constructors leave it unassigned.
        /// </summary>
        internal SubConversation conversation;

        /// <summary>
        /// Readonly wrapper around Participant's Media.
        /// </summary>
        private ReadOnlyObservableCollection<Media> readOnlyMedia; 

        /// <summary>
        /// Readonly wrapper around Participant's CurrentMediaTypes
        /// </summary>
        private ReadOnlyObservableCollection<MediaType> readOnlyCurrentMediaTypes;
        #endregion
        #region Properties

        #region REGION_DEPENDENCY_PROPERTIES
        #region ParticipantId
        /// <summary>
        /// The key is private, so only this class and its subclasses (through the protected setter)
        /// can write ParticipantId; the public DependencyProperty below exposes it read-only. It
        /// stays null until the internal constructor or Initialize sets it.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantIdPropertyKey =
            DependencyProperty.RegisterReadOnly("ParticipantId", typeof(string), typeof(SubParticipant),
            new UIPropertyMetadata(null));
        public static readonly DependencyProperty ParticipantIdProperty = ParticipantIdPropertyKey.DependencyProperty;
        public string ParticipantId
        {
            get { return (string)GetValue(ParticipantIdProperty); }
            protected set { SetValue(ParticipantIdPropertyKey, value); }
        }
        #endregion ParticipantId

        #region Contact
        /// <summary>
        /// Same read-only pattern as ParticipantId, but the setter is internal, so other types in
        /// the assembly can reassign Contact.
        /// </summary>
        private static readonly DependencyPropertyKey ContactPropertyKey =
            DependencyProperty.RegisterReadOnly("Contact", typeof(Contact), typeof(SubParticipant),
            new UIPropertyMetadata(null));
        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            internal set { SetValue(ContactPropertyKey, value); }
        }
        #endregion Contact

        /// <summary>
        /// List of media the participant is involved in.
        /// </summary>
        // ReadOnly because client should only be able to manipulate Media
        // through its parent object, not explicitly.
        // Namely client should not be able to add/remove media to/from participant
        // explicitly...it is the responsibility of the API to use Modify Media
        // to add/remove media to/from participants
        public ReadOnlyObservableCollection<Media> Media
        {
            // Creates the read-only wrapper on first read. The wrapper is bound to whichever
            // collection the media field references at that moment, so Add, Remove and Clear on
            // that collection show through it. The constructors that replace the field run before
            // any read. If a constructor is given a null collection, the failure appears here as
            // ArgumentNullException from ReadOnlyObservableCollection.
            get
            {
                if (readOnlyMedia == null)
                {
                    readOnlyMedia = new ReadOnlyObservableCollection<Media>(media);
                }
                return readOnlyMedia;
            }
        }
        /// <summary>
        /// Current composite media types for a participant.
        /// </summary>
        public ReadOnlyObservableCollection<MediaType> CurrentMediaTypes
        {
            // Same lazy wrapping as Media. currentMediaTypes is never reassigned, so the wrapper
            // always reflects the edits made by UpdateCurrentMediaTypes.
            get
            {
                if (readOnlyCurrentMediaTypes == null)
                {
                    readOnlyCurrentMediaTypes = new ReadOnlyObservableCollection<MediaType>(currentMediaTypes);
                }
                return readOnlyCurrentMediaTypes;
            }
        }

        #region IsTyping
        /// <summary>
        /// OnIsTypingCoerced validates a request and OnIsTypingChanged sends it; both act only
        /// while the client's LocalUpdate flag is true, and otherwise the value is simply stored.
        /// </summary>
        private static readonly DependencyPropertyKey IsTypingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsTyping", typeof(bool), typeof(SubParticipant),
            new UIPropertyMetadata(false, OnIsTypingChanged, OnIsTypingCoerced));
        public static readonly DependencyProperty IsTypingProperty = IsTypingPropertyKey.DependencyProperty;
        public bool IsTyping
        {
            get { return (bool)GetValue(IsTypingProperty); }
            internal set { SetValue(IsTypingPropertyKey, value); }
        }
        #endregion IsTyping

        #region IsInitiator
        private static readonly DependencyPropertyKey IsInitiatorPropertyKey =
            DependencyProperty.RegisterReadOnly("IsInitiator", typeof(bool), typeof(SubParticipant),
            new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsInitiatorProperty = IsInitiatorPropertyKey.DependencyProperty;
        /// <summary>
        /// Indicator describing whether the participant is the initiator
        /// of the Conversation.
        /// </summary>
        public bool IsInitiator
        {
            get { return (bool)GetValue(IsInitiatorProperty); }
            internal set { SetValue(IsInitiatorPropertyKey, value); }
        }
        #endregion IsInitiator

        #region Muted
        /// <summary>
        /// Unlike the other flags, Muted is registered read-write with a public setter, so
        /// OnMutedCoerced and OnMutedChanged carry all validation and the call to the audio
        /// adaptor.
        /// </summary>
        public static readonly DependencyProperty MutedProperty =
            DependencyProperty.Register("Muted", typeof(bool), typeof(SubParticipant),
            new UIPropertyMetadata(false, OnMutedChanged, OnMutedCoerced));
        public bool Muted
        {
            get { return (bool)GetValue(MutedProperty); }
            set { SetValue(MutedProperty, value); }
        }
        #endregion Muted

        #region IsVoiceSecure
        private static readonly DependencyPropertyKey IsVoiceSecurePropertyKey =
            DependencyProperty.RegisterReadOnly("IsVoiceSecure", typeof(bool), typeof(SubParticipant),
            new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsVoiceSecureProperty = IsVoiceSecurePropertyKey.DependencyProperty;
        public bool IsVoiceSecure
        {
            get { return (bool)GetValue(IsVoiceSecureProperty); }
            internal set { SetValue(IsVoiceSecurePropertyKey, value); }
        }
        #endregion IsVoiceSecure

        #region LineId
        /// <summary>
        /// The key itself is internal, so other assembly types can also write LineId through
        /// SetValue with this key, not only through the internal setter.
        /// </summary>
        internal static readonly DependencyPropertyKey LineIdPropertyKey =
            DependencyProperty.RegisterReadOnly("LineId", typeof(string), typeof(SubParticipant),
            new UIPropertyMetadata(null));
        public static readonly DependencyProperty LineIdProperty = LineIdPropertyKey.DependencyProperty;
        public string LineId
        {
            get { return (string)GetValue(LineIdProperty); }
            internal set { SetValue(LineIdPropertyKey, value); }
        }
        #endregion LineId

        #region IsJoinedToIMGroupChat
        /// <summary>
        /// In the shown code only UpdateJoinedToIMGroupChat writes this; the protected setter also
        /// lets subclasses change it.
        /// </summary>
        private static readonly DependencyPropertyKey IsJoinedToIMGroupChatPropertyKey =
            DependencyProperty.RegisterReadOnly("IsJoinedToIMGroupChat", typeof(bool), typeof(SubParticipant),
            new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsJoinedToIMGroupChatProperty = IsJoinedToIMGroupChatPropertyKey.DependencyProperty;
        public bool IsJoinedToIMGroupChat
        {
            get { return (bool)GetValue(IsJoinedToIMGroupChatProperty); }
            protected set { SetValue(IsJoinedToIMGroupChatPropertyKey, value); }
        }
        #endregion IsJoinedToIMGroupChat
        #endregion REGION_DEPENDENCY_PROPERTIES
        
        #endregion Properties

        #region Internal Only Fields
        /// <summary>
        /// List of media the participant is involved in.
        /// </summary>
        // This is internal because internally we need
        // to be able to change the field(s) pointed to
        // (i.e. generate a new observable collection and
        // assign it to the field, yielding a different object).
        // However, we don't want client to be able to change
        // the field(s) pointed to.
        internal ObservableCollection<Media> media = new ObservableCollection<Media>();

        /// <summary>
        /// List of current media types the participant is involved in.
        /// </summary>
        private ObservableCollection<MediaType> currentMediaTypes = new ObservableCollection<MediaType>();
        #endregion Internal Only Fields

        #region Constructors
        /// <summary>
        /// Leaves Contact, ParticipantId and conversation unset and Media empty.
        /// </summary>
        public SubParticipant()
        {
        }

        /// <summary>
        /// Stores the caller's collection itself rather than a copy, so later changes the caller
        /// makes to it appear in Media.
        /// </summary>
        public SubParticipant(Contact contact, ObservableCollection<Media> media)
        {
            this.Contact = contact;
            this.media = media;
        }

        /// <summary>
        /// Same as the public two-argument constructor, plus ParticipantId, which only this
        /// constructor and Initialize set.
        /// </summary>
        internal SubParticipant(Contact contact, ObservableCollection<Media> media, string participantId)
        {
            this.Contact = contact;
            this.media = media;
            this.ParticipantId = participantId;
        }

        /// <summary>
        /// Adds the single item to the empty collection created by the field initializer.
        /// </summary>
        public SubParticipant(Contact contact, Media media)
        {
            this.Contact = contact;
            this.media.Add(media);
        }

        /// <summary>
        /// Items are added in array order; calling with no media yields an empty Media list.
        /// </summary>
        public SubParticipant(Contact contact, params Media[] media)
        {
            this.Contact = contact;
            foreach (Media intMedia in media)
            {
                this.media.Add(intMedia);
            }
        }
        #endregion Constructors

        #region Internal Only Constructors
        /// <summary>
        /// Used for participants reported through the service callback listener. conversation must
        /// be assigned before Initialize runs, because Initialize resolves the contact through
        /// conversation.client.
        /// </summary>
        internal SubParticipant(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant, SubConversation conversation)
        {
            this.conversation = conversation;
            Initialize(participant);
        }
        #endregion Internal Only Constructors

        #region Initialization
        /// <summary>
        /// Shared by construction and Update. It resolves Contact from the callback's contactId
        /// through the client's ContactManager, copies participantId, rebuilds the media list and
        /// recomputes the derived properties.
        /// </summary>
        private void Initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant)
        {
            this.Contact = conversation.client.ContactManager.GetContactByContactId(participant.contactId);
            this.ParticipantId = participant.participantId;

            // Clears and refills the existing collection instead of assigning a new one, so the
            // Media wrapper and anything bound to it keep observing the same object; observers see
            // a reset followed by one add per media item.
            media.Clear();
            // A null mediaData leaves the participant with no media, and the derived properties
            // are then recomputed from the empty list.
            if (participant.mediaData != null)
            {
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Media adaptorMedia in participant.mediaData)
                {
                    media.Add(new Media(adaptorMedia));
                }
            }

            // Must come after the rebuild, because CurrentMediaTypes, IsJoinedToIMGroupChat and
            // IsVoiceSecure are all computed from Media.
            UpdateMediaDerivedProperties();
        }

        /// <summary>
        /// Re-applies a newer callback snapshot to this same instance; the conversation given at
        /// construction is kept.
        /// </summary>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant)
        {
            Initialize(participant);
        }
        #endregion Initialization

        #region Property Notification
        #region RegionMutedNotification
        /// <summary>
        /// Runs only after OnMutedCoerced has accepted the value. When LocalUpdate is false, the
        /// new value is just stored and no adaptor is called.
        /// </summary>
        private static void OnMutedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            SubParticipant participant = obj as SubParticipant;
            SubConversation conversation = participant.conversation;

            if (conversation.client.LocalUpdate == true)
            {
                // Only allowed to set this property for Local Participant
                if (!(participant is SubLocalParticipant))
                {
                    throw new InvalidOperationException("This value can only be modified for Local Participants");
                }

                // Extract values from participant and conversation
                String conversationId = conversation.ConversationId;
                // Copied into locals before the work leaves this thread, because a
                // DependencyObject's values can only be read on the thread that owns it.
                bool muted = participant.Muted;

                // Runs the adaptor call through RunWithoutAccess using only the captured locals
                // and the conversation reference. Any work that touches UI-owned state goes back
                // through RunWithAccess on the conversation's dispatcher.
                DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                    {
                        if (muted == true)
                        {
                            try
                            {
                                log.Debug("Muting Local Participant");
                                // Example: Muted is set to true and Mute throws AdaptorException.
                                // A MuteLocalParticipantFailed error is added and Muted is set
                                // back to false. Exception types other than AdaptorException are
                                // not caught here.
                                conversation.client.host.AudioAdaptor.Mute();
                            }
                            catch (AdaptorException adaptorException)
                            {
                                // Need UI thread's access to perform queue mutation / PropertyChange
                                DispatcherExtensions.RunWithAccess(conversation.Dispatcher, () =>
                                    {
                                        // Report error through Error collection
                                        conversation.client.AddError(new Error(ErrorType.MuteLocalParticipantFailed, adaptorException));

                                        // Non-UI thread's access is required to allow Requests to set properties
                                        conversation.client.RunNonLocalUpdate(() =>
                                            {
                                                // Revert property since Mute operation failed
                                                participant.Muted = !muted;
                                            });
                                    });
                            }
                        }
                        else
                        {
                            try
                            {
                                log.Debug("Unmuting Local Participant");
                                // Unmute failures are reported with the same
                                // MuteLocalParticipantFailed type and set Muted back to true.
                                conversation.client.host.AudioAdaptor.Unmute();
                            }
                            catch (AdaptorException adaptorException)
                            {
                                // Need UI thread's access to perform queue mutation / PropertyChange
                                DispatcherExtensions.RunWithAccess(conversation.Dispatcher, () =>
                                    {
                                        // Report error through Error collection
                                        conversation.client.AddError(new Error(ErrorType.MuteLocalParticipantFailed, adaptorException));

                                        // Non-UI thread's access is required to allow Requests to set properties
                                        conversation.client.RunNonLocalUpdate(() =>
                                        {
                                            // Revert property since Unmute operation failed
                                            participant.Muted = !muted;
                                        });
                                    });
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Runs before OnMutedChanged. Throwing here rejects the new value, so a mute request never
        /// reaches the adaptor unless the participant is local, the conversation is Started and
        /// Voice is among CurrentMediaTypes. Updates from the service skip these checks.
        /// </summary>
        private static object OnMutedCoerced(DependencyObject obj, object value)
        {
            SubParticipant participant = obj as SubParticipant;
            SubConversation conversation = participant.conversation;

            // Every check throws out of the Muted setter, so a rejected request leaves the value
            // unchanged. The Voice test uses CurrentMediaTypes, so the participant needs a Voice
            // media in Active or Pending state, not merely any Voice media.
            if (conversation.client.LocalUpdate == true)
            {
                // Only allowed to set this property for Local Participant
                if (!(participant is SubLocalParticipant))
                {
                    throw new InvalidOperationException("This value can only be modified for Local Participants");
                }

                // Can only Mute a Conversation that has been successfully Create'd
                if (conversation.State != ConversationState.Started)
                {
                    throw new ConversationStateException(conversation.State);
                }

                // Can only Mute a Conversation that has Voice media
                if (!participant.CurrentMediaTypes.Contains(MediaType.Voice))
                {
                    throw new ParticipantMediaTypeException(MediaType.Voice);
                }
            }

            // The value is only accepted or rejected, never adjusted.
            return value;
        }
        #endregion RegionMutedNotification

        #region RegionIsTypingNotification
        /// <summary>
        /// The typing indicator is sent only when the conversation is Started. In any other state
        /// the change is kept locally and only a warning is logged.
        /// </summary>
        private static void OnIsTypingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            SubParticipant participant = obj as SubParticipant;
            SubConversation conversation = participant.conversation;

            // Non-local participants were already rejected by OnIsTypingCoerced for any local
            // update, so the check below is a second guard for the Started case.
            if (conversation.client.LocalUpdate == true)
            {
                // State must be Started
                if (conversation.State == ConversationState.Started)
                {
                    // Only allowed to set this property for Local Participant
                    if (!(participant is SubLocalParticipant))
                    {
                        throw new InvalidOperationException("This value can only be modified for Local Participants");
                    }

                    // Extract values from participant and conversation
                    String conversationId = conversation.ConversationId;
                    // Captured before the thread switch for the same reason as the Muted value.
                    bool isTyping = participant.IsTyping;

                    DispatcherExtensions.RunWithoutAccess(Dispatcher.CurrentDispatcher, () =>
                        {
                            try
                            {
                                // On AdaptorException the failure is recorded as
                                // SetIsTypingFailed. IsTyping is restored from args.OldValue (for
                                // example, true goes back to false), and the containing
                                // supra-conversation is synced. All of this runs on the
                                // conversation's dispatcher.
                                conversation.client.host.InstantMessageAdaptor.SetIsTypingIndicator(conversationId, isTyping);
                            }
                            catch (AdaptorException adaptorException)
                            {
                                // Need UI thread's access to perform queue mutation / PropertyChange
                                DispatcherExtensions.RunWithAccess(conversation.Dispatcher, () =>
                                    {
                                        // Report error through Error collection
                                        conversation.client.AddError(new Error(ErrorType.SetIsTypingFailed, adaptorException));

                                        // Non-UI thread's access is required to allow Requests to set properties
                                        conversation.client.RunNonLocalUpdate(() =>
                                        {
                                            // Revert property since setting is typing failed
                                            participant.IsTyping = (bool)args.OldValue;
                                        });

                                        // Mutation occurs in thread with UI thread access
                                        conversation.client.ConversationManager.SyncContainingSupraConversation(conversation);
                                    });
                            }
                        });

                }
                else
                {
                    // The new value stays on the participant even though nothing was sent.
                    log.Warn("Is typing set when conversation not started");
                }
            }
        }

        /// <summary>
        /// For local updates, requires a local participant with at least one IM media in any state.
        /// Muted requires more: a Voice media that is Active or Pending.
        /// </summary>
        private static object OnIsTypingCoerced(DependencyObject obj, object value)
        {
            SubParticipant participant = obj as SubParticipant;
            SubConversation conversation = participant.conversation;

            if (conversation.client.LocalUpdate == true)
            {
                // Only allowed to set this property for Local Participant
                if (!(participant is SubLocalParticipant))
                {
                    throw new InvalidOperationException("This value can only be modified for Local Participants");
                }

                // Can only set IsTyping on a participant that has IM Media
                if (!participant.IsIMParticipant())
                {
                    throw new ParticipantMediaTypeException(MediaType.IM);
                }
            }

            return value;
        }
        #endregion RegionIsTypingNotification

        #endregion Property Notification

        #region Methods
        /// <summary>
        /// Convert a SubParticipant to the type expected for service API calls
        /// </summary>
        /// <returns></returns>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant ConvertToAdaptorType()
        {
            // Builds the outgoing service-client object from Contact and Media; ParticipantId is
            // not carried over.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant internalparticipant =
                new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant();

            if (this.Contact != null)
            {
                internalparticipant.contactId = this.Contact.ContactId;
            }
            else
            {
                // A participant without a Contact is sent with an empty contactId rather than
                // null.
                internalparticipant.contactId = "";
            }
            // Sized from Media.Count and filled in the same order, so mediaData[i] corresponds to
            // Media[i]; an empty list gives an empty array rather than null.
            internalparticipant.mediaData = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media[this.Media.Count];

            for (int i = 0; i < this.Media.Count; i++)
            {
                internalparticipant.mediaData[i] = Media[i].ConvertToAdaptorType();
            }

            return internalparticipant;
        }

        /// <summary>
        /// Convert an array of SubParticipants to an array of the type
        /// expected for service API calls
        /// </summary>
        /// <param name="participants"></param>
        /// <returns></returns>
        internal static Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] Convert(
            SubParticipant[] participants)
        {
            // Keeps the input order. A null array, or a null element in it, throws
            // NullReferenceException.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] internalParticipants =
                new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[participants.Length];

            for (int i = 0; i < participants.Length; i++)
            {
                internalParticipants[i] = participants[i].ConvertToAdaptorType();
            }

            return internalParticipants;
        }

        /// <summary>
        /// Convert an array of SubParticipants to an array of strings 
        /// representing their ParticipantIds
        /// </summary>
        /// <param name="participants"></param>
        /// <returns></returns>
        internal static string[] ConvertToParticipantIds(SubParticipant[] participants)
        {
            // Keeps the input order; participants whose ParticipantId was never set contribute
            // null entries.
            string[] participantIds = new string[participants.Length];

            for (int i = 0; i < participants.Length; i++)
            {
                participantIds[i] = participants[i].ParticipantId;
            }

            return participantIds;
        }
        
        public override string ToString()
        {
            // Debug text covering the media count, each media, IsInitiator and Contact;
            // ParticipantId and the other flags are not included.
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("-- Participant --");
            builder.AppendLine("Num Media: " + Media.Count);

            foreach (Media aMedia in Media)
            {
                builder.AppendLine(aMedia.ToString());
            }

            builder.AppendLine("IsInitiator: " + IsInitiator);
            builder.AppendLine("Contact: " + Contact);

            return builder.ToString();
        }

        /// <summary>
        /// Returns the first media of the requested type in list order, or null when there is none;
        /// later media of the same type are ignored.
        /// </summary>
        public Media GetMedia(MediaType type)
        {
            foreach (Media media in Media)
            {
                if (media.Type == type)
                {
                    return media;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Null means either that there is no Voice media or that the first Voice media has a null
        /// Address.
        /// </summary>
        public String GetVoiceMediaAddress()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return media.Address;
                }
            }

            return null;
        }

        /// <summary>
        /// MediaState.Unknown is also the result when no Voice media exists, so a caller cannot
        /// tell that case from a Voice media whose state is Unknown.
        /// </summary>
        public MediaState GetVoiceMediaState()
        {
            foreach (Media media in Media)
            {
                if(media.Type == MediaType.Voice)
                {
                    return media.State;
                }
            }

            return MediaState.Unknown;
        }

        /// <summary>
        /// First Voice media only; isVoiceMediaSecure relies on this to decide IsVoiceSecure.
        /// </summary>
        public Media GetVoiceMedia()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return media;
                }
            }

            return null;
        }

        public Media GetVideoMedia()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Video)
                {
                    return media;
                }
            }

            return null;
        }

        /// <summary>
        /// First IM media only; UpdateJoinedToIMGroupChat reads its invite state.
        /// </summary>
        public Media GetIMMedia()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.IM)
                {
                    return media;
                }
            }

            return null;
        }
        /// <summary>
        /// True if any media of any type is Active; Pending does not count.
        /// </summary>
        public bool IsActive()
        {
            foreach (Media media in Media)
            {
                if (media.State == MediaState.Active)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans every Voice media, so any Voice entry that is Active makes this true, not only the
        /// first one.
        /// </summary>
        public bool IsVoiceActive()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    if (media.State == MediaState.Active)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsVideoActive()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Video)
                {
                    if (media.State == MediaState.Active)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsIMActive()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.IM)
                {
                    if (media.State == MediaState.Active)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same Active-or-Pending test that UpdateCurrentMediaTypes uses to build
        /// CurrentMediaTypes.
        /// </summary>
        public bool IsVoiceActiveOrPending()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    if ((media.State == MediaState.Active) || (media.State == MediaState.Pending))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks presence only and ignores state.
        /// </summary>
        public bool IsVoiceParticipant()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks presence only and ignores state; this is the test OnIsTypingCoerced uses for
        /// IsTyping.
        /// </summary>
        public bool IsIMParticipant()
        {
            foreach (Media media in Media)
            {
                if (media.Type == MediaType.IM)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only the first Voice media's Secure flag counts; with no Voice media the result is
        /// false.
        /// </summary>
        public bool isVoiceMediaSecure()
        {
            Media voiceMedia = GetVoiceMedia();
            if (voiceMedia != null && voiceMedia.Secure)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes through the read-only key so bindings on IsVoiceSecure are notified when the
        /// value changes.
        /// </summary>
        internal void UpdateVoiceMediaSecure()
        {
            IsVoiceSecure = isVoiceMediaSecure();
        }

        internal void UpdateJoinedToIMGroupChat()
        {
            // Requires an Active IM media and an Accepted invite on the first IM media. GetIMMedia
            // cannot return null here, because IsIMActive found an IM media first. This method
            // only ever sets the flag to true; when the condition fails, the earlier value stays.
            if (IsIMActive() && GetIMMedia().IMMediaInfo != null && GetIMMedia().IMMediaInfo.InviteState == InvitationStatus.Accepted)
            {
                IsJoinedToIMGroupChat = true;
            }
        }

        /// <summary>
        /// Brings currentMediaTypes up to date by adding and removing individual entries instead of
        /// clearing it, so bound views get one notification per actual change.
        /// </summary>
        internal void UpdateCurrentMediaTypes()
        {
            List<MediaType> newCurrentMediaTypes = new List<MediaType>();

            //Determine the new composite media
            foreach (Media aMedia in Media)
            {
                // Example: Media holds Voice Active, IM in some other state and Video Pending. The
                // new list is then Voice and Video.
                if (aMedia.State == MediaState.Active || aMedia.State == MediaState.Pending)
                {
                    newCurrentMediaTypes.Add(aMedia.Type);
                }
            }

            {
                // Removals are collected first, because removing from currentMediaTypes while
                // enumerating it would throw InvalidOperationException.
                List<MediaType> forRemoval = new List<MediaType>();

                //Remove any media types no longer present in the composite
                foreach (MediaType mediaType in currentMediaTypes)
                {
                    if (!newCurrentMediaTypes.Contains(mediaType))
                    {
                        forRemoval.Add(mediaType);
                    }
                }

                // The Contains check keeps at most one entry per type, even if two media of the
                // same type are both current.
                foreach (MediaType mediaType in newCurrentMediaTypes)
                {
                    //Add any new media types to the current composite
                    if (!currentMediaTypes.Contains(mediaType))
                    {
                        currentMediaTypes.Add(mediaType);
                    }
                }
                // Continuing the example: if the current list was Voice and IM, Video is appended
                // and then IM is removed. The result is Voice, Video, with retained entries
                // keeping their order and new ones at the end.
                foreach (MediaType mediaType in forRemoval)
                {
                    currentMediaTypes.Remove(mediaType);
                }
            }
        }

        internal void UpdateMediaDerivedProperties()
        {
            // Each update reads Media on its own, so the order of these three calls does not
            // affect the results.
            UpdateCurrentMediaTypes();
            UpdateJoinedToIMGroupChat();
            UpdateVoiceMediaSecure();
        }
        #endregion Methods
    }

    /// <summary>
    /// Marks the local user. The Muted and IsTyping callbacks test for this type to decide whether
    /// a local update is allowed.
    /// </summary>
    public class SubLocalParticipant : SubParticipant
    {
        internal SubLocalParticipant(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant, SubConversation conversation)
            : base(participant, conversation)
        { }

        /// <summary>
        /// Like the public constructor, this leaves conversation and ParticipantId unset.
        /// </summary>
        internal SubLocalParticipant(Contact contact, Media media)
        {
            this.Contact = contact;
            this.media.Add(media);
        }
    }
}
