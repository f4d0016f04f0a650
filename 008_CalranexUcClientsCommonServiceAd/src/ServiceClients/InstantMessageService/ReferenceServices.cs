using ChatRoomBookmark = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class InstantMessageServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService>, InstantMessageService {
        public InstantMessageServiceClient() {
        }
        public InstantMessageServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        public InstantMessageServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public InstantMessageServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public InstantMessageServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.addChatRoomBookmarkResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.addChatRoomBookmark(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.addChatRoomBookmarkRequest request) {
            return base.Channel.addChatRoomBookmark(request);
        }
        public void addChatRoomBookmark(string clientId, ChatRoomBookmark chatRoomBookmark) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.addChatRoomBookmarkRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.addChatRoomBookmarkRequest();
            inValue.clientId = clientId;
            inValue.chatRoomBookmark = chatRoomBookmark;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.addChatRoomBookmarkResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).addChatRoomBookmark(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.removeChatRoomBookmarkResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.removeChatRoomBookmark(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.removeChatRoomBookmarkRequest request) {
            return base.Channel.removeChatRoomBookmark(request);
        }
        public void removeChatRoomBookmark(string clientId, ChatRoomBookmark chatRoomBookmark) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.removeChatRoomBookmarkRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.removeChatRoomBookmarkRequest();
            inValue.clientId = clientId;
            inValue.chatRoomBookmark = chatRoomBookmark;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.removeChatRoomBookmarkResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).removeChatRoomBookmark(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.subscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.subscribe(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.subscribeRequest request) {
            return base.Channel.subscribe(request);
        }
        public void subscribe(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.subscribeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.subscribeRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.subscribeResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).subscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.unsubscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.unsubscribe(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.unsubscribeRequest request) {
            return base.Channel.unsubscribe(request);
        }
        public void unsubscribe(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.unsubscribeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.unsubscribeRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.unsubscribeResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).unsubscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeRequest request) {
            return base.Channel.initialize(request);
        }
        public initializeResponse initialize(initialize initialize1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeRequest();
            inValue.initialize = initialize1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).initialize(inValue);
            return retVal.initializeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.sendInstantMessage(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageRequest request) {
            return base.Channel.sendInstantMessage(request);
        }
        public sendInstantMessageResponse sendInstantMessage(sendInstantMessage sendInstantMessage1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageRequest();
            inValue.sendInstantMessage = sendInstantMessage1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).sendInstantMessage(inValue);
            return retVal.sendInstantMessageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.markConversationRead(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadRequest request) {
            return base.Channel.markConversationRead(request);
        }
        public markConversationReadResponse markConversationRead(markConversationRead markConversationRead1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadRequest();
            inValue.markConversationRead = markConversationRead1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).markConversationRead(inValue);
            return retVal.markConversationReadResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.setIsTypingIndicator(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorRequest request) {
            return base.Channel.setIsTypingIndicator(request);
        }
        public setIsTypingIndicatorResponse setIsTypingIndicator(setIsTypingIndicator setIsTypingIndicator1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorRequest();
            inValue.setIsTypingIndicator = setIsTypingIndicator1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).setIsTypingIndicator(inValue);
            return retVal.setIsTypingIndicatorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.createChatRoom(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomRequest request) {
            return base.Channel.createChatRoom(request);
        }
        public createChatRoomResponse createChatRoom(createChatRoom createChatRoom1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomRequest();
            inValue.createChatRoom = createChatRoom1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).createChatRoom(inValue);
            return retVal.createChatRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.joinChatRoom(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomRequest request) {
            return base.Channel.joinChatRoom(request);
        }
        public joinChatRoomResponse joinChatRoom(joinChatRoom joinChatRoom1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomRequest();
            inValue.joinChatRoom = joinChatRoom1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).joinChatRoom(inValue);
            return retVal.joinChatRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.setIncomingPayloadPlaintextOnly(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyRequest request) {
            return base.Channel.setIncomingPayloadPlaintextOnly(request);
        }
        public setIncomingPayloadPlaintextOnlyResponse setIncomingPayloadPlaintextOnly(setIncomingPayloadPlaintextOnly setIncomingPayloadPlaintextOnly1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyRequest();
            inValue.setIncomingPayloadPlaintextOnly = setIncomingPayloadPlaintextOnly1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).setIncomingPayloadPlaintextOnly(inValue);
            return retVal.setIncomingPayloadPlaintextOnlyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExistResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.doesChatRoomExist(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExistRequest request) {
            return base.Channel.doesChatRoomExist(request);
        }
        public string[] doesChatRoomExist(doesChatRoomExist doesChatRoomExist1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExistRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExistRequest();
            inValue.doesChatRoomExist = doesChatRoomExist1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExistResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).doesChatRoomExist(inValue);
            return retVal.doesChatRoomExistResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.destroyChatRoom(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomRequest request) {
            return base.Channel.destroyChatRoom(request);
        }
        public destroyChatRoomResponse destroyChatRoom(destroyChatRoom destroyChatRoom1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomRequest();
            inValue.destroyChatRoom = destroyChatRoom1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).destroyChatRoom(inValue);
            return retVal.destroyChatRoomResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.sendWebConferenceInvites(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesRequest request) {
            return base.Channel.sendWebConferenceInvites(request);
        }
        public sendWebConferenceInvitesResponse sendWebConferenceInvites(sendWebConferenceInvites sendWebConferenceInvites1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesRequest();
            inValue.sendWebConferenceInvites = sendWebConferenceInvites1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).sendWebConferenceInvites(inValue);
            return retVal.sendWebConferenceInvitesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.setDNDNoNotifyEnabled(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledRequest request) {
            return base.Channel.setDNDNoNotifyEnabled(request);
        }
        public setDNDNoNotifyEnabledResponse setDNDNoNotifyEnabled(setDNDNoNotifyEnabled setDNDNoNotifyEnabled1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledRequest();
            inValue.setDNDNoNotifyEnabled = setDNDNoNotifyEnabled1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).setDNDNoNotifyEnabled(inValue);
            return retVal.setDNDNoNotifyEnabledResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.isDestroyChatRoomAllowed(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedRequest request) {
            return base.Channel.isDestroyChatRoomAllowed(request);
        }
        public isDestroyChatRoomAllowedResponse isDestroyChatRoomAllowed(isDestroyChatRoomAllowed isDestroyChatRoomAllowed1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedRequest();
            inValue.isDestroyChatRoomAllowed = isDestroyChatRoomAllowed1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).isDestroyChatRoomAllowed(inValue);
            return retVal.isDestroyChatRoomAllowedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService.rejectChatRoomInvite(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteRequest request) {
            return base.Channel.rejectChatRoomInvite(request);
        }
        public rejectChatRoomInviteResponse rejectChatRoomInvite(rejectChatRoomInvite rejectChatRoomInvite1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteRequest();
            inValue.rejectChatRoomInvite = rejectChatRoomInvite1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService)(this)).rejectChatRoomInvite(inValue);
            return retVal.rejectChatRoomInviteResponse;
        }
    }
}
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public partial class enrollCertificate {
        private string clientIdField;
        private string authStringField;
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string authString {
            get {
                return this.authStringField;
            }
            set {
                this.authStringField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("ExportSchema")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false)]
    public partial class Error : object, System.Xml.Serialization.IXmlSerializable {
        
        private System.Xml.XmlNode[] nodesField;
        
        private static System.Xml.XmlQualifiedName typeName = new System.Xml.XmlQualifiedName("Error", "http://v2.soap.uc.calranex.com/Base");
        
        public System.Xml.XmlNode[] Nodes {
            get {
                return this.nodesField;
            }
            set {
                this.nodesField = value;
            }
        }

        public void ReadXml(System.Xml.XmlReader reader) {
            this.nodesField = System.Runtime.Serialization.XmlSerializableServices.ReadNodes(reader);
        }
        
        public void WriteXml(System.Xml.XmlWriter writer) {
            System.Runtime.Serialization.XmlSerializableServices.WriteNodes(writer, this.Nodes);
        }

        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }

        public static System.Xml.XmlQualifiedName ExportSchema(System.Xml.Schema.XmlSchemaSet schemas) {
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(schemas, typeName);
            return typeName;
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class VideoFrameInfo {
        
        private int sentKeyFramesField;
        
        private int sentDeltaFramesField;
        
        private int receivedKeyFramesField;
        
        private int receivedDeltaFramesField;
        
        private int zeroEncodeFramesField;
        
        private int zeroDecodeFramesField;
        
        private int errorDecodeFramesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int sentKeyFrames {
            get {
                return this.sentKeyFramesField;
            }
            set {
                this.sentKeyFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int sentDeltaFrames {
            get {
                return this.sentDeltaFramesField;
            }
            set {
                this.sentDeltaFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int receivedKeyFrames {
            get {
                return this.receivedKeyFramesField;
            }
            set {
                this.receivedKeyFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int receivedDeltaFrames {
            get {
                return this.receivedDeltaFramesField;
            }
            set {
                this.receivedDeltaFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int zeroEncodeFrames {
            get {
                return this.zeroEncodeFramesField;
            }
            set {
                this.zeroEncodeFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int zeroDecodeFrames {
            get {
                return this.zeroDecodeFramesField;
            }
            set {
                this.zeroDecodeFramesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int errorDecodeFrames {
            get {
                return this.errorDecodeFramesField;
            }
            set {
                this.errorDecodeFramesField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class VideoStreamConnectionInfo {
        
        private int callReferenceField;
        
        private string ipAddressField;
        
        private int ipPortField;
        
        private string codecField;
        
        private int codecWidthField;
        
        private int codecHeightField;
        
        private int codecBitrateField;
        
        private int codecFramerateField;
        
        private int codecLevelField;
        
        private ProfileLevel profileLevelField;
        
        private ProfileLevel negotiatedProfileLevelField;
        
        private int mtuField;
        
        private int rtpPayloadTypeField;
        
        private int dscpTOSField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int callReference {
            get {
                return this.callReferenceField;
            }
            set {
                this.callReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int ipPort {
            get {
                return this.ipPortField;
            }
            set {
                this.ipPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string codec {
            get {
                return this.codecField;
            }
            set {
                this.codecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int codecWidth {
            get {
                return this.codecWidthField;
            }
            set {
                this.codecWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int codecHeight {
            get {
                return this.codecHeightField;
            }
            set {
                this.codecHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int codecBitrate {
            get {
                return this.codecBitrateField;
            }
            set {
                this.codecBitrateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int codecFramerate {
            get {
                return this.codecFramerateField;
            }
            set {
                this.codecFramerateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int codecLevel {
            get {
                return this.codecLevelField;
            }
            set {
                this.codecLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public ProfileLevel profileLevel {
            get {
                return this.profileLevelField;
            }
            set {
                this.profileLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public ProfileLevel negotiatedProfileLevel {
            get {
                return this.negotiatedProfileLevelField;
            }
            set {
                this.negotiatedProfileLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int rtpPayloadType {
            get {
                return this.rtpPayloadTypeField;
            }
            set {
                this.rtpPayloadTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int dscpTOS {
            get {
                return this.dscpTOSField;
            }
            set {
                this.dscpTOSField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class VideoCallStatistics {
        
        private Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoStreamConnectionInfo transmitInfoField;
        
        private Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoStreamConnectionInfo receiveInfoField;
        
        private Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoFrameInfo frameInfoField;
        
        private Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.RTCPStatistics rtcpStatsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoStreamConnectionInfo transmitInfo {
            get {
                return this.transmitInfoField;
            }
            set {
                this.transmitInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoStreamConnectionInfo receiveInfo {
            get {
                return this.receiveInfoField;
            }
            set {
                this.receiveInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.VideoFrameInfo frameInfo {
            get {
                return this.frameInfoField;
            }
            set {
                this.frameInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.RTCPStatistics rtcpStats {
            get {
                return this.rtcpStatsField;
            }
            set {
                this.rtcpStatsField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class RTCPStatistics {
        
        private int fractionLostField;
        
        private long cumulativeLostField;
        
        private long extendedMaxField;
        
        private long jitterField;
        
        private int rttField;
        
        private int bytesSentField;
        
        private int packetsSentField;
        
        private int bytesReceivedField;
        
        private int packetsReceivedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int fractionLost {
            get {
                return this.fractionLostField;
            }
            set {
                this.fractionLostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long cumulativeLost {
            get {
                return this.cumulativeLostField;
            }
            set {
                this.cumulativeLostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long extendedMax {
            get {
                return this.extendedMaxField;
            }
            set {
                this.extendedMaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long jitter {
            get {
                return this.jitterField;
            }
            set {
                this.jitterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int rtt {
            get {
                return this.rttField;
            }
            set {
                this.rttField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int bytesSent {
            get {
                return this.bytesSentField;
            }
            set {
                this.bytesSentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int packetsSent {
            get {
                return this.packetsSentField;
            }
            set {
                this.packetsSentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int bytesReceived {
            get {
                return this.bytesReceivedField;
            }
            set {
                this.bytesReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int packetsReceived {
            get {
                return this.packetsReceivedField;
            }
            set {
                this.packetsReceivedField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class AudioEchoMetric {
        
        private int erlField;
        
        private int erleField;
        
        private int rerlField;
        
        private int anlpField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int erl {
            get {
                return this.erlField;
            }
            set {
                this.erlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int erle {
            get {
                return this.erleField;
            }
            set {
                this.erleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int rerl {
            get {
                return this.rerlField;
            }
            set {
                this.rerlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int anlp {
            get {
                return this.anlpField;
            }
            set {
                this.anlpField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class AudioLevelMetric {
        
        private int transmitLevelField;
        
        private int receiveLevelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int transmitLevel {
            get {
                return this.transmitLevelField;
            }
            set {
                this.transmitLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int receiveLevel {
            get {
                return this.receiveLevelField;
            }
            set {
                this.receiveLevelField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class AudioDiagnosticInfo {
        
        private AudioLevelMetric speechLevelsField;
        
        private AudioLevelMetric noiseLevelsField;
        
        private AudioEchoMetric echoMetricsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AudioLevelMetric speechLevels {
            get {
                return this.speechLevelsField;
            }
            set {
                this.speechLevelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AudioLevelMetric noiseLevels {
            get {
                return this.noiseLevelsField;
            }
            set {
                this.noiseLevelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AudioEchoMetric echoMetrics {
            get {
                return this.echoMetricsField;
            }
            set {
                this.echoMetricsField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class RTPStatistics {
        
        private long averageJitterField;
        
        private long maxJitterField;
        
        private long discardedPacketsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long averageJitter {
            get {
                return this.averageJitterField;
            }
            set {
                this.averageJitterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long maxJitter {
            get {
                return this.maxJitterField;
            }
            set {
                this.maxJitterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long discardedPackets {
            get {
                return this.discardedPacketsField;
            }
            set {
                this.discardedPacketsField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class AudioStreamInfo {
        
        private string codecField;
        
        private int bitrateField;
        
        private string ipAddressField;
        
        private int ipPortField;
        
        private int dscpTOSField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string codec {
            get {
                return this.codecField;
            }
            set {
                this.codecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int bitrate {
            get {
                return this.bitrateField;
            }
            set {
                this.bitrateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ipPort {
            get {
                return this.ipPortField;
            }
            set {
                this.ipPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int dscpTOS {
            get {
                return this.dscpTOSField;
            }
            set {
                this.dscpTOSField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class AudioCallStatistics {
        
        private AudioStreamInfo transmitInfoField;
        
        private AudioStreamInfo receiveInfoField;
        
        private RTCPStatistics rtcpStatsField;
        
        private RTPStatistics rtpStatsField;
        
        private AudioDiagnosticInfo diagnosticStatsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AudioStreamInfo transmitInfo {
            get {
                return this.transmitInfoField;
            }
            set {
                this.transmitInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AudioStreamInfo receiveInfo {
            get {
                return this.receiveInfoField;
            }
            set {
                this.receiveInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RTCPStatistics rtcpStats {
            get {
                return this.rtcpStatsField;
            }
            set {
                this.rtcpStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public RTPStatistics rtpStats {
            get {
                return this.rtpStatsField;
            }
            set {
                this.rtpStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public AudioDiagnosticInfo diagnosticStats {
            get {
                return this.diagnosticStatsField;
            }
            set {
                this.diagnosticStatsField = value;
            }
        }
    }
}
