namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Schema;

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "http://v2.soap.uc.calranex.com/Base")]
    [DesignerCategory("code")]
    public class Error
    {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        [XmlElement(Order = 0)]
        public int code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        [XmlElement("details", Order = 1)]
        public ErrorDetail[] details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://v2.soap.uc.calranex.com/Base")]
    [DesignerCategory("code")]
    public class ErrorDetail
    {
        
        private string keyField;
        
        private string valueField;
        
        [XmlElement(Order = 0)]
        public string key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        [XmlElement(Order = 1)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class PrivacyUpdateType
    {
        
        private PrivacySettingType privacySettingField;
        
        private bool newValueField;

        [XmlElement(Order = 0)]
        public PrivacySettingType privacySetting
        {
            get
            {
                return this.privacySettingField;
            }
            set
            {
                this.privacySettingField = value;
            }
        }
        
        [XmlElement(Order = 1)]
        public bool newValue
        {
            get
            {
                return this.newValueField;
            }
            set
            {
                this.newValueField = value;
            }
        }
    }
    
    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class ChatRoomSubjectUpdateCore
    {
        
        private string oldSubjectField;
        
        private string newSubjectField;

        [XmlElement(Order = 0)]
        public string oldSubject
        {
            get
            {
                return this.oldSubjectField;
            }
            set
            {
                this.oldSubjectField = value;
            }
        }

        [XmlElement(Order = 1)]
        public string newSubject
        {
            get
            {
                return this.newSubjectField;
            }
            set
            {
                this.newSubjectField = value;
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onError", WrapperNamespace = "http://v2.soap.uc.calranex.com/Base", IsWrapped = true)]
    public class onError
    {

        [MessageBodyMember(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 0)]
        public int sequenceNumber;

        [MessageBodyMember(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 1)]
        public string clientId;

        [MessageBodyMember(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 2)]
        public Error Error;

        public onError()
        {
        }

        public onError(int sequenceNumber, string clientId, Error Error)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onInstantMessageMaxMessageSizeUpdated", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onInstantMessageMaxMessageSizeUpdated
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public int maxMessageSize;

        public onInstantMessageMaxMessageSizeUpdated()
        {
        }

        public onInstantMessageMaxMessageSizeUpdated(int sequenceNumber, string clientId, int maxMessageSize)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.maxMessageSize = maxMessageSize;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onIsCopyPasteEnabledUpdated", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onIsCopyPasteEnabledUpdated
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public bool isEnabled;

        public onIsCopyPasteEnabledUpdated()
        {
        }

        public onIsCopyPasteEnabledUpdated(int sequenceNumber, string clientId, bool isEnabled)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.isEnabled = isEnabled;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onChatRoomBookmarksAdded", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onChatRoomBookmarksAdded
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement("chatRoomBookmarks", Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public ChatRoomBookmark[] chatRoomBookmarks;

        public onChatRoomBookmarksAdded()
        {
        }

        public onChatRoomBookmarksAdded(int sequenceNumber, string clientId, ChatRoomBookmark[] chatRoomBookmarks)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.chatRoomBookmarks = chatRoomBookmarks;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onChatRoomBookmarkRemoved", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onChatRoomBookmarkRemoved
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public ChatRoomBookmark chatRoomBookmark;

        public onChatRoomBookmarkRemoved()
        {
        }

        public onChatRoomBookmarkRemoved(int sequenceNumber, string clientId, ChatRoomBookmark chatRoomBookmark)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.chatRoomBookmark = chatRoomBookmark;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onCapabilitiesUpdated", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCapabilitiesUpdated
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement("capabilities", Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public InstantMessageCapability[] capabilities;

        public onCapabilitiesUpdated()
        {
        }

        public onCapabilitiesUpdated(int sequenceNumber, string clientId, InstantMessageCapability[] capabilities)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onInstantMessageSnapshot", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onInstantMessageSnapshot
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public InstantMessageData instantMessageData;

        [XmlElement("capabilities", Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 3)]
        public InstantMessageCapability[] capabilities;

        public onInstantMessageSnapshot()
        {
        }

        public onInstantMessageSnapshot(int sequenceNumber, string clientId, InstantMessageData instantMessageData, InstantMessageCapability[] capabilities)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.instantMessageData = instantMessageData;
            this.capabilities = capabilities;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class InstantMessageContent
    {
        
        private string plainTextPayloadField;
        
        private string richTextPayloadField;
        
        private MessagePriority messagePriorityField;
        
        [XmlElement(Order = 0)]
        public string plainTextPayload
        {
            get
            {
                return this.plainTextPayloadField;
            }
            set
            {
                this.plainTextPayloadField = value;
            }
        }
        
        [XmlElement(Order = 1)]
        public string richTextPayload
        {
            get
            {
                return this.richTextPayloadField;
            }
            set
            {
                this.richTextPayloadField = value;
            }
        }
        
        [XmlElement(Order = 2)]
        public MessagePriority messagePriority
        {
            get
            {
                return this.messagePriorityField;
            }
            set
            {
                this.messagePriorityField = value;
            }
        }
    }
    
    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class InstantMessage
    {
        
        private InstantMessageUpdateType updateTypeField;
        
        private long datetimeField;
        
        private string participantIdField;
        
        private InstantMessageContent messageContentField;
        
        private ChatRoomSubjectUpdateCore subjectUpdateCoreField;
        
        private bool successField;
        
        private bool isHistoricalField;
        
        private bool isReadField;
        
        private MessageSourceType messageSourceField;
        
        private PrivacyUpdateType[] privacyUpdateField;
        
        private ConnectionStatus connectionStatusField;
        
        [XmlElement(Order = 0)]
        public InstantMessageUpdateType updateType
        {
            get
            {
                return this.updateTypeField;
            }
            set
            {
                this.updateTypeField = value;
            }
        }
        
        [XmlElement(Order = 1)]
        public long datetime
        {
            get
            {
                return this.datetimeField;
            }
            set
            {
                this.datetimeField = value;
            }
        }
        
        [XmlElement(Order = 2)]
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
        
        [XmlElement(Order = 3)]
        public InstantMessageContent messageContent
        {
            get
            {
                return this.messageContentField;
            }
            set
            {
                this.messageContentField = value;
            }
        }
        
        [XmlElement(Order = 4)]
        public ChatRoomSubjectUpdateCore subjectUpdateCore
        {
            get
            {
                return this.subjectUpdateCoreField;
            }
            set
            {
                this.subjectUpdateCoreField = value;
            }
        }
        
        [XmlElement(Order = 5)]
        public bool success
        {
            get
            {
                return this.successField;
            }
            set
            {
                this.successField = value;
            }
        }
        
        [XmlElement(Order = 6)]
        public bool isHistorical
        {
            get
            {
                return this.isHistoricalField;
            }
            set
            {
                this.isHistoricalField = value;
            }
        }
        
        [XmlElement(Order = 7)]
        public bool isRead
        {
            get
            {
                return this.isReadField;
            }
            set
            {
                this.isReadField = value;
            }
        }
        
        [XmlElement(Order = 8)]
        public MessageSourceType messageSource
        {
            get
            {
                return this.messageSourceField;
            }
            set
            {
                this.messageSourceField = value;
            }
        }
        
        [XmlElement("privacyUpdate", Order = 9)]
        public PrivacyUpdateType[] privacyUpdate
        {
            get
            {
                return this.privacyUpdateField;
            }
            set
            {
                this.privacyUpdateField = value;
            }
        }
        
        [XmlElement(Order = 10)]
        public ConnectionStatus connectionStatus
        {
            get
            {
                return this.connectionStatusField;
            }
            set
            {
                this.connectionStatusField = value;
            }
        }
    }
    
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onInstantMessagesAdded", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onInstantMessagesAdded
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public string conversationId;

        [XmlElement("instantmessages", Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 3)]
        public InstantMessage[] instantmessages;

        public onInstantMessagesAdded()
        {
        }

        public onInstantMessagesAdded(int sequenceNumber, string clientId, string conversationId, InstantMessage[] instantmessages)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.instantmessages = instantmessages;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class InstantMessageData
    {
        
        private int maxMessageSizeField;
        
        private bool isCopyPasteEnabledField;
        
        private bool dNDNoNotifyEnabledField;
        
        private ChatRoomBookmark[] chatRoomBookmarksField;
        
        private bool isInstantMessageRecordAvoidanceEnabledField;
        
        [XmlElement(Order = 0)]
        public int maxMessageSize
        {
            get
            {
                return this.maxMessageSizeField;
            }
            set
            {
                this.maxMessageSizeField = value;
            }
        }
        
        [XmlElement(Order = 1)]
        public bool isCopyPasteEnabled
        {
            get
            {
                return this.isCopyPasteEnabledField;
            }
            set
            {
                this.isCopyPasteEnabledField = value;
            }
        }
        
        [XmlElement(Order = 2)]
        public bool DNDNoNotifyEnabled
        {
            get
            {
                return this.dNDNoNotifyEnabledField;
            }
            set
            {
                this.dNDNoNotifyEnabledField = value;
            }
        }
        
        [XmlElement("chatRoomBookmarks", Order = 3)]
        public ChatRoomBookmark[] chatRoomBookmarks
        {
            get
            {
                return this.chatRoomBookmarksField;
            }
            set
            {
                this.chatRoomBookmarksField = value;
            }
        }
        
        [XmlElement(Order = 4)]
        public bool isInstantMessageRecordAvoidanceEnabled
        {
            get
            {
                return this.isInstantMessageRecordAvoidanceEnabledField;
            }
            set
            {
                this.isInstantMessageRecordAvoidanceEnabledField = value;
            }
        }
    }
    
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName = "onIsTypingIndicator", WrapperNamespace = "http://client.instantmessage.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onIsTypingIndicator
    {

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 0)]
        public int sequenceNumber;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 1)]
        public string clientId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 2)]
        public string conversationId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 3)]
        public string participantId;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com", Order = 4)]
        public bool isTyping;

        public onIsTypingIndicator()
        {
        }

        public onIsTypingIndicator(int sequenceNumber, string clientId, string conversationId, string participantId, bool isTyping)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.isTyping = isTyping;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://instantmessage.v2.soap.uc.calranex.com/types")]
    [DesignerCategory("code")]
    public class ChatRoomBookmark
    {
        
        private string nicknameField;
        
        private string uriField;
        
        [XmlElement(Order = 0)]
        public string nickname
        {
            get
            {
                return this.nicknameField;
            }
            set
            {
                this.nicknameField = value;
            }
        }
        
        [XmlElement(Order = 1)]
        public string uri
        {
            get
            {
                return this.uriField;
            }
            set
            {
                this.uriField = value;
            }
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
