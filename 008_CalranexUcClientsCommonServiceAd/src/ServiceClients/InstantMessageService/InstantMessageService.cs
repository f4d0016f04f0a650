using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.instantmessage.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.Ins" +
        "tantMessageService")]
    public interface InstantMessageService {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/addChatRoomBookmark", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/addChatRoomBookmark", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        addChatRoomBookmarkResponse addChatRoomBookmark(addChatRoomBookmarkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/removeChatRoomBookmark", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/removeChatRoomBookmark", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        removeChatRoomBookmarkResponse removeChatRoomBookmark(removeChatRoomBookmarkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initializeResponse1 initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/sendInstantMessage", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/sendInstantMessage", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        sendInstantMessageResponse1 sendInstantMessage(sendInstantMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/markConversationRead", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/markConversationRead", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        markConversationReadResponse1 markConversationRead(markConversationReadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/setIsTypingIndicator", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/setIsTypingIndicator", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setIsTypingIndicatorResponse1 setIsTypingIndicator(setIsTypingIndicatorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/createRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/createRoom", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        createChatRoomResponse1 createChatRoom(createChatRoomRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/joinChatRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/joinChatRoom", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        joinChatRoomResponse1 joinChatRoom(joinChatRoomRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/setIncomingPayloadPlaintextOnl" +
            "y", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/setIncomingPayloadPlaintextOnl" +
            "y", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setIncomingPayloadPlaintextOnlyResponse1 setIncomingPayloadPlaintextOnly(setIncomingPayloadPlaintextOnlyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/doesChatRoomExist", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/doesChatRoomExist", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        doesChatRoomExistResponse doesChatRoomExist(doesChatRoomExistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/destroyChatRoom", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/destroyChatRoom", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        destroyChatRoomResponse1 destroyChatRoom(destroyChatRoomRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/sendWebConferenceInvites", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/sendWebConferenceInvites", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        sendWebConferenceInvitesResponse1 sendWebConferenceInvites(sendWebConferenceInvitesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/setDNDNoNotifyEnabled", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/setDNDNoNotifyEnabled", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setDNDNoNotifyEnabledResponse1 setDNDNoNotifyEnabled(setDNDNoNotifyEnabledRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/isDestroyChatRoomAllowed", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/isDestroyChatRoomAllowed", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        isDestroyChatRoomAllowedResponse1 isDestroyChatRoomAllowed(isDestroyChatRoomAllowedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.instantmessage.v2.soap.uc.calranex.com/rejectChatRoomInvite", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error)
            , Action="http://service.instantmessage.v2.soap.uc.calranex.com/rejectChatRoomInvite", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        rejectChatRoomInviteResponse1 rejectChatRoomInvite(rejectChatRoomInviteRequest request);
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
