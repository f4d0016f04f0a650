using ChatRoomBookmark = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark;
using InstantMessageContent = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addChatRoomBookmark", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class addChatRoomBookmarkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=1)]
        public ChatRoomBookmark chatRoomBookmark;
        
        public addChatRoomBookmarkRequest() {
        }
        
        public addChatRoomBookmarkRequest(string clientId, ChatRoomBookmark chatRoomBookmark) {
            this.clientId = clientId;
            this.chatRoomBookmark = chatRoomBookmark;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addChatRoomBookmarkResponse", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class addChatRoomBookmarkResponse {
        
        public addChatRoomBookmarkResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeChatRoomBookmark", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeChatRoomBookmarkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=1)]
        public ChatRoomBookmark chatRoomBookmark;
        
        public removeChatRoomBookmarkRequest() {
        }
        
        public removeChatRoomBookmarkRequest(string clientId, ChatRoomBookmark chatRoomBookmark) {
            this.clientId = clientId;
            this.chatRoomBookmark = chatRoomBookmark;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeChatRoomBookmarkResponse", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeChatRoomBookmarkResponse {
        
        public removeChatRoomBookmarkResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribe", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class subscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public subscribeRequest() {
        }
        
        public subscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeResponse", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class subscribeResponse {
        
        public subscribeResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribe", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class unsubscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public unsubscribeRequest() {
        }
        
        public unsubscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeResponse", WrapperNamespace="http://service.instantmessage.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class unsubscribeResponse {
        
        public unsubscribeResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class initialize {
        
        private string clientIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class initializeResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initialize initialize;
        
        public initializeRequest() {
        }
        
        public initializeRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initialize initialize) {
            this.initialize = initialize;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeResponse initializeResponse;
        
        public initializeResponse1() {
        }
        
        public initializeResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.initializeResponse initializeResponse) {
            this.initializeResponse = initializeResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class sendInstantMessage {
        
        private string clientIdField;
        
        private string conversationIdField;
        
        private InstantMessageContent instantMessageContentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public InstantMessageContent instantMessageContent {
            get {
                return this.instantMessageContentField;
            }
            set {
                this.instantMessageContentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class sendInstantMessageResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendInstantMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessage sendInstantMessage;
        
        public sendInstantMessageRequest() {
        }
        
        public sendInstantMessageRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessage sendInstantMessage) {
            this.sendInstantMessage = sendInstantMessage;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendInstantMessageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageResponse sendInstantMessageResponse;
        
        public sendInstantMessageResponse1() {
        }
        
        public sendInstantMessageResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendInstantMessageResponse sendInstantMessageResponse) {
            this.sendInstantMessageResponse = sendInstantMessageResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class markConversationRead {
        
        private string clientIdField;
        
        private string conversationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class markConversationReadResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class markConversationReadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationRead markConversationRead;
        
        public markConversationReadRequest() {
        }
        
        public markConversationReadRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationRead markConversationRead) {
            this.markConversationRead = markConversationRead;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class markConversationReadResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadResponse markConversationReadResponse;
        
        public markConversationReadResponse1() {
        }
        
        public markConversationReadResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.markConversationReadResponse markConversationReadResponse) {
            this.markConversationReadResponse = markConversationReadResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setIsTypingIndicator {
        
        private string clientIdField;
        
        private string conversationIdField;
        
        private bool isTypingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool isTyping {
            get {
                return this.isTypingField;
            }
            set {
                this.isTypingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setIsTypingIndicatorResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setIsTypingIndicatorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicator setIsTypingIndicator;
        
        public setIsTypingIndicatorRequest() {
        }
        
        public setIsTypingIndicatorRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicator setIsTypingIndicator) {
            this.setIsTypingIndicator = setIsTypingIndicator;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setIsTypingIndicatorResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorResponse setIsTypingIndicatorResponse;
        
        public setIsTypingIndicatorResponse1() {
        }
        
        public setIsTypingIndicatorResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIsTypingIndicatorResponse setIsTypingIndicatorResponse) {
            this.setIsTypingIndicatorResponse = setIsTypingIndicatorResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class createChatRoom {
        
        private string clientIdField;
        
        private string conversationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class createChatRoomResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createChatRoomRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoom createChatRoom;
        
        public createChatRoomRequest() {
        }
        
        public createChatRoomRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoom createChatRoom) {
            this.createChatRoom = createChatRoom;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createChatRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomResponse createChatRoomResponse;
        
        public createChatRoomResponse1() {
        }
        
        public createChatRoomResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.createChatRoomResponse createChatRoomResponse) {
            this.createChatRoomResponse = createChatRoomResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class joinChatRoom {
        
        private string clientIdField;
        
        private string roomUriField;
        
        private string passwordField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class joinChatRoomResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinChatRoomRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoom joinChatRoom;
        
        public joinChatRoomRequest() {
        }
        
        public joinChatRoomRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoom joinChatRoom) {
            this.joinChatRoom = joinChatRoom;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinChatRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomResponse joinChatRoomResponse;
        
        public joinChatRoomResponse1() {
        }
        
        public joinChatRoomResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.joinChatRoomResponse joinChatRoomResponse) {
            this.joinChatRoomResponse = joinChatRoomResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setIncomingPayloadPlaintextOnly {
        
        private string clientIdField;
        
        private bool plainTextOnlyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool plainTextOnly {
            get {
                return this.plainTextOnlyField;
            }
            set {
                this.plainTextOnlyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setIncomingPayloadPlaintextOnlyResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setIncomingPayloadPlaintextOnlyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnly setIncomingPayloadPlaintextOnly;
        
        public setIncomingPayloadPlaintextOnlyRequest() {
        }
        
        public setIncomingPayloadPlaintextOnlyRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnly setIncomingPayloadPlaintextOnly) {
            this.setIncomingPayloadPlaintextOnly = setIncomingPayloadPlaintextOnly;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setIncomingPayloadPlaintextOnlyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyResponse setIncomingPayloadPlaintextOnlyResponse;
        
        public setIncomingPayloadPlaintextOnlyResponse1() {
        }
        
        public setIncomingPayloadPlaintextOnlyResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setIncomingPayloadPlaintextOnlyResponse setIncomingPayloadPlaintextOnlyResponse) {
            this.setIncomingPayloadPlaintextOnlyResponse = setIncomingPayloadPlaintextOnlyResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class destroyChatRoom {
        
        private string clientIdField;
        
        private string roomUriField;
        
        private string reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class destroyChatRoomResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class destroyChatRoomRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoom destroyChatRoom;
        
        public destroyChatRoomRequest() {
        }
        
        public destroyChatRoomRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoom destroyChatRoom) {
            this.destroyChatRoom = destroyChatRoom;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class destroyChatRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomResponse destroyChatRoomResponse;
        
        public destroyChatRoomResponse1() {
        }
        
        public destroyChatRoomResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.destroyChatRoomResponse destroyChatRoomResponse) {
            this.destroyChatRoomResponse = destroyChatRoomResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class sendWebConferenceInvites {
        
        private string clientIdField;
        
        private InstantMessageContent inviteMessageField;
        
        private string[] participantUrisField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public InstantMessageContent inviteMessage {
            get {
                return this.inviteMessageField;
            }
            set {
                this.inviteMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("participantUris", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] participantUris {
            get {
                return this.participantUrisField;
            }
            set {
                this.participantUrisField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class sendWebConferenceInvitesResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendWebConferenceInvitesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvites sendWebConferenceInvites;
        
        public sendWebConferenceInvitesRequest() {
        }
        
        public sendWebConferenceInvitesRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvites sendWebConferenceInvites) {
            this.sendWebConferenceInvites = sendWebConferenceInvites;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendWebConferenceInvitesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesResponse sendWebConferenceInvitesResponse;
        
        public sendWebConferenceInvitesResponse1() {
        }
        
        public sendWebConferenceInvitesResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.sendWebConferenceInvitesResponse sendWebConferenceInvitesResponse) {
            this.sendWebConferenceInvitesResponse = sendWebConferenceInvitesResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setDNDNoNotifyEnabled {
        
        private string clientIdField;
        
        private bool enabledField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class setDNDNoNotifyEnabledResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setDNDNoNotifyEnabledRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabled setDNDNoNotifyEnabled;
        
        public setDNDNoNotifyEnabledRequest() {
        }
        
        public setDNDNoNotifyEnabledRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabled setDNDNoNotifyEnabled) {
            this.setDNDNoNotifyEnabled = setDNDNoNotifyEnabled;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setDNDNoNotifyEnabledResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledResponse setDNDNoNotifyEnabledResponse;
        
        public setDNDNoNotifyEnabledResponse1() {
        }
        
        public setDNDNoNotifyEnabledResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.setDNDNoNotifyEnabledResponse setDNDNoNotifyEnabledResponse) {
            this.setDNDNoNotifyEnabledResponse = setDNDNoNotifyEnabledResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class isDestroyChatRoomAllowed {
        
        private string clientIdField;
        
        private string roomUriField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class isDestroyChatRoomAllowedResponse {
        
        private bool allowedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool allowed {
            get {
                return this.allowedField;
            }
            set {
                this.allowedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isDestroyChatRoomAllowedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowed isDestroyChatRoomAllowed;
        
        public isDestroyChatRoomAllowedRequest() {
        }
        
        public isDestroyChatRoomAllowedRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowed isDestroyChatRoomAllowed) {
            this.isDestroyChatRoomAllowed = isDestroyChatRoomAllowed;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isDestroyChatRoomAllowedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedResponse isDestroyChatRoomAllowedResponse;
        
        public isDestroyChatRoomAllowedResponse1() {
        }
        
        public isDestroyChatRoomAllowedResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.isDestroyChatRoomAllowedResponse isDestroyChatRoomAllowedResponse) {
            this.isDestroyChatRoomAllowedResponse = isDestroyChatRoomAllowedResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class rejectChatRoomInvite {
        
        private string clientIdField;
        
        private string roomUriField;
        
        private string reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string roomUri {
            get {
                return this.roomUriField;
            }
            set {
                this.roomUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class rejectChatRoomInviteResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class rejectChatRoomInviteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInvite rejectChatRoomInvite;
        
        public rejectChatRoomInviteRequest() {
        }
        
        public rejectChatRoomInviteRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInvite rejectChatRoomInvite) {
            this.rejectChatRoomInvite = rejectChatRoomInvite;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class rejectChatRoomInviteResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteResponse rejectChatRoomInviteResponse;
        
        public rejectChatRoomInviteResponse1() {
        }
        
        public rejectChatRoomInviteResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.rejectChatRoomInviteResponse rejectChatRoomInviteResponse) {
            this.rejectChatRoomInviteResponse = rejectChatRoomInviteResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.instantmessage.v2.soap.uc.calranex.com")]
    public partial class doesChatRoomExist {
        
        private string clientIdField;
        
        private string[] roomUrisField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("roomUris", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] roomUris {
            get {
                return this.roomUrisField;
            }
            set {
                this.roomUrisField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doesChatRoomExistRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExist doesChatRoomExist;
        
        public doesChatRoomExistRequest() {
        }
        
        public doesChatRoomExistRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.doesChatRoomExist doesChatRoomExist) {
            this.doesChatRoomExist = doesChatRoomExist;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doesChatRoomExistResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doesChatRoomExistResponse", Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("roomUris", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] doesChatRoomExistResponse1;
        
        public doesChatRoomExistResponse() {
        }
        
        public doesChatRoomExistResponse(string[] doesChatRoomExistResponse1) {
            this.doesChatRoomExistResponse1 = doesChatRoomExistResponse1;
        }
    }
}
