namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class Event
    {
        private string eventIdField;
        private EventType eventTypeField;
        private EventActivity eventActivityField;
        private long timestampField;
        private long durationField;
        private string subjectField;
        private bool readField;
        private bool deletedField;
        private string initiatorParticipantIdField;
        private Participant localParticipantField;
        private Participant[] remoteParticipantsField;
        private ConversationDetails conversationDetailsField;
        private VoiceMailDetails voicemailDetailsField;
        private InstantMessageDetails instantMessageDetailsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string eventId
        {
            get
            {
                return this.eventIdField;
            }
            set
            {
                this.eventIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EventType eventType
        {
            get
            {
                return this.eventTypeField;
            }
            set
            {
                this.eventTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public EventActivity eventActivity
        {
            get
            {
                return this.eventActivityField;
            }
            set
            {
                this.eventActivityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long timestamp
        {
            get
            {
                return this.timestampField;
            }
            set
            {
                this.timestampField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long duration
        {
            get
            {
                return this.durationField;
            }
            set
            {
                this.durationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string subject
        {
            get
            {
                return this.subjectField;
            }
            set
            {
                this.subjectField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool read
        {
            get
            {
                return this.readField;
            }
            set
            {
                this.readField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool deleted
        {
            get
            {
                return this.deletedField;
            }
            set
            {
                this.deletedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string initiatorParticipantId
        {
            get
            {
                return this.initiatorParticipantIdField;
            }
            set
            {
                this.initiatorParticipantIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Participant localParticipant
        {
            get
            {
                return this.localParticipantField;
            }
            set
            {
                this.localParticipantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("remoteParticipants", Order=10)]
        public Participant[] remoteParticipants
        {
            get
            {
                return this.remoteParticipantsField;
            }
            set
            {
                this.remoteParticipantsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public ConversationDetails conversationDetails
        {
            get
            {
                return this.conversationDetailsField;
            }
            set
            {
                this.conversationDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public VoiceMailDetails voicemailDetails
        {
            get
            {
                return this.voicemailDetailsField;
            }
            set
            {
                this.voicemailDetailsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public InstantMessageDetails instantMessageDetails
        {
            get
            {
                return this.instantMessageDetailsField;
            }
            set
            {
                this.instantMessageDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class Participant
    {
        private string participantIdField;
        private string contactIdField;
        private Media[] mediaDataField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantId
        {
            get
            {
                return this.participantIdField;
            }
            set
            {
                this.participantIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string contactId
        {
            get
            {
                return this.contactIdField;
            }
            set
            {
                this.contactIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("mediaData", Order=2)]
        public Media[] mediaData
        {
            get
            {
                return this.mediaDataField;
            }
            set
            {
                this.mediaDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class Media
    {
        private MediaType typeField;
        private string addressField;
        private string displayNameField;
        private IMMediaInfoType imMediaInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MediaType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string displayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public IMMediaInfoType imMediaInfo
        {
            get
            {
                return this.imMediaInfoField;
            }
            set
            {
                this.imMediaInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class IMMediaInfoType
    {
        private InvitationStatusType invitationStatusField;
        private string rejectedReasonField;
        private bool removedField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InvitationStatusType invitationStatus
        {
            get
            {
                return this.invitationStatusField;
            }
            set
            {
                this.invitationStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rejectedReason
        {
            get
            {
                return this.rejectedReasonField;
            }
            set
            {
                this.rejectedReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool removed
        {
            get
            {
                return this.removedField;
            }
            set
            {
                this.removedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class EventCounts
    {
        private uint conversationTotalField;
        private uint voiceMailTotalField;
        private ushort unreadConversationCountField;
        private ushort unreadVoiceMailCountField;
        private ushort deletedConversationCountField;
        private ushort deletedVoiceMailCountField;
        private ushort deletedUnreadConversationCountField;
        private ushort deletedUnreadVoiceMailCountField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint conversationTotal
        {
            get
            {
                return this.conversationTotalField;
            }
            set
            {
                this.conversationTotalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint voiceMailTotal
        {
            get
            {
                return this.voiceMailTotalField;
            }
            set
            {
                this.voiceMailTotalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort unreadConversationCount
        {
            get
            {
                return this.unreadConversationCountField;
            }
            set
            {
                this.unreadConversationCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ushort unreadVoiceMailCount
        {
            get
            {
                return this.unreadVoiceMailCountField;
            }
            set
            {
                this.unreadVoiceMailCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ushort deletedConversationCount
        {
            get
            {
                return this.deletedConversationCountField;
            }
            set
            {
                this.deletedConversationCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ushort deletedVoiceMailCount
        {
            get
            {
                return this.deletedVoiceMailCountField;
            }
            set
            {
                this.deletedVoiceMailCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ushort deletedUnreadConversationCount
        {
            get
            {
                return this.deletedUnreadConversationCountField;
            }
            set
            {
                this.deletedUnreadConversationCountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ushort deletedUnreadVoiceMailCount
        {
            get
            {
                return this.deletedUnreadVoiceMailCountField;
            }
            set
            {
                this.deletedUnreadVoiceMailCountField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class InstantMessageDetails
    {
        private bool groupChatField;
        private string roomUriField;
        private string roomNameField;
        private bool persistentRoomField;
        private bool nonBELVIFENRoomConfigField;
        private bool externalRoomDomainField;
        private MessagePriorityData priorityField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool groupChat
        {
            get
            {
                return this.groupChatField;
            }
            set
            {
                this.groupChatField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string roomUri
        {
            get
            {
                return this.roomUriField;
            }
            set
            {
                this.roomUriField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string roomName
        {
            get
            {
                return this.roomNameField;
            }
            set
            {
                this.roomNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool persistentRoom
        {
            get
            {
                return this.persistentRoomField;
            }
            set
            {
                this.persistentRoomField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool nonBELVIFENRoomConfig
        {
            get
            {
                return this.nonBELVIFENRoomConfigField;
            }
            set
            {
                this.nonBELVIFENRoomConfigField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool externalRoomDomain
        {
            get
            {
                return this.externalRoomDomainField;
            }
            set
            {
                this.externalRoomDomainField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public MessagePriorityData priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class VoiceMailDetails
    {
        private string messageIdField;
        private VoiceMailDownloadState downloadStatusField;
        private VoiceMailMessageImportance importanceField;
        private VoiceMailMessageSensitivity sensitivityField;
        private bool secureField;
        private bool encryptedField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string messageId
        {
            get
            {
                return this.messageIdField;
            }
            set
            {
                this.messageIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VoiceMailDownloadState downloadStatus
        {
            get
            {
                return this.downloadStatusField;
            }
            set
            {
                this.downloadStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public VoiceMailMessageImportance importance
        {
            get
            {
                return this.importanceField;
            }
            set
            {
                this.importanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public VoiceMailMessageSensitivity sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool secure
        {
            get
            {
                return this.secureField;
            }
            set
            {
                this.secureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool encrypted
        {
            get
            {
                return this.encryptedField;
            }
            set
            {
                this.encryptedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class ConversationDetails
    {
        private bool passiveField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool passive
        {
            get
            {
                return this.passiveField;
            }
            set
            {
                this.passiveField = value;
            }
        }
    }
}
