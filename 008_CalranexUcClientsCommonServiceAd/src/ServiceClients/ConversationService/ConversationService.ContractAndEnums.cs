namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum InvitationStatusType {
        
        ACCEPTED,
        
        REJECTED,
        
        PENDING,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum MediaState {
        
        UNKNOWN,
        
        INACTIVE,
        
        PENDING,
        
        ACTIVE,
        
        PASSIVE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum MediaType {
        
        ALL,
        
        VOICE,
        
        VIDEO,
        
        INSTANT_MESSAGE,
        
        WEB,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    public enum ProfileChangedReason {
        
        STREAM_DYNAMIC_THROTTLE_ENCODER,
        
        STREAM_ENCODER_PREFS_CHANGE,
        
        STREAM_UPDATE_BITRATE,
        
        STREAM_RENEGOTIATE_VIDEO,
        
        NO_CHANGE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public enum ProfileLevel {
        
        H264_PROFILE_NONE,
        
        H264_PROFILE_1,
        
        H264_PROFILE_1_B,
        
        H264_PROFILE_1_1,
        
        H264_PROFILE_1_2,
        
        H264_PROFILE_1_3,
        
        H264_PROFILE_2,
        
        H264_PROFILE_2_1,
        
        H264_PROFILE_2_2,
        
        H264_PROFILE_3,
        
        H264_PROFILE_3_1,
        
        H264_PROFILE_3_2,
        
        H264_PROFILE_4,
        
        H264_PROFILE_4_1,
        
        H264_PROFILE_4_2,
        
        H264_PROFILE_5,
        
        H264_PROFILE_5_1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.conversation.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Convers" +
        "ationService")]
    public interface ConversationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/startConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/startConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="conversationId")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationResponse startConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.startConversationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/endConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/endConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void endConversation(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/acceptIncomingConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/acceptIncomingConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationResponse acceptIncomingConversation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.acceptIncomingConversationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/addMediaToConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/addMediaToConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void addMediaToConversation(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/removeMediaFromConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/removeMediaFromConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void removeMediaFromConversation(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/merge", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/merge", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void merge(string clientId, string firstConversationId, string secondConversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/mute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/mute", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void mute(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/unmute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/unmute", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unmute(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType mediaType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/addParticipant", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/addParticipant", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsResponse addParticipants(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.addParticipantsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/updateConversationConfig", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/updateConversationConfig", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void updateConversationConfig(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType conversationConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/removeParticipants", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/removeParticipants", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsResponse removeParticipants(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.removeParticipantsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.conversation.v2.soap.uc.calranex.com/rejectIncomingConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Error), Action="http://service.conversation.v2.soap.uc.calranex.com/rejectIncomingConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void rejectIncomingConversation(string clientId, string conversationId, string reason);
    }
}
