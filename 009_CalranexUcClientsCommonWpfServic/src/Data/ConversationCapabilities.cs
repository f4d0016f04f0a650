/*
 * Exposes a conversation's available actions as read-only, bindable boolean dependency properties,
 * all false until Update first runs. Update recomputes the flags from the conversation's
 * sub-conversations. The AV action flags come from whichever of the main or consult AV
 * sub-conversations is current. The conversation-wide flags, such as End, Accept and
 * AddParticipants, are merged from the consult, main AV and IM sub-conversations in a fixed order
 * of precedence, and Restart follows the conversation state. After each recompute the whole set is
 * written to the debug log through ToString.
 */
using System.Text;
using log4net;
using System.Windows;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    #region Conversation Capabilities

    /// <summary>The conversation capabilities.</summary>

    public class ConversationCapabilities : DependencyObject
    {
        /// <summary>
        /// One logger for the class, named after the declaring type. Update uses it to dump the
        /// flags at debug level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Accept

		/// <summary>
		/// Every flag follows this pattern: it is registered read-only with default false, and
		/// writes need this key, so they go through the property's setter.
		/// </summary>
		private static readonly DependencyPropertyKey AcceptPropertyKey  = DependencyProperty.RegisterReadOnly("Accept",
                                                                                                                typeof(bool),
                                                                                                                typeof(ConversationCapabilities),
                                                                                                                new UIPropertyMetadata(false));

        /// <summary>
        /// Bindings and GetValue use this public identifier. Because the property is read-only,
        /// SetValue with it throws, and writes must use the key.
        /// </summary>
        public static readonly DependencyProperty AcceptProperty = AcceptPropertyKey.DependencyProperty;
     
        /// <summary>
        /// True when the main AV or IM sub-conversation reports Accept (either one, if both exist).
        /// False whenever a consult AV sub-conversation exists, or when neither sub-conversation is
        /// present.
        /// </summary>
        public bool Accept
        {
            get
            { 
                return (bool)GetValue(AcceptProperty);
            }
            private set
            {
                SetValue(AcceptPropertyKey, value);
            }
        }

        #endregion

        #region Reject

        private static readonly DependencyPropertyKey RejectPropertyKey = DependencyProperty.RegisterReadOnly("Reject",
                                                                                                               typeof(bool),
                                                                                                               typeof(ConversationCapabilities),
                                                                                                               new UIPropertyMetadata(false));

        public static readonly DependencyProperty RejectProperty = RejectPropertyKey.DependencyProperty;

        /// <summary>
        /// Derived like Accept from the Reject values of the main AV and IM sub-conversations, and
        /// forced false while a consult AV sub-conversation exists.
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

        #endregion

        #region Merge

        private static readonly DependencyPropertyKey MergePropertyKey = DependencyProperty.RegisterReadOnly("Merge",
                                                                                                             typeof(bool),
                                                                                                             typeof(ConversationCapabilities),
                                                                                                             new UIPropertyMetadata(false));

        public static readonly DependencyProperty MergeProperty = MergePropertyKey.DependencyProperty;

        /// <summary>
        /// Set only from the main AV sub-conversation while it is current, and even then false if
        /// the conversation still contains non-activated voice participants. False when the consult
        /// one is current or there is no current AV sub-conversation.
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

        #endregion
        #region End

        private static readonly DependencyPropertyKey EndPropertyKey = DependencyProperty.RegisterReadOnly("End",
                                                                                                           typeof(bool),
                                                                                                           typeof(ConversationCapabilities),
                                                                                                           new UIPropertyMetadata(false));

        public static readonly DependencyProperty EndProperty = EndPropertyKey.DependencyProperty;

        /// <summary>
        /// False while a consult AV sub-conversation exists. Otherwise it is the OR of the End
        /// values of the main AV and IM sub-conversations; with neither present, it is true once
        /// the state is Started.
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

        #endregion
        #region AddVideo

        private static readonly DependencyPropertyKey AddVideoPropertyKey = DependencyProperty.RegisterReadOnly("AddVideo",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty AddVideoProperty = AddVideoPropertyKey.DependencyProperty;

        /// <summary>
        /// Copied from whichever AV sub-conversation is current, main or consult. False when there
        /// is no current AV sub-conversation.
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

        #endregion

        #region RemoveVideo

        private static readonly DependencyPropertyKey RemoveVideoPropertyKey = DependencyProperty.RegisterReadOnly("RemoveVideo",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty RemoveVideoProperty = RemoveVideoPropertyKey.DependencyProperty;
        /// <summary>
        /// Same source as AddVideo: the current AV sub-conversation's RemoveVideo, or false when
        /// there is none.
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

        #endregion

        #region MuteVideo

        /// <summary>
        /// Unlike most keys here, this one is internal, and so is the setter, so other code in the
        /// assembly can also write the value. Update copies it from the current AV
        /// sub-conversation.
        /// </summary>
        internal static readonly DependencyPropertyKey MuteVideoPropertyKey = DependencyProperty.RegisterReadOnly("MuteVideo",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty MuteVideoProperty = MuteVideoPropertyKey.DependencyProperty;
        public bool MuteVideo
        {
            get
            {
                return (bool)GetValue(MuteVideoProperty);
            }
            internal set
            {
                SetValue(MuteVideoPropertyKey, value);
            }
        }

        #endregion

        #region UnmuteVideo

        /// <summary>
        /// Internal like the MuteVideo key. Update copies the current AV sub-conversation's
        /// UnmuteVideo, or sets false when there is none.
        /// </summary>
        internal static readonly DependencyPropertyKey UnmuteVideoPropertyKey = DependencyProperty.RegisterReadOnly("UnmuteVideo",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty UnmuteVideoProperty = UnmuteVideoPropertyKey.DependencyProperty;
        public bool UnmuteVideo
        {
            get
            {
                return (bool)GetValue(UnmuteVideoProperty);
            }
            internal set
            {
                SetValue(UnmuteVideoPropertyKey, value);
            }
        }

        #endregion

        #region VideoMuted

        /// <summary>
        /// Copied from the current AV sub-conversation's VideoMuted, or false when there is none.
        /// The key is internal while the setter is private, so other assembly code can write it
        /// only through SetValue with this key.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoMutedPropertyKey = DependencyProperty.RegisterReadOnly("VideoMuted",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty VideoMutedProperty = VideoMutedPropertyKey.DependencyProperty;
        public bool VideoMuted
        {
            get
            {
                return (bool)GetValue(VideoMutedProperty);
            }
            private set
            {
                SetValue(VideoMutedPropertyKey, value);
            }
        }

        #endregion

        #region Intermediates
        #region UpdateConfigImAll

        private static readonly DependencyPropertyKey UpdateConfigImAllPropertyKey = DependencyProperty.RegisterReadOnly("UpdateConfigImAll",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty UpdateConfigImAllProperty = UpdateConfigImAllPropertyKey.DependencyProperty;

        /// <summary>
        /// Reported by both the main AV and IM sub-conversations and OR-ed when both exist. False
        /// while a consult AV sub-conversation exists or when neither is present.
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

        #endregion
        #region UpdateConfigImRoomSubject

        private static readonly DependencyPropertyKey UpdateConfigImRoomSubjectPropertyKey = DependencyProperty.RegisterReadOnly("UpdateConfigImRoomSubject",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty UpdateConfigImRoomSubjectProperty = UpdateConfigImRoomSubjectPropertyKey.DependencyProperty;

        /// <summary>
        /// Derived exactly like UpdateConfigImAll, from each sub-conversation's own
        /// UpdateConfigImRoomSubject.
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

        #endregion
        #region AddParticipants

        private static readonly DependencyPropertyKey AddParticipantsPropertyKey = DependencyProperty.RegisterReadOnly("AddParticipants",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty AddParticipantsProperty = AddParticipantsPropertyKey.DependencyProperty;

        /// <summary>
        /// The only conversation-wide flag that can stay on during a consult, where it equals the
        /// consult AV sub-conversation's Merge. Otherwise it is the main AV sub-conversation's
        /// Merge OR-ed with the IM one's AddParticipants, and with neither present it is true once
        /// Started.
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

        #endregion
        #region RemoveParticipants

        private static readonly DependencyPropertyKey RemoveParticipantsPropertyKey = DependencyProperty.RegisterReadOnly("RemoveParticipants",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty RemoveParticipantsProperty = RemoveParticipantsPropertyKey.DependencyProperty;

        /// <summary>
        /// False while a consult AV sub-conversation exists. With both main AV and IM present, it
        /// is the main AV's Merge OR the IM's RemoveParticipants. With main AV alone it is that
        /// sub-conversation's RemoveParticipants, and with IM alone it is the IM's. With neither,
        /// it is true once Started.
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

        #endregion
        #region CreateChatRoom

        private static readonly DependencyPropertyKey CreateChatRoomPropertyKey = DependencyProperty.RegisterReadOnly("CreateChatRoom",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty CreateChatRoomProperty = CreateChatRoomPropertyKey.DependencyProperty;

        /// <summary>
        /// OR of the CreateChatRoom values of whichever of the main AV and IM sub-conversations are
        /// present. False during a consult, and whenever neither exists, even in the Started state.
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

        #endregion
        #region DestroyChatRoom

        private static readonly DependencyPropertyKey DestroyChatRoomPropertyKey = DependencyProperty.RegisterReadOnly("DestroyChatRoom",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty DestroyChatRoomProperty = DestroyChatRoomPropertyKey.DependencyProperty;

        /// <summary>
        /// Derived like CreateChatRoom, from each sub-conversation's DestroyChatRoom.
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

        #endregion
        #endregion

        #region AttendedTransfer

        private static readonly DependencyPropertyKey AttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("AttendedTransfer",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty AttendedTransferProperty = AttendedTransferPropertyKey.DependencyProperty;

        /// <summary>
        /// Offered only while the main AV sub-conversation is current, and copied from it. False
        /// while the consult one is current or there is none.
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

        #endregion

        #region CancelAttendedTransfer

        private static readonly DependencyPropertyKey CancelAttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("CancelAttendedTransfer",
                                                                                                  typeof(bool),
                                                                                                  typeof(ConversationCapabilities),
                                                                                                  new UIPropertyMetadata(false));

        public static readonly DependencyProperty CancelAttendedTransferProperty = CancelAttendedTransferPropertyKey.DependencyProperty;

        /// <summary>
        /// Like AttendedTransfer, taken only from the main AV sub-conversation while it is current,
        /// so it reads false while the consult AV sub-conversation is current.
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

        #endregion
        #region CompleteAttendedTransfer

        private static readonly DependencyPropertyKey CompleteAttendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("CompleteAttendedTransfer",
                                                                                                         typeof(bool),
                                                                                                         typeof(ConversationCapabilities),
                                                                                                         new UIPropertyMetadata(false));

        public static readonly DependencyProperty CompleteAttendedTransferProperty = CompleteAttendedTransferPropertyKey.DependencyProperty;

        /// <summary>
        /// Same rule as the other attended-transfer flags: the main AV sub-conversation's value
        /// while it is current, false while the consult one is current or none is.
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

        #endregion
        #region Hold

        private static readonly DependencyPropertyKey HoldPropertyKey = DependencyProperty.RegisterReadOnly("Hold",
                                                                                                             typeof(bool),
                                                                                                             typeof(ConversationCapabilities),
                                                                                                             new UIPropertyMetadata(false));

        public static readonly DependencyProperty HoldProperty = HoldPropertyKey.DependencyProperty;

        /// <summary>
        /// Copied from the current AV sub-conversation, main or consult, and false when there is
        /// none.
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

        #endregion
        #region Resume

        private static readonly DependencyPropertyKey ResumePropertyKey = DependencyProperty.RegisterReadOnly("Resume",
                                                                                                               typeof(bool),
                                                                                                               typeof(ConversationCapabilities),
                                                                                                               new UIPropertyMetadata(false));

        public static readonly DependencyProperty ResumeProperty = ResumePropertyKey.DependencyProperty;

        /// <summary>
        /// Derived like Hold, from the current AV sub-conversation's Resume.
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

        #endregion
        #region IDivert

        private static readonly DependencyPropertyKey IDivertPropertyKey = DependencyProperty.RegisterReadOnly("IDivert",
                                                                                                               typeof(bool),
                                                                                                               typeof(ConversationCapabilities),
                                                                                                               new UIPropertyMetadata(false));

        public static readonly DependencyProperty IDivertProperty = IDivertPropertyKey.DependencyProperty;

        /// <summary>
        /// Taken from the main AV sub-conversation only while it is current. False while the
        /// consult one is current or there is no current AV sub-conversation.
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

        #endregion
        #region Park

        private static readonly DependencyPropertyKey ParkPropertyKey = DependencyProperty.RegisterReadOnly("Park",
                                                                                                             typeof(bool),
                                                                                                             typeof(ConversationCapabilities),
                                                                                                             new UIPropertyMetadata(false));

        public static readonly DependencyProperty ParkProperty = ParkPropertyKey.DependencyProperty;

        /// <summary>
        /// Needs two conditions: the main AV sub-conversation is current and has Park set, and the
        /// conversation contains no dialable participant.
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

        #endregion
        #region SendDtmf

        private static readonly DependencyPropertyKey SendDtmfPropertyKey = DependencyProperty.RegisterReadOnly("SendDtmf",
                                                                                                                 typeof(bool),
                                                                                                                 typeof(ConversationCapabilities),
                                                                                                                 new UIPropertyMetadata(false));

        public static readonly DependencyProperty SendDtmfProperty = SendDtmfPropertyKey.DependencyProperty;

        /// <summary>
        /// True when the current AV sub-conversation allows it or the conversation's IsFACRequired
        /// is set, so it can be true even when the sub-conversation reports false. False with no
        /// current AV sub-conversation.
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

        #endregion
        #region SendToMobile

        private static readonly DependencyPropertyKey SendToMobilePropertyKey = DependencyProperty.RegisterReadOnly("SendToMobile",
                                                                                                                    typeof(bool),
                                                                                                                    typeof(ConversationCapabilities),
                                                                                                                    new UIPropertyMetadata(false));

        public static readonly DependencyProperty SendToMobileProperty = SendToMobilePropertyKey.DependencyProperty;
        /// <summary>
        /// Copied from the main AV sub-conversation while it is current. False while the consult
        /// one is current or there is none.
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

        #endregion
        #region UnattendedTransfer

        private static readonly DependencyPropertyKey UnattendedTransferPropertyKey = DependencyProperty.RegisterReadOnly("UnattendedTransfer",
                                                                                                                        typeof(bool),
                                                                                                                        typeof(ConversationCapabilities),
                                                                                                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty UnattendedTransferProperty = UnattendedTransferPropertyKey.DependencyProperty;
        /// <summary>
        /// Copied from the main AV sub-conversation while it is current. False while the consult
        /// one is current or there is none.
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

        #endregion
        #region Restart
        
        private static readonly DependencyPropertyKey RestartPropertyKey = DependencyProperty.RegisterReadOnly("Restart",
                                                                                                                        typeof(bool),
                                                                                                                        typeof(ConversationCapabilities),
                                                                                                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty RestartProperty = RestartPropertyKey.DependencyProperty;
        /// <summary>
        /// True exactly when the conversation state is Ended, independent of any sub-conversation,
        /// and recomputed on every Update.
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
        #endregion

        /// <summary>
        /// The flags keep the values from the last call; nothing here watches the conversation for
        /// changes. Three independent steps run in order: AV flags from the current AV
        /// sub-conversation, conversation-wide flags from the mix of sub-conversations, then
        /// Restart. The argument is dereferenced at once, so it must not be null.
        /// </summary>
        internal void Update(Conversation conversation)
        {
            // With no current AV sub-conversation, every AV action flag, VideoMuted included, is
            // cleared. If the current one matches neither the consult nor the main
            // sub-conversation, none of these three branches runs, and the AV flags keep their
            // earlier values.
            if (conversation.currentAVConversation == null)
            {
                Merge = false;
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
                AddVideo = false;
                RemoveVideo = false;
                MuteVideo = false;
                UnmuteVideo = false;
                VideoMuted = false;
            }

            else if (conversation.currentAVConversation == conversation.consultAVConversation)
            {
                // The consult test comes before the main one, so if both fields refer to the same
                // object, the restricted consult rules win. Here only Hold, Resume, SendDtmf and
                // the video flags pass through; Merge, the transfer flags, Park, IDivert and
                // SendToMobile are off.
                SubConversationCapabilities capabilities = conversation.currentAVConversation.Capabilities;

                Merge = false;
                AttendedTransfer = false;
                CancelAttendedTransfer = false;
                CompleteAttendedTransfer = false;
                UnattendedTransfer = false;
                Hold = capabilities.Hold;
                Resume = capabilities.Resume;
                // Example: the sub-conversation reports SendDtmf false but IsFACRequired is true,
                // so SendDtmf becomes true.
                SendDtmf = capabilities.SendDtmf || conversation.IsFACRequired;
                SendToMobile = false;
                Park = false;
                IDivert = false;
                AddVideo = capabilities.AddVideo;
                RemoveVideo = capabilities.RemoveVideo;
                MuteVideo = capabilities.MuteVideo;
                UnmuteVideo = capabilities.UnmuteVideo;
                VideoMuted = capabilities.VideoMuted;
            }

            else if (conversation.currentAVConversation == conversation.mainAVConversation)
            {
                SubConversationCapabilities capabilities = conversation.currentAVConversation.Capabilities;

                // Merge is withheld while any voice participant is not yet activated, whatever the
                // sub-conversation reports.
                if (conversation.ContainsNonActivatedVoiceParticipants())
                {
                    Merge = false;
                }
                else
                {
                    Merge = capabilities.Merge;
                }
                AttendedTransfer = capabilities.AttendedTransfer;
                CancelAttendedTransfer = capabilities.CancelAttendedTransfer;
                CompleteAttendedTransfer = capabilities.CompleteAttendedTransfer;
                UnattendedTransfer = capabilities.UnattendedTransfer;
                Hold = capabilities.Hold;
                Resume = capabilities.Resume;
                SendDtmf = capabilities.SendDtmf || conversation.IsFACRequired;
                SendToMobile = capabilities.SendToMobile;
                // Example: the sub-conversation reports Park true, but ContainsDialableParticipant
                // returns true, so Park is false. When the sub-conversation reports Park false,
                // the result is false without calling ContainsDialableParticipant.
                Park = capabilities.Park ? !conversation.ContainsDialableParticipant() : false;
                IDivert = capabilities.IDivert;
                AddVideo = capabilities.AddVideo;
                RemoveVideo = capabilities.RemoveVideo;
                MuteVideo = capabilities.MuteVideo;
                UnmuteVideo = capabilities.UnmuteVideo;
                VideoMuted = capabilities.VideoMuted;
            }


            // A consult AV sub-conversation takes precedence over every other case. The
            // conversation-wide actions are switched off except AddParticipants, which follows the
            // consult's Merge.
            if (conversation.consultAVConversation != null)
            {
                End = false;
                AddParticipants = conversation.consultAVConversation.Capabilities.Merge;
                RemoveParticipants = false;
                Accept = false;
                Reject = false;
                UpdateConfigImAll = false;
                UpdateConfigImRoomSubject = false;
                CreateChatRoom = false;
                DestroyChatRoom = false;

            }
            else if (conversation.mainAVConversation != null && conversation.IMConversation != null)
            {
                // With both main AV and IM present, each flag combines the two with OR. Example:
                // main AV End false and IM End true gives End true. AddParticipants draws on the
                // main AV side's Merge.
                End = conversation.mainAVConversation.Capabilities.End || conversation.IMConversation.Capabilities.End;
                AddParticipants = conversation.mainAVConversation.Capabilities.Merge || conversation.IMConversation.Capabilities.AddParticipants;
                RemoveParticipants = conversation.mainAVConversation.Capabilities.Merge || conversation.IMConversation.Capabilities.RemoveParticipants;
                Accept = conversation.mainAVConversation.Capabilities.Accept || conversation.IMConversation.Capabilities.Accept;
                Reject = conversation.mainAVConversation.Capabilities.Reject || conversation.IMConversation.Capabilities.Reject;
                UpdateConfigImAll = conversation.mainAVConversation.Capabilities.UpdateConfigImAll || conversation.IMConversation.Capabilities.UpdateConfigImAll;
                UpdateConfigImRoomSubject = conversation.mainAVConversation.Capabilities.UpdateConfigImRoomSubject || conversation.IMConversation.Capabilities.UpdateConfigImRoomSubject;
                CreateChatRoom = conversation.mainAVConversation.Capabilities.CreateChatRoom || conversation.IMConversation.Capabilities.CreateChatRoom;
                DestroyChatRoom = conversation.mainAVConversation.Capabilities.DestroyChatRoom || conversation.IMConversation.Capabilities.DestroyChatRoom;
            }

            else if (conversation.mainAVConversation != null)
            {
                // Main AV alone: values are copied straight from it, with AddParticipants again
                // taken from its Merge.
                End = conversation.mainAVConversation.Capabilities.End;
                AddParticipants = conversation.mainAVConversation.Capabilities.Merge;
                RemoveParticipants = conversation.mainAVConversation.Capabilities.RemoveParticipants;
                Accept = conversation.mainAVConversation.Capabilities.Accept;
                Reject = conversation.mainAVConversation.Capabilities.Reject;
                UpdateConfigImAll = conversation.mainAVConversation.Capabilities.UpdateConfigImAll;
                UpdateConfigImRoomSubject = conversation.mainAVConversation.Capabilities.UpdateConfigImRoomSubject;
                CreateChatRoom = conversation.mainAVConversation.Capabilities.CreateChatRoom;
                DestroyChatRoom = conversation.mainAVConversation.Capabilities.DestroyChatRoom;
            }

            else if (conversation.IMConversation != null)
            {
                // IM alone: every conversation-wide flag is the IM sub-conversation's own value.
                End = conversation.IMConversation.Capabilities.End;
                AddParticipants = conversation.IMConversation.Capabilities.AddParticipants;
                RemoveParticipants = conversation.IMConversation.Capabilities.RemoveParticipants;
                Accept = conversation.IMConversation.Capabilities.Accept;
                Reject = conversation.IMConversation.Capabilities.Reject;
                UpdateConfigImAll = conversation.IMConversation.Capabilities.UpdateConfigImAll;
                UpdateConfigImRoomSubject = conversation.IMConversation.Capabilities.UpdateConfigImRoomSubject;
                CreateChatRoom = conversation.IMConversation.Capabilities.CreateChatRoom;
                DestroyChatRoom = conversation.IMConversation.Capabilities.DestroyChatRoom;
            }

            else if (conversation.State == ConversationState.Started)
            {
                // No sub-conversation, but the conversation is Started: End, AddParticipants and
                // RemoveParticipants are on, and Accept, Reject, the IM configuration flags and
                // the chat-room flags are off.
                End = true;
                AddParticipants = true;
                RemoveParticipants = true;
                Accept = false;
                Reject = false;
                UpdateConfigImAll = false;
                UpdateConfigImRoomSubject = false;
                CreateChatRoom = false;
                DestroyChatRoom = false;
            }

            else
            {
                // Any other state with no sub-conversations clears all the conversation-wide
                // flags.
                End = false;
                AddParticipants = false;
                RemoveParticipants = false;
                Accept = false;
                Reject = false;
                UpdateConfigImAll = false;
                UpdateConfigImRoomSubject = false;
                CreateChatRoom = false;
                DestroyChatRoom = false;
            }

            // Restart is decided by state alone, after the sub-conversation checks, so it is set
            // even when no sub-conversation exists.
            if (conversation.State == ConversationState.Ended)
            {
                Restart = true;
            }
            else
            {
                Restart = false;
            }

            // The ToString text is built on every call, even when debug logging is off, because it
            // is evaluated before DebugFormat is invoked.
            log.DebugFormat("{0}", this.ToString());
           
        }

        #region ToString
        /// <summary>
        /// Writes a header line, then one "name : value" line per flag, with names padded so the
        /// colons line up in the debug log.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            text.AppendLine("-- Conversation Capabilities --");
            text.AppendLine("Accept                   : " + Accept);
            text.AppendLine("Reject                   : " + Reject);
            text.AppendLine("End                      : " + End);
            text.AppendLine("Merge                    : " + Merge);
            text.AppendLine("AddVideo                 : " + AddVideo);
            text.AppendLine("RemoveVideo              : " + RemoveVideo);
            text.AppendLine("MuteVideo                : " + MuteVideo);
            text.AppendLine("UnmuteVideo              : " + UnmuteVideo);
            text.AppendLine("AttendedTransfer         : " + AttendedTransfer);
            text.AppendLine("CancelAttendedTransfer   : " + CancelAttendedTransfer);
            text.AppendLine("CompleteAttendedTransfer : " + CompleteAttendedTransfer);
            text.AppendLine("UnattendedTransfer       : " + UnattendedTransfer);
            text.AppendLine("Hold                     : " + Hold);
            text.AppendLine("Resume                   : " + Resume);
            text.AppendLine("SendDtmf                 : " + SendDtmf);
            text.AppendLine("SendToMobile             : " + SendToMobile);
            text.AppendLine("Park                     : " + Park);
            text.AppendLine("IDivert                  : " + IDivert);
            text.AppendLine("Restart                  : " + Restart);
            text.AppendLine("AddParticipants          : " + AddParticipants);
            text.AppendLine("UpdateConfigImAll        : " + UpdateConfigImAll);
            text.AppendLine("UpdateConfigImRoomSubject: " + UpdateConfigImRoomSubject);

            return text.ToString();
        }
        #endregion
    }

    #endregion
}
