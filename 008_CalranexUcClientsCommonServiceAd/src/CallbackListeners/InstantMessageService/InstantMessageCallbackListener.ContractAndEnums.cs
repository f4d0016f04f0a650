namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService {
    using System.ServiceModel;
    using System;
    

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.instantmessage.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessag" +
        "eService.InstantMessageCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface InstantMessageCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onInstantMessageMaxMessageSizeU" +
            "pdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onInstantMessageMaxMessageSizeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onInstantMessageMaxMessageSizeUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onIsCopyPasteEnabledUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onIsCopyPasteEnabledUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onIsCopyPasteEnabledUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onChatRoomBookmarksAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onChatRoomBookmarksAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onChatRoomBookmarksAdded request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onChatRoomBookmarkRemoved")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onChatRoomBookmarkRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onChatRoomBookmarkRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onInstantMessageSnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onInstantMessageSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onInstantMessageSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onIsTypingIndicator")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onIsTypingIndicator(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onIsTypingIndicator request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.instantmessage.v2.soap.uc.calranex.com/onInstantMessagesAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onInstantMessagesAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onInstantMessagesAdded request);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://client.instantmessage.v2.soap.uc.calranex.com/onDNDNoNotifyEnabledUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDNDNoNotifyEnabledUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.onDNDNoNotifyEnabledUpdated request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum InstantMessageCapability {
        
        P2P_INSTANT_MESSAGING,
        
        AD_HOC_GROUP_CHAT,
        
        PERSISTENT_GROUP_CHAT,
        
        PERSISTENT_GROUP_CHAT_HISTORY,
        
        SEND_IS_TYPING,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum InstantMessageUpdateType {
        
        JOIN,
        
        LEAVE,
        
        IM,
        
        SUBJECT_CHANGE,
        
        PRIVACY_CHANGE,
        
        REMOVED,
        
        CONNECTION_STATUS_CHANGE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum MessageSourceType {
        
        MOBILE,
        
        PC,
        
        UNKNOWN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum ConnectionStatus {
        
        RECONNECTING,
        
        CONNECTED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum PrivacySettingType {
        
        NON_BELVIFEN_CONFIG,
        
        ANONYMOUS_USERS_ALLOWED,
        
        INVITATION_REQUIRED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://instantmessage.v2.soap.uc.calranex.com/types")]
    public enum MessagePriority {
        
        LOW,
        
        NORMAL,
        
        HIGH,
    }
}
