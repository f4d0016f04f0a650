using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class provides capabilities for supported actions on a conversation
    /// </summary>
    public class SubConversationCapabilities : DependencyObject
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Dependency Proporties

        /// <summary>
        /// Each flag is a read-only dependency property with a default of false. Bindings can
        /// observe it, but only code holding the key can change it. Until the first update, every
        /// action is reported as unavailable.
        /// </summary>
        private static readonly DependencyPropertyKey AcceptPropertyKey = DependencyProperty.RegisterReadOnly("Accept", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Accept dependency property,to allow accept operation on a call.
        /// </summary>
        public static readonly DependencyProperty AcceptProperty = AcceptPropertyKey.DependencyProperty;

        /// <summary>
        /// Like Accept, this key stays private. Only the ConversationCapability Update overload and
        /// UpdateForEndedConversation write the flag.
        /// </summary>
        private static readonly DependencyPropertyKey RejectPropertyKey = DependencyProperty.RegisterReadOnly("Reject", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Reject dependency property,to allow reject operation on a call.
        /// </summary>
        public static readonly DependencyProperty RejectProperty = RejectPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey MergePropertyKey = DependencyProperty.RegisterReadOnly("Merge", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Merge dependency property,to allow merge operation on a call.
        /// </summary>
        public static readonly DependencyProperty MergeProperty = MergePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey EndPropertyKey = DependencyProperty.RegisterReadOnly("End", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the End dependency property,to allow end operation on a call.
        /// </summary>
        public static readonly DependencyProperty EndProperty = EndPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey AddVideoPropertyKey = DependencyProperty.RegisterReadOnly("AddVideo", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the AddVideo dependency property,to allow add video operation on a call.
        /// </summary>
        public static readonly DependencyProperty AddVideoProperty = AddVideoPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey RemoveVideoPropertyKey = DependencyProperty.RegisterReadOnly("RemoveVideo", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the RemoveVideo dependency property,to allow remove video operation on a call.
        /// </summary>
        public static readonly DependencyProperty RemoveVideoProperty = RemoveVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// The mute-related keys are internal rather than private. Code elsewhere in the assembly
        /// can therefore set these flags through the key as well as through Update.
        /// </summary>
        internal static readonly DependencyPropertyKey MuteVideoPropertyKey = DependencyProperty.RegisterReadOnly("MuteVideo", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the MuteVideo dependency property,to allow mute video operation on a call.
        /// </summary>
        public static readonly DependencyProperty MuteVideoProperty = MuteVideoPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey UnmuteVideoPropertyKey = DependencyProperty.RegisterReadOnly("UnmuteVideo", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the UnmuteVideo dependency property,to allow unmute video operation on a call.
        /// </summary>
        public static readonly DependencyProperty UnmuteVideoProperty = UnmuteVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// VideoMuted describes state rather than an available action. It is never read directly
        /// from a capability list and is only derived in the ConversationCapability overload or
        /// cleared in UpdateForEndedConversation.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoMutedPropertyKey = DependencyProperty.RegisterReadOnly("VideoMuted", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the VideoMuteted dependency property,to indicate if the video is mute or not.
        /// </summary>
        public static readonly DependencyProperty VideoMutedProperty = VideoMutedPropertyKey.DependencyProperty;


        private static readonly DependencyPropertyKey UpdateConfigImAllPropertyKey = DependencyProperty.RegisterReadOnly("UpdateConfigImAll", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the update configuration to all participants dependency property,to indicate if the user can update configurations to all
        ///  participants.
        /// </summary>
        public static readonly DependencyProperty UpdateConfigImAllProperty = UpdateConfigImAllPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey UpdateConfigImRoomSubjectPropertyKey = DependencyProperty.RegisterReadOnly("UpdateConfigImRoomSubject", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the update room subject,to indicate if the user can update the chat room subject.
        /// </summary>
        public static readonly DependencyProperty UpdateConfigImRoomSubjectProperty = UpdateConfigImRoomSubjectPropertyKey.DependencyProperty;


        private static readonly DependencyPropertyKey AddParticipantsPropertyKey = DependencyProperty.RegisterReadOnly("AddParticipants", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the AddParticipants dependency property,to allow add participants operation on a call.
        /// </summary>
        public static readonly DependencyProperty AddParticipantsProperty = AddParticipantsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey RemoveParticipantsPropertyKey = DependencyProperty.RegisterReadOnly("RemoveParticipants", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the RemoveParticipants dependency property,to allow remove participants operation on a call.
        /// </summary>
        public static readonly DependencyProperty RemoveParticipantsProperty = RemoveParticipantsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CreateChatRoomPropertyKey = DependencyProperty.RegisterReadOnly("CreateChatRoom", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the CreateChatRoom dependency property,to allow create room operation on a call.
        /// </summary>
        public static readonly DependencyProperty CreateChatRoomProperty = CreateChatRoomPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DestroyChatRoomPropertyKey = DependencyProperty.RegisterReadOnly("DestroyChatRoom", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the DestroyChatRoom dependency property,to allow destroy room operation on a call.
        /// </summary>
        public static readonly DependencyProperty DestroyChatRoomProperty = DestroyChatRoomPropertyKey.DependencyProperty;

        /// <summary>
        /// This key and the other call-level keys are written only by the CallCapability overload
        /// and cleared by UpdateForEndedConversation.
        /// </summary>
        private static readonly DependencyPropertyKey AttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("AttendedTransfer", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the AttendedTransfer dependency property,to allow attended transfer operation on a call.
        /// </summary>
        public static readonly DependencyProperty AttendedTransferProperty = AttendedTransferPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CancelAttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("CancelAttendedTransfer", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the CancelAttendedTransfer dependency property,to allow cancel attended transfer operation on a call.
        /// </summary>
        public static readonly DependencyProperty CancelAttendedTransferProperty = CancelAttendedTransferPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CompleteAttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("CompleteAttendedTransfer", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the CompleteAttendedTransfer dependency property,to allow complete attended transfer operation on a call.
        /// </summary>
        public static readonly DependencyProperty CompleteAttendedTransferProperty = CompleteAttendedTransferPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey HoldPropertyKey = DependencyProperty.RegisterReadOnly("Hold", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Hold dependency property,to allow hold operation on a call.
        /// </summary>
        public static readonly DependencyProperty HoldProperty = HoldPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ResumePropertyKey = DependencyProperty.RegisterReadOnly("Resume", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Resume dependency property,to allow resume operation on a call.
        /// </summary>
        public static readonly DependencyProperty ResumeProperty = ResumePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IDivertPropertyKey = DependencyProperty.RegisterReadOnly("IDivert", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the IDivert dependency property,to allow idivert operation on a call.
        /// </summary>
        public static readonly DependencyProperty IDivertProperty = IDivertPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ParkPropertyKey = DependencyProperty.RegisterReadOnly("Park", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Park dependency property,to allow park operation on a call.
        /// </summary>
        public static readonly DependencyProperty ParkProperty = ParkPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey SendDtmfPropertyKey = DependencyProperty.RegisterReadOnly("SendDtmf", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the SendDtmf dependency property,to allow send dtmf operation on a call.
        /// </summary>
        public static readonly DependencyProperty SendDtmfProperty = SendDtmfPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey SendToMobilePropertyKey = DependencyProperty.RegisterReadOnly("SendToMobile", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the SendToMobile dependency property,to allow send to mobile operation on a call.
        /// </summary>
        public static readonly DependencyProperty SendToMobileProperty = SendToMobilePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey UnattendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("UnattendedTransfer", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the UnattendedTransfer dependency property,to allow unattended transfer operation on a call.
        /// </summary>
        public static readonly DependencyProperty UnattendedTransferProperty = UnattendedTransferPropertyKey.DependencyProperty;

        /// <summary>
        /// Restart has no matching entry in either capability list. Its only writer is
        /// UpdateForEndedConversation.
        /// </summary>
        private static readonly DependencyPropertyKey RestartPropertyKey = DependencyProperty.RegisterReadOnly("Restart", typeof(bool), typeof(SubConversationCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Restart dependency property,to allow restart operation on a call.
        /// </summary>
        public static readonly DependencyProperty RestartProperty = RestartPropertyKey.DependencyProperty;


        /// <summary>
        /// Flag indicating if can accept call.
        /// </summary>
        public bool Accept
        {
            get
            {
                // GetValue returns object, so the cast relies on the property being registered
                // with type bool and a bool default.
                return (bool)GetValue(AcceptProperty);
            }
            private set
            {
                // SetValue goes through the private key. Setting the public DependencyProperty
                // directly would throw because the property is registered read-only.
                SetValue(AcceptPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can reject call.
        /// </summary>
        public bool Reject
        {
            get
            {
                return (bool)GetValue(RejectProperty);
            }
            private set
            {
                SetValue(RejectPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can merge call.
        /// </summary>
        public bool Merge
        {
            get
            {
                return (bool)GetValue(MergeProperty);
            }
            private set
            {
                SetValue(MergePropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can end call.
        /// </summary>
        public bool End
        {
            get
            {
                return (bool)GetValue(EndProperty);
            }
            private set
            {
                SetValue(EndPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can add video.
        /// </summary>
        public bool AddVideo
        {
            get
            {
                return (bool)GetValue(AddVideoProperty);
            }
            private set
            {
                SetValue(AddVideoPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can remove video.
        /// </summary>
        public bool RemoveVideo
        {
            get
            {
                return (bool)GetValue(RemoveVideoProperty);
            }
            private set
            {
                SetValue(RemoveVideoPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can mute video.
        /// </summary>
        public bool MuteVideo
        {
            get
            {
                return (bool)GetValue(MuteVideoProperty);
            }
            // The internal setter lets code in the assembly flip mute availability without a full
            // capability list. The next Update call overwrites it again from the back-end list.
            internal set
            {
                SetValue(MuteVideoPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can unmute video.
        /// </summary>
        public bool UnmuteVideo
        {
            get
            {
                return (bool)GetValue(UnmuteVideoProperty);
            }
            // As with MuteVideo, an internal write lasts only until the next
            // ConversationCapability update recomputes the flag.
            internal set
            {
                SetValue(UnmuteVideoPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if the video is muted.
        /// </summary>
        public bool VideoMuted
        {
            get
            {
                return (bool)GetValue(VideoMutedProperty);
            }
            // The setter stays private because the value must keep matching the mute and unmute
            // toggles as derived in Update.
            private set
            {
                SetValue(VideoMutedPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can update configurations .
        /// </summary>
        public bool UpdateConfigImAll
        {
            get
            {
                return (bool)GetValue(UpdateConfigImAllProperty);
            }
            private set
            {
                SetValue(UpdateConfigImAllPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can update the chat room subject.
        /// </summary>
        public bool UpdateConfigImRoomSubject
        {
            get
            {
                return (bool)GetValue(UpdateConfigImRoomSubjectProperty);
            }
            private set
            {
                SetValue(UpdateConfigImRoomSubjectPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can add participants.
        /// </summary>
        public bool AddParticipants
        {
            get
            {
                return (bool)GetValue(AddParticipantsProperty);
            }
            private set
            {
                SetValue(AddParticipantsPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can remove participants.
        /// </summary>
        public bool RemoveParticipants
        {
            get
            {
                return (bool)GetValue(RemoveParticipantsProperty);
            }
            private set
            {
                SetValue(RemoveParticipantsPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can create chat room.
        /// </summary>
        public bool CreateChatRoom
        {
            get
            {
                return (bool)GetValue(CreateChatRoomProperty);
            }
            private set
            {
                SetValue(CreateChatRoomPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can destroy chat room.
        /// </summary>
        public bool DestroyChatRoom
        {
            get
            {
                return (bool)GetValue(DestroyChatRoomProperty);
            }
            private set
            {
                SetValue(DestroyChatRoomPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can do attended transfer.
        /// </summary>
        public bool AttendedTransfer
        {
            get
            {
                return (bool)GetValue(AttendedTransferProperty);
            }
            private set
            {
                SetValue(AttendedTransferPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can cancel attended transfer.
        /// </summary>
        public bool CancelAttendedTransfer
        {
            get
            {
                return (bool)GetValue(CancelAttendedTransferProperty);
            }
            private set
            {
                SetValue(CancelAttendedTransferPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can complete attended transfer.
        /// </summary>
        public bool CompleteAttendedTransfer
        {
            get
            {
                return (bool)GetValue(CompleteAttendedTransferProperty);
            }
            private set
            {
                SetValue(CompleteAttendedTransferPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can hold a call.
        /// </summary>
        public bool Hold
        {
            get
            {
                return (bool)GetValue(HoldProperty);
            }
            private set
            {
                SetValue(HoldPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can resume operation on a call.
        /// </summary>
        public bool Resume
        {
            get
            {
                return (bool)GetValue(ResumeProperty);
            }
            private set
            {
                SetValue(ResumePropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can do idivert operation
        /// </summary>
        public bool IDivert
        {
            get
            {
                return (bool)GetValue(IDivertProperty);
            }
            private set
            {
                SetValue(IDivertPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can park a call.
        /// </summary>
        public bool Park
        {
            get
            {
                return (bool)GetValue(ParkProperty);
            }
            private set
            {
                SetValue(ParkPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can send DTMF over call.
        /// </summary>
        public bool SendDtmf
        {
            get
            {
                return (bool)GetValue(SendDtmfProperty);
            }
            private set
            {
                SetValue(SendDtmfPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can pickup the mobile leg.
        /// </summary>
        public bool SendToMobile
        {
            get
            {
                return (bool)GetValue(SendToMobileProperty);
            }
            private set
            {
                SetValue(SendToMobilePropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if can do unattended transfer.
        /// </summary>
        public bool UnattendedTransfer
        {
            get
            {
                return (bool)GetValue(UnattendedTransferProperty);
            }
            private set
            {
                SetValue(UnattendedTransferPropertyKey, value);
            }
        }

        /// <summary>
        /// Flag indicating if the call can restart.
        /// </summary>
        public bool Restart
        {
            get
            {
                return (bool)GetValue(RestartProperty);
            }
            private set
            {
                SetValue(RestartPropertyKey, value);
            }
        }
        #endregion Dependency Proporties

        #region internal method

        /// <summary>
        /// Updates capabilities
        /// </summary>
        /// <param name="adaptorCapabilities"></param>
        internal void Update(ConversationCapability[] adaptorCapabilities)
        {
            // Callers may pass the back-end list as-is. An absent list means no actions are
            // allowed, not that nothing has changed.
            if (adaptorCapabilities == null)
            {
                // A null list is treated like an empty one. Every flag below then comes out false
                // instead of Contains throwing on null.
                adaptorCapabilities = new ConversationCapability[] { };
            }

            // Each flag is recomputed from scratch on every update, so a capability missing from
            // the latest list turns off even if an earlier list granted it. Duplicates in the list
            // have no extra effect.
            Accept = adaptorCapabilities.Contains(ConversationCapability.ACCEPT_INCOMING_CONVERSATION);
            Reject = adaptorCapabilities.Contains(ConversationCapability.REJECT_INCOMING_CONVERSATION);
            // End is taken from the conversation list, not the call list. A call-only update never
            // changes whether the user may end the conversation.
            End = adaptorCapabilities.Contains(ConversationCapability.END_CONVERSATION);
            Merge = adaptorCapabilities.Contains(ConversationCapability.MERGE_CONVERSATION);
            AddVideo = adaptorCapabilities.Contains(ConversationCapability.ADD_VIDEO_MEDIA);
            RemoveVideo = adaptorCapabilities.Contains(ConversationCapability.REMOVE_VIDEO_MEDIA);
            MuteVideo = adaptorCapabilities.Contains(ConversationCapability.MUTE_VIDEO);
            UnmuteVideo = adaptorCapabilities.Contains(ConversationCapability.UNMUTE_VIDEO);
            AddParticipants = adaptorCapabilities.Contains(ConversationCapability.ADD_PARTICIPANTS);
            RemoveParticipants = adaptorCapabilities.Contains(ConversationCapability.REMOVE_PARTICIPANTS);
            UpdateConfigImAll = adaptorCapabilities.Contains(ConversationCapability.UPDATE_CONFIG_IM_ALL);
            UpdateConfigImRoomSubject = adaptorCapabilities.Contains(ConversationCapability.UPDATE_CONFIG_IM_ROOM_SUBJECT);
            CreateChatRoom = adaptorCapabilities.Contains(ConversationCapability.CREATE_CHAT_ROOM);
            DestroyChatRoom = adaptorCapabilities.Contains(ConversationCapability.DESTROY_CHAT_ROOM);
            // VideoMuted is derived from which toggle the back-end offers, not sent directly. Only
            // unmute offered means the video is muted now (true). Only mute offered, or neither,
            // means it is not (false). When both are offered, no branch matches and VideoMuted
            // keeps whatever value it had before this update.
            if (MuteVideo == false && UnmuteVideo == false)
            {
                VideoMuted = false;
            }
            else if (MuteVideo == false && UnmuteVideo == true)
            {
                VideoMuted = true;
            }
            else if (MuteVideo == true && UnmuteVideo == false)
            {
                VideoMuted = false;
            }

            // The IsDebugEnabled check keeps the many-line ToString from being built when debug
            // logging is off. Updates can arrive often.
            if (log.IsDebugEnabled)
            {
                log.Debug(this.ToString());
            }
        }

        /// <summary>
        /// Updates capabilities
        /// </summary>
        /// <param name="adaptorCapabilities"></param>
        internal void Update(CallCapability[] adaptorCapabilities)
        {
            // The same null rule applies here as in the conversation overload. Together the two
            // overloads update disjoint sets of flags.
            if (adaptorCapabilities == null)
            {
                // A null list is treated like an empty one, so every call flag below is cleared
                // rather than left at its previous value.
                adaptorCapabilities = new CallCapability[] { };
            }

            // This overload sets only the call-level flags: transfer, hold, resume, tones, mobile,
            // park and IDivert. The conversation-level flags keep their values and are changed
            // only by the ConversationCapability overload.
            AttendedTransfer = adaptorCapabilities.Contains(CallCapability.ATTENDED_TRANSFER);
            CancelAttendedTransfer = adaptorCapabilities.Contains(CallCapability.CANCEL_ATTENDED_TRANSFER);
            CompleteAttendedTransfer = adaptorCapabilities.Contains(CallCapability.COMPLETE_ATTENDED_TRANSFER);

            UnattendedTransfer = adaptorCapabilities.Contains(CallCapability.UNATTENDED_TRANSFER);


            // Hold and Resume are set independently. The code does not force them to be opposites,
            // so both or neither may be true if the back-end lists them that way.
            Hold = adaptorCapabilities.Contains(CallCapability.HOLD_CALL);
            Resume = adaptorCapabilities.Contains(CallCapability.RESUME_CALL);

            SendDtmf = adaptorCapabilities.Contains(CallCapability.SEND_DTMF);
            SendToMobile = adaptorCapabilities.Contains(CallCapability.SEND_TO_MOBILE);

            Park = adaptorCapabilities.Contains(CallCapability.PARK_CALL);
            IDivert = adaptorCapabilities.Contains(CallCapability.IDIVERT);


            // The whole snapshot is logged, not only the call flags, so the log shows the combined
            // state after the update.
            if (log.IsDebugEnabled)
            {
                log.Debug(this.ToString());
            }
        }

        /// <summary>
        /// Updates capabilities for Ended conversation which can be restarted.
        /// </summary>
        internal void UpdateForEndedConversation()
        {
            // The ended state turns off every action except Restart, including the video and chat
            // room flags that the two Update overloads set separately. A caller needs no other
            // reset.
            Accept = false;
            Reject = false;
            End = false;
            Merge = false;

            // The three attended-transfer flags are cleared together. No step of a transfer stays
            // offered after the conversation ends.
            AttendedTransfer = false;
            CancelAttendedTransfer = false;
            CompleteAttendedTransfer = false;

            UnattendedTransfer = false;

            Hold = false;
            Resume = false;

            SendDtmf = false;
            SendToMobile = false;

            Park = false;
            IDivert = false;

            // Restart is set true only here. Neither Update overload assigns it, so after this
            // call it stays true through later capability updates.
            Restart = true;

            // The chat room and participant flags are cleared even for a phone-only conversation.
            // The ended state is the same whatever kind of conversation this was.
            AddParticipants = false;
            RemoveParticipants = false;
            UpdateConfigImAll = false;
            UpdateConfigImRoomSubject = false;
            CreateChatRoom = false;
            DestroyChatRoom = false;
            AddVideo = false;
            RemoveVideo = false;
            MuteVideo = false;
            UnmuteVideo = false;
            // VideoMuted is cleared together with the mute toggles. Otherwise the interface could
            // show muted video on a conversation that has ended.
            VideoMuted = false;

            // The snapshot logged here should show Restart true and every other listed flag false.
            if (log.IsDebugEnabled)
            {
                log.Debug(this.ToString());
            }
        }
        #endregion internal method

        #region Public method
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The lines are padded to a common column so that successive debug snapshots line up
            // when compared in the log.
            StringBuilder stringBuilder = new StringBuilder();

            // The header line marks where each multi-line snapshot starts, since log4net writes it
            // as a single debug entry.
            stringBuilder.AppendLine("-- SubConversation Capabilities --");
            // A bool concatenated into a string prints as True or False, so each line reads as
            // "Name : True".
            stringBuilder.AppendLine("Accept                   : " + Accept);
            stringBuilder.AppendLine("Reject                   : " + Reject);
            stringBuilder.AppendLine("End                      : " + End);
            stringBuilder.AppendLine("Merge                    : " + Merge);
            stringBuilder.AppendLine("AddVideo                 : " + AddVideo);
            stringBuilder.AppendLine("RemoveVideo              : " + RemoveVideo);
            stringBuilder.AppendLine("MuteVideo                : " + MuteVideo);
            stringBuilder.AppendLine("UnmuteVideo              : " + UnmuteVideo);
            stringBuilder.AppendLine("AttendedTransfer         : " + AttendedTransfer);
            stringBuilder.AppendLine("CancelAttendedTransfer   : " + CancelAttendedTransfer);
            stringBuilder.AppendLine("CompleteAttendedTransfer : " + CompleteAttendedTransfer);
            stringBuilder.AppendLine("UnattendedTransfer       : " + UnattendedTransfer);
            stringBuilder.AppendLine("Hold                     : " + Hold);
            stringBuilder.AppendLine("Resume                   : " + Resume);
            stringBuilder.AppendLine("SendDtmf                 : " + SendDtmf);
            stringBuilder.AppendLine("SendToMobile             : " + SendToMobile);
            stringBuilder.AppendLine("Park                     : " + Park);
            stringBuilder.AppendLine("IDivert                  : " + IDivert);
            // Restart appears here even though only UpdateForEndedConversation changes it. That
            // makes the ended state visible in the log.
            stringBuilder.AppendLine("Restart                  : " + Restart);
            stringBuilder.AppendLine("AddParticipants          : " + AddParticipants);
            stringBuilder.AppendLine("RemoveParticipants       : " + RemoveParticipants);
            stringBuilder.AppendLine("CreateChatRoom           : " + CreateChatRoom);
            stringBuilder.AppendLine("DestroyChatRoom          : " + DestroyChatRoom);
            stringBuilder.AppendLine("UpdateConfigImAll        : " + UpdateConfigImAll);
            stringBuilder.AppendLine("UpdateConfigImRoomSubject: " + UpdateConfigImRoomSubject);

            // Because AppendLine is used, the returned text ends with a line break. Log output
            // built from it is followed by an empty line.
            return stringBuilder.ToString();
        }
        #endregion Public method
    }
}
