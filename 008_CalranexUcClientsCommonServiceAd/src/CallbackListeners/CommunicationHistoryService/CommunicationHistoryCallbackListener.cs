namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class Error {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("details", Order=1)]
        public ErrorDetail[] details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class ErrorDetail {
        
        private string keyField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class EventCounts {
        
        private uint conversationTotalField;
        
        private uint voiceMailTotalField;
        
        private ushort unreadConversationCountField;
        
        private ushort unreadVoiceMailCountField;
        
        private ushort deletedConversationCountField;
        
        private ushort deletedVoiceMailCountField;
        
        private ushort deletedUnreadConversationCountField;
        
        private ushort deletedUnreadVoiceMailCountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint conversationTotal {
            get {
                return this.conversationTotalField;
            }
            set {
                this.conversationTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint voiceMailTotal {
            get {
                return this.voiceMailTotalField;
            }
            set {
                this.voiceMailTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort unreadConversationCount {
            get {
                return this.unreadConversationCountField;
            }
            set {
                this.unreadConversationCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ushort unreadVoiceMailCount {
            get {
                return this.unreadVoiceMailCountField;
            }
            set {
                this.unreadVoiceMailCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ushort deletedConversationCount {
            get {
                return this.deletedConversationCountField;
            }
            set {
                this.deletedConversationCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ushort deletedVoiceMailCount {
            get {
                return this.deletedVoiceMailCountField;
            }
            set {
                this.deletedVoiceMailCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ushort deletedUnreadConversationCount {
            get {
                return this.deletedUnreadConversationCountField;
            }
            set {
                this.deletedUnreadConversationCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ushort deletedUnreadVoiceMailCount {
            get {
                return this.deletedUnreadVoiceMailCountField;
            }
            set {
                this.deletedUnreadVoiceMailCountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class InstantMessageDetails {
        
        private bool groupChatField;
        
        private string roomUriField;
        
        private string roomNameField;
        
        private bool persistentRoomField;
        
        private bool nonBELVIFENRoomConfigField;
        
        private bool externalRoomDomainField;
        
        private MessagePriorityData priorityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool groupChat {
            get {
                return this.groupChatField;
            }
            set {
                this.groupChatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string roomName {
            get {
                return this.roomNameField;
            }
            set {
                this.roomNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool persistentRoom {
            get {
                return this.persistentRoomField;
            }
            set {
                this.persistentRoomField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool nonBELVIFENRoomConfig {
            get {
                return this.nonBELVIFENRoomConfigField;
            }
            set {
                this.nonBELVIFENRoomConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool externalRoomDomain {
            get {
                return this.externalRoomDomainField;
            }
            set {
                this.externalRoomDomainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public MessagePriorityData priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class VoiceMailDetails {
        
        private string messageIdField;
        
        private VoiceMailDownloadState downloadStatusField;
        
        private VoiceMailMessageImportance importanceField;
        
        private VoiceMailMessageSensitivity sensitivityField;
        
        private bool secureField;
        
        private bool encryptedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VoiceMailDownloadState downloadStatus {
            get {
                return this.downloadStatusField;
            }
            set {
                this.downloadStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public VoiceMailMessageImportance importance {
            get {
                return this.importanceField;
            }
            set {
                this.importanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public VoiceMailMessageSensitivity sensitivity {
            get {
                return this.sensitivityField;
            }
            set {
                this.sensitivityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool secure {
            get {
                return this.secureField;
            }
            set {
                this.secureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool encrypted {
            get {
                return this.encryptedField;
            }
            set {
                this.encryptedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class ConversationDetails {
        
        private bool passiveField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool passive {
            get {
                return this.passiveField;
            }
            set {
                this.passiveField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class IMMediaInfoType {
        
        private InvitationStatusType invitationStatusField;
        
        private string rejectedReasonField;
        
        private bool removedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InvitationStatusType invitationStatus {
            get {
                return this.invitationStatusField;
            }
            set {
                this.invitationStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rejectedReason {
            get {
                return this.rejectedReasonField;
            }
            set {
                this.rejectedReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool removed {
            get {
                return this.removedField;
            }
            set {
                this.removedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class Media {
        
        private MediaType typeField;
        
        private string addressField;
        
        private string displayNameField;
        
        private IMMediaInfoType imMediaInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MediaType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public IMMediaInfoType imMediaInfo {
            get {
                return this.imMediaInfoField;
            }
            set {
                this.imMediaInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class Participant {
        
        private string participantIdField;
        
        private string contactIdField;
        
        private Media[] mediaDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantId {
            get {
                return this.participantIdField;
            }
            set {
                this.participantIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaData", Order=2)]
        public Media[] mediaData {
            get {
                return this.mediaDataField;
            }
            set {
                this.mediaDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class Event {
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string eventId {
            get {
                return this.eventIdField;
            }
            set {
                this.eventIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EventType eventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public EventActivity eventActivity {
            get {
                return this.eventActivityField;
            }
            set {
                this.eventActivityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool read {
            get {
                return this.readField;
            }
            set {
                this.readField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string initiatorParticipantId {
            get {
                return this.initiatorParticipantIdField;
            }
            set {
                this.initiatorParticipantIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Participant localParticipant {
            get {
                return this.localParticipantField;
            }
            set {
                this.localParticipantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("remoteParticipants", Order=10)]
        public Participant[] remoteParticipants {
            get {
                return this.remoteParticipantsField;
            }
            set {
                this.remoteParticipantsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public ConversationDetails conversationDetails {
            get {
                return this.conversationDetailsField;
            }
            set {
                this.conversationDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public VoiceMailDetails voicemailDetails {
            get {
                return this.voicemailDetailsField;
            }
            set {
                this.voicemailDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public InstantMessageDetails instantMessageDetails {
            get {
                return this.instantMessageDetailsField;
            }
            set {
                this.instantMessageDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class PrivacyUpdateType {
        
        private PrivacySettingType privacySettingField;
        
        private bool newValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PrivacySettingType privacySetting {
            get {
                return this.privacySettingField;
            }
            set {
                this.privacySettingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool newValue {
            get {
                return this.newValueField;
            }
            set {
                this.newValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class ChatRoomSubjectUpdateCore {
        
        private string oldSubjectField;
        
        private string newSubjectField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string oldSubject {
            get {
                return this.oldSubjectField;
            }
            set {
                this.oldSubjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string newSubject {
            get {
                return this.newSubjectField;
            }
            set {
                this.newSubjectField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public partial class InstantMessageContentData {
        
        private string plainTextPayloadField;
        
        private string richTextPayloadField;
        
        private MessagePriorityData messagePriorityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string plainTextPayload {
            get {
                return this.plainTextPayloadField;
            }
            set {
                this.plainTextPayloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string richTextPayload {
            get {
                return this.richTextPayloadField;
            }
            set {
                this.richTextPayloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public MessagePriorityData messagePriority {
            get {
                return this.messagePriorityField;
            }
            set {
                this.messagePriorityField = value;
            }
        }
    }
}
