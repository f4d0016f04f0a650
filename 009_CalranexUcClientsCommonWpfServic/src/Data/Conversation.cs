/*
 * Keeps a user-facing conversation in step with up to three adaptor sub-conversations held in
 * slots: the main call, the consult call and the instant message conversation. A sub-conversation
 * enters through a constructor or AddSubConversation, which picks its slot and calls
 * SyncWithSubConversations. That method copies state, participants, media types, association and
 * capabilities into this object's dependency properties and collections, and ends or disposes the
 * conversation when nothing is left running. User actions flow the other way: public methods fetch
 * the current call or the instant message sub-conversation and forward to it, throwing
 * ConversationMediaTypeException when that slot is empty. The ServicesClient's ConversationManager
 * is shared state: its sub-conversation list decides whether ended ones are kept, its timer drives
 * UpdateDuration, and Dispose removes this conversation from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using AdaptorIM = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// The conversation the user sees. It gathers the sub-conversations the adaptor reports for it:
    /// the main voice/video call, a consult call started from it, and the instant message
    /// conversation. Its state, participants and capabilities are synced from them, and each
    /// action is handed to the sub-conversation that carries the media concerned.
    /// </summary>
    public class Conversation : DependencyObject
    {
        /// <summary>
        /// There is one logger per type, named after Conversation.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Every read-only property below follows one pattern: a private key for writes through the
        /// private setter, and a public identifier for bindings and GetValue.
        /// </summary>
        readonly static DependencyPropertyKey ConversationIdPropertyKey = DependencyProperty.RegisterReadOnly("ConversationId", typeof(string), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ConversationIdProperty = ConversationIdPropertyKey.DependencyProperty;
        /// <summary>
        /// A new conversation reports Started before any sync has run.
        /// </summary>
        readonly static DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly("State", typeof(ConversationState), typeof(Conversation), new UIPropertyMetadata(ConversationState.Started));
        public readonly static DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;
        /// <summary>
        /// Pending stays until a sync copies the primary sub-conversation's acceptance; the managed
        /// constructor sets Accepted directly.
        /// </summary>
        readonly static DependencyPropertyKey AcceptanceStatePropertyKey = DependencyProperty.RegisterReadOnly("AcceptanceState", typeof(ConversationAcceptanceState), typeof(Conversation), new UIPropertyMetadata(ConversationAcceptanceState.Pending));
        public readonly static DependencyProperty AcceptanceStateProperty = AcceptanceStatePropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey VoiceCallStatePropertyKey = DependencyProperty.RegisterReadOnly("VoiceCallState", typeof(VoiceCallState), typeof(Conversation), new UIPropertyMetadata(VoiceCallState.Unknown));
        public readonly static DependencyProperty VoiceCallStateProperty = VoiceCallStatePropertyKey.DependencyProperty;
        /// <summary>
        /// This is registered read-write so the UI can set it. OnHoldCoerced runs as the coerce
        /// callback on every SetValue, including those made during sync.
        /// </summary>
        public readonly static DependencyProperty OnHoldProperty = DependencyProperty.Register("OnHold", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false, null, OnHoldCoerced));
        /// <summary>
        /// The key is internal, unlike the others, so other classes in the assembly can also write
        /// IsFACRequired through it.
        /// </summary>
        internal readonly static DependencyPropertyKey IsFACRequiredPropertyKey = DependencyProperty.RegisterReadOnly("IsFACRequired", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty IsFACRequiredProperty = IsFACRequiredPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey LocalParticipantPropertyKey = DependencyProperty.RegisterReadOnly("LocalParticipant", typeof(LocalParticipant), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty LocalParticipantProperty = LocalParticipantPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey DurationPropertyKey = DependencyProperty.RegisterReadOnly("Duration", typeof(TimeSpan), typeof(Conversation), new UIPropertyMetadata(TimeSpan.Zero));
        public readonly static DependencyProperty DurationProperty = DurationPropertyKey.DependencyProperty;
        /// <summary>
        /// default(DateTime) has zero ticks. SyncWithSubConversations and UpdateDuration treat zero
        /// ticks as "no start time yet".
        /// </summary>
        readonly static DependencyPropertyKey StartTimePropertyKey = DependencyProperty.RegisterReadOnly("StartTime", typeof(DateTime), typeof(Conversation), new UIPropertyMetadata(default(DateTime)));
        public readonly static DependencyProperty StartTimeProperty = StartTimePropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey ParkedDirectoryNumberPropertyKey = DependencyProperty.RegisterReadOnly("ParkedDirectoryNumber", typeof(string), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ParkedDirectoryNumberProperty = ParkedDirectoryNumberPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey EndedReasonPropertyKey = DependencyProperty.RegisterReadOnly("EndedReason", typeof(ConversationEndedReason), typeof(Conversation), new UIPropertyMetadata(ConversationEndedReason.Normal));
        public readonly static DependencyProperty EndedReasonProperty = EndedReasonPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey EndedReasonTextPropertyKey = DependencyProperty.RegisterReadOnly("EndedReasonText", typeof(string), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty EndedReasonTextProperty = EndedReasonTextPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey CapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly("Capabilities", typeof(ConversationCapabilities), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey AssociationPropertyKey = DependencyProperty.RegisterReadOnly("Association", typeof(ConversationAssociation), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty AssociationProperty = AssociationPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey ConfigPropertyKey = DependencyProperty.RegisterReadOnly("Config", typeof(ConversationConfig), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ConfigProperty = ConfigPropertyKey.DependencyProperty;
        /// <summary>
        /// Managed is only the registered default. The constructor for an incoming sub-conversation
        /// sets Unmanaged, and the conference constructor sets Managed.
        /// </summary>
        readonly static DependencyPropertyKey ConferenceModePropertyKey = DependencyProperty.RegisterReadOnly("ConferenceMode", typeof(ConferenceMode), typeof(Conversation), new UIPropertyMetadata(ConferenceMode.Managed));
        public readonly static DependencyProperty ConferenceModeProperty = ConferenceModePropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey ConsultConversationInProgressPropertyKey = DependencyProperty.RegisterReadOnly("ConsultConversationInProgress", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty ConsultConversationInProgressProperty = ConsultConversationInProgressPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey LocalVideoActivePropertyKey = DependencyProperty.RegisterReadOnly("LocalVideoActive", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty LocalVideoActiveProperty = LocalVideoActivePropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey CallStatisticsPropertyKey = DependencyProperty.RegisterReadOnly("CallStatistics", typeof(CallStatistics), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty CallStatisticsProperty = CallStatisticsPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey RemoteVideoActivePropertyKey = DependencyProperty.RegisterReadOnly("RemoteVideoActive", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty RemoteVideoActiveProperty = RemoteVideoActivePropertyKey.DependencyProperty;
        /// <summary>
        /// -1 is the default handle. The changed callback forwards each new handle to the current
        /// call if there is one.
        /// </summary>
        public readonly static DependencyProperty LocalVideoWindowHandleProperty = DependencyProperty.Register("LocalVideoWindowHandle", typeof(int), typeof(Conversation), new UIPropertyMetadata(-1, OnLocalVideoWindowHandleChanged));
        public readonly static DependencyProperty RemoteVideoWindowHandleProperty = DependencyProperty.Register("RemoteVideoWindowHandle", typeof(int), typeof(Conversation), new UIPropertyMetadata(-1, OnRemoteVideoWindowHandleChanged));
        readonly static DependencyPropertyKey RemoteVideoWindowDimensionsPropertyKey = DependencyProperty.RegisterReadOnly("RemoteVideoWindowDimensions", typeof(Dimensions), typeof(Conversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty RemoteVideoWindowDimensionsProperty = RemoteVideoWindowDimensionsPropertyKey.DependencyProperty;
        /// <summary>
        /// This starts true. A non-historical instant message from a remote participant sets it
        /// false, and MarkAsRead sets it back.
        /// </summary>
        readonly static DependencyPropertyKey ReadPropertyKey = DependencyProperty.RegisterReadOnly("Read", typeof(bool), typeof(Conversation), new UIPropertyMetadata(true));
        public readonly static DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey NumberOfUnreadMessagesPropertyKey = DependencyProperty.RegisterReadOnly("NumberOfUnreadMessages", typeof(int), typeof(Conversation), new UIPropertyMetadata(0));
        public readonly static DependencyProperty NumberOfUnreadMessagesProperty = NumberOfUnreadMessagesPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey ChatRoomCreatedPropertyKey = DependencyProperty.RegisterReadOnly("ChatRoomCreated", typeof(bool), typeof(Conversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty ChatRoomCreatedProperty = ChatRoomCreatedPropertyKey.DependencyProperty;
        /// <summary>
        /// This is the client whose ConversationManager, LocalUpdate flag and RunNonLocalUpdate the
        /// sync and Dispose code rely on.
        /// </summary>
        internal ServicesClient client;
        /// <summary>
        /// Every sub-conversation that belongs to this conversation. An ended sub-conversation
        /// stays here only while it is still kept by the manager (a parked call).
        /// </summary>
        internal readonly List<SubConversation> subConversations = new List<SubConversation>();
        /// <summary>The voice/video call of the conversation.</summary>
        internal SubConversation mainAVConversation;
        /// <summary>A voice/video call started from this conversation, to be merged into the main one.</summary>
        internal SubConversation consultAVConversation;
        /// <summary>The voice/video call the user is talking in: the consult call while there is one, else the main call.</summary>
        internal SubConversation currentAVConversation;
        /// <summary>The instant message conversation.</summary>
        internal SubConversation IMConversation;
        /// <summary>Id of the consult call that was requested and has not arrived yet.</summary>
        string expectedConsultAVConversationId;
        /// <summary>
        /// This is set by the first AddSubConversation and never cleared. Until then, an empty run
        /// of sub-conversations cannot end the conversation, which lets a managed conference exist
        /// before its first call.
        /// </summary>
        bool hadSubConversations;
        /// <summary>
        /// This is the time of the last duration step. UpdateDuration adds the gap from this time
        /// to now.
        /// </summary>
        DateTime lastDurationUpdate;
        /// <summary>
        /// Every message insertion passes this direction, so ConversationMessages stays in
        /// ascending order.
        /// </summary>
        readonly ListSortDirection conversationMessageDirection = ListSortDirection.Ascending;
        /// <summary>
        /// These are the contacts of participants added to a managed conference. Each one listed
        /// here is released when its participant is dropped by RemoveParticipants, or in Dispose.
        /// </summary>
        readonly List<Contact> retainedContacts = new List<Contact>();
        /// <summary>
        /// allParticipants holds the local participant first and then the remote ones.
        /// remoteParticipants holds only the remote ones, and both lists are changed together.
        /// </summary>
        readonly SortableObservableCollection<Participant> allParticipants = new SortableObservableCollection<Participant>();
        /// <summary>
        /// Each read-only wrapper is created on first access and tracks its underlying collection,
        /// forwarding its change notifications.
        /// </summary>
        ReadOnlyObservableCollection<Participant> readOnlyAllParticipants;
        readonly SortableObservableCollection<Participant> remoteParticipants = new SortableObservableCollection<Participant>();
        ReadOnlyObservableCollection<Participant> readOnlyRemoteParticipants;
        internal readonly SortableObservableCollection<ConversationMessage> conversationMessages = new SortableObservableCollection<ConversationMessage>();
        ReadOnlyObservableCollection<ConversationMessage> readOnlyConversationMessages;
        /// <summary>
        /// This is kept equal to the set of media types of the running sub-conversations by
        /// UpdateCurrentMediaTypes.
        /// </summary>
        readonly ObservableCollection<MediaType> currentMediaTypes = new ObservableCollection<MediaType>();
        ReadOnlyObservableCollection<MediaType> readOnlyCurrentMediaTypes;

        /// <summary>
        /// Raised once a batch of received instant messages has been added to ConversationMessages.
        /// </summary>
        public event EventHandler<EventArgs> ConversationMessagesUpdated;

        public string ConversationId {
            get { return (string)GetValue(ConversationIdProperty); }
            private set { SetValue(ConversationIdPropertyKey, value); }
        }
        public ConversationState State {
            get { return (ConversationState)GetValue(StateProperty); }
            private set { SetValue(StatePropertyKey, value); }
        }
        public ConversationAcceptanceState AcceptanceState {
            get { return (ConversationAcceptanceState)GetValue(AcceptanceStateProperty); }
            private set { SetValue(AcceptanceStatePropertyKey, value); }
        }
        public VoiceCallState VoiceCallState {
            get { return (VoiceCallState)GetValue(VoiceCallStateProperty); }
            private set { SetValue(VoiceCallStatePropertyKey, value); }
        }
        /// <summary>
        /// Setting it holds or resumes the current voice/video call.
        /// </summary>
        public bool OnHold {
            get { return (bool)GetValue(OnHoldProperty); }
            set { SetValue(OnHoldProperty, value); }
        }
        public bool IsFACRequired {
            get { return (bool)GetValue(IsFACRequiredProperty); }
            internal set { SetValue(IsFACRequiredPropertyKey, value); }
        }
        public LocalParticipant LocalParticipant {
            get { return (LocalParticipant)GetValue(LocalParticipantProperty); }
            private set { SetValue(LocalParticipantPropertyKey, value); }
        }
        public ReadOnlyObservableCollection<Participant> AllParticipants {
            get {
                if (readOnlyAllParticipants == null) {
                    readOnlyAllParticipants = new ReadOnlyObservableCollection<Participant>(allParticipants);
                }
                return readOnlyAllParticipants;
            }
        }
        public ReadOnlyObservableCollection<Participant> RemoteParticipants {
            get {
                if (readOnlyRemoteParticipants == null) {
                    readOnlyRemoteParticipants = new ReadOnlyObservableCollection<Participant>(remoteParticipants);
                }
                return readOnlyRemoteParticipants;
            }
        }
        public ReadOnlyObservableCollection<ConversationMessage> ConversationMessages {
            get {
                if (readOnlyConversationMessages == null) {
                    readOnlyConversationMessages = new ReadOnlyObservableCollection<ConversationMessage>(conversationMessages);
                }
                return readOnlyConversationMessages;
            }
        }
        public ReadOnlyObservableCollection<MediaType> CurrentMediaTypes {
            get {
                if (readOnlyCurrentMediaTypes == null) {
                    readOnlyCurrentMediaTypes = new ReadOnlyObservableCollection<MediaType>(currentMediaTypes);
                }
                return readOnlyCurrentMediaTypes;
            }
        }
        /// <summary>
        /// Time spent in the conversation. While ConversationManager.HoldPausesDuration is set, time
        /// on hold is not counted.
        /// </summary>
        public TimeSpan Duration {
            get { return (TimeSpan)GetValue(DurationProperty); }
            private set { SetValue(DurationPropertyKey, value); }
        }
        public DateTime StartTime {
            get { return (DateTime)GetValue(StartTimeProperty); }
            private set { SetValue(StartTimePropertyKey, value); }
        }
        public string ParkedDirectoryNumber {
            get { return (string)GetValue(ParkedDirectoryNumberProperty); }
            private set { SetValue(ParkedDirectoryNumberPropertyKey, value); }
        }
        public ConversationEndedReason EndedReason {
            get { return (ConversationEndedReason)GetValue(EndedReasonProperty); }
            private set { SetValue(EndedReasonPropertyKey, value); }
        }
        public string EndedReasonText {
            get { return (string)GetValue(EndedReasonTextProperty); }
            private set { SetValue(EndedReasonTextPropertyKey, value); }
        }
        public ConversationCapabilities Capabilities {
            get { return (ConversationCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }
        public ConversationAssociation Association {
            get { return (ConversationAssociation)GetValue(AssociationProperty); }
            private set { SetValue(AssociationPropertyKey, value); }
        }
        /// <summary>
        /// The config of the instant message conversation, else of the voice/video call.
        /// </summary>
        public ConversationConfig Config {
            get { return (ConversationConfig)GetValue(ConfigProperty); }
            private set { SetValue(ConfigPropertyKey, value); }
        }
        public ConferenceMode ConferenceMode {
            get { return (ConferenceMode)GetValue(ConferenceModeProperty); }
            private set { SetValue(ConferenceModePropertyKey, value); }
        }
        public bool ConsultConversationInProgress {
            get { return (bool)GetValue(ConsultConversationInProgressProperty); }
            private set { SetValue(ConsultConversationInProgressPropertyKey, value); }
        }
        public bool LocalVideoActive {
            get { return (bool)GetValue(LocalVideoActiveProperty); }
            private set { SetValue(LocalVideoActivePropertyKey, value); }
        }
        /// <summary>The statistics that the current call's capture fills (Help > Call statistics).</summary>
        public CallStatistics CallStatistics {
            get { return (CallStatistics)GetValue(CallStatisticsProperty); }
            private set { SetValue(CallStatisticsPropertyKey, value); }
        }
        public bool RemoteVideoActive {
            get { return (bool)GetValue(RemoteVideoActiveProperty); }
            private set { SetValue(RemoteVideoActivePropertyKey, value); }
        }
        public int LocalVideoWindowHandle {
            get { return (int)GetValue(LocalVideoWindowHandleProperty); }
            set { SetValue(LocalVideoWindowHandleProperty, value); }
        }
        public int RemoteVideoWindowHandle {
            get { return (int)GetValue(RemoteVideoWindowHandleProperty); }
            set { SetValue(RemoteVideoWindowHandleProperty, value); }
        }
        public Dimensions RemoteVideoWindowDimensions {
            get { return (Dimensions)GetValue(RemoteVideoWindowDimensionsProperty); }
            private set { SetValue(RemoteVideoWindowDimensionsPropertyKey, value); }
        }
        public bool Read {
            get { return (bool)GetValue(ReadProperty); }
            private set { SetValue(ReadPropertyKey, value); }
        }
        public int NumberOfUnreadMessages {
            get { return (int)GetValue(NumberOfUnreadMessagesProperty); }
            private set { SetValue(NumberOfUnreadMessagesPropertyKey, value); }
        }
        public bool ChatRoomCreated {
            get { return (bool)GetValue(ChatRoomCreatedProperty); }
            private set { SetValue(ChatRoomCreatedPropertyKey, value); }
        }

        /// <summary>
        /// Creates the conversation of a sub-conversation that no existing conversation expects.
        /// It takes the sub-conversation's id.
        /// </summary>
        internal Conversation(SubConversation subConversation, ServicesClient client) {
            this.client = client;
            // Capabilities and Association must exist before AddSubConversation, because the sync
            // it runs calls Capabilities.Update and Association.Update.
            this.Capabilities = new ConversationCapabilities();
            this.Association = new ConversationAssociation(this);
            this.RemoteVideoWindowDimensions = StandardDimensions.EmptyDimension;
            this.ConferenceMode = ConferenceMode.Unmanaged;
            this.ConversationId = subConversation.ConversationId;
            // The local participant is created and listed before the first sync, which updates its
            // media and reads it when matching participants.
            this.LocalParticipant = new LocalParticipant(subConversation.LocalParticipant, this);
            allParticipants.Add(this.LocalParticipant);
            // The sub-conversation usually fills the main call or instant message slot, and the
            // sync fills every other property from it.
            AddSubConversation(subConversation);
        }
        /// <summary>
        /// Creates a managed conference that no call belongs to yet. Each remote participant is
        /// then brought in by dialling it (a consult call) and merging it into the main call.
        /// </summary>
        internal Conversation(ServicesClient client, LocalParticipant localParticipant, params Participant[] remoteParticipants) {
            this.client = client;
            this.Capabilities = new ConversationCapabilities();
            this.Association = new ConversationAssociation(this);
            this.RemoteVideoWindowDimensions = StandardDimensions.EmptyDimension;
            this.ConferenceMode = ConferenceMode.Managed;
            // A fresh GUID is used because no call exists yet whose id could be taken.
            this.ConversationId = Guid.NewGuid().ToString();
            // Started locally, so there is nothing to accept.
            this.AcceptanceState = ConversationAcceptanceState.Accepted;
            // The local participant's voice state is taken as-is: Connected when its voice is
            // already active, Unknown otherwise.
            this.VoiceCallState = localParticipant.IsVoiceActive() ? VoiceCallState.Connected : VoiceCallState.Unknown;
            this.LocalParticipant = localParticipant;
            allParticipants.Add(localParticipant);
            AddManagedParticipants(remoteParticipants);
            // No sync runs in this constructor, so capabilities are computed here explicitly.
            UpdateCapabilities();
        }

        void AddManagedParticipants(IEnumerable<Participant> participants) {
            foreach (Participant participant in participants) {
                // Each participant is bound to this conference before it is listed. Its contact is
                // kept so that later removal or Dispose can release it.
                participant.InitializeForManagedConference(this);
                if (participant.Contact != null) {
                    retainedContacts.Add(participant.Contact);
                }
                remoteParticipants.Add(participant);
                allParticipants.Add(participant);
            }
        }

        #region Sub-conversations

        /// <summary>
        /// A voice/video sub-conversation is the consult call when it is the one requested by Dial,
        /// else the main call (or the consult call if there is a main call already).
        /// </summary>
        internal void AddSubConversation(SubConversation subConversation) {
            // The sub-conversation is always listed, even when it takes no slot. For example, a
            // second instant message sub-conversation is listed but leaves IMConversation as it
            // was.
            subConversations.Add(subConversation);
            hadSubConversations = true;
            if (subConversation.IsIMConversation()) {
                if (IMConversation == null) {
                    IMConversation = subConversation;
                }
            }
            else if (subConversation.ConversationId != null && subConversation.ConversationId.Equals(expectedConsultAVConversationId)) {
                expectedConsultAVConversationId = null;
                consultAVConversation = subConversation;
            }
            else if (mainAVConversation == null) {
                mainAVConversation = subConversation;
            }
            else if (consultAVConversation == null) {
                consultAVConversation = subConversation;
            }
            SyncWithSubConversations();
        }
        /// <summary>
        /// True for the consult call this conversation is waiting for.
        /// </summary>
        internal bool IsExpecting(SubConversation subConversation) {
            // With no awaited id this is false. Otherwise ids are compared with string equality.
            return expectedConsultAVConversationId != null && expectedConsultAVConversationId.Equals(subConversation.ConversationId);
        }
        internal void SetExpectedConsultAVConversationId(string conversationId) {
            // This is set before the consult call arrives, so AddSubConversation can recognise the
            // call by its id.
            expectedConsultAVConversationId = conversationId;
        }
        /// <summary>
        /// The consult call becomes the main call.
        /// </summary>
        internal void PromoteConsultAVConversation() {
            // This does nothing without a consult call. currentAVConversation is not touched here,
            // so it stays as it was until the next SyncWithSubConversations recomputes it.
            if (consultAVConversation != null) {
                mainAVConversation = consultAVConversation;
                consultAVConversation = null;
            }
        }
        /// <summary>
        /// Brings the conversation in line with its sub-conversations. Ended sub-conversations are
        /// dropped; when the main call has ended, the consult call becomes the main call. Once no
        /// sub-conversation is left running the conversation ends.
        /// </summary>
        internal void SyncWithSubConversations() {
            bool mainEnded = false;
            // The loop works on a copy because ended sub-conversations are removed from the list
            // inside it.
            foreach (SubConversation subConversation in subConversations.ToArray()) {
                if (subConversation.State != ConversationState.Ended) {
                    continue;
                }
                // When several sub-conversations have ended, the reason fields end up with the
                // values of the last one in list order.
                this.EndedReason = subConversation.EndedReason;
                this.EndedReasonText = subConversation.EndedReasonText;
                // The parked number is only overwritten when non-empty, so a later ended
                // sub-conversation without one does not clear it.
                if (!string.IsNullOrEmpty(subConversation.ParkedDirectoryNumber)) {
                    this.ParkedDirectoryNumber = subConversation.ParkedDirectoryNumber;
                }
                if (subConversation == mainAVConversation) {
                    mainEnded = true;
                    mainAVConversation = null;
                }
                if (subConversation == consultAVConversation) {
                    consultAVConversation = null;
                }
                if (subConversation == IMConversation) {
                    IMConversation = null;
                }
                // A parked call is kept by the manager after it ends; it stays here until disposed.
                if (subConversation.autoDisposeWhenEnded || !client.ConversationManager.subConversations.Contains(subConversation)) {
                    subConversations.Remove(subConversation);
                }
            }
            // Promotion happens only when the main call ended in this pass. For example, if the
            // main call ends while a consult call runs, the consult call becomes the main call and
            // the consult slot empties.
            if (mainEnded) {
                PromoteConsultAVConversation();
            }
            // The previous call is kept so SyncWithAVConversation can tell when the current call
            // has changed.
            SubConversation previousAVConversation = currentAVConversation;
            currentAVConversation = consultAVConversation != null ? consultAVConversation : mainAVConversation;
            // A sub-conversation still in Ending counts as running here.
            List<SubConversation> runningSubConversations = subConversations.Where(s => s.State != ConversationState.Ended).ToList();
            if (runningSubConversations.Count > 0) {
                // The conversation is Ending only when every running sub-conversation is Ending;
                // one that is still Started keeps it Started. With nothing running, State is left
                // as it was.
                this.State = runningSubConversations.All(s => s.State == ConversationState.Ending) ? ConversationState.Ending : ConversationState.Started;
                // The preference order for acceptance and config is main call, then instant
                // message conversation, then consult call.
                SubConversation primary = mainAVConversation ?? IMConversation ?? consultAVConversation;
                if (primary != null) {
                    this.AcceptanceState = primary.AcceptanceState;
                }
                if (IMConversation != null) {
                    this.Config = IMConversation.Config;
                    this.ChatRoomCreated = IMConversation.ChatRoomCreated;
                }
                else if (primary != null) {
                    this.Config = primary.Config;
                }
                foreach (SubConversation subConversation in runningSubConversations) {
                    // StartTime becomes the earliest non-zero start among running
                    // sub-conversations, and Duration is reset from it. For example, with
                    // StartTime unset, a start of 10:00:00 and now 10:00:05, StartTime becomes
                    // 10:00:00 and Duration 5 s. A later start such as 10:01:00 changes nothing.
                    if (subConversation.StartTime.Ticks > 0 && (this.StartTime.Ticks == 0 || subConversation.StartTime < this.StartTime)) {
                        this.StartTime = subConversation.StartTime;
                        this.lastDurationUpdate = DateTime.Now;
                        this.Duration = this.lastDurationUpdate - this.StartTime;
                    }
                }
            }
            // AV state, participants, media types, consult flag and association are synced first.
            // Capabilities are updated last so that Capabilities.Update sees all of them.
            SyncWithAVConversation(previousAVConversation);
            SyncParticipants(runningSubConversations);
            UpdateCurrentMediaTypes(runningSubConversations);
            this.ConsultConversationInProgress = consultAVConversation != null;
            this.Association.Update(currentAVConversation != null ? currentAVConversation.Association : null);
            UpdateCapabilities();
            // A managed conference outlives a failed dial while participants are still to be
            // dialled, unless the user is ending it.
            if (runningSubConversations.Count == 0 && hadSubConversations && (this.State == ConversationState.Ending || !ContainsNonActivatedVoiceParticipants())) {
                SetToEndState();
            }
        }
        /// <summary>
        /// Participant capabilities read the conversation's capabilities, so they come last.
        /// </summary>
        void UpdateCapabilities() {
            // The conversation's capabilities are updated first, then each remote participant's.
            this.Capabilities.Update(this);
            foreach (Participant participant in remoteParticipants) {
                participant.UpdateCapabilities();
            }
        }
        void SyncWithAVConversation(SubConversation previousAVConversation) {
            SubConversation av = currentAVConversation;
            if (av != null) {
                // All call-related properties mirror the current call, whichever slot it comes
                // from.
                this.VoiceCallState = av.VoiceCallState;
                this.IsFACRequired = av.IsFACRequired;
                this.LocalVideoActive = av.LocalVideoActive;
                this.CallStatistics = av.CallStatistics;
                this.RemoteVideoActive = av.RemoteVideoActive;
                this.RemoteVideoWindowDimensions = av.RemoteVideoWindowDimensions;
                // As with ended sub-conversations, an empty parked number from the call does not
                // clear one already shown.
                if (!string.IsNullOrEmpty(av.ParkedDirectoryNumber)) {
                    this.ParkedDirectoryNumber = av.ParkedDirectoryNumber;
                }
                // The hold state is copied inside client.RunNonLocalUpdate. OnHoldCoerced passes a
                // value back to the call only while client.LocalUpdate is set.
                client.RunNonLocalUpdate(() => this.OnHold = av.OnHold);
                // A call that becomes the current one renders into the windows the user already has.
                if (av != previousAVConversation) {
                    av.LocalVideoWindowHandle = this.LocalVideoWindowHandle;
                    av.RemoteVideoWindowHandle = this.RemoteVideoWindowHandle;
                }
            }
            else {
                // Without a call, the voice state is the local participant's own one: a managed
                // conference is connected before any of its participants is dialled.
                this.VoiceCallState = this.LocalParticipant.IsVoiceActive() ? VoiceCallState.Connected : VoiceCallState.Unknown;
                // Without a call, the video, statistics and dimension properties go back to their
                // defaults so nothing stale stays bound.
                this.IsFACRequired = false;
                this.LocalVideoActive = false;
                this.CallStatistics = null;
                this.RemoteVideoActive = false;
                this.RemoteVideoWindowDimensions = StandardDimensions.EmptyDimension;
                client.RunNonLocalUpdate(() => this.OnHold = false);
            }
        }
        /// <summary>
        /// Each participant of a sub-conversation is matched to one participant of this
        /// conversation, which takes the media it has in all sub-conversations. A participant that
        /// has been in a sub-conversation and is in none any more is removed; one added to a
        /// managed conference and not yet dialled stays.
        /// </summary>
        void SyncParticipants(List<SubConversation> runningSubConversations) {
            // With nothing running, the local participant's media are left as they were.
            if (runningSubConversations.Count > 0) {
                // The local participant of a managed conference keeps its own media; only their
                // states follow the main call.
                if (this.ConferenceMode == ConferenceMode.Managed) {
                    if (mainAVConversation != null) {
                        this.LocalParticipant.SyncMediaStates(mainAVConversation.LocalParticipant);
                    }
                }
                else {
                    // For a conversation that did not start as a managed conference, the local
                    // participant's media are the union of its media across all running
                    // sub-conversations.
                    this.LocalParticipant.UpdateMedia(runningSubConversations.SelectMany(s => s.LocalParticipant.Media).ToList());
                }
            }
            // Mute follows the current call and typing follows the instant message conversation.
            // Both are set inside RunNonLocalUpdate like OnHold.
            client.RunNonLocalUpdate(() => {
                if (currentAVConversation != null) {
                    this.LocalParticipant.Muted = currentAVConversation.LocalParticipant.Muted;
                }
                if (IMConversation != null) {
                    this.LocalParticipant.IsTyping = IMConversation.LocalParticipant.IsTyping;
                }
            });
            // Media are gathered per participant across all sub-conversations. A participant in
            // both the call and the instant message conversation therefore gets all its media in
            // one UpdateMedia call.
            Dictionary<Participant, List<Media>> participantMedia = new Dictionary<Participant, List<Media>>();
            HashSet<Participant> inConsult = new HashSet<Participant>();
            foreach (SubConversation subConversation in runningSubConversations) {
                foreach (SubParticipant subParticipant in subConversation.RemoteParticipants) {
                    Participant participant = GetMatchingParticipant(subParticipant);
                    if (participant == null) {
                        // A sub-participant that no existing participant matches becomes a new
                        // remote participant, appended to both lists.
                        participant = new Participant(subParticipant, this);
                        remoteParticipants.Add(participant);
                        allParticipants.Add(participant);
                    }
                    if (!participantMedia.ContainsKey(participant)) {
                        participantMedia[participant] = new List<Media>();
                    }
                    participantMedia[participant].AddRange(subParticipant.Media);
                    // Participants seen in the consult call are marked, and every other matched
                    // participant is unmarked below.
                    if (subConversation == consultAVConversation) {
                        inConsult.Add(participant);
                    }
                    if (subConversation == IMConversation) {
                        client.RunNonLocalUpdate(() => participant.IsTyping = subParticipant.IsTyping);
                    }
                }
            }
            // The loop works on a copy because participants may be removed inside it.
            foreach (Participant participant in remoteParticipants.ToArray()) {
                if (participantMedia.ContainsKey(participant)) {
                    participant.UpdateMedia(participantMedia[participant]);
                    participant.InConsultConversation = inConsult.Contains(participant);
                }
                else if (participant.voiceActivatedInSubConversation) {
                    remoteParticipants.Remove(participant);
                    allParticipants.Remove(participant);
                }
            }
        }
        void UpdateCurrentMediaTypes(List<SubConversation> runningSubConversations) {
            // This is the distinct union of the media types of the running sub-conversations.
            List<MediaType> mediaTypes = runningSubConversations.SelectMany(s => s.CurrentMediaTypes).Distinct().ToList();
            // The collection is updated item by item instead of being rebuilt, so bindings see
            // only real additions and removals. New types are appended at the end.
            foreach (MediaType mediaType in mediaTypes) {
                if (!currentMediaTypes.Contains(mediaType)) {
                    currentMediaTypes.Add(mediaType);
                }
            }
            foreach (MediaType mediaType in currentMediaTypes.ToArray()) {
                if (!mediaTypes.Contains(mediaType)) {
                    currentMediaTypes.Remove(mediaType);
                }
            }
        }

        #endregion

        #region Participants

        /// <summary>
        /// The participant of this conversation that a sub-conversation's participant stands for.
        /// </summary>
        internal Participant GetMatchingParticipant(SubParticipant subParticipant) {
            // A null sub-participant gives null, and any local sub-participant maps to this
            // conversation's local participant.
            if (subParticipant == null) {
                return null;
            }
            if (subParticipant is SubLocalParticipant) {
                return this.LocalParticipant;
            }
            // The first remote participant whose Matches accepts the sub-participant wins. When
            // none does, null is returned and SyncParticipants creates a new one.
            foreach (Participant participant in remoteParticipants) {
                if (participant.Matches(subParticipant)) {
                    return participant;
                }
            }
            return null;
        }
        /// <summary>
        /// The remote participant with a media at the given address (an instant message URI).
        /// </summary>
        internal Participant GetParticipantByUri(string uri) {
            // This is a linear search with ordinal, case-sensitive string comparison. The first
            // participant with a matching media address wins, and null is returned when none has
            // one.
            foreach (Participant participant in remoteParticipants) {
                foreach (Media media in participant.Media) {
                    if (media.Address != null && media.Address.Equals(uri)) {
                        return participant;
                    }
                }
            }
            return null;
        }
        public Contact[] GetContacts() {
            // Participants without a contact are skipped, so the array can be shorter than
            // RemoteParticipants.
            return remoteParticipants.Where(p => p.Contact != null).Select(p => p.Contact).ToArray();
        }
        /// <summary>
        /// The display names of the remote participants, comma separated.
        /// </summary>
        public string GetListOfParticipantsString() {
            // For example, display names "A" and "B" give "A, B". With no remote participants the
            // result is an empty string.
            return string.Join(", ", remoteParticipants.Select(p => p.DisplayName).ToArray());
        }
        /// <summary>
        /// True while a voice participant added to the conference has not been brought into a call.
        /// </summary>
        public bool ContainsNonActivatedVoiceParticipants() {
            return remoteParticipants.Any(p => p.IsNonActivatedVoiceParticipant());
        }
        internal bool ContainsDialableParticipant() {
            // This is true when any remote participant's capabilities allow Dial.
            return remoteParticipants.Any(p => p.Capabilities.Dial);
        }
        public void AddParticipants(params Participant[] participants) {
            AddParticipants(participants, null);
        }
        /// <summary>
        /// Instant message participants are invited to the instant message conversation. Others
        /// join the conference as participants still to be dialled.
        /// </summary>
        public void AddParticipants(Participant[] participants, string inviteMessage) {
            // This throws ConversationStateException once ending has begun.
            if (State == ConversationState.Ending || State == ConversationState.Ended) throw new ConversationStateException(State);
            // Without an instant message conversation, every participant takes the managed
            // conference path, including instant message ones.
            Participant[] imParticipants = IMConversation != null ? participants.Where(p => p.IsIMParticipant()).ToArray() : new Participant[0];
            if (imParticipants.Length > 0) {
                // Instant message participants are handed on as sub-participants together with the
                // invite text. They only appear in this conversation's lists when a later sync
                // finds them.
                IMConversation.AddParticipants(Participant.ConvertToSubParticipants(imParticipants), inviteMessage);
            }
            // Except has set semantics. It removes the instant message participants and also
            // duplicates, so a participant passed twice is added once.
            AddManagedParticipants(participants.Except(imParticipants));
            UpdateCapabilities();
        }
        public void RemoveParticipants(params Participant[] participants) {
            RemoveParticipants(null, participants);
        }
        /// <summary>
        /// Participants in a sub-conversation are removed from it; those not yet dialled are only
        /// dropped from the conference.
        /// </summary>
        public void RemoveParticipants(string reason, params Participant[] participants) {
            List<Participant> inSubConversation = new List<Participant>();
            // Only sub-conversations in Started are asked, so one already Ending is not told to
            // remove anyone.
            foreach (SubConversation subConversation in subConversations.Where(s => s.State == ConversationState.Started).ToArray()) {
                SubParticipant[] subParticipants = subConversation.RemoteParticipants.Where(sp => participants.Any(p => p.Matches(sp))).ToArray();
                if (subParticipants.Length > 0) {
                    inSubConversation.AddRange(participants.Where(p => subParticipants.Any(sp => p.Matches(sp))));
                    // The sub-conversation does the removal. These participants stay in this
                    // conversation's lists until SyncParticipants no longer finds them.
                    subConversation.RemoveParticipants(reason, subParticipants);
                }
            }
            // Except also drops duplicates here, and participants found in a sub-conversation are
            // skipped.
            foreach (Participant participant in participants.Except(inSubConversation)) {
                remoteParticipants.Remove(participant);
                allParticipants.Remove(participant);
                // A contact is released only if it was retained here, so a contact this
                // conversation never retained is not released.
                if (participant.Contact != null && retainedContacts.Remove(participant.Contact)) {
                    participant.Contact.Release();
                }
            }
            UpdateCapabilities();
        }

        #endregion

        #region Media

        public bool IsVoiceConversation() {
            // The media type tests all read the local participant's media, not the
            // sub-conversations.
            return this.LocalParticipant.IsVoiceParticipant();
        }
        public bool IsVideoConversation() {
            return this.LocalParticipant.IsVideoParticipant();
        }
        public bool IsIMConversation() {
            return this.LocalParticipant.IsIMParticipant();
        }
        public bool IsImExclusiveConversation() {
            return IsIMConversation() && !IsVoiceConversation() && !IsVideoConversation();
        }
        /// <summary>
        /// Video is ignored here: a call with voice and video but no instant messages still counts
        /// as telephony exclusive.
        /// </summary>
        public bool IsTelephonyExclusiveConversation() {
            return IsVoiceConversation() && !IsIMConversation();
        }
        public bool IsGroupChat() {
            // This is null-safe: missing config or instant message config gives false.
            return Config != null && Config.IMConfig != null && Config.IMConfig.GroupChat;
        }
        /// <summary>
        /// The call that voice and video actions go to.
        /// </summary>
        SubConversation GetAVConversation() {
            // The exception names Voice even when a video action, such as AddVideo, asked for the
            // call.
            if (currentAVConversation == null) throw new ConversationMediaTypeException(MediaType.Voice);
            return currentAVConversation;
        }
        SubConversation GetIMConversation() {
            if (IMConversation == null) throw new ConversationMediaTypeException(MediaType.IM);
            return IMConversation;
        }
        public void AddVideo() {
            GetAVConversation().AddVideo();
        }
        public void removeVideo() {
            GetAVConversation().removeVideo();
        }
        public void MuteVideo() {
            GetAVConversation().MuteVideo();
        }
        public void UnmuteVideo() {
            GetAVConversation().UnmuteVideo();
        }
        /// <summary>
        /// Without a current call, the new handle is only stored here. SyncWithAVConversation hands
        /// it to the next call that becomes current.
        /// </summary>
        static void OnLocalVideoWindowHandleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            Conversation conversation = obj as Conversation;
            if (conversation.currentAVConversation != null) {
                conversation.currentAVConversation.LocalVideoWindowHandle = (int)args.NewValue;
            }
        }
        static void OnRemoteVideoWindowHandleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            Conversation conversation = obj as Conversation;
            if (conversation.currentAVConversation != null) {
                conversation.currentAVConversation.RemoteVideoWindowHandle = (int)args.NewValue;
            }
        }
        public void StartStatisticsCapture() {
            // Starting a capture throws without a call, while stopping one is silently skipped.
            GetAVConversation().StartStatisticsCapture();
        }
        public void StopStatisticsCapture() {
            if (currentAVConversation != null) {
                currentAVConversation.StopStatisticsCapture();
            }
        }
        /// <summary>
        /// Called on each tick of the manager's conversation timer.
        /// </summary>
        internal void UpdateDuration() {
            // Example: with the last update at 10:00:00 and now 10:00:01, not on hold, Duration
            // grows by 1 s. On hold with HoldPausesDuration set, nothing is added, but the mark
            // still moves, so the held second is never counted later.
            DateTime now = DateTime.Now;
            if (this.State == ConversationState.Started && StartTime.Ticks > 0) {
                if (!(client.ConversationManager.HoldPausesDuration && this.OnHold)) {
                    this.Duration = this.Duration + (now - lastDurationUpdate);
                }
            }
            lastDurationUpdate = now;
        }

        #endregion

        #region Call control

        /// <summary>
        /// A local change holds or resumes the current call; the call then reports the new state.
        /// </summary>
        static object OnHoldCoerced(DependencyObject obj, object value) {
            // The value is returned unchanged, so coercion never alters OnHold. On a local update
            // with no current call, GetAVConversation throws from inside SetValue.
            Conversation conversation = obj as Conversation;
            if (conversation.client.LocalUpdate) {
                conversation.GetAVConversation().OnHold = (bool)value;
            }
            return value;
        }
        public void AcceptVoiceOnly() {
            GetAVConversation().AcceptVoiceOnly();
        }
        public void AcceptVoiceAndVideo() {
            GetAVConversation().AcceptVoiceAndVideo();
        }
        public void AcceptIM() {
            // This accepts only the instant message sub-conversation. The call, if any, is left
            // pending.
            GetIMConversation().AcceptIM();
        }
        /// <summary>
        /// Rejects every sub-conversation still waiting to be accepted.
        /// </summary>
        public void Reject() {
            // This is allowed only while the conversation is Started.
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            // Only sub-conversations still Started and Pending are rejected. Accepted or ending
            // ones are left alone.
            foreach (SubConversation subConversation in subConversations.Where(s => s.State == ConversationState.Started && s.AcceptanceState == ConversationAcceptanceState.Pending).ToArray()) {
                subConversation.Reject();
            }
        }
        public void iDivert() {
            GetAVConversation().iDivert();
        }
        public void SendDtmfTone(DtmfCharacter dtmfCharacter) {
            GetAVConversation().SendDtmfTone(dtmfCharacter);
        }
        /// <summary>
        /// Ends every running sub-conversation. A conversation without any ends at once.
        /// </summary>
        public void End() {
            if (State == ConversationState.Ending || State == ConversationState.Ended) throw new ConversationStateException(State);
            // Sub-conversations already Ending are not ended again.
            SubConversation[] running = subConversations.Where(s => s.State == ConversationState.Started).ToArray();
            if (running.Length == 0) {
                // For example, a managed conference that never dialled anyone has nothing running
                // and goes straight to the end state.
                SetToEndState();
                return;
            }
            log.Debug("Ending Conversation");
            // Ending is set before the sub-conversations end. When SyncWithSubConversations next
            // finds nothing running, it then ends the conversation even with participants still
            // undialled.
            this.State = ConversationState.Ending;
            foreach (SubConversation subConversation in running) {
                subConversation.End();
            }
        }
        /// <summary>
        /// Disposes the conversation once it has ended, unless a parked call is still kept.
        /// </summary>
        void SetToEndState() {
            // The state change and capability update happen once. A second call only repeats the
            // dispose check.
            if (this.State != ConversationState.Ended) {
                this.State = ConversationState.Ended;
                this.Capabilities.Update(this);
            }
            // A kept sub-conversation, such as a parked call, holds off disposal until it leaves
            // the list.
            if (subConversations.Count == 0) {
                Dispose();
            }
        }
        /// <summary>
        /// Ends and disposes the sub-conversations that are left, and removes the conversation from
        /// the manager.
        /// </summary>
        public void Dispose() {
            // The loop works on a copy. Running sub-conversations are flagged to dispose
            // themselves on ending and then forced to their end state, while ended ones are
            // disposed directly.
            foreach (SubConversation subConversation in subConversations.ToArray()) {
                if (subConversation.State != ConversationState.Ended) {
                    subConversation.autoDisposeWhenEnded = true;
                    subConversation.SetToEndState();
                }
                else {
                    subConversation.Dispose();
                }
            }
            // Slots are cleared after the loop so that nothing here can reach a sub-conversation
            // that is being torn down.
            subConversations.Clear();
            mainAVConversation = null;
            consultAVConversation = null;
            currentAVConversation = null;
            IMConversation = null;
            if (this.State != ConversationState.Ended) {
                this.State = ConversationState.Ended;
                this.Capabilities.Update(this);
            }
            // Every retained contact is released, whether or not its participant is still listed.
            foreach (Contact contact in retainedContacts) {
                contact.Release();
            }
            retainedContacts.Clear();
            // Any exception from the manager's bookkeeping is caught and ignored, so Dispose
            // itself does not throw from here.
            try {
                if (client.ConversationManager != null) {
                    client.ConversationManager.conversations.Remove(this);
                    // The shared timer stops only when the manager has neither sub-conversations
                    // nor conversations left.
                    if (client.ConversationManager.subConversations.Count == 0 && client.ConversationManager.conversations.Count == 0) {
                        client.ConversationManager.conversationTimer.Stop();
                    }
                    client.ConversationManager.UpdateConversationCollections();
                }
            }
            catch (Exception) {
                //Not concerned with any of these exceptions
            }
        }
        /// <summary>
        /// Merges the current call of the given conversation into the current call of this one.
        /// </summary>
        public void Merge(Conversation conversationToMerge) {
            // Both conversations need a current call. A missing one on either side throws
            // ConversationMediaTypeException before anything is merged.
            GetAVConversation().Merge(conversationToMerge.GetAVConversation());
        }
        public void AttendedTransfer(string number) {
            GetAVConversation().AttendedTransfer(number);
        }
        public void CompleteTransfer() {
            GetAVConversation().CompleteTransfer();
        }
        public void CancelTransfer() {
            GetAVConversation().CancelTransfer();
        }
        public void Park() {
            GetAVConversation().Park();
        }
        public void SendToMobile() {
            GetAVConversation().SendToMobile();
        }

        #endregion

        #region Instant messages

        public void SendInstantMessage(string richTextContent, string plainTextContent, InstantMessagePriority priority) {
            GetIMConversation().SendInstantMessage(richTextContent, plainTextContent, priority);
        }
        public void MarkAsRead() {
            // The instant message conversation is told first. If that throws, Read and the unread
            // count stay as they were.
            GetIMConversation().MarkAsRead();
            this.Read = true;
            this.NumberOfUnreadMessages = 0;
        }
        public void CreateChatRoom() {
            GetIMConversation().CreateChatRoom();
        }
        public void BookmarkChatRoom() {
            // This silently does nothing unless this is an instant message conversation whose
            // config carries a room URI.
            if (IsIMConversation() && Config != null && Config.IMConfig != null && Config.IMConfig.RoomUri != null) {
                client.ConversationManager.BookmarkChatRoom(Config.IMConfig.RoomName, Config.IMConfig.RoomUri);
            }
        }
        /// <summary>
        /// Adds a received instant message update to ConversationMessages. message.datetime is
        /// taken as milliseconds since 1970-01-01 UTC. Updates without a participant are kept only
        /// for subject, privacy and connection status changes.
        /// </summary>
        internal void ProcessInstantMessage(AdaptorIM.InstantMessage message, Participant participant) {
            // The epoch DateTime has Unspecified kind, which ToLocalTime treats as UTC. For
            // example, datetime 1000 gives 00:00:01 UTC on 1970-01-01, shown in local time.
            DateTime timeOfMessage = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(message.datetime).ToLocalTime();
            if (participant != null) {
                if (message.updateType == AdaptorIM.InstantMessageUpdateType.IM) {
                    // The chat message's own details come from the update itself; timeOfMessage is
                    // used only for the status entries below.
                    InstantMessage instantMessage = new InstantMessage(message);
                    conversationMessages.AddInstantMessage(instantMessage, participant, conversationMessageDirection);
                    // Only non-historical messages from remote participants count as unread.
                    if (participant != this.LocalParticipant && !instantMessage.IsHistorical) {
                        this.Read = false;
                        this.NumberOfUnreadMessages++;
                    }
                }
                else if (message.updateType == AdaptorIM.InstantMessageUpdateType.JOIN) {
                    conversationMessages.AddConversationMessage(new ParticipantJoinedMessage(timeOfMessage, participant), conversationMessageDirection);
                }
                else if (message.updateType == AdaptorIM.InstantMessageUpdateType.LEAVE) {
                    conversationMessages.AddConversationMessage(new ParticipantLeftMessage(timeOfMessage, participant), conversationMessageDirection);
                }
                else if (message.updateType == AdaptorIM.InstantMessageUpdateType.REMOVED) {
                    conversationMessages.AddConversationMessage(new ParticipantRemovedMessage(timeOfMessage, participant), conversationMessageDirection);
                }
            }
            else if (message.updateType == AdaptorIM.InstantMessageUpdateType.SUBJECT_CHANGE) {
                conversationMessages.AddConversationMessage(new SubjectChangedMessage(timeOfMessage, message.subjectUpdateCore.oldSubject, message.subjectUpdateCore.newSubject), conversationMessageDirection);
            }
            else if (message.updateType == AdaptorIM.InstantMessageUpdateType.PRIVACY_CHANGE) {
                conversationMessages.AddConversationMessage(new PrivacyUpdateMessage(timeOfMessage, message.privacyUpdate), conversationMessageDirection);
            }
            else if (message.updateType == AdaptorIM.InstantMessageUpdateType.CONNECTION_STATUS_CHANGE) {
                conversationMessages.AddConversationMessage(new ConnectionStatusChangedMessage(timeOfMessage, message.connectionStatus), conversationMessageDirection);
            }
            else {
                // Only an update without a participant and of an unhandled type is logged. One
                // with a participant and an unhandled type is skipped without logging.
                log.Error("Cannot find correct participant so dropping message");
            }
        }
        /// <summary>
        /// Tells the user that a message could not be delivered to the participant.
        /// </summary>
        internal void ProcessSendingFailureMessage(Participant participant) {
            // The entry is stamped with the local time of the failure, not of the message.
            conversationMessages.AddConversationMessage(new InformationMessage(DateTime.Now, InformationMessageType.SendingFailure, participant, null), conversationMessageDirection);
        }
        internal void FireConversationMessagesUpdated() {
            // This is raised synchronously on the calling thread. With no handlers, nothing
            // happens.
            if (this.ConversationMessagesUpdated != null) {
                this.ConversationMessagesUpdated(this, new EventArgs());
            }
        }

        #endregion
    }
}
