#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using log4net;
using System.Reflection;

#endregion


namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Participant in a Conversation.
    /// </summary>
    public class Participant :
        Freezable
    {
        #region Members

        /// <summary>
        /// ILog instance. Used to generate logs.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        internal Conversation conversation;
        internal bool voiceActivatedInSubConversation = false;

        private static readonly DependencyPropertyKey ParticipantIdPropertyKey =
            DependencyProperty.RegisterReadOnly("ParticipantId",
                                                typeof(string),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant Id property to the UI.
        /// </summary>
        public static readonly DependencyProperty ParticipantIdProperty =
            ParticipantIdPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DisplayNamePropertyKey =
            DependencyProperty.RegisterReadOnly("DisplayName",
                                                typeof(string),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's display name to the UI.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DisplayNamePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ContactPropertyKey =
            DependencyProperty.RegisterReadOnly("Contact",
                                                typeof(Contact),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's contact to the UI.
        /// </summary>
        public static readonly DependencyProperty ContactProperty =
            ContactPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey VoiceMediaPropertyKey =
            DependencyProperty.RegisterReadOnly("VoiceMedia",
                                                typeof(Media),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's voice media to the UI.
        /// </summary>
        public static readonly DependencyProperty VoiceMediaProperty =
            VoiceMediaPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey VideoMediaPropertyKey =
            DependencyProperty.RegisterReadOnly("VideoMedia",
                                                typeof(Media),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's video media to the UI.
        /// </summary>
        public static readonly DependencyProperty VideoMediaProperty =
            VideoMediaPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IMMediaPropertyKey =
            DependencyProperty.RegisterReadOnly("IMMedia",
                                                typeof(Media),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's IM media to the UI.
        /// </summary>
        public static readonly DependencyProperty IMMediaProperty =
            IMMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Used to bind the Participant's IsTyping flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsTypingProperty =
            DependencyProperty.Register("IsTyping",
                                        typeof(bool),
                                        typeof(Participant),
                                        new UIPropertyMetadata(false, OnIsTypingChanged, OnIsTypingCoerced));

        private static readonly DependencyPropertyKey IsInitiatorPropertyKey =
            DependencyProperty.RegisterReadOnly("IsInitiator",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's IsInitiator flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsInitiatorProperty =
            IsInitiatorPropertyKey.DependencyProperty;

        /// <summary>
        /// Used to bind the Participant's Muted flag to the UI.
        /// </summary>
        public static readonly DependencyProperty MutedProperty =
            DependencyProperty.Register("Muted",
                                        typeof(bool),
                                        typeof(Participant),
                                        new UIPropertyMetadata(false, OnMutedChanged, OnMutedCoerced));

        private static readonly DependencyPropertyKey IsVoiceSecurePropertyKey =
            DependencyProperty.RegisterReadOnly("IsVoiceSecure",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's IsVoiceSecure flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsVoiceSecureProperty =
            IsVoiceSecurePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey InConsultConversationPropertyKey =
            DependencyProperty.RegisterReadOnly("InConsultConversation",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's InConsultConversation flag to the UI.
        /// </summary>
        public static readonly DependencyProperty InConsultConversationProperty =
            InConsultConversationPropertyKey.DependencyProperty;

        internal ObservableCollection<Media> media = new ObservableCollection<Media>();
        private ReadOnlyObservableCollection<Media> readOnlyMedia = null;

        private ObservableCollection<MediaType> currentMediaTypes = new ObservableCollection<MediaType>();
        private ReadOnlyObservableCollection<MediaType> readOnlyCurrentMediaTypes = null;

        private static readonly DependencyPropertyKey CapabilitiesPropertyKey =
            DependencyProperty.RegisterReadOnly("Capabilities",
                                                typeof(ParticipantCapabilities),
                                                typeof(Participant),
                                                new UIPropertyMetadata(null));
        /// <summary>
        /// Used to bind the Participant's Capabilities to the UI.
        /// </summary>
        public static readonly DependencyProperty CapabilitiesProperty =
            CapabilitiesPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsJoinedToIMGroupChatPropertyKey =
            DependencyProperty.RegisterReadOnly("IsJoinedToIMGroupChat",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's IsJoinedToIMGroupChat flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsJoinedToIMGroupChatProperty =
            IsJoinedToIMGroupChatPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsDeclinedIMGroupChatPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDeclinedIMGroupChat",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's IsDeclinedIMGroupChat flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsDeclinedIMGroupChatProperty =
            IsDeclinedIMGroupChatPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsRemovedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsRemoved",
                                                typeof(bool),
                                                typeof(Participant),
                                                new UIPropertyMetadata(false));
        /// <summary>
        /// Used to bind the Participant's IsRemoved flag to the UI.
        /// </summary>
        public static readonly DependencyProperty IsRemovedProperty =
            IsRemovedPropertyKey.DependencyProperty;
        #endregion //Members

        #region Properties

        /// <summary>
        /// Gets the participant id.
        /// </summary>
        public string ParticipantId
        {
            get { return (string)GetValue(ParticipantIdProperty); }
            protected set { SetValue(ParticipantIdPropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's display name.
        /// </summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            protected set { SetValue(DisplayNamePropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's contact.
        /// </summary>
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            internal set { SetValue(ContactPropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's voice media.
        /// </summary>
        public Media VoiceMedia
        {
            get { return (Media)GetValue(VoiceMediaProperty); }
            protected set { SetValue(VoiceMediaPropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's video media.
        /// </summary>
        public Media VideoMedia
        {
            get { return (Media)GetValue(VideoMediaProperty); }
            protected set { SetValue(VideoMediaPropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's IM media.
        /// </summary>
        public Media IMMedia
        {
            get { return (Media)GetValue(IMMediaProperty); }
            protected set { SetValue(IMMediaPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets whether the participant is typing.
        /// </summary>
        public bool IsTyping
        {
            get { return (bool)GetValue(IsTypingProperty); }
            set { SetValue(IsTypingProperty, value); }
        }

        /// <summary>
        /// Gets whether the participant initiated the conversation.
        /// </summary>
        public bool IsInitiator
        {
            get { return (bool)GetValue(IsInitiatorProperty); }
            internal set { SetValue(IsInitiatorPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets whether the participant is muted.
        /// </summary>
        public bool Muted
        {
            get { return (bool)GetValue(MutedProperty); }
            set { SetValue(MutedProperty, value); }
        }

        /// <summary>
        /// Gets whether the participant's voice media is secure.
        /// </summary>
        public bool IsVoiceSecure
        {
            get { return (bool)GetValue(IsVoiceSecureProperty); }
            internal set { SetValue(IsVoiceSecurePropertyKey, value); }
        }

        /// <summary>
        /// Gets whether the participant is in a consult conversation.
        /// </summary>
        public bool InConsultConversation
        {
            get { return (bool)GetValue(InConsultConversationProperty); }
            internal set { SetValue(InConsultConversationPropertyKey, value); }
        }

        /// <summary>
        /// Gets the participant's capabilities.
        /// </summary>
        public ParticipantCapabilities Capabilities
        {
            get { return (ParticipantCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }

        /// <summary>
        /// Gets whether the participant has joined the IM group chat.
        /// </summary>
        public bool IsJoinedToIMGroupChat
        {
            get { return (bool)GetValue(IsJoinedToIMGroupChatProperty); }
            protected set { SetValue(IsJoinedToIMGroupChatPropertyKey, value); }
        }

        /// <summary>
        /// Gets whether the participant has declined the IM group chat.
        /// </summary>
        public bool IsDeclinedIMGroupChat
        {
            get { return (bool)GetValue(IsDeclinedIMGroupChatProperty); }
            protected set { SetValue(IsDeclinedIMGroupChatPropertyKey, value); }
        }

        /// <summary>
        /// Gets whether the participant has been removed.
        /// </summary>
        public bool IsRemoved
        {
            get { return (bool)GetValue(IsRemovedProperty); }
            protected set { SetValue(IsRemovedPropertyKey, value); }
        }

        #endregion //Properties

        #region Constructor

        /// <summary>
        /// Participant constructor.
        /// </summary>
        public Participant()
        {
            this.Capabilities = new ParticipantCapabilities();

            this.UpdateDisplayName();
        }

        /// <summary>
        /// Participant constructor.
        /// </summary>
        /// <param name="contact">Contact</param>
        /// <param name="media">Media collection</param>
        public Participant(Contact contact, ObservableCollection<Media> media)
        {
            this.Capabilities = new ParticipantCapabilities();

            this.Contact = contact;
            SetMedia(media);
            UpdateCapabilities();
        }

        /// <summary>
        /// Participant constructor.
        /// </summary>
        /// <param name="contact">Contact</param>
        /// <param name="media">Media</param>
        public Participant(Contact contact, Media media)
        {
            this.Capabilities = new ParticipantCapabilities();

            this.Contact = contact;
            AddMedia(media);
            UpdateCapabilities();
        }

        /// <summary>
        /// Participant constructor.
        /// </summary>
        /// <param name="contact">Contact</param>
        /// <param name="media">List of media</param>
        public Participant(Contact contact, params Media[] media)
        {
            this.Capabilities = new ParticipantCapabilities();

            this.Contact = contact;
            AddMedia(media);
            UpdateCapabilities();
        }

        /// <summary>
        /// Participant constructor.
        /// </summary>
        /// <param name="subParticipant">Sub participant.</param>
        /// <param name="conversation">Conversation instance.</param>
        internal Participant(SubParticipant subParticipant, Conversation conversation)
        {
            this.Capabilities = new ParticipantCapabilities();

            //Conversation instance is needed.
            this.conversation = conversation;

            Initialize(subParticipant);
        }

        /// <summary>
        /// Initializes the Participant instance from the sub participant.
        /// </summary>
        /// <param name="subParticipant">Sub participant.</param>
        private void Initialize(SubParticipant subParticipant)
        {
            this.Contact = subParticipant.Contact;
            this.ParticipantId = subParticipant.ParticipantId;
            this.IsInitiator = subParticipant.IsInitiator;

            //If we just created the participant from a returned participant object
            //then in certain cases we end up creating a participant that's in a sub conversation
            //that means that it's muted but only if it's a voice participant.
            //We can't know for sure that the participant was created from a subparticipant but
            //we recreate participants so rarely (only for existing consults or external transfers)
            //that we can probably assume that this won't happen anywhere else.
            voiceActivatedInSubConversation = true;

            // Clearing first resets VoiceMedia, VideoMedia and IMMedia, so types absent from the
            // sub participant do not keep stale values.
            ClearMedia();
            UpdateMedia(subParticipant.media);
            UpdateCapabilities();
        }

        /// <summary>
        /// Initializes the Participant instance for a managed conference.
        /// </summary>
        internal void InitializeForManagedConference(Conversation conversation)
        {
            this.conversation = conversation;

            //If we have Participant without media we won't see any and then when media are added we don't get copied correctly.
            //Same would happen if we start a managed conference without media.
            foreach (Media mediaObj in this.media)
            {
                // Voice and video legs start Inactive in the managed conference, so Dial can later
                // bring each one in; IM and Web keep their state.
                if (mediaObj.Type == MediaType.Voice || mediaObj.Type == MediaType.Video)
                {
                    mediaObj.State = MediaState.Inactive;
                }
            }

            if (this.Contact != null)
            {
                // Retain is taken once per initialization; calling this twice retains the contact
                // twice.
                this.Contact.Retain();
            }

            UpdateCapabilities();
        }

        /// <summary>
        /// Compares the participant instance to the sub participant.
        /// </summary>
        /// <param name="subParticipant">Sub participant.</param>
        /// <returns>True if the participant instance matches the sub participant, else false.</returns>
        internal bool Matches(SubParticipant subParticipant)
        {
            if (subParticipant != null && !string.IsNullOrEmpty(this.ParticipantId) && this.ParticipantId == subParticipant.ParticipantId)
            {
                return true;
            }

            // Same contact is not enough: voice addresses must also match, both absent or equal by
            // phone-number comparison. Example: one contact dialled on two numbers gives two
            // participants.
            if (subParticipant != null && this.Contact != null && subParticipant.Contact != null && this.Contact.ContactId == subParticipant.Contact.ContactId)
            {
                // The null check on this side guards CompareWithPhoneNumber; if only the sub
                // participant has no address, the comparison gets null.
                if (((this.GetVoiceMediaAddress() == null) && (subParticipant.GetVoiceMediaAddress() == null))
                    || ((this.GetVoiceMediaAddress() != null)
                        && this.GetVoiceMediaAddress().CompareWithPhoneNumber(subParticipant.GetVoiceMediaAddress())))
                {
                    return true;                        
                }
            }
            //If we don't have either contacts or participant Id we could have number mismatch so need to compare the numbers explicitly
            if (subParticipant != null && this.Contact == null)
            {
                if (((this.GetVoiceMediaAddress() == null) && (subParticipant.GetVoiceMediaAddress() == null))
                    || ((this.GetVoiceMediaAddress() != null)
                        && this.GetVoiceMediaAddress().CompareWithPhoneNumber(subParticipant.GetVoiceMediaAddress())))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the media.
        /// </summary>
        /// <param name="mediaList">List of media.</param>
        internal void UpdateMedia(IList<Media> mediaList)
        {
            // Media are matched by Contains, so by the Media type's equality, not by media type;
            // an equal object already present is kept as is.
            foreach (Media mediaObj in mediaList)
            {
                if (!this.media.Contains(mediaObj))
                {
                    AddMedia(mediaObj);
                }
            }

            List<Media> mediaToRemove = new List<Media>();
            // Removals are collected first because the collection cannot change while it is
            // enumerated.
            foreach (Media mediaObj in this.Media)
            {
                if (!mediaList.Contains(mediaObj))
                {
                    mediaToRemove.Add(mediaObj);
                }
            }

            foreach (Media mediaObj in mediaToRemove)
            {
                // Removal goes straight to the collection, not through RemoveMedia, so VoiceMedia,
                // VideoMedia and IMMedia keep pointing at removed objects until set again.
                this.media.Remove(mediaObj);
            }

            // Any update that leaves voice media present marks the participant as activated; the
            // flag is never cleared here.
            if (IsVoiceParticipant())
            {
                this.voiceActivatedInSubConversation = true;
            }
            UpdateMediaDerivedProperties();
            UpdateCapabilities();
        }

        #endregion //Constructor

        #region Coercion

        #region Muted

        private static object OnMutedCoerced(DependencyObject obj, object value)
        {
            Participant thisObj = obj as Participant;
            Conversation conversation = thisObj.conversation;

            // The forwarding and the local-only check run only while the client reports a local
            // update; values pushed in from elsewhere are accepted as they are. The cast assumes
            // obj is a Participant with a conversation set, otherwise this throws a
            // NullReferenceException.
            if (conversation.client.LocalUpdate)
            {
                if (!(thisObj is LocalParticipant))
                {
                    throw new InvalidOperationException("This value can only be modified for Local Participants");
                }

                if (conversation.currentAVConversation != null)
                {
                    // The value set here is mirrored onto the current AV conversation's local
                    // participant, which runs this same coercion on that object.
                    conversation.currentAVConversation.LocalParticipant.Muted = (bool)value;
                }
            }

            return value;
        }

        /// <summary>
        /// Empty by design: the coerce callback runs on every SetValue and already does the
        /// forwarding.
        /// </summary>
        private static void OnMutedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            //Nothing to do as everything is done in the coerce method above.
        }

        #endregion //Muted

        #region IsTyping

        private static object OnIsTypingCoerced(DependencyObject obj, object value)
        {
            Participant thisObj = obj as Participant;
            Conversation conversation = thisObj.conversation;

            if (conversation.client.LocalUpdate)
            {
                if (!(thisObj is LocalParticipant))
                {
                    throw new InvalidOperationException("This value can only be modified for Local Participants");
                }

                if (conversation.IMConversation != null)
                {
                    // The value set here is mirrored onto the IM conversation's local participant,
                    // which runs this same coercion on that object.
                    conversation.IMConversation.LocalParticipant.IsTyping = (bool)value;
                }
            }

            return value;
        }

        private static void OnIsTypingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            //Nothing to do as everything is done in the coerce method above.
        }

        #endregion //IsTyping

        #endregion //Coercion

        #region Methods

        /// <summary>
        /// Sets the voice media address of the participant.
        /// </summary>
        /// <param name="number">The new phone number.</param>
        public void SetVoiceMediaAddress(string number)
        {
            // The voice state is read before the checks; a participant without voice media yields
            // Unknown, which would also fail the Inactive check, but the media-type check reports
            // first.
            MediaState voiceMediaState = GetVoiceMediaState();

            if (this.conversation.State == ConversationState.Ending)
            {
                throw new ConversationStateException(this.conversation.State);
            }

            if (this.conversation.AcceptanceState != ConversationAcceptanceState.Accepted)
            {
                throw new ConversationAcceptanceStateException(this.conversation.AcceptanceState);
            }

            if (!IsVoiceParticipant())
            {
                throw new ConversationMediaTypeException(MediaType.Voice);
            }

            if (this.conversation.ConferenceMode == ConferenceMode.CVO)
            {
                throw new ConferenceModeException(this.conversation.ConferenceMode);
            }

            // Only an idle voice leg (state Inactive) outside a consult may be re-addressed or
            // dialled.
            if (InConsultConversation || voiceMediaState != MediaState.Inactive)
            {
                throw new ConferenceException("This participant is already active within a conversation");
            }

            Media voiceMedia = GetVoiceMedia();
            // Throws if number is null. Trim strips surrounding whitespace typed with the number.
            voiceMedia.Address = number.Trim();
        }

        /// <summary>
        /// Dials the participant.
        /// </summary>
        public void Dial()
        {
            MediaState voiceMediaState = GetVoiceMediaState();

            if (this.conversation.State == ConversationState.Ending)
            {
                throw new ConversationStateException(this.conversation.State);
            }

            if (this.conversation.AcceptanceState != ConversationAcceptanceState.Accepted)
            {
                throw new ConversationAcceptanceStateException(this.conversation.AcceptanceState);
            }

            if (!IsVoiceParticipant())
            {
                throw new ConversationMediaTypeException(MediaType.Voice);
            }

            if (this.conversation.ConferenceMode == ConferenceMode.CVO)
            {
                throw new ConferenceModeException(this.conversation.ConferenceMode);
            }

            if (InConsultConversation || voiceMediaState != MediaState.Inactive)
            {
                throw new ConferenceException("This participant is already active within a conversation");
            }

            // Only one consult AV call may exist per conversation at a time.
            if (conversation.consultAVConversation != null)
            {
                throw new ConferenceException("This participant cannot be dialled while another subcall is in progress");
            }

            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] adaptorParticipants =
                new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[1];
            // The side call is started with this participant as its only member, using the adaptor
            // form of its contact and media.
            adaptorParticipants[0] = this.ConvertToAdaptorType();

            try
            {
                ConversationConfigType conversationConfig = new ConversationConfigType();
                // The side call is requested as a conference so it can later be merged into the
                // main conversation.
                conversationConfig.conference = true;
                string by = this.conversation.client.host.ConversationAdaptor.StartConversation(adaptorParticipants, conversationConfig);
                // The id returned by StartConversation is recorded so the conversation can
                // recognise the consult call when it arrives. InConsultConversation is set only
                // after both calls succeed, so a failed dial leaves the participant able to dial
                // again.
                this.conversation.SetExpectedConsultAVConversationId(by);
                InConsultConversation = true;
            }
            catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException error)
            {
                // Adaptor failures are reported through the client error list rather than thrown
                // to the caller; any other exception still propagates.
                this.conversation.client.AddError(new Error(ErrorType.DialFailed, error));
            }
        }

        /// <summary>
        /// Merges the device call with the managed conference.
        /// </summary>
        public void MergeToConference()
        {
            // Unlike Dial, merging requires the conversation to be exactly Started, not merely not
            // Ending.
            if (this.conversation.State != ConversationState.Started)
            {
                throw new ConversationStateException(this.conversation.State);
            }

            if (this.conversation.AcceptanceState != ConversationAcceptanceState.Accepted)
            {
                throw new ConversationAcceptanceStateException(this.conversation.AcceptanceState);
            }

            if (!IsVoiceParticipant())
            {
                throw new ConversationMediaTypeException(MediaType.Voice);
            }

            if (this.conversation.ConferenceMode == ConferenceMode.CVO)
            {
                throw new ConferenceModeException(this.conversation.ConferenceMode);
            }

            if (!InConsultConversation)
            {
                throw new ConferenceException("There is no ongoing subcall with this participant so they cannot be merged");
            }

            if (this.conversation.consultAVConversation == null)
            {
                throw new ConferenceException("There is no consult conversation to merge with the main conversation");
            }

            // With no main AV call there is nothing to merge into, so the consult call becomes the
            // main one and sub conversations are resynced instead of calling the service.
            if (this.conversation.mainAVConversation == null)
            {
                this.conversation.PromoteConsultAVConversation();
                this.conversation.SyncWithSubConversations();
                return;
            }

            // The ids are read on the UI thread before leaving it, because the delegate below runs
            // without dispatcher access.
            string mainConversationId = this.conversation.mainAVConversation.ConversationId;
            string consultConversationId = this.conversation.consultAVConversation.ConversationId;
            this.Dispatcher.RunWithoutAccess(() =>
            {
                try
                {
                    this.conversation.client.host.ConversationAdaptor.MergeConversation(mainConversationId, consultConversationId);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException error)
                {
                    // Errors are marshalled back to the dispatcher because AddError touches
                    // UI-bound state.
                    this.Dispatcher.RunWithAccess(() =>
                    {
                        this.conversation.client.AddError(new Error(ErrorType.MergeToConferenceFailed, error));
                    });
                }
            });
        }

        /// <summary>
        /// Removes the participant from the conversation.
        /// </summary>
        public void Remove()
        {
            this.conversation.RemoveParticipants(this);
        }

        /// <summary>
        /// Removes the participant from the conversation.
        /// </summary>
        /// <param name="reason">Reason for removing the participant.</param>
        public void Remove(string reason)
        {
            this.conversation.RemoveParticipants(reason, this);
        }

        /// <summary>
        /// Converts the participant instance to an adaptor type.
        /// </summary>
        /// <returns>Participant adaptor type.</returns>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant ConvertToAdaptorType()
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant participant = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant();

            if (this.Contact != null)
            {
                participant.contactId = this.Contact.ContactId;
            }
            else
            {
                // An empty contact id is sent when there is no contact, never null.
                participant.contactId = "";
            }
            participant.mediaData = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media[this.Media.Count];

            for (int i = 0; i < this.Media.Count; ++i)
            {
                participant.mediaData[i] = this.Media[i].ConvertToAdaptorType();
            }

            return participant;
        }

        /// <summary>
        /// Converts the participant instance to a sub participant.
        /// </summary>
        /// <returns>Sub participant.</returns>
        internal SubParticipant ConvertToSubParticipant()
        {
            // The sub participant gets the live media collection, not a copy of it.
            SubParticipant subParticipant = new SubParticipant(this.Contact, this.media, this.ParticipantId);
            return subParticipant;
        }

        /// <summary>
        /// Converts participants array to sub participants.
        /// </summary>
        /// <param name="participants">Participants.</param>
        /// <returns>Sub participants array.</returns>
        internal static SubParticipant[] ConvertToSubParticipants(Participant[] participants)
        {
            SubParticipant[] subParticipants = new SubParticipant[participants.Length];

            for (int i = 0; i < participants.Length; ++i)
            {
                subParticipants[i] = participants[i].ConvertToSubParticipant();
            }

            return subParticipants;
        }

        /// <summary>
        /// Converts an array of SubParticipant to an array of adaptor type participants.
        /// </summary>
        internal static Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] Convert(SubParticipant[] participants)
        {
            var adaptorParticipants = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[participants.Length];

            for (int i = 0; i < participants.Length; ++i)
            {
                adaptorParticipants[i] = participants[i].ConvertToAdaptorType();
            }

            return adaptorParticipants;
        }

        /// <summary>
        /// ToString() implementation.
        /// </summary>
        /// <returns>A string containing all properties.</returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.AppendLine("-- Participant --");
            str.AppendLine("Num Media: " + this.Media.Count);
            foreach (Media media in this.Media)
            {
                str.AppendLine(media.ToString());
            }
            str.AppendLine("IsInitiator: " + this.IsInitiator);
            str.AppendLine("Contact: " + this.Contact);

            return str.ToString();
        }

        /// <summary>
        /// Gets the media with given type.
        /// </summary>
        /// <param name="type">Media type to get.</param>
        /// <returns>Media to get.</returns>
        public Media GetMedia(MediaType type)
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == type)
                {
                    return mediaObj;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the voice media address for this participant.
        /// </summary>
        /// <returns>The remote media address.</returns>
        public string GetVoiceMediaAddress()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice)
                {
                    return mediaObj.Address;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the voice media state for this participant.
        /// </summary>
        /// <returns>The remote state.</returns>
        public MediaState GetVoiceMediaState()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice)
                {
                    return mediaObj.State;
                }
            }

            return MediaState.Unknown;
        }

        /// <summary>
        /// Gets the voice media for this participant.
        /// </summary>
        /// <returns>The remote voice media.</returns>
        public Media GetVoiceMedia()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice)
                {
                    return mediaObj;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the video media for this participant.
        /// </summary>
        /// <returns>The remote video media.</returns>
        public Media GetVideoMedia()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Video)
                {
                    return mediaObj;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the IM media for this participant.
        /// </summary>
        /// <returns>The remote IM media.</returns>
        public Media GetIMMedia()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.IM)
                {
                    return mediaObj;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns whether any of the participant's media are active.
        /// </summary>
        /// <returns>True if active else false.</returns>
        public bool IsActive()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.State == MediaState.Active)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the participant's voice media is active.
        /// </summary>
        /// <returns>True if active else false.</returns>
        public bool IsVoiceActive()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice && mediaObj.State == MediaState.Active)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the participant's video media is active.
        /// </summary>
        /// <returns>True if active else false.</returns>
        public bool IsVideoActive()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Video && mediaObj.State == MediaState.Active)
                {
                    return true;
                }
            }

            return false;
        }

         /// <summary>
        /// Returns whether the participant is a video participant.
        /// </summary>
        /// <returns>True if the participant is a video participant else false.</returns>
        public bool IsVideoParticipant()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Video)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns whether the participant's IM media is active.
        /// </summary>
        /// <returns>True if active else false.</returns>
        public bool IsIMActive()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.IM && mediaObj.State == MediaState.Active)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the participant's voice media is active or pending.
        /// </summary>
        /// <returns></returns>
        public bool IsVoiceActiveOrPending()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice)
                {
                    if ((mediaObj.State == MediaState.Active) || (mediaObj.State == MediaState.Pending))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the participant has a voice media..
        /// </summary>
        /// <returns></returns>
        public bool IsVoiceParticipant()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.Voice)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the participant has a media of type instant messaging
        /// </summary>
        /// <returns></returns>
        public bool IsIMParticipant()
        {
            foreach (Media mediaObj in this.Media)
            {
                if (mediaObj.Type == MediaType.IM)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if the participant is a voice participant in the main conversation, but not in the prime conversation
        /// </summary>
        /// <returns>True if the participant is a non-activated voice participant</returns>
        internal bool IsNonActivatedVoiceParticipant()
        {
            //If the participant is a voice participant in the main conversation, but not in the prime conversation
            if (this.IsVoiceParticipant() && !this.voiceActivatedInSubConversation)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the participant is a voice participant in the prime conversation
        /// </summary>
        /// <returns>True if the participant is an activated voice participant</returns>
        internal bool IsActivatedVoiceParticipant()
        {
            //A participant can be a voice participant in the main conversation, but not in the prime conversation.
            if (this.IsVoiceParticipant() && this.voiceActivatedInSubConversation)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether this voice media is secure.
        /// </summary>
        /// <returns></returns>
        public bool isVoiceMediaSecure()
        {
            Media voiceMedia = GetVoiceMedia();
            // With no voice media this reports not secure.
            return voiceMedia != null ? voiceMedia.Secure : false;
        }

        #region Media management

        /// <summary>
        /// Sets the media collection.
        /// </summary>
        protected void SetMedia(ObservableCollection<Media> media)
        {
            // The caller's collection is adopted, not copied, so later changes to it show here. A
            // Media wrapper created earlier still wraps the old collection.
            this.media = media;

            foreach (Media mediaObj in media)
            {
                SetMediaProperty(mediaObj, mediaObj.Type);
            }
        }

        /// <summary>
        /// Adds a media object to the media collection.
        /// </summary>
        protected void AddMedia(Media media)
        {
            this.media.Add(media);
            SetMediaProperty(media, media.Type);
        }

        /// <summary>
        /// Adds a list of media objects to the media collection.
        /// </summary>
        /// <param name="media">List of media.</param>
        protected void AddMedia(Media[] media)
        {
            foreach (Media mediaItem in media)
            {
                this.media.Add(mediaItem);
                SetMediaProperty(mediaItem, mediaItem.Type);
            }
        }

        /// <summary>
        /// Removes the media from the media collection.
        /// </summary>
        /// <param name="media">Media to remove.</param>
        protected void RemoveMedia(Media media)
        {
            // The typed property is cleared before the item leaves the collection. It is cleared
            // by type, even if that property held a different Media object.
            SetMediaProperty(null, media.Type);
            this.media.Remove(media);
        }

        /// <summary>
        /// Removes all media from the media collection.
        /// </summary>
        protected void ClearMedia()
        {
            // Every MediaType value is cleared through SetMediaProperty, so a new enum member
            // without a case there makes this throw.
            foreach (MediaType type in Enum.GetValues(typeof(MediaType)))
            {
                SetMediaProperty(null, type);
            }

            this.media.Clear();
        }

        /// <summary>
        /// Sets the media property based on the given media type.
        /// </summary>
        /// <param name="media">Media object.</param>
        /// <param name="type">Media type.</param>
        private void SetMediaProperty(Media media, MediaType type)
        {
            switch (type)
            {
                case MediaType.Voice: this.VoiceMedia = media;
                    break;
                case MediaType.Video: this.VideoMedia = media;
                    break;
                case MediaType.IM: this.IMMedia = media;
                    break;
                // Web media has no dedicated property and is kept only in the collection.
                case MediaType.Web:
                    break;
                // Any media type not listed here is rejected, including when it comes in through a
                // constructor or AddMedia.
                default: throw new ArgumentException("Unhandled media type passed in!");
            }
        }

        /// <summary>
        /// Gets the media collection.
        /// </summary>
        public ReadOnlyObservableCollection<Media> Media
        {
            get
            {
                if (this.readOnlyMedia == null)
                {
                    // Created lazily over the current backing collection.
                    this.readOnlyMedia = new ReadOnlyObservableCollection<Media>(this.media);
                }
                return this.readOnlyMedia;
            }
        }

        /// <summary>
        /// Updates the IsVoiceSecure property.
        /// </summary>
        internal void UpdateVoiceMediaSecure()
        {
            this.IsVoiceSecure = isVoiceMediaSecure();
        }

        /// <summary>
        /// Update the CurrentMediaTypes property.
        /// </summary>
        internal void UpdateCurrentMediaTypes()
        {
            List<MediaType> mediaTypes = new List<MediaType>();

            foreach (Media media in this.Media)
            {
                if (media.State == MediaState.Active || media.State == MediaState.Pending)
                {
                    mediaTypes.Add(media.Type);
                }
            }

            // Stale types are collected first and removed after additions, so bound views see
            // inserts and removes rather than a full reset. Example: {Voice, IM} becoming
            // Active/Pending {IM, Video} adds Video, then removes Voice.
            List<MediaType> mediaToRemove = new List<MediaType>();
            foreach (MediaType mediaType in this.currentMediaTypes)
            {
                if (!mediaTypes.Contains(mediaType))
                {
                    mediaToRemove.Add(mediaType);
                }
            }

            foreach (MediaType mediaType in mediaTypes)
            {
                if (!this.currentMediaTypes.Contains(mediaType))
                {
                    this.currentMediaTypes.Add(mediaType);
                }
            }
            
            foreach (MediaType mediaType in mediaToRemove)
            {
                this.currentMediaTypes.Remove(mediaType);
            }
        }

        /// <summary>
        /// Gets the CurrentMediaTypes property.
        /// </summary>
        public ReadOnlyObservableCollection<MediaType> CurrentMediaTypes
        {
            get
            {
                if (this.readOnlyCurrentMediaTypes == null)
                {
                    this.readOnlyCurrentMediaTypes = new ReadOnlyObservableCollection<MediaType>(this.currentMediaTypes);
                }
                return this.readOnlyCurrentMediaTypes;
            }
        }

        #endregion //Media management

        #region Contact

        /// <summary>
        /// Caps the participant state by capabilities.
        /// </summary>
        internal void UpdateCapabilities()
        {
            if (this.Contact != null)
            {
                // Log label falls back from contact name to first media to a fixed text, only for
                // diagnostics.
                log.Debug("Updating Caps For " + this.Contact.DisplayName);
            }
            else if (this.Media.Count > 0)
            {
                log.Debug("Updating Caps For " + this.Media[0]);
            }
            else
            {
                log.Debug("Updating Caps For Unknown");
            }

            // Capabilities are updated before the name so that the update sees the participant as
            // it was.
            this.Capabilities.Update(this);
            this.UpdateDisplayName();
        }

        /// <summary>
        /// Updates the chat flags based on media state.
        /// </summary>
        private void UpdateChatFlags()
        {
            // With more than one IM media, the last one with IMMediaInfo decides the three flags.
            // Without such media the flags keep their previous values.
            foreach (Media media in this.Media)
            {
                if (media.Type == MediaType.IM && media.IMMediaInfo != null)
                {
                    // IsIMActive checks every IM media, so joined can be true from another IM
                    // media's state while this one has accepted.
                    if (this.IsIMActive() &&
                        media.IMMediaInfo.InviteState == InvitationStatus.Accepted)
                    {
                        this.IsJoinedToIMGroupChat = true;
                    }
                    else
                    {
                        this.IsJoinedToIMGroupChat = false;
                    }

                    if (media.State == MediaState.Inactive &&
                        media.IMMediaInfo.InviteState == InvitationStatus.Rejected)
                    {
                        this.IsDeclinedIMGroupChat = true;
                    }
                    else
                    {
                        this.IsDeclinedIMGroupChat = false;
                    }

                    if (media.IMMediaInfo.Removed)
                    {
                        this.IsRemoved = true;
                    }
                    else
                    {
                        this.IsRemoved = false;
                    }
                }
            }
        }

        #endregion

        #region Property updates

        /// <summary>
        /// Updates the media derived properties.
        /// </summary>
        internal void UpdateMediaDerivedProperties()
        {
            // CurrentMediaTypes counts a type while its media is Active or Pending; Inactive and
            // other states drop it.
            UpdateCurrentMediaTypes();
            UpdateChatFlags();
            UpdateVoiceMediaSecure();
        }

        /// <summary>
        /// Updates the DisplayName property.
        /// </summary>
        private void UpdateDisplayName()
        {
            // Early exit when the name already equals the contact's non-empty name, so no
            // redundant set or debug log happens. A contact name always wins over any name set
            // earlier, but a media name is only used while DisplayName is still null or empty, so
            // once set from media it is not replaced by a later media name.
            if (!string.IsNullOrEmpty(this.DisplayName) && this.Contact != null && !string.IsNullOrEmpty(this.Contact.DisplayName) && this.DisplayName.Equals(this.Contact.DisplayName))
            {
                return;
            }

            if (this.Contact != null && !string.IsNullOrEmpty(this.Contact.DisplayName))
            {
                this.DisplayName = this.Contact.DisplayName;
                if (log.IsDebugEnabled)
                {
                    log.Debug("Set the display name of the participant with id: " + this.ParticipantId + " to the associated contact's display name: " + this.DisplayName);
                }
            }
            else if (this.Media != null && string.IsNullOrEmpty(this.DisplayName))
            {
                // The first media with a non-empty display name wins; order follows the media
                // collection.
                foreach (Media media in this.Media)
                {
                    if (media != null && !string.IsNullOrEmpty(media.DisplayName))
                    {
                        this.DisplayName = media.DisplayName;
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Set the display name of the participant with id: " + this.ParticipantId + " to the associated media's display name: " + this.DisplayName);
                        }
                        return;
                    }
                }
            }
        }

        #endregion

        #region Freezable override

        /// <summary>
        /// Creates a new instance of the <see cref="Freezable"/> subclass.
        /// </summary>
        /// <returns>The new <see cref="Freezable"/>.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning creates an empty participant; its capabilities and name come from
            // the default constructor.
            return new Participant();
        }

        #endregion //Freezable override

        #endregion //Methods
    }
}
