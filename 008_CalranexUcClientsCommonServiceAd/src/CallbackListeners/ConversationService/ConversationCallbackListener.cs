namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    using System;
    using System.ServiceModel;
    

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.Conve" +
        "rsationService.ConversationCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ConversationCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onConversationStarted")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConversationStarted(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationStarted request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onConversationEnded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConversationEnded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationEnded request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onConversationSnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConversationSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onParticipantAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onParticipantAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantAdded request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onParticipantRemoved")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onParticipantRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onParticipantMediaDataUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onParticipantMediaDataUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantMediaDataUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onParticipantChanged")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onParticipantChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantChanged request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onRemoteMediaOffered")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onRemoteMediaOffered(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onRemoteMediaOffered request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.conversation.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onCapabilitiesUpdated request);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://client.conversation.v2.soap.uc.calranex.com/onConversationCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConversationCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationCapabilitiesUpdated request);

        [System.ServiceModel.OperationContractAttribute(IsOneWay = true, Action = "http://client.conversation.v2.soap.uc.calranex.com/onConversationConfigUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConversationConfigUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationConfigUpdated request);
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
    public enum AssociationType {
        
        ATTENDED_TRANSFER,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum ConversationEndedReason {
        
        NORMAL,
    
        ERROR,
    
        GROUP_CHAT_KICKED,
    
        GROUP_CHAT_BANNED,
    
        GROUP_CHAT_DESTROYED,
    
        GROUP_CHAT_NOW_MEMBERS_ONLY,
    
        GROUP_CHAT_AFFILIATION_CHANGED,

        GROUP_CHAT_SERVER_SHUTDOWN,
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum ConversationCapability {
        
        END_CONVERSATION,
        
        MERGE_CONVERSATION,
        
        ACCEPT_INCOMING_CONVERSATION,
        
        ADD_VIDEO_MEDIA,

        REMOVE_VIDEO_MEDIA,

        MUTE_VIDEO,

        UNMUTE_VIDEO,
        
        MUTE_AUDIO,
        
        UNMUTE_AUDIO,
        
        ADD_PARTICIPANTS,
        
        REMOVE_PARTICIPANTS,
        
        CREATE_CHAT_ROOM,
        
        REJECT_INCOMING_CONVERSATION,

        UPDATE_CONFIG_IM_ALL,

        UPDATE_CONFIG_IM_ROOM_SUBJECT,

        DESTROY_CHAT_ROOM,

        OFFLINE_MESSAGING,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum ProfileChangedReason {
        
        STREAM_DYNAMIC_THROTTLE_ENCODER,
        
        STREAM_ENCODER_PREFS_CHANGE,
        
        STREAM_UPDATE_BITRATE,
        
        STREAM_RENEGOTIATE_VIDEO,
        
        NO_CHANGE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum ConversationServiceCapability {
        
        START_AUDIO_CONVERSATION,
        
        START_VIDEO_CONVERSATION,
        
        START_INSTANT_MESSAGE_CONVERSATION,
        
        CALL_VOICEMAIL,

        MERGE_SUPPORTED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public enum InvitationStatusType {
        
        ACCEPTED,
        
        REJECTED,
        
        PENDING,
        
        UNKNOWN,
    }
}
