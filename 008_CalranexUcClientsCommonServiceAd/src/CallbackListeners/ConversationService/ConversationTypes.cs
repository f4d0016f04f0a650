namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    using System.Xml.Serialization;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Conversation {
        
        private string conversationIdField;
        
        private Association associationField;
        
        private string initiatorParticipantIdField;
        
        private Participant localParticipantField;
        
        private Participant[] remoteParticipantsField;
        
        private ConversationCapability[] capabilitiesField;
        
        private ConversationConfigType configField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Association association {
            get {
                return this.associationField;
            }
            set {
                this.associationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string initiatorParticipantId {
            get {
                return this.initiatorParticipantIdField;
            }
            set {
                this.initiatorParticipantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Participant localParticipant {
            get {
                return this.localParticipantField;
            }
            set {
                this.localParticipantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remoteParticipants", Order=4)]
        public Participant[] remoteParticipants {
            get {
                return this.remoteParticipantsField;
            }
            set {
                this.remoteParticipantsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Order=5)]
        public ConversationCapability[] capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ConversationConfigType config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Association {
        
        private string conversationIdField;
        
        private AssociationType typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AssociationType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class ErrorDetail {
        
        private string keyField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class GroupChatPrivacyType {
        
        private bool externalDomainField;
        
        private bool nonBELVIFENConfigField;
        
        private bool anonymousUsersAllowedField;
        
        private bool invitationRequiredField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool externalDomain {
            get {
                return this.externalDomainField;
            }
            set {
                this.externalDomainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool nonBELVIFENConfig {
            get {
                return this.nonBELVIFENConfigField;
            }
            set {
                this.nonBELVIFENConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool anonymousUsersAllowed {
            get {
                return this.anonymousUsersAllowedField;
            }
            set {
                this.anonymousUsersAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool invitationRequired {
            get {
                return this.invitationRequiredField;
            }
            set {
                this.invitationRequiredField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class IMConfigType {
        
        private string roomNameField;
        
        private string roomUriField;
        
        private bool autoCreateRoomField;
        
        private bool allowParticipantsToInviteOthersField;
        
        private bool persistRoomField;
        
        private string subjectField;
        
        private string inviteMessageField;
        
        private bool groupChatField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string roomName {
            get {
                return this.roomNameField;
            }
            set {
                this.roomNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool autoCreateRoom {
            get {
                return this.autoCreateRoomField;
            }
            set {
                this.autoCreateRoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool allowParticipantsToInviteOthers {
            get {
                return this.allowParticipantsToInviteOthersField;
            }
            set {
                this.allowParticipantsToInviteOthersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool persistRoom {
            get {
                return this.persistRoomField;
            }
            set {
                this.persistRoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string inviteMessage {
            get {
                return this.inviteMessageField;
            }
            set {
                this.inviteMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool groupChat {
            get {
                return this.groupChatField;
            }
            set {
                this.groupChatField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class ConversationConfigType {
        
        private IMConfigType imConfigField;
        
        private GroupChatPrivacyType groupChatPrivacyInfoField;
        
        private bool conferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IMConfigType imConfig {
            get {
                return this.imConfigField;
            }
            set {
                this.imConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GroupChatPrivacyType groupChatPrivacyInfo {
            get {
                return this.groupChatPrivacyInfoField;
            }
            set {
                this.groupChatPrivacyInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool conference {
            get {
                return this.conferenceField;
            }
            set {
                this.conferenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class IMMediaInfoType {
        
        private InvitationStatusType invitationStatusField;
        
        private string rejectedReasonField;
        
        private bool removedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InvitationStatusType invitationStatus {
            get {
                return this.invitationStatusField;
            }
            set {
                this.invitationStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string rejectedReason {
            get {
                return this.rejectedReasonField;
            }
            set {
                this.rejectedReasonField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class VideoMediaInfo {
        
        private int streamIdField;
        
        private int nativeWidthField;
        
        private int nativeHeightField;
        
        private ProfileLevel encoderProfileLevelField;
        
        private ProfileLevel decoderProfileLevelField;
        
        private ProfileChangedReason profileChangedReasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int streamId {
            get {
                return this.streamIdField;
            }
            set {
                this.streamIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int nativeWidth {
            get {
                return this.nativeWidthField;
            }
            set {
                this.nativeWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int nativeHeight {
            get {
                return this.nativeHeightField;
            }
            set {
                this.nativeHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ProfileLevel encoderProfileLevel {
            get {
                return this.encoderProfileLevelField;
            }
            set {
                this.encoderProfileLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ProfileLevel decoderProfileLevel {
            get {
                return this.decoderProfileLevelField;
            }
            set {
                this.decoderProfileLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ProfileChangedReason profileChangedReason {
            get {
                return this.profileChangedReasonField;
            }
            set {
                this.profileChangedReasonField = value;
            }
        }
    }
}
