/*
 * Models one conversation from the service adaptor layer as a WPF DependencyObject, so its state,
 * participants, messages and media types can be bound in the UI but changed only through internal
 * or private setters. The constructor and RestartFromNewConversation both fill it from an adaptor
 * Conversation through Initialise; adaptor callbacks then drive the internal setters and
 * participant methods. Public operations check State, AcceptanceState and media on the caller's
 * thread, hand the adaptor request to Dispatcher.RunWithoutAccess, and route any AdaptorException
 * back through RunWithAccess into client.AddError. The lifecycle runs Started, then Ending after
 * End, then Ended in SetToEndState, and Dispose, which needs Ended, unregisters the object from
 * client.ConversationManager. OnHold and the two video window handles are the only writable
 * properties, and their callbacks turn writes into hold, resume and video render requests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using log4net;
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Instances come only from the internal constructor, which needs the adaptor Conversation and
    /// the owning ServicesClient; that client is later used for LocalUpdate checks, the adaptor
    /// host, the ConversationManager and error reporting.
    /// </summary>
    public class SubConversation : DependencyObject
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Read-only properties are registered with RegisterReadOnly; the key stays private or
        /// internal, so only code holding it can call SetValue, while the public DependencyProperty
        /// field lets bindings and GetValue read the value. ConversationId stays null until
        /// Initialise copies it from the adaptor.
        /// </summary>
        readonly static DependencyPropertyKey ConversationIdPropertyKey = DependencyProperty.RegisterReadOnly("ConversationId", typeof(string), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ConversationIdProperty = ConversationIdPropertyKey.DependencyProperty;
        /// <summary>
        /// State starts as Started by metadata default and changes only through the private setter:
        /// End and EndSynchronously set Ending, SetToEndState sets Ended, and Initialise sets
        /// Started again, which is how a reinitialised conversation leaves Ended.
        /// </summary>
        readonly static DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly("State", typeof(ConversationState), typeof(SubConversation), new UIPropertyMetadata(ConversationState.Started));
        public readonly static DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;
        /// <summary>
        /// VoiceCallState has a change callback, OnVoiceCallStateChanged, which keeps OnHold and
        /// IsFACRequired in step with each new call state.
        /// </summary>
        readonly static DependencyPropertyKey VoiceCallStatePropertyKey = DependencyProperty.RegisterReadOnly("VoiceCallState", typeof(VoiceCallState), typeof(SubConversation), new UIPropertyMetadata(VoiceCallState.Unknown, OnVoiceCallStateChanged));
        public readonly static DependencyProperty VoiceCallStateProperty = VoiceCallStatePropertyKey.DependencyProperty;
        /// <summary>
        /// AcceptanceState defaults to Pending; Initialise picks Pending or Accepted from
        /// Capabilities.Accept, Accept moves Pending to Accepted, and Reject sets Rejected only
        /// after its adaptor call succeeds.
        /// </summary>
        readonly static DependencyPropertyKey AcceptanceStatePropertyKey = DependencyProperty.RegisterReadOnly("AcceptanceState", typeof(ConversationAcceptanceState), typeof(SubConversation), new UIPropertyMetadata(ConversationAcceptanceState.Pending));
        public readonly static DependencyProperty AcceptanceStateProperty = AcceptanceStatePropertyKey.DependencyProperty;
        /// <summary>
        /// The key is internal so other classes in the assembly can raise the flag;
        /// OnVoiceCallStateChanged clears it here and on the containing supra conversation once the
        /// call state is anything but Created.
        /// </summary>
        internal readonly static DependencyPropertyKey IsFACRequiredPropertyKey = DependencyProperty.RegisterReadOnly("IsFACRequired", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty IsFACRequiredProperty = IsFACRequiredPropertyKey.DependencyProperty;
        /// <summary>
        /// OnHold is registered writable so the UI can set it directly; OnHoldCoerced runs before
        /// each change and OnHoldChanged after it, and together they turn a local write into a hold
        /// or resume request.
        /// </summary>
        public readonly static DependencyProperty OnHoldProperty = DependencyProperty.Register("OnHold", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false, OnHoldChanged, OnHoldCoerced));
        /// <summary>
        /// LocalParticipant is replaced on each Initialise with a newly constructed object, so from
        /// construction on it is never null, and many methods dereference it without checking.
        /// </summary>
        readonly static DependencyPropertyKey LocalParticipantPropertyKey = DependencyProperty.RegisterReadOnly("LocalParticipant", typeof(SubLocalParticipant), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty LocalParticipantProperty = LocalParticipantPropertyKey.DependencyProperty;
        /// <summary>
        /// Duration is recomputed by UpdateDuration from StartTime and stays TimeSpan.Zero until a
        /// start time is known.
        /// </summary>
        readonly static DependencyPropertyKey DurationPropertyKey = DependencyProperty.RegisterReadOnly("Duration", typeof(TimeSpan), typeof(SubConversation), new UIPropertyMetadata(TimeSpan.Zero));
        public readonly static DependencyProperty DurationProperty = DurationPropertyKey.DependencyProperty;
        /// <summary>
        /// StartTime defaults to default(DateTime), whose Ticks is 0; UpdateDuration reads Ticks 0
        /// as not started yet, so this default acts as the unset marker.
        /// </summary>
        readonly static DependencyPropertyKey StartTimePropertyKey = DependencyProperty.RegisterReadOnly("StartTime", typeof(DateTime), typeof(SubConversation), new UIPropertyMetadata(default(DateTime)));
        public readonly static DependencyProperty StartTimeProperty = StartTimePropertyKey.DependencyProperty;
        /// <summary>
        /// Cleared to null on Initialise; only the internal setter writes it, and Park does not set
        /// it.
        /// </summary>
        readonly static DependencyPropertyKey ParkedDirectoryNumberPropertyKey = DependencyProperty.RegisterReadOnly("ParkedDirectoryNumber", typeof(string), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ParkedDirectoryNumberProperty = ParkedDirectoryNumberPropertyKey.DependencyProperty;
        /// <summary>
        /// EndedReason and EndedReasonText have internal setters and are not written in this class;
        /// they default to Normal and null.
        /// </summary>
        readonly static DependencyPropertyKey EndedReasonPropertyKey = DependencyProperty.RegisterReadOnly("EndedReason", typeof(ConversationEndedReason), typeof(SubConversation), new UIPropertyMetadata(ConversationEndedReason.Normal));
        public readonly static DependencyProperty EndedReasonProperty = EndedReasonPropertyKey.DependencyProperty;
        readonly static DependencyPropertyKey EndedReasonTextPropertyKey = DependencyProperty.RegisterReadOnly("EndedReasonText", typeof(string), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty EndedReasonTextProperty = EndedReasonTextPropertyKey.DependencyProperty;
        /// <summary>
        /// Capabilities is replaced with a fresh object on each Initialise and narrowed in place by
        /// SetToEndState through UpdateForEndedConversation.
        /// </summary>
        readonly static DependencyPropertyKey CapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly("Capabilities", typeof(SubConversationCapabilities), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;
        /// <summary>
        /// The private setter is used only by the constructor, so the same CallStatistics object
        /// lives for the whole conversation and UpdateStatistics changes it in place through
        /// Update.
        /// </summary>
        readonly static DependencyPropertyKey CallStatisticsPropertyKey = DependencyProperty.RegisterReadOnly("CallStatistics", typeof(CallStatistics), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty CallStatisticsProperty = CallStatisticsPropertyKey.DependencyProperty;
        /// <summary>
        /// Association is created once in the constructor and refreshed from adaptor data on each
        /// Initialise; the transfer methods read its Type, and the hold, end and cancel paths clear
        /// it.
        /// </summary>
        readonly static DependencyPropertyKey AssociationPropertyKey = DependencyProperty.RegisterReadOnly("Association", typeof(SubConversationAssociation), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty AssociationProperty = AssociationPropertyKey.DependencyProperty;
        /// <summary>
        /// Local and remote video activity and the remote window size are recomputed together by
        /// UpdateVideoActivityStatus, which runs after every media type refresh.
        /// </summary>
        internal readonly static DependencyPropertyKey LocalVideoActivePropertyKey = DependencyProperty.RegisterReadOnly("LocalVideoActive", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty LocalVideoActiveProperty = LocalVideoActivePropertyKey.DependencyProperty;
        internal readonly static DependencyPropertyKey RemoteVideoActivePropertyKey = DependencyProperty.RegisterReadOnly("RemoteVideoActive", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty RemoteVideoActiveProperty = RemoteVideoActivePropertyKey.DependencyProperty;
        /// <summary>
        /// Both window handles default to -1, meaning no window; a change re-renders the matching
        /// stream only while that side's video is active, through ReRenderVideo with the old and
        /// new handles.
        /// </summary>
        public readonly static DependencyProperty LocalVideoWindowHandleProperty = DependencyProperty.Register("LocalVideoWindowHandle", typeof(int), typeof(SubConversation), new UIPropertyMetadata(-1, OnLocalVideoWindowHandleChanged));
        public readonly static DependencyProperty RemoteVideoWindowHandleProperty = DependencyProperty.Register("RemoteVideoWindowHandle", typeof(int), typeof(SubConversation), new UIPropertyMetadata(-1, OnRemoteVideoWindowHandleChanged));
        internal readonly static DependencyPropertyKey RemoteVideoWindowDimensionsPropertyKey = DependencyProperty.RegisterReadOnly("RemoteVideoWindowDimensions", typeof(Dimensions), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty RemoteVideoWindowDimensionsProperty = RemoteVideoWindowDimensionsPropertyKey.DependencyProperty;
        /// <summary>
        /// Config is rebuilt from the adaptor config on each Initialise and carries the IM settings
        /// that the chat-room logic and DestroyChatRoom read.
        /// </summary>
        readonly static DependencyPropertyKey ConfigPropertyKey = DependencyProperty.RegisterReadOnly("Config", typeof(ConversationConfig), typeof(SubConversation), new UIPropertyMetadata(null));
        public readonly static DependencyProperty ConfigProperty = ConfigPropertyKey.DependencyProperty;
        /// <summary>
        /// Read and HasUnreadPriorityInstantMessages are cleared together by MarkAsRead and set by
        /// ProcessInstantMessage when a live message arrives from another contact.
        /// </summary>
        internal readonly static DependencyPropertyKey ReadPropertyKey = DependencyProperty.RegisterReadOnly("Read", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;
        internal readonly static DependencyPropertyKey HasUnreadPriorityInstantMessagesPropertyKey = DependencyProperty.RegisterReadOnly("HasUnreadPriorityInstantMessages", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty HasUnreadPriorityInstantMessagesProperty = HasUnreadPriorityInstantMessagesPropertyKey.DependencyProperty;
        /// <summary>
        /// ChatRoomCreated is set by Initialise for IM conversations whose room already counts as
        /// created, and by CreateChatRoom before its adaptor request is sent.
        /// </summary>
        readonly static DependencyPropertyKey ChatRoomCreatedPropertyKey = DependencyProperty.RegisterReadOnly("ChatRoomCreated", typeof(bool), typeof(SubConversation), new UIPropertyMetadata(false));
        public readonly static DependencyProperty ChatRoomCreatedProperty = ChatRoomCreatedPropertyKey.DependencyProperty;
        /// <summary>
        /// Owning client: source of LocalUpdate, the adaptor host, the ConversationManager and the
        /// error list that every failed adaptor call reports into.
        /// </summary>
        internal ServicesClient client;
        /// <summary>
        /// Created by StartStatisticsCapture on first use and reused afterwards; null until
        /// statistics capture is first requested.
        /// </summary>
        internal DispatcherTimer statisticsCaptureTimer;
        /// <summary>
        /// Passed to every insertion into conversationMessages so the sortable collection places
        /// new entries in this direction.
        /// </summary>
        System.ComponentModel.ListSortDirection conversationMessageDirection;
        /// <summary>
        /// When true, SetToEndState disposes the conversation right after marking it Ended;
        /// End(false) clears it so an ended conversation stays registered until Dispose is called.
        /// </summary>
        internal bool autoDisposeWhenEnded = true;
        /// <summary>
        /// Backing collections are changed only by code in this class or assembly; consumers get
        /// ReadOnlyObservableCollection wrappers, which relay the backing collection's change
        /// events. allParticipants holds the local participant plus every remote one, and
        /// remoteParticipants the remote ones only.
        /// </summary>
        readonly SortableObservableCollection<SubParticipant> allParticipants = new SortableObservableCollection<SubParticipant>();
        ReadOnlyObservableCollection<SubParticipant> readOnlyAllParticipants;
        readonly SortableObservableCollection<SubParticipant> remoteParticipants = new SortableObservableCollection<SubParticipant>();
        ReadOnlyObservableCollection<SubParticipant> readOnlyRemoteParticipants;
        /// <summary>
        /// Internal so other code in the assembly can read it; entries are added through
        /// AddInstantMessage and AddConversationMessage with conversationMessageDirection.
        /// </summary>
        internal readonly SortableObservableCollection<SubConversationMessage> conversationMessages = new SortableObservableCollection<SubConversationMessage>();
        ReadOnlyObservableCollection<SubConversationMessage> readOnlyConversationMessages;
        /// <summary>
        /// Media types currently offered by remote participants, kept free of duplicates by
        /// UpdateCurrentMediaTypes; the voice guards in hold, park and transfer read it.
        /// </summary>
        readonly ObservableCollection<MediaType> currentMediaTypes = new ObservableCollection<MediaType>();
        ReadOnlyObservableCollection<MediaType> readOnlyCurrentMediaTypes;
        public string ConversationId {
            get { return (string)GetValue(ConversationIdProperty); }
            internal set { SetValue(ConversationIdPropertyKey, value); }
        }
        public ConversationState State {
            get { return (ConversationState)GetValue(StateProperty); }
            private set { SetValue(StatePropertyKey, value); }
        }
        public VoiceCallState VoiceCallState {
            get { return (VoiceCallState)GetValue(VoiceCallStateProperty); }
            internal set { SetValue(VoiceCallStatePropertyKey, value); }
        }
        public ConversationAcceptanceState AcceptanceState {
            get { return (ConversationAcceptanceState)GetValue(AcceptanceStateProperty); }
            internal set { SetValue(AcceptanceStatePropertyKey, value); }
        }
        public bool IsFACRequired {
            get { return (bool)GetValue(IsFACRequiredProperty); }
            internal set { SetValue(IsFACRequiredPropertyKey, value); }
        }
        /// <summary>
        /// Setting this runs OnHoldCoerced first, which can throw for a local write when the
        /// conversation is not Started, not Accepted or has no voice.
        /// </summary>
        public bool OnHold {
            get { return (bool)GetValue(OnHoldProperty); }
            set { SetValue(OnHoldProperty, value); }
        }
        /// <summary>
        /// The wrapper is created on first read and cached; since it wraps the live collection,
        /// later adds, removes and sorts show through it. The other three collection properties
        /// follow the same pattern.
        /// </summary>
        public ReadOnlyObservableCollection<SubParticipant> AllParticipants {
            get {
                if (readOnlyAllParticipants == null) {
                    readOnlyAllParticipants = new ReadOnlyObservableCollection<SubParticipant>(allParticipants);
                }
                return readOnlyAllParticipants;
            }
        }
        public ReadOnlyObservableCollection<SubParticipant> RemoteParticipants {
            get {
                if (readOnlyRemoteParticipants == null) {
                    readOnlyRemoteParticipants = new ReadOnlyObservableCollection<SubParticipant>(remoteParticipants);
                }
                return readOnlyRemoteParticipants;
            }
        }
        public SubLocalParticipant LocalParticipant {
            get { return (SubLocalParticipant)GetValue(LocalParticipantProperty); }
            private set { SetValue(LocalParticipantPropertyKey, value); }
        }
        public ReadOnlyObservableCollection<SubConversationMessage> ConversationMessages {
            get {
                if (readOnlyConversationMessages == null) {
                    readOnlyConversationMessages = new ReadOnlyObservableCollection<SubConversationMessage>(conversationMessages);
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
        public TimeSpan Duration {
            get { return (TimeSpan)GetValue(DurationProperty); }
            internal set { SetValue(DurationPropertyKey, value); }
        }
        public DateTime StartTime {
            get { return (DateTime)GetValue(StartTimeProperty); }
            private set { SetValue(StartTimePropertyKey, value); }
        }
        public string ParkedDirectoryNumber {
            get { return (string)GetValue(ParkedDirectoryNumberProperty); }
            internal set { SetValue(ParkedDirectoryNumberPropertyKey, value); }
        }
        public ConversationEndedReason EndedReason {
            get { return (ConversationEndedReason)GetValue(EndedReasonProperty); }
            internal set { SetValue(EndedReasonPropertyKey, value); }
        }
        public string EndedReasonText {
            get { return (string)GetValue(EndedReasonTextProperty); }
            internal set { SetValue(EndedReasonTextPropertyKey, value); }
        }
        public SubConversationCapabilities Capabilities {
            get { return (SubConversationCapabilities)GetValue(CapabilitiesProperty); }
            internal set { SetValue(CapabilitiesPropertyKey, value); }
        }
        public CallStatistics CallStatistics {
            get { return (CallStatistics)GetValue(CallStatisticsProperty); }
            private set { SetValue(CallStatisticsPropertyKey, value); }
        }
        public SubConversationAssociation Association {
            get { return (SubConversationAssociation)GetValue(AssociationProperty); }
            private set { SetValue(AssociationPropertyKey, value); }
        }
        public bool LocalVideoActive {
            get { return (bool)GetValue(LocalVideoActiveProperty); }
            internal set { SetValue(LocalVideoActivePropertyKey, value); }
        }
        public bool RemoteVideoActive {
            get { return (bool)GetValue(RemoteVideoActiveProperty); }
            internal set { SetValue(RemoteVideoActivePropertyKey, value); }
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
        public ConversationConfig Config {
            get { return (ConversationConfig)GetValue(ConfigProperty); }
            private set { SetValue(ConfigPropertyKey, value); }
        }
        public bool Read {
            get { return (bool)GetValue(ReadProperty); }
            internal set { SetValue(ReadPropertyKey, value); }
        }
        public bool HasUnreadPriorityInstantMessages {
            get { return (bool)GetValue(HasUnreadPriorityInstantMessagesProperty); }
            internal set { SetValue(HasUnreadPriorityInstantMessagesPropertyKey, value); }
        }
        public bool ChatRoomCreated {
            get { return (bool)GetValue(ChatRoomCreatedProperty); }
            internal set { SetValue(ChatRoomCreatedPropertyKey, value); }
        }
        /// <summary>
        /// CallStatistics and Association are created before Initialise because Initialise calls
        /// Association.Update; they are not recreated when RestartFromNewConversation reinitialises
        /// the object.
        /// </summary>
        internal SubConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation conversation, ServicesClient client) {
            this.client = client;
            this.CallStatistics = new CallStatistics();
            this.Association = new SubConversationAssociation(this);
            Initialise(conversation);
        }
        /// <summary>
        /// Resets the conversation from an adaptor snapshot: capabilities, state, config and
        /// participants are rebuilt, then media types, acceptance state, association and the
        /// chat-room flag are derived from them. The order matters: UpdateCurrentMediaTypes needs
        /// the remote participants in place, AcceptanceState needs Capabilities, and the IM checks
        /// need LocalParticipant and Config.
        /// </summary>
        void Initialise(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation conversation) {
            this.Capabilities = new SubConversationCapabilities();
            this.Capabilities.Update(conversation.capabilities);
            this.State = ConversationState.Started;
            this.VoiceCallState = VoiceCallState.Unknown;
            // Duration and ParkedDirectoryNumber are reset here so a reinitialised conversation
            // does not keep values from before its restart.
            this.Duration = new TimeSpan(0);
            this.ConversationId = conversation.conversationId;
            this.ParkedDirectoryNumber = null;
            this.Config = new ConversationConfig(conversation.config, this);
            this.RemoteVideoWindowDimensions = StandardDimensions.EmptyDimension;
            // When the first local media entry is PASSIVE, the call starts as
            // SharedLine instead of Unknown. Only mediaData[0] is checked.
            if (conversation.localParticipant != null && conversation.localParticipant.mediaData != null && conversation.localParticipant.mediaData.Length > 0 && conversation.localParticipant.mediaData[0].state == global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.PASSIVE) {
                this.VoiceCallState = VoiceCallState.SharedLine;
            }
            // The local participant is rebuilt each time; it is the initiator when its id matches
            // initiatorParticipantId, or, below, when the adaptor sends no remote participant list
            // at all.
            this.LocalParticipant = new SubLocalParticipant(conversation.localParticipant, this);
            if (this.LocalParticipant.ParticipantId != null && this.LocalParticipant.ParticipantId.Equals(conversation.initiatorParticipantId)) {
                this.LocalParticipant.IsInitiator = true;
            }
            // allParticipants is rebuilt from scratch around the new local participant; each
            // remote participant is added to both lists so they stay consistent, and the lists are
            // sorted once after the loop.
            allParticipants.Clear();
            allParticipants.Add(this.LocalParticipant);
            if (conversation.remoteParticipants != null) {
                this.remoteParticipants.Clear();
                foreach (global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant adaptorParticipant in conversation.remoteParticipants) {
                    SubParticipant participant = new SubParticipant(adaptorParticipant, this);
                    if (participant.ParticipantId != null && participant.ParticipantId.Equals(conversation.initiatorParticipantId)) {
                        participant.IsInitiator = true;
                    }
                    this.remoteParticipants.Add(participant);
                    allParticipants.Add(participant);
                }
                this.SortParticipants();
            }
            else {
                this.LocalParticipant.IsInitiator = true;
            }
            UpdateCurrentMediaTypes();
            // An offer the capabilities say can still be accepted starts Pending; otherwise the
            // conversation starts Accepted.
            if (this.Capabilities.Accept) {
                this.AcceptanceState = ConversationAcceptanceState.Pending;
            }
            else {
                this.AcceptanceState = ConversationAcceptanceState.Accepted;
            }
            this.Association.Update(conversation.association);
            // For IM conversations the room counts as created when the local initiator has group
            // chat with AutoCreateRoom or is already IM-active, or when the local side is not the
            // initiator and the config is group chat. Otherwise ChatRoomCreated keeps its current
            // value until CreateChatRoom sets it.
            if (IsIMConversation()) {
                if (this.LocalParticipant.IsInitiator) {
                    if (Config != null && Config.IMConfig != null && ((Config.IMConfig.GroupChat && Config.IMConfig.AutoCreateRoom) || this.LocalParticipant.IsIMActive())) {
                        this.ChatRoomCreated = true;
                    }
                } else if (Config != null && Config.IMConfig != null && Config.IMConfig.GroupChat) {
                    this.ChatRoomCreated = true;
                }
            }
        }
        /// <summary>
        /// Coerce callback for OnHold. Only writes made while client.LocalUpdate is true are
        /// validated: the conversation must be Started, Accepted and carry voice, or the matching
        /// exception propagates out of the OnHold setter and the value stays as it was. Writes from
        /// adaptor updates pass unchecked. The value is returned unaltered in every case.
        /// </summary>
        static object OnHoldCoerced(DependencyObject obj, object value) {
            SubConversation conversation = obj as SubConversation;
            if (conversation.client.LocalUpdate) {
                if (conversation.State != ConversationState.Started) {
                    throw new ConversationStateException(conversation.State);
                }
                if (conversation.AcceptanceState != ConversationAcceptanceState.Accepted) {
                    throw new ConversationAcceptanceStateException(conversation.AcceptanceState);
                }
                if (!conversation.CurrentMediaTypes.Contains(MediaType.Voice)) {
                    throw new ConversationMediaTypeException(MediaType.Voice);
                }
            }
            return value;
        }
        /// <summary>
        /// Holding first clears any attended-transfer-from association. For a local write the id
        /// and new value are copied into plain locals, then Hold or Resume is requested; if the
        /// adaptor throws, an error is recorded and OnHold is set back to its previous value
        /// through RunNonLocalUpdate, the same path adaptor-driven updates use.
        /// </summary>
        static void OnHoldChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            SubConversation conversation = obj as SubConversation;
            if (conversation.OnHold) {
                conversation.Association.ClearAttendedTransferFrom();
            }
            if (conversation.client.LocalUpdate) {
                string conversationId = conversation.ConversationId;
                bool onHold = conversation.OnHold;
                // Example: the UI sets OnHold to true on an accepted voice call; coerce passes,
                // the association is cleared, Hold is requested, and on AdaptorException the value
                // returns to false with a HoldConversationFailed error.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.RunWithoutAccess(() => {
                    if (onHold) {
                        try {
                            SubConversation.log.Debug("Putting Conversation on hold");
                            conversation.client.host.PhoneAdaptor.Hold(conversationId);
                        }
                        catch (AdaptorException e) {
                            conversation.Dispatcher.RunWithAccess(() => {
                                conversation.client.AddError(new Error(ErrorType.HoldConversationFailed, e));
                                conversation.client.RunNonLocalUpdate(() => conversation.OnHold = false);
                            });
                        }
                    }
                    else {
                        try {
                            SubConversation.log.Debug("Resuming Conversation");
                            conversation.client.host.PhoneAdaptor.Resume(conversationId);
                        }
                        catch (AdaptorException e) {
                            conversation.Dispatcher.RunWithAccess(() => {
                                conversation.client.AddError(new Error(ErrorType.ResumeConversationFailed, e));
                                conversation.client.RunNonLocalUpdate(() => conversation.OnHold = true);
                            });
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Every VoiceCallState change runs inside RunNonLocalUpdate, so the OnHold write it makes
        /// is treated as adaptor-driven and skips the coerce checks. Once the call has moved off
        /// Created, a set IsFACRequired flag is cleared here and on the supra conversation, if any,
        /// found through ServicesClient.Instance. OnHold then mirrors the call state: true only for
        /// Held, false for every other state.
        /// </summary>
        static void OnVoiceCallStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            SubConversation conversation = obj as SubConversation;
            conversation.client.RunNonLocalUpdate(() => {
                if (conversation.IsFACRequired && conversation.VoiceCallState != VoiceCallState.Created) {
                    conversation.IsFACRequired = false;
                    Conversation supraConversation = ServicesClient.Instance.ConversationManager.GetContainingSupraConversation(conversation);
                    if (supraConversation != null) {
                        supraConversation.IsFACRequired = false;
                    }
                }
                if (conversation.VoiceCallState == VoiceCallState.Held) {
                    conversation.OnHold = true;
                }
                else {
                    conversation.OnHold = false;
                }
            });
        }
        /// <summary>
        /// The old handle comes from the change arguments and the new one from the current value;
        /// the local stream id is only looked up while LocalVideoActive is true.
        /// </summary>
        static void OnLocalVideoWindowHandleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            SubConversation conversation = obj as SubConversation;
            /*
            1. If we're not setting localvideo, no need to do anything
            2. If we're setting local video and it's already equal what we are setting, no need to do anything
            3. In all other cases, we need to unrender the video even if the handle suppliedishandless than 0
             */
            if (conversation.LocalVideoActive) {
                conversation.ReRenderVideo(conversation.LocalParticipant.GetVideoMedia().VideoMediaInfo.streamId, conversation.LocalVideoWindowHandle, (int)args.OldValue);
            }
        }
        /// <summary>
        /// The remote stream is the first remote participant with active video;
        /// getRemoteVideoStreamId returns -1 when there is none, which ReRenderVideo rejects with a
        /// warning.
        /// </summary>
        static void OnRemoteVideoWindowHandleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            SubConversation conversation = obj as SubConversation;
            /*
            1. If we're not setting remote video, no need to do anything
            2. If we're setting remote video and it's already equal what we are setting, no need to do anything
            3. In all other cases, we need to unrender the video even if the handle suppliedishandless than 0
             */
            if (conversation.RemoteVideoActive) {
                conversation.ReRenderVideo(conversation.getRemoteVideoStreamId(), conversation.RemoteVideoWindowHandle, (int)args.OldValue);
            }
        }
        /// <summary>
        /// Both this and the other conversation must be Started and Accepted; the checks throw on
        /// the caller's thread before anything is sent. Both ids are read into locals first so the
        /// delegate needs no access to dependency properties, which WPF allows only on the object's
        /// own thread.
        /// </summary>
        public void Merge(SubConversation conversationToMerge) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (conversationToMerge.State != ConversationState.Started) throw new ConversationStateException(conversationToMerge.State);
            if (conversationToMerge.AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(conversationToMerge.AcceptanceState);
            string conversationId = ConversationId;
            string conversationToMergeId = conversationToMerge.ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.MergeConversation(conversationId, conversationToMergeId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.MergeConversationFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Thin wrappers passing MediaType.Video; AddMedia and RemoveMedia check neither State nor
        /// AcceptanceState before sending.
        /// </summary>
        public void AddVideo() {
            AddMedia(MediaType.Video);
        }
        public void removeVideo() {
            RemoveMedia(MediaType.Video);
        }
        /// <summary>
        /// Converts the media type with Media.Convert and asks the adaptor to add it; this method
        /// does not touch CurrentMediaTypes, which changes only through UpdateCurrentMediaTypes.
        /// </summary>
        public void AddMedia(MediaType mediaType) {
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.AddMediaToConversation(conversationId, Media.Convert(mediaType));
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.AddMediaToConversationFailed, e));
                    });
                }
            });
        }
        public void RemoveMedia(MediaType mediaType) {
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.RemoveMediaFromConversation(conversationId, Media.Convert(mediaType));
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.RemoveMediaFromConversationFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Only an Ended conversation can be restarted. The remote participants are converted to
        /// adaptor participants on the caller's thread, a new conversation is started with them and
        /// recorded as user-created in ConversationOriginatorManager, and this object is then
        /// disposed; the new conversation gets its own id from StartConversation.
        /// </summary>
        public void Restart() {
            if (State != ConversationState.Ended) throw new ConversationStateException(State);
            // Reset the state of all media as existing media objects may contain invalid values.
            foreach (SubParticipant participant in remoteParticipants) {
                foreach (Media media in participant.Media) {
                    media.State = MediaState.Unknown;
                }
            }
            // The array is sized from the current count and filled by index, so the remote list
            // must not change between these two steps.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] convertedParticipants = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[this.remoteParticipants.Count];
            for (int i = 0; i < remoteParticipants.Count; i++) {
                convertedParticipants[i] = (remoteParticipants[i] as SubParticipant).ConvertToAdaptorType();
            }
            this.Dispatcher.RunWithoutAccess(() => {
                string conversationId;
                try {
                    conversationId = client.host.ConversationAdaptor.StartConversation(convertedParticipants, null);
                    ConversationOriginatorManager.Instance.addConversation(conversationId, ConversationOriginatorManager.OriginatorType.USER_CREATED);
                    // Dispose runs only after StartConversation has returned an id; if it throws,
                    // the Ended conversation stays registered and an error is reported instead.
                    this.Dispatcher.RunWithAccess(Dispose);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.RestartConversationFailed, e));
                    });
                }
                catch (ConversationStateException e) {
                    log.Debug("ConversationStateException happens in Restart function. ", e);
                }
            });
        }
        /// <summary>
        /// Reinitialises this same object from a new adaptor conversation, replacing id, state,
        /// participants and config while keeping the CallStatistics and Association instances.
        /// </summary>
        internal void RestartFromNewConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation adaptorConversation) {
            Initialise(adaptorConversation);
        }

        /// <summary>
        /// The public End always disposes the conversation once it reaches Ended.
        /// </summary>
        public void End() {
            End(true);
        }
        /// <summary>
        /// Moves Started to Ending, records whether to dispose on completion and clears any
        /// attended transfer; any other starting state throws. With an id the adaptor is asked to
        /// end the conversation and State stays Ending until SetToEndState is called; without one
        /// there is nothing to end remotely, so the end state is applied at once.
        /// </summary>
        internal void End(bool autoDisposeWhenEnded) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            log.Debug("Ending Conversation");
            State = ConversationState.Ending;
            this.autoDisposeWhenEnded = autoDisposeWhenEnded;
            Association.ClearAttendedTransferFrom();
            string conversationId = ConversationId;
            if (conversationId != null) {
                this.Dispatcher.RunWithoutAccess(() => EndConversation(conversationId));
            }
            else {
                SetToEndState();
            }
        }
        /// <summary>
        /// Blocking variant: the adaptor EndConversation runs on the calling thread and
        /// SetToEndState follows straight after, so on return State is Ended and, with
        /// autoDisposeWhenEnded forced true, the object has been disposed.
        /// </summary>
        internal void EndSynchronously() {
            // Same as End() only without running with adaptor no access if there is a conversation id
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            log.Debug("Ending Conversation");
            State = ConversationState.Ending;
            autoDisposeWhenEnded = true;
            Association.ClearAttendedTransferFrom();
            if (ConversationId != null) {
                EndConversation(ConversationId);
            }
            SetToEndState();
        }
        /// <summary>
        /// Asks the adaptor to end the conversation. An InvalidConversationId failure is treated as
        /// a race: each pass checks State on the dispatcher and stops quietly once it is Ended,
        /// else sleeps 500 ms and checks again. Other error codes, or reaching 10 retries, record
        /// EndConversationFailed. Example: if State never reaches Ended, the checks at retries 0 to
        /// 9 each sleep 500 ms, about 5 s in all, and the check at retries 10 reports the error.
        /// </summary>
        void EndConversation(string conversationId) {
            try {
                client.host.ConversationAdaptor.EndConversation(conversationId);
            }
            catch (AdaptorException e) {
                bool handled = false;
                int retries = 0;
                while (!handled) {
                    // handled and retries are captured by the delegate and the loop reads handled
                    // right after this call returns, so it relies on RunWithAccess having run the
                    // delegate by then. The adaptor call itself is not repeated; only the state is
                    // rechecked.
                    this.Dispatcher.RunWithAccess(true, () => {
                        ErrorCode errorCode = Error.ExtractErrorCode(e);
                            if (errorCode == ErrorCode.InvalidConversationId && retries < 10) {
                                if (State == ConversationState.Ended) {
                                    // handles any race condition where the conversation gets deleted by the native middleware
                                    // after we have already ended the conversation deleting our reference to it.
                                    //
                                    // Here we obseved the native middleware delete the converation after the conversation was accepted
                                    // from the client (but before the ServicesClient manager had received an updated conversation state)
                                    //
                                    // As such we may see the call to adaptor.EndConversation in the Dispose method fail with the error
                                    // InvalidConversationId if the native middleware deletes the conversation first.
                                    //
                                    // Presence should have no impact to the application's functionality
                                    // its simply an internal check to ensure the conversation is no longer known about.
                                    //
                                    log.Warn("Suppressed Invalid Conversation Id error on EndConversation.");
                                    handled = true;
                                    return;
                                }
                                else {
                                    // We should retry after a short delay.
                                    handled = false;
                                }
                            }
                            else {
                                client.AddError(new Error(ErrorType.EndConversationFailed, e));
                            handled = true;
                        }
                    } );
                    if (!handled) {
                        // Sleeps whichever thread runs EndConversation, which for EndSynchronously
                        // is the caller's own thread.
                        Thread.Sleep(500);
                        retries++;
                    }
                }
            }
            catch (System.ObjectDisposedException) {
                log.Error("Attempted to end conversation after proxy was stopped");
            }
        }
        /// <summary>
        /// Completes the ending: capabilities are narrowed, any attended transfer is cleared, State
        /// becomes Ended and an ended message stamped with the current UTC time is added. Calling
        /// it when already Ended throws, so it must run once per ending; with autoDisposeWhenEnded
        /// it then disposes the object.
        /// </summary>
        internal void SetToEndState() {
            if (State == ConversationState.Ended) throw new ConversationStateException(State);
            this.Capabilities.UpdateForEndedConversation();
            this.Association.ClearAttendedTransferFrom();
            this.State = ConversationState.Ended;
            conversationMessages.AddConversationMessage(new SubConversationEndedMessage(DateTime.Now.ToUniversalTime()), conversationMessageDirection);
            if (autoDisposeWhenEnded) {
                Dispose();
            }
        }
        /// <summary>
        /// Unregisters the conversation from client.ConversationManager. An Ending conversation is
        /// first completed through SetToEndState; any state other than Ended then throws. When no
        /// sub or supra conversations remain, the manager's conversationTimer is stopped, and the
        /// manager's derived collections are refreshed. Exceptions during unregistration are
        /// ignored, so the caller gets no signal if it fails.
        /// </summary>
        public void Dispose() {
            if(State == ConversationState.Ending) {
                SetToEndState();
            }
            if (State != ConversationState.Ended) throw new ConversationStateException(State);
            try {
                if (client.ConversationManager != null) {
                    client.ConversationManager.subConversations.Remove(this);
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
        /// Convenience overloads that fix the media set handed to Accept: voice, IM, or voice with
        /// video.
        /// </summary>
        public void AcceptVoiceOnly() {
            Accept(new[] { MediaType.Voice });
        }
        public void AcceptIM() {
            Accept(new[] { MediaType.IM });
        }
        public void AcceptVoiceAndVideo() {
            Accept(new[] { MediaType.Voice, MediaType.Video });
        }
        /// <summary>
        /// Accepts a Pending offer with the given media, converted before the delegate. Only after
        /// the adaptor accepts does the object record StartTime as now, reset Duration, mark itself
        /// Accepted and ask the manager to sync the containing supra conversation; on failure
        /// AcceptanceState stays Pending and an AcceptConversationFailed error is added.
        /// </summary>
        public void Accept(MediaType[] mediaTypes) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Pending) throw new ConversationAcceptanceStateException(AcceptanceState);
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] adaptorMediaTypes = Media.Convert(mediaTypes);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.AcceptConversation(conversationId, adaptorMediaTypes);
                    this.Dispatcher.RunWithAccess(() => {
                        this.StartTime = DateTime.Now;
                        this.Duration = new TimeSpan(0);
                        this.AcceptanceState = ConversationAcceptanceState.Accepted;
                        client.ConversationManager.SyncContainingSupraConversation(this);
                    });
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        var adaptorError = new Error(ErrorType.AcceptConversationFailed, e);
                        // The room identifier is added to the error details when the
                        // conversation has an IM config.
                        if (this.Config != null && this.Config.IMConfig != null) {
                            adaptorError.Details.Add("RoomIdentifierNumber", this.Config.IMConfig.RoomIdentifierNumber.ToString());
                        }
                        client.AddError(adaptorError);
                    });
                }
            });
        }
        public void Reject() {
            Reject(null);
        }
        /// <summary>
        /// Rejection is allowed whenever AcceptanceState is not Accepted, so a Pending offer passes
        /// and an Accepted one throws. The reason, null when called through Reject(), goes to the
        /// adaptor unchanged, and AcceptanceState becomes Rejected only after the call succeeds.
        /// </summary>
        public void Reject(string reason) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) {
                string conversationId = ConversationId;
                this.Dispatcher.RunWithoutAccess(() => {
                    try {
                        client.host.ConversationAdaptor.RejectIncomingConversation(conversationId, reason);
                        this.Dispatcher.RunWithAccess(() => this.AcceptanceState = ConversationAcceptanceState.Rejected);
                    }
                    catch (AdaptorException e) {
                        this.Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.RejectConversationFailed, e));
                        });
                    }
                });
            }
            else {
                throw new ConversationAcceptanceStateException(AcceptanceState);
            }
        }
        /// <summary>
        /// Sends one DTMF character after checking Started and Accepted; Convert runs inside the
        /// delegate, so an unmapped character raises ArgumentException there, which the
        /// AdaptorException handler does not catch.
        /// </summary>
        public void SendDtmfTone(DtmfCharacter dtmfCharacter) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.SendDtmfTone(conversationId, Convert(dtmfCharacter));
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SendDtmfCharacterFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Sends the characters in array order inside one delegate; the first AdaptorException ends
        /// the loop, so the remaining characters are not sent, and one SendDtmfCharacterFailed
        /// error is recorded.
        /// </summary>
        public void SendDtmfTones(DtmfCharacter[] dtmfCharacters) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    foreach (DtmfCharacter dtmfCharacter in dtmfCharacters) {
                        client.host.PhoneAdaptor.SendDtmfTone(conversationId, Convert(dtmfCharacter));
                    }
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SendDtmfCharacterFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Participants are converted on the caller's thread, then a new dedicated thread makes the
        /// adaptor call; the id and invite text are captured beforehand because that thread cannot
        /// read dependency properties, and a failure is marshalled back with RunWithAccess.
        /// </summary>
        public void AddParticipants(SubParticipant[] participants, string inviteMessage) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] adaptorParticipants = SubParticipant.Convert(participants);
            string conversationId = ConversationId;
            string inviteMsg = inviteMessage;
            new Thread(new ThreadStart(() => {
                try {
                    client.host.ConversationAdaptor.AddParticipants(conversationId, adaptorParticipants, inviteMsg);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.AddParticipantsFailed, e));
                    });
                }
            })).Start();
        }
        /// <summary>
        /// Same pattern as AddParticipants: the participants are reduced to their ids first, and
        /// the reason travels with them to a new thread.
        /// </summary>
        public void RemoveParticipants(string reason, params SubParticipant[] participants) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            string[] adaptorParticipantIds = SubParticipant.ConvertToParticipantIds(participants);
            string conversationId = ConversationId;
            new Thread(new ThreadStart(() => {
                try {
                    client.host.ConversationAdaptor.RemoveParticipants(conversationId, adaptorParticipantIds, reason);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.RemoveParticipantsFailed, e));
                    });
                }
            })).Start();
        }
        /// <summary>
        /// Called for a participant reported by the adaptor: it goes into both lists, the lists are
        /// re-sorted and media types recomputed so CurrentMediaTypes reflects the newcomer's active
        /// or pending media.
        /// </summary>
        internal SubParticipant AddRemoteParticipant(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant adaptorParticipant) {
            SubParticipant participant = new SubParticipant(adaptorParticipant, this);
            this.remoteParticipants.Add(participant);
            allParticipants.Add(participant);
            this.SortParticipants();
            UpdateCurrentMediaTypes();
            return participant;
        }
        /// <summary>
        /// IM conversations keep their insertion order and are not sorted. Otherwise both lists are
        /// ordered by contact display name; a participant without a Contact throws
        /// NullReferenceException, which is logged, and if that happens in the first sort the
        /// all-participants list is left unsorted.
        /// </summary>
        void SortParticipants() {
            if (this.IsIMConversation()) {
                return;
            }
            try {
                this.remoteParticipants.Sort(remoteParticipantToSort => remoteParticipantToSort.Contact.DisplayName);
                this.allParticipants.Sort(remoteParticipantToSort => remoteParticipantToSort.Contact.DisplayName);
            }
            catch(NullReferenceException) {
                log.Debug("Unable to sort participants.");
            }
        }
        /// <summary>
        /// Removes the participant from both lists and recomputes media types, so a type offered
        /// only by this participant drops out of CurrentMediaTypes.
        /// </summary>
        internal void RemoveRemoteParticipant(SubParticipant participant) {
            remoteParticipants.Remove(participant);
            allParticipants.Remove(participant);
            UpdateCurrentMediaTypes();
        }
        /// <summary>
        /// Starts periodic statistics polling only while Started, and leaves an already running
        /// timer alone. Unless the call is Held, statistics are fetched once at once; the timer
        /// period is the manager's StatisticsCaptureInterval in whole seconds, raised to at least
        /// 1, so an interval of 0 or -5 becomes 1 second.
        /// </summary>
        public void StartStatisticsCapture() {
            log.Debug("Invoke method StartStatisticsCapture()");
            log.Debug("Start to get Call Stats and the ConversationState is ----> " + this.State.ToString());
            if (this.State == ConversationState.Started) {
                if (statisticsCaptureTimer == null) {
                    // A DispatcherTimer built without a dispatcher argument uses the current
                    // thread's dispatcher, so ticks arrive on the thread that first started
                    // capture.
                    statisticsCaptureTimer = new DispatcherTimer(DispatcherPriority.DataBind);
                }
                if (statisticsCaptureTimer.IsEnabled) {
                    // Dont start a new timer if the timer is already running
                    return;
                }
                log.Debug("The ConversationState is ----> " + this.State.ToString());
                log.Debug("The VoiceCallState is ----> " + this.VoiceCallState.ToString());
                if (this.VoiceCallState != VoiceCallState.Held)
                {
                    log.Debug("Start to Update Call Stats and the VoiceCallState is ----> " + this.VoiceCallState.ToString());
                    UpdateStatistics();
                }
                int interval = client.ConversationManager.StatisticsCaptureInterval;
                if (interval < 1) {
                    interval = 1;
                }
                statisticsCaptureTimer.Interval = new TimeSpan(0, 0, interval);
                // Removing the handler before adding it keeps exactly one subscription, since the
                // same timer object is reused across stop and start.
                statisticsCaptureTimer.Tick -= OnStatisticsCaptureTimerTick;
                statisticsCaptureTimer.Tick += OnStatisticsCaptureTimerTick;
                statisticsCaptureTimer.Start();
            }
        }
        /// <summary>
        /// Stopping keeps the timer object and its handler, so a later StartStatisticsCapture can
        /// restart it.
        /// </summary>
        public void StopStatisticsCapture() {
            if (statisticsCaptureTimer != null && statisticsCaptureTimer.IsEnabled) {
                statisticsCaptureTimer.Stop();
            }
        }
        /// <summary>
        /// Each tick fetches statistics while Started; once the conversation leaves Started the
        /// timer stops itself, so an ending or ended call does not keep polling.
        /// </summary>
        void OnStatisticsCaptureTimerTick(object sender, EventArgs e) {
            if (this.State == ConversationState.Started) {
                UpdateStatistics();
            }
            else {
                statisticsCaptureTimer.Stop();
            }
        }
        /// <summary>
        /// Does nothing while the call is Held or the conversation is not Started. Otherwise the
        /// GetCallStatistics response is applied through CallStatistics.Update back inside
        /// RunWithAccess, changing the existing statistics object in place.
        /// </summary>
        void UpdateStatistics() {
            log.Debug("Invoke method UpdateStatistics()");
            log.Debug("The ConversationState is ----> " + this.State.ToString());
            log.Debug("The VoiceCallState is ----> " + this.VoiceCallState.ToString());
            log.Debug("The Conversation ID is ----> " + this.ConversationId);
            if (this.State == ConversationState.Started && this.VoiceCallState != VoiceCallState.Held)
            {
                string conversationId = ConversationId;
                this.Dispatcher.RunWithoutAccess(() =>
                {
                    try
                    {
                        global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.getCallStatisticsResponse response = client.host.PhoneAdaptor.GetCallStatistics(conversationId);

                        this.Dispatcher.RunWithAccess(() => CallStatistics.Update(response.callStatistics));
                    }
                    catch (AdaptorException e)
                    {

                        this.Dispatcher.RunWithAccess(() =>
                        {
                            client.AddError(new Error(ErrorType.GetCallStatisticsFailed, e));
                        });
                    }
                });
            }
            
            }
        /// <summary>
        /// Parking needs Started, Accepted and voice in CurrentMediaTypes, all checked before the
        /// request is sent; this method does not set ParkedDirectoryNumber.
        /// </summary>
        public void Park() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.CallPark(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CallParkFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// The four transfer starts share one guard set: Started, Accepted, voice present, and
        /// Association not already AttendedTransferFrom, which throws
        /// InvalidTransferOperationException. The number is passed to the adaptor unchanged.
        /// </summary>
        public void UnattendedTransfer(string number) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (Association.Type == ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("Transfer already in progress");
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.UnattendedTransferToNumber(conversationId, number);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.UnattendedTransferToNumberFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// The contact overload reads ContactId on the caller's thread, so a null contact throws
        /// NullReferenceException before anything is sent.
        /// </summary>
        public void UnattendedTransfer(Contact contact) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (Association.Type == ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("Transfer already in progress");
            string conversationId = ConversationId;
            string contactId = contact.ContactId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.UnattendedTransferToContact(conversationId, contactId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.UnattendedTransferToContactFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// The attended variants use the same guards; this method does not itself set the
        /// association that later marks this conversation as the transfer-from side.
        /// </summary>
        public void AttendedTransfer(string number) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (Association.Type == ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("Transfer already in progress");
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.AttendedTransferToNumber(conversationId, number);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.AttendedTransferToNumberFailed, e));
                    });
                }
            });
        }
        public void AttendedTransfer(Contact contact) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (Association.Type == ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("Transfer already in progress");
            string conversationId = ConversationId;
            string contactId = contact.ContactId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.AttendedTransferToContact(conversationId, contactId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.AttendedTransferToContactFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Completing and cancelling need the reverse guard: the association must be
        /// AttendedTransferFrom. Completion checks the private currentMediaTypes directly, which
        /// holds the same items CurrentMediaTypes exposes.
        /// </summary>
        public void CompleteTransfer() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!currentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (this.Association.Type != ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("This conversation is not a transferred call");
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.CompleteAttendedTransfer(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CompleteAttendedTransferFailed, e));
                    });
                }
            });
        }
        public void CancelTransfer() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            if (this.Association.Type != ConversationAssociationType.AttendedTransferFrom) throw new InvalidTransferOperationException("This conversation is not a transferred call");
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.CancelAttendedTransfer(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        // On a failed cancel the association is cleared anyway before the error is
                        // reported, so the conversation no longer counts as the transfer-from side
                        // and the transfer-start guards pass again.
                        Association.ClearAttendedTransferFrom();
                        client.AddError(new Error(ErrorType.CancelAttendedTransferFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Diverting applies only to a Pending voice offer. autoDisposeWhenEnded is forced true
        /// before the request, so the diverted conversation disposes itself once SetToEndState
        /// marks it Ended.
        /// </summary>
        public void iDivert() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Pending) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    this.autoDisposeWhenEnded = true;
                    client.host.PhoneAdaptor.iDivert(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.iDivertFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// SendToMobile checks State and voice but not AcceptanceState, so a Pending voice offer
        /// can be sent too.
        /// </summary>
        public void SendToMobile() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (!CurrentMediaTypes.Contains(MediaType.Voice)) throw new ConversationMediaTypeException(MediaType.Voice);
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PhoneAdaptor.SendToMobile(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SendToMobileFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Requires an accepted IM conversation, judged from the local participant rather than
        /// CurrentMediaTypes. Both payloads and the converted priority are packed into one adaptor
        /// content object before the delegate; the sent message is not added to
        /// conversationMessages here.
        /// </summary>
        public void SendInstantMessage(string richTextContent, string plainTextContent, InstantMessagePriority priority) {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!IsIMConversation()) throw new ConversationMediaTypeException(MediaType.IM);
            string conversationId = ConversationId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent adaptorContent = new global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent();
            adaptorContent.plainTextPayload = plainTextContent;
            adaptorContent.richTextPayload = richTextContent;
            adaptorContent.messagePriority = InstantMessage.Convert(priority);
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.InstantMessageAdaptor.SendInstantMessage(conversationId, adaptorContent);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SendInstantMessageFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// The local Read flags are updated before the adaptor is told, and they are not restored
        /// if MarkConversationRead fails; only the error is recorded.
        /// </summary>
        public void MarkAsRead() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!IsIMConversation()) throw new ConversationMediaTypeException(MediaType.IM);
            this.Read = true;
            this.HasUnreadPriorityInstantMessages = false;
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.InstantMessageAdaptor.MarkConversationRead(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.MarkConversationReadFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// ChatRoomCreated is set before the request and stays true even if creation fails. The
        /// config is converted on the caller's thread, then committed under the conversation id
        /// before CreateChatRoom is called.
        /// </summary>
        public void CreateChatRoom() {
            if (State != ConversationState.Started) throw new ConversationStateException(State);
            if (AcceptanceState != ConversationAcceptanceState.Accepted) throw new ConversationAcceptanceStateException(AcceptanceState);
            if (!IsIMConversation()) throw new ConversationMediaTypeException(MediaType.IM);
            ChatRoomCreated = true;
            string conversationId = ConversationId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType adapterConfig = Config.ConvertToAdaptorType();
            ConversationConfig config = Config;
            Dispatcher.RunWithoutAccess(() => {
                config.CommitChanges(conversationId, adapterConfig);
                try {
                    client.host.InstantMessageAdaptor.CreateChatRoom(conversationId);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CreateChatRoomFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Only the IM check applies, so a room can be destroyed whatever State and AcceptanceState
        /// are. The room is addressed by RoomUri from the IM config rather than by conversation id.
        /// </summary>
        public void DestroyChatRoom(string reason) {
            if (!IsIMConversation()) throw new ConversationMediaTypeException(MediaType.IM);
            string roomUri = Config.IMConfig.RoomUri;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.InstantMessageAdaptor.DestroyChatRoom(roomUri, reason);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.DestroyChatRoomFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Routes one adaptor IM event. With a known sender only IM updates are stored, while JOIN,
        /// LEAVE and connection-status updates are dropped. Without a sender, subject and privacy
        /// changes become timestamped system messages and anything else is logged and discarded.
        /// </summary>
        internal void ProcessInstantMessage(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessage message, SubParticipant participant) {
            // message.datetime counts milliseconds from the base date in the code; that base has
            // unspecified kind, which ToLocalTime treats as UTC, so a value of 90000 lands 90
            // seconds after the base, shifted to local time. Only the system messages below use
            // this timestamp.
            DateTime timeOfMessage = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(message.datetime).ToLocalTime();
            if (participant != null) {
                if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.IM) {
                    InstantMessage imessage = new InstantMessage(message);
                    conversationMessages.AddInstantMessage(imessage, participant, conversationMessageDirection);
                    // Only live messages from another contact mark the conversation unread. High
                    // priority also sets the priority flag, which is cleared only by MarkAsRead.
                    if (LocalParticipant.Contact != participant.Contact && imessage.IsHistorical==false) {
                        Read = false;
                        if (imessage.Priority == InstantMessagePriority.High) {
                            HasUnreadPriorityInstantMessages = true;
                        }
                    }
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.LEAVE) {
                    // Local client cannot yet react upon received LEAVE. Ignoring.
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.JOIN) {
                    // Ignoring.
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.CONNECTION_STATUS_CHANGE) {
                    // Connection status changes, ignore.
                }
            }
            else {
                if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.SUBJECT_CHANGE) {
                    conversationMessages.AddConversationMessage(new SubSubjectChangedMessage(timeOfMessage, message.subjectUpdateCore.oldSubject, message.subjectUpdateCore.newSubject), conversationMessageDirection);
                }
                else if (message.updateType == Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageUpdateType.PRIVACY_CHANGE) {
                    conversationMessages.AddConversationMessage(new SubPrivacyUpdateMessage(timeOfMessage, message.privacyUpdate), conversationMessageDirection);
                }
                else {
                    log.Error("Cannot find correct participant so dropping message");
                }
            }
        }
        /// <summary>
        /// The conference is sized for every remote participant plus the local one, so three remote
        /// participants give 4; the count is cast to UInt16.
        /// </summary>
        public void CreateWebConference(ConversationManager.WebConfCreatedDelegate confCreated, int duration, string meetingPassword, string preferredMeetingId) {
            this.client.ConversationManager.CreateWebConference(confCreated, (UInt16)(this.remoteParticipants.Count + 1), duration, meetingPassword, preferredMeetingId);
        }
        /// <summary>
        /// Checks the local participant first, then remote participants in list order, returning
        /// the first match or null.
        /// </summary>
        public SubParticipant GetParticipantByContactId(string contactId) {
            if (LocalParticipant.Contact != null && LocalParticipant.Contact.ContactId != null && LocalParticipant.Contact.ContactId.Equals(contactId)) {
                return LocalParticipant;
            }
            foreach (SubParticipant participant in RemoteParticipants) {
                if (participant.Contact != null && participant.Contact.ContactId.Equals(contactId)) {
                    return participant;
                }
            }
            return null;
        }
        public SubParticipant GetParticipantByParticipantId(string participantId) {
            if (LocalParticipant.ParticipantId != null && LocalParticipant.ParticipantId.Equals(participantId)) {
                return LocalParticipant;
            }
            foreach (SubParticipant participant in RemoteParticipants) {
                if (participant.ParticipantId != null && participant.ParticipantId.Equals(participantId)) {
                    return participant;
                }
            }
            return null;
        }
        /// <summary>
        /// Searches the local participant's media first, then each remote participant's media in
        /// list order, and returns the owner of the first media whose Address equals the given
        /// address, or null if none do.
        /// </summary>
        public SubParticipant GetParticipantByMediaAddress(string mediaAddress) {
            foreach (Media media in LocalParticipant.Media) {
                if (media.Address != null && media.Address.Equals(mediaAddress)) {
                    return LocalParticipant;
                }
            }
            foreach (SubParticipant participant in RemoteParticipants) {
                foreach (Media media in participant.Media) {
                    if (media.Address != null && media.Address.Equals(mediaAddress)) {
                        return participant;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Only remote participants are checked, so a contact that matches only the local
        /// participant gives false.
        /// </summary>
        public bool IsParticipant(Contact contact) {
            foreach (SubParticipant participant in RemoteParticipants) {
                if (participant.Contact != null && participant.Contact.ContactId.Equals(contact.ContactId)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Voice and IM classification both defer to the local participant's media, not to
        /// CurrentMediaTypes.
        /// </summary>
        internal bool IsVoiceConversation() {
            if (this.LocalParticipant.IsVoiceParticipant()) {
                return true;
            }
            return false;
        }
        internal bool IsIMConversation() {
            if (this.LocalParticipant.IsIMParticipant()) { 
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a display text from the remote participants: a single one stands alone, several
        /// are joined with ", " and the last gets an "and " prefix. A participant with no display
        /// name falls back to "UnknownCaller - " plus its first media address. Example: A, B and C
        /// give "Conversation with A, B, and C"; with no remote participants only "Conversation
        /// with " remains.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder conversationDisplayString = new System.Text.StringBuilder();
            conversationDisplayString.Append("Conversation with ");
            foreach (SubParticipant participant in remoteParticipants) {
                if (this.remoteParticipants.Count == 1) {
                    if (participant.Contact != null &&
                        !String.IsNullOrEmpty(participant.Contact.DisplayName)) {
                        conversationDisplayString.Append(participant.Contact.DisplayName);
                    }
                    else if (participant.Media[0] != null) {
                        conversationDisplayString.Append("UnknownCaller - " +
                            participant.Media[0].Address);
                    }
                    else {
                        conversationDisplayString.Append("UnknownCaller");
                    }
                }
                // Add "and" for the last participant
                else if (remoteParticipants.IndexOf(participant) == remoteParticipants.Count - 1) {
                    if (participant.Contact != null &&
                        !String.IsNullOrEmpty(participant.Contact.DisplayName)) {
                        conversationDisplayString.Append("and " + participant.Contact.DisplayName);
                    }
                    else if (participant.Media[0] != null) {
                        conversationDisplayString.Append("and UnknownCaller - " +
                            participant.Media[0].Address);
                    }
                    else {
                        conversationDisplayString.Append("and UnknownCaller");
                    }
                }
                else {
                    if (participant.Contact != null &&
                        !String.IsNullOrEmpty(participant.Contact.DisplayName)) {
                        conversationDisplayString.Append(participant.Contact.DisplayName + ", ");
                    }
                    else if (participant.Media[0] != null) {
                        conversationDisplayString.Append("UnknownCaller - " +
                            participant.Media[0].Address + ", ");
                    }
                    else {
                        conversationDisplayString.Append("UnknownCaller, ");
                    }
                }
            }
            return conversationDisplayString.ToString();
        }
        /// <summary>
        /// Maps the adaptor call state one-to-one onto VoiceCallState, with PASSIVE becoming
        /// SharedLine as in Initialise; any other value throws ArgumentException.
        /// </summary>
        internal static VoiceCallState Convert(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState adaptorState) {
            switch (adaptorState) {
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.ALERTING: return VoiceCallState.Alerting;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.BUSY: return VoiceCallState.Busy;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.CONNECTED: return VoiceCallState.Connected;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.CREATED: return VoiceCallState.Created;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.DIALING: return VoiceCallState.Dialing;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.DISCONNECTED: return VoiceCallState.Disconnected;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.FAILED: return VoiceCallState.Failed;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.HELD: return VoiceCallState.Held;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.PROGRESSING: return VoiceCallState.Progressing;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.REMOTE_ORGINATION: return VoiceCallState.RemoteOrigination;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.PASSIVE: return VoiceCallState.SharedLine;
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallState.UNKNOWN: return VoiceCallState.Unknown;
                default: throw new ArgumentException("Unexpected call state" + adaptorState);
            }
        }
        /// <summary>
        /// Maps each DTMF character to the adaptor value for the same digit or letter, with Pound
        /// and Star included; an unlisted value throws ArgumentException.
        /// </summary>
        internal static global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter Convert(DtmfCharacter dtmfCharacter) {
            switch (dtmfCharacter) {
                case DtmfCharacter.A: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.A;
                case DtmfCharacter.B: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.B;
                case DtmfCharacter.C: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.C;
                case DtmfCharacter.D: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.D;
                case DtmfCharacter.Zero: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.ZERO;
                case DtmfCharacter.One: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.ONE;
                case DtmfCharacter.Two: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.TWO;
                case DtmfCharacter.Three: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.THREE;
                case DtmfCharacter.Four: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.FOUR;
                case DtmfCharacter.Five: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.FIVE;
                case DtmfCharacter.Six: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.SIX;
                case DtmfCharacter.Seven: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.SEVEN;
                case DtmfCharacter.Eight: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.EIGHT;
                case DtmfCharacter.Nine: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.NINE;
                case DtmfCharacter.Pound: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.POUND;
                case DtmfCharacter.Star: return global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter.STAR;
                default: throw new ArgumentException("Unexpected dtmf character" + dtmfCharacter);
            }
        }
        /// <summary>
        /// Current media types come only from remote media that is Active or Pending. Types
        /// are added before stale ones are removed, so a type present both before and after never
        /// drops out of the collection for a moment. Each collection raises its own change events.
        /// </summary>
        internal void UpdateCurrentMediaTypes() {
            // Example: currentMediaTypes is [Voice, IM] and the active or pending remote media are
            // Voice and Video. IM goes to the remove list, Video is appended, then IM is removed,
            // leaving [Voice, Video] with Voice never leaving. The Contains check collapses a type
            // offered by several participants into one entry.
            List<MediaType> remoteMediaTypes = new List<MediaType>();
            foreach (SubParticipant participant in remoteParticipants) {
                foreach (Media media in participant.media) {
                    if (media.State == MediaState.Active || media.State == MediaState.Pending) {
                        remoteMediaTypes.Add(media.Type);
                    }
                }
            }
            List<MediaType> mediaTypesToRemove = new List<MediaType>();
            foreach (MediaType mediaType in currentMediaTypes) {
                if (!remoteMediaTypes.Contains(mediaType)) {
                    mediaTypesToRemove.Add(mediaType);
                }
            }
            foreach (MediaType mediaType in remoteMediaTypes) {
                log.Info("Adding the media type " + Enum.GetName(typeof(MediaType), mediaType));
                if (!currentMediaTypes.Contains(mediaType)) {
                    currentMediaTypes.Add(mediaType);
                }
            }
            foreach (MediaType mediaType in mediaTypesToRemove) {
                currentMediaTypes.Remove(mediaType);
            }
            // Video status is refreshed after every media recomputation, so participant changes
            // update it without a separate call.
            UpdateVideoActivityStatus();
        }
        /// <summary>
        /// LocalVideoActive follows the local participant. The first remote participant with active
        /// video sets RemoteVideoActive and the dimensions from its native height and width; with
        /// none, RemoteVideoActive is false and the dimensions fall back to
        /// StandardDimensions.EmptyDimension.
        /// </summary>
        internal void UpdateVideoActivityStatus() {
            LocalVideoActive = LocalParticipant.IsVideoActive();
            foreach (SubParticipant participant in remoteParticipants) {
                if (participant.IsVideoActive()) {
                    RemoteVideoActive = true;
                    RemoteVideoWindowDimensions = new Dimensions(participant.GetVideoMedia().VideoMediaInfo.nativeHeight, participant.GetVideoMedia().VideoMediaInfo.nativeWidth);

                    return;
                }
            }
            RemoteVideoActive = false;
            RemoteVideoWindowDimensions = StandardDimensions.EmptyDimension;

        }
        /// <summary>
        /// Shows or hides one stream in one window; both ids must be zero or above, so the -1
        /// default handle or a missing stream only logs a warning. ObjectDisposedException is
        /// logged rather than reported as an error.
        /// </summary>
        internal void RenderVideo(int videoStreamId, int videoWindowHandle, bool show) {
            if (videoWindowHandle >= 0 && videoStreamId >= 0) {
                this.Dispatcher.RunWithoutAccess(() => {
                    try {
                        client.host.VideoAdaptor.RenderVideo(videoStreamId, videoWindowHandle, show ? global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand.SHOW : global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand.HIDE);
                    }
                    catch (AdaptorException e) {
                        this.Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.RenderVideoFailed, e));
                        });
                    }
                    catch (ObjectDisposedException) {
                        log.Error("Attempted to render video after proxy was stopped");
                    }
                });
            }
            else {
                log.Warn("Cannot Start rendering video, invalid parameter(s) - Window Handle =" + videoWindowHandle + " ,Stream Id =" + videoStreamId);
            }
        }
        /// <summary>
        /// Moves a stream between windows: the old window, if set, is hidden before the new one, if
        /// set, is shown. Example: old 12 and new -1 hides in window 12 only; old -1 and new 7
        /// shows in window 7 only. A negative stream id skips both calls and logs a warning.
        /// </summary>
        internal void ReRenderVideo(int videoStreamId, int newVideoWindowHandle, int oldVideoWindowHandle) {
            if (videoStreamId >= 0) {
                this.Dispatcher.RunWithoutAccess(() => {
                    try {
                        if (oldVideoWindowHandle >= 0) {
                            client.host.VideoAdaptor.RenderVideo(videoStreamId, oldVideoWindowHandle, global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand.HIDE);
                        }
                        if (newVideoWindowHandle >= 0) {
                            client.host.VideoAdaptor.RenderVideo(videoStreamId, newVideoWindowHandle, global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand.SHOW);
                        }
                    }
                    catch (AdaptorException e) {
                        this.Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.RenderVideoFailed, e));
                        });
                    }
                    catch (ObjectDisposedException) {
                        log.Warn("Unable to ReRenderVideo as the ServicesClient is not started!");
                    }
                });
            }
            else {
                log.Warn("Cannot re-render video, invalid parameter(s) - New Window Handle =" + newVideoWindowHandle + "Old Window Handle ="
                    + oldVideoWindowHandle + " ,Stream Id =" + videoStreamId);
            }
        }
        /// <summary>
        /// Returns -1 when no remote participant has active video; otherwise the first one found
        /// wins, matching the choice in UpdateVideoActivityStatus.
        /// </summary>
        internal int getRemoteVideoStreamId() {
            foreach (SubParticipant participant in remoteParticipants) {
                if (participant.IsVideoActive()) {
                    return participant.GetVideoMedia().VideoMediaInfo.streamId;
                }
            }
            return -1;
        }
        /// <summary>
        /// Mute and unmute of video check no state; they only forward the conversation id and the
        /// VIDEO media type, reporting an adaptor failure as an error.
        /// </summary>
        internal void MuteVideo() {
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.Mute(conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.VIDEO);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.MuteVideoFailed, e));
                    });
                }
            });
        }
        internal void UnmuteVideo() {
            string conversationId = ConversationId;
            this.Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.ConversationAdaptor.Unmute(conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.VIDEO);
                }
                catch (AdaptorException e) {
                    this.Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.UnmuteVideoFailed, e));
                    });
                }
            });
        }
        /// <summary>
        /// Sets StartTime the first time it can: for a voice conversation only once VoiceCallState
        /// is Connected or SharedLine, for any other conversation at once; Accept may already have
        /// set it. Duration is then now minus StartTime, so StartTime 10:00:00 and now 10:01:30
        /// give 90 seconds. A conversation that is not Started, or still has Ticks 0, keeps its
        /// Duration.
        /// </summary>
        internal void UpdateDuration()
        {
            if (this.State == ConversationState.Started)
            {
                if (StartTime.Ticks == 0)
                {
                    if (IsVoiceConversation())
                    {
                        if (this.VoiceCallState == VoiceCallState.Connected || this.VoiceCallState == VoiceCallState.SharedLine)
                        {
                            this.StartTime = DateTime.Now;
                        }
                    }
                    else 
                    {
                        this.StartTime = DateTime.Now;
                    }
                }
            }
            if (this.State == ConversationState.Started && StartTime.Ticks > 0)
            {
                    this.Duration = TimeSpan.FromTicks(DateTime.Now.Ticks - StartTime.Ticks);
                }
            }
        }
    }
