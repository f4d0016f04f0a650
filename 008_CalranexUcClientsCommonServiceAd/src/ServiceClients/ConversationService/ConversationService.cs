namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Participant {
        
        private string participantIdField;
        
        private string contactIdField;
        
        private string conversationIdField;
        
        private Media[] mediaDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantId {
            get {
                return this.participantIdField;
            }
            set {
                this.participantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaData", Order=3)]
        public Media[] mediaData {
            get {
                return this.mediaDataField;
            }
            set {
                this.mediaDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Media {
        
        private MediaType typeField;
        
        private string addressField;
        
        private string displayNameField;
        
        private MediaState stateField;
        
        private bool secureField;
        
        private VideoMediaInfo videoMediaInfoField;
        
        private IMMediaInfoType imMediaInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MediaType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MediaState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool secure {
            get {
                return this.secureField;
            }
            set {
                this.secureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public VideoMediaInfo videoMediaInfo {
            get {
                return this.videoMediaInfoField;
            }
            set {
                this.videoMediaInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public IMMediaInfoType imMediaInfo {
            get {
                return this.imMediaInfoField;
            }
            set {
                this.imMediaInfoField = value;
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

    [System.Xml.Serialization.XmlSchemaProviderAttribute("ExportSchema")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class Error : object, System.Xml.Serialization.IXmlSerializable {
        
        private System.Xml.XmlNode[] nodesField;

        public System.Xml.XmlNode[] Nodes {
            get {
                return this.nodesField;
            }
            set {
                this.nodesField = value;
            }
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            this.nodesField = System.Runtime.Serialization.XmlSerializableServices.ReadNodes(reader);
        }
        
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            System.Runtime.Serialization.XmlSerializableServices.WriteNodes(writer, this.Nodes);
        }
        
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        
        public static System.Xml.XmlQualifiedName ExportSchema(System.Xml.Schema.XmlSchemaSet schemas)
        {
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(schemas, Error.typeName);
            return Error.typeName;
        }
        
        static System.Xml.XmlQualifiedName typeName = new System.Xml.XmlQualifiedName("Error", "http://v2.soap.uc.calranex.com/Base");
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startConversation", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class startConversationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("participants")]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType conversationConfig;
        
        public startConversationRequest() {
        }
        
        public startConversationRequest(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType conversationConfig) {
            this.clientId = clientId;
            this.participants = participants;
            this.conversationConfig = conversationConfig;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="startConversationResponse", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class startConversationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=0)]
        public string conversationId;
        
        public startConversationResponse() {
        }
        
        public startConversationResponse(string conversationId) {
            this.conversationId = conversationId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="acceptIncomingConversation", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class acceptIncomingConversationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string conversationId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("mediaTypes")]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] mediaTypes;
        
        public acceptIncomingConversationRequest() {
        }
        
        public acceptIncomingConversationRequest(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] mediaTypes) {
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.mediaTypes = mediaTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="acceptIncomingConversationResponse", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class acceptIncomingConversationResponse {
        
        public acceptIncomingConversationResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParticipants", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class addParticipantsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string conversationId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("participants")]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string inviteMessage;
        
        public addParticipantsRequest() {
        }
        
        public addParticipantsRequest(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants, string inviteMessage) {
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participants = participants;
            this.inviteMessage = inviteMessage;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParticipantsResponse", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class addParticipantsResponse {
        
        public addParticipantsResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeParticipants", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class removeParticipantsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string conversationId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("participantIds")]
        public string[] participantIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string reason;
        
        public removeParticipantsRequest() {
        }
        
        public removeParticipantsRequest(string clientId, string conversationId, string[] participantIds, string reason) {
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantIds = participantIds;
            this.reason = reason;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeParticipantsResponse", WrapperNamespace="http://service.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class removeParticipantsResponse {
        
        public removeParticipantsResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ConversationServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService>, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService {
        
        public ConversationServiceClient() {
        }
        
        public ConversationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConversationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConversationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConversationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService.startConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationRequest request) {
            return base.Channel.startConversation(request);
        }
        
        public string startConversation(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType conversationConfig) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationRequest();
            inValue.clientId = clientId;
            inValue.participants = participants;
            inValue.conversationConfig = conversationConfig;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService)(this)).startConversation(inValue);
            return retVal.conversationId;
        }
        
        public void endConversation(string clientId, string conversationId) {
            base.Channel.endConversation(clientId, conversationId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService.acceptIncomingConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationRequest request) {
            return base.Channel.acceptIncomingConversation(request);
        }
        
        public void acceptIncomingConversation(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] mediaTypes) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationRequest();
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.mediaTypes = mediaTypes;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService)(this)).acceptIncomingConversation(inValue);
        }
        
        public void addMediaToConversation(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType) {
            base.Channel.addMediaToConversation(clientId, conversationId, mediaType);
        }
        
        public void removeMediaFromConversation(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType) {
            base.Channel.removeMediaFromConversation(clientId, conversationId, mediaType);
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }
        
        public void merge(string clientId, string firstConversationId, string secondConversationId) {
            base.Channel.merge(clientId, firstConversationId, secondConversationId);
        }
        
        public void mute(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType) {
            base.Channel.mute(clientId, conversationId, mediaType);
        }
        
        public void unmute(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType) {
            base.Channel.unmute(clientId, conversationId, mediaType);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService.addParticipants(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsRequest request) {
            return base.Channel.addParticipants(request);
        }
        
        public void addParticipants(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Participant[] participants, string inviteMessage) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsRequest();
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participants = participants;
            inValue.inviteMessage = inviteMessage;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService)(this)).addParticipants(inValue);
        }
        
        public void updateConversationConfig(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType conversationConfig) {
            base.Channel.updateConversationConfig(clientId, conversationId, conversationConfig);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService.removeParticipants(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsRequest request) {
            return base.Channel.removeParticipants(request);
        }
        
        public void removeParticipants(string clientId, string conversationId, string[] participantIds, string reason) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsRequest();
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participantIds = participantIds;
            inValue.reason = reason;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService)(this)).removeParticipants(inValue);
        }
        
        public void rejectIncomingConversation(string clientId, string conversationId, string reason) {
            base.Channel.rejectIncomingConversation(clientId, conversationId, reason);
        }
    }
}
