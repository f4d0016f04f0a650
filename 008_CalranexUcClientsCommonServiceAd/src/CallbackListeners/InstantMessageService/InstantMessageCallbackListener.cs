using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService {
    [ServiceContractAttribute(Namespace="http://client.instantmessage.v2.soap.uc.calranex.com", ConfigurationName="CallbackListeners.InstantMessageService.InstantMessageCallbackListener")]
    public interface InstantMessageCallbackListener {
        
        [OperationContractAttribute(Action="urn:onError", ReplyAction="*")]
        void onError(onError request);
        
        [OperationContractAttribute(Action="urn:onInstantMessageMaxMessageSizeUpdated", ReplyAction="*")]
        void onInstantMessageMaxMessageSizeUpdated(onInstantMessageMaxMessageSizeUpdated request);
        
        [OperationContractAttribute(Action="urn:onIsCopyPasteEnabledUpdated", ReplyAction="*")]
        void onIsCopyPasteEnabledUpdated(onIsCopyPasteEnabledUpdated request);
        
        [OperationContractAttribute(Action="urn:onChatRoomBookmarksAdded", ReplyAction="*")]
        void onChatRoomBookmarksAdded(onChatRoomBookmarksAdded request);
        
        [OperationContractAttribute(Action="urn:onChatRoomBookmarkRemoved", ReplyAction="*")]
        void onChatRoomBookmarkRemoved(onChatRoomBookmarkRemoved request);
        
        [OperationContractAttribute(Action="urn:onCapabilitiesUpdated", ReplyAction="*")]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [OperationContractAttribute(Action="urn:onInstantMessageSnapshot", ReplyAction="*")]
        void onInstantMessageSnapshot(onInstantMessageSnapshot request);
        
        [OperationContractAttribute(Action="urn:onIsTypingIndicator", ReplyAction="*")]
        void onIsTypingIndicator(onIsTypingIndicator request);
        
        [OperationContractAttribute(Action="urn:onInstantMessagesAdded", ReplyAction="*")]
        void onInstantMessagesAdded(onInstantMessagesAdded request);
        
        [OperationContractAttribute(Action="urn:onDNDNoNotifyEnabledUpdated", ReplyAction="*")]
        void onDNDNoNotifyEnabledUpdated(onDNDNoNotifyEnabledUpdated request);
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onDNDNoNotifyEnabledUpdated))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onInstantMessagesAdded))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onIsTypingIndicator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onInstantMessageSnapshot))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onCapabilitiesUpdated))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onChatRoomBookmarkRemoved))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onChatRoomBookmarksAdded))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onIsCopyPasteEnabledUpdated))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onInstantMessageMaxMessageSizeUpdated))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(onError))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.PhysicalServiceFQNS + ".Base")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.PhysicalServiceFQNS + ".Base")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnInstantMessageMaxMessageSizeUpdatedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, 
                IsWrapped=true)]
    public partial class onInstantMessageMaxMessageSizeUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public int maxMessageSize;
        
        public onInstantMessageMaxMessageSizeUpdated() {
        }
        
        public onInstantMessageMaxMessageSizeUpdated(int sequenceNumber, string clientId, int maxMessageSize) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.maxMessageSize = maxMessageSize;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnIsCopyPasteEnabledUpdatedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, IsWrapped=true)]
    public partial class onIsCopyPasteEnabledUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public bool isEnabled;
        
        public onIsCopyPasteEnabledUpdated() {
        }
        
        public onIsCopyPasteEnabledUpdated(int sequenceNumber, string clientId, bool isEnabled) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.isEnabled = isEnabled;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnChatRoomBookmarksAddedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, 
                IsWrapped=true)]
    public partial class onChatRoomBookmarksAdded : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public ChatRoomBookmark[] chatRoomBookmarks;
        
        public onChatRoomBookmarksAdded() {
        }
        
        public onChatRoomBookmarksAdded(int sequenceNumber, string clientId, ChatRoomBookmark[] chatRoomBookmarks) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.chatRoomBookmarks = chatRoomBookmarks;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnChatRoomBookmarkRemovedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, 
                IsWrapped=true)]
    public partial class onChatRoomBookmarkRemoved : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public ChatRoomBookmark chatRoomBookmark;
        
        public onChatRoomBookmarkRemoved() {
        }
        
        public onChatRoomBookmarkRemoved(int sequenceNumber, string clientId, ChatRoomBookmark chatRoomBookmark) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.chatRoomBookmark = chatRoomBookmark;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnCapabilitiesUpdatedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, IsWrapped=true)]
    public partial class onCapabilitiesUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public InstantMessageCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, InstantMessageCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnInstantMessageSnapshotName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, 
                IsWrapped=true)]
    public partial class onInstantMessageSnapshot : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public InstantMessageData instantMessageData;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=3)]
        public InstantMessageCapability[] capabilities;
        
        public onInstantMessageSnapshot() {
        }
        
        public onInstantMessageSnapshot(int sequenceNumber, string clientId, InstantMessageData instantMessageData, InstantMessageCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.instantMessageData = instantMessageData;
            this.capabilities = capabilities;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnIsTypingIndicatorName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, IsWrapped=true)]
    public partial class onIsTypingIndicator : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=3)]
        public string participantId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=4)]
        public bool isTyping;
        
        public onIsTypingIndicator() {
        }
        
        public onIsTypingIndicator(int sequenceNumber, string clientId, string conversationId, string participantId, bool isTyping) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.isTyping = isTyping;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.OnInstantMessagesAddedName, WrapperNamespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, 
                IsWrapped=true)]
    public partial class onInstantMessagesAdded : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace=Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Constants.MessageNamespace, Order=3)]
        public InstantMessage[] instantmessages;
        
        public onInstantMessagesAdded() {
        }
        
        public onInstantMessagesAdded(int sequenceNumber, string clientId, string conversationId, InstantMessage[] instantmessages) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.instantmessages = instantmessages;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onDNDNoNotifyEnabledUpdated", WrapperNamespace="http://client.instantmessage.v2.soap.uc.calranex.com", 
                IsWrapped=true)]
    public partial class onDNDNoNotifyEnabledUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.instantmessage.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.instantmessage.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.instantmessage.v2.soap.uc.calranex.com", Order=2)]
        public bool enabled;
        
        public onDNDNoNotifyEnabledUpdated() {
        }
        
        public onDNDNoNotifyEnabledUpdated(int sequenceNumber, string clientId, bool enabled) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.enabled = enabled;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public interface InstantMessageCallbackListenerChannel : CallbackListeners.InstantMessageService.InstantMessageCallbackListener, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class InstantMessageCallbackListenerClient : ClientBase<CallbackListeners.InstantMessageService.InstantMessageCallbackListener>, CallbackListeners.InstantMessageService.InstantMessageCallbackListener {
        
        public InstantMessageCallbackListenerClient() {
        }
        
        public InstantMessageCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InstantMessageCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InstantMessageCallbackListenerClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InstantMessageCallbackListenerClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onInstantMessageMaxMessageSizeUpdated(onInstantMessageMaxMessageSizeUpdated request) {
            base.Channel.onInstantMessageMaxMessageSizeUpdated(request);
        }
        
        public void onInstantMessageMaxMessageSizeUpdated(int sequenceNumber, string clientId, int maxMessageSize) {
            onInstantMessageMaxMessageSizeUpdated inValue = new onInstantMessageMaxMessageSizeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.maxMessageSize = maxMessageSize;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onInstantMessageMaxMessageSizeUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onIsCopyPasteEnabledUpdated(onIsCopyPasteEnabledUpdated request) {
            base.Channel.onIsCopyPasteEnabledUpdated(request);
        }
        
        public void onIsCopyPasteEnabledUpdated(int sequenceNumber, string clientId, bool isEnabled) {
            onIsCopyPasteEnabledUpdated inValue = new onIsCopyPasteEnabledUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.isEnabled = isEnabled;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onIsCopyPasteEnabledUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onChatRoomBookmarksAdded(onChatRoomBookmarksAdded request) {
            base.Channel.onChatRoomBookmarksAdded(request);
        }
        
        public void onChatRoomBookmarksAdded(int sequenceNumber, string clientId, ChatRoomBookmark[] chatRoomBookmarks) {
            onChatRoomBookmarksAdded inValue = new onChatRoomBookmarksAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.chatRoomBookmarks = chatRoomBookmarks;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onChatRoomBookmarksAdded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onChatRoomBookmarkRemoved(onChatRoomBookmarkRemoved request) {
            base.Channel.onChatRoomBookmarkRemoved(request);
        }
        
        public void onChatRoomBookmarkRemoved(int sequenceNumber, string clientId, ChatRoomBookmark chatRoomBookmark) {
            onChatRoomBookmarkRemoved inValue = new onChatRoomBookmarkRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.chatRoomBookmark = chatRoomBookmark;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onChatRoomBookmarkRemoved(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, InstantMessageCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onInstantMessageSnapshot(onInstantMessageSnapshot request) {
            base.Channel.onInstantMessageSnapshot(request);
        }
        
        public void onInstantMessageSnapshot(int sequenceNumber, string clientId, InstantMessageData instantMessageData, InstantMessageCapability[] capabilities) {
            onInstantMessageSnapshot inValue = new onInstantMessageSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.instantMessageData = instantMessageData;
            inValue.capabilities = capabilities;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onInstantMessageSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onIsTypingIndicator(onIsTypingIndicator request) {
            base.Channel.onIsTypingIndicator(request);
        }
        
        public void onIsTypingIndicator(int sequenceNumber, string clientId, string conversationId, string participantId, bool isTyping) {
            onIsTypingIndicator inValue = new onIsTypingIndicator();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participantId = participantId;
            inValue.isTyping = isTyping;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onIsTypingIndicator(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onInstantMessagesAdded(onInstantMessagesAdded request) {
            base.Channel.onInstantMessagesAdded(request);
        }
        
        public void onInstantMessagesAdded(int sequenceNumber, string clientId, string conversationId, InstantMessage[] instantmessages) {
            onInstantMessagesAdded inValue = new onInstantMessagesAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.instantmessages = instantmessages;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onInstantMessagesAdded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CallbackListeners.InstantMessageService.InstantMessageCallbackListener.onDNDNoNotifyEnabledUpdated(onDNDNoNotifyEnabledUpdated request) {
            base.Channel.onDNDNoNotifyEnabledUpdated(request);
        }
        
        public void onDNDNoNotifyEnabledUpdated(int sequenceNumber, string clientId, bool enabled) {
            onDNDNoNotifyEnabledUpdated inValue = new onDNDNoNotifyEnabledUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.enabled = enabled;
            ((CallbackListeners.InstantMessageService.InstantMessageCallbackListener)(this)).onDNDNoNotifyEnabledUpdated(inValue);
        }
    }
}
