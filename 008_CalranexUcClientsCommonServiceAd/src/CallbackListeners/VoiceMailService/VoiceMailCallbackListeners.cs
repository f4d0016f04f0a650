namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.cisco.com/types")]
    public enum MessagePlayerCapability {
        MESSAGE_PLAYER_CHANGE_PLAY_SPEED_ENABLED,
        MESSAGE_PLAYER_CHANGE_PLAY_VOLUME_ENABLED,
        MESSAGE_PLAYER_PAUSE_ENABLED,
        MESSAGE_PLAYER_PLAY_ENABLED,
        MESSAGE_PLAYER_REPOSITION_ENABLED,
        MESSAGE_PLAYER_SKIP_BWD_PART_ENABLED,
        MESSAGE_PLAYER_SKIP_BWD_TIME_ENABLED,
        MESSAGE_PLAYER_SKIP_FWD_PART_ENABLED,
        MESSAGE_PLAYER_SKIP_FWD_TIME_ENABLED,
        MESSAGE_PLAYER_STOP_ENABLED,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.cisco.com/types")]
    public enum MessagePlayerEventReason {
        UNKNOWN,
        NOT_SET,
        ERROR,
        PLAYBACK_ENDED_END_OF_MEDIA,
        PLAYBACK_ENDED_USER_ACTION_STOP,
        PLAYBACK_ENDED_USER_ACTION_PAUSE,
        PLAYBACK_ENDED_USER_ACTION_CLOSED,
        PLAYBACK_ENDED_DEVICE_CLOSED,
        PLAYBACK_ENDED_SESSION_CLOSED,
        PLAYBACK_ENDED_ERROR,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.cisco.com/types")]
    public enum MessagePlayerEventType {
        UNKNOWN,
        CREATED,
        PLAYER_INITIALIZING,
        PLAYER_INITIALIZED,
        DEVICE_READY,
        BUFFERING,
        PLAYBACK_READY,
        PLAYING,
        PAUSED,
        STOPPED,
        CLOSED,
        ERROR,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.cisco.com/types")]
    public enum VoiceMailCapability {
        VOICEMAIL_LIST,
        VOICEMAIL_PLAYBACK,
        VOICEMAIL_PLAYBACK_DEVICE_LOCAL,
        SECURE_MESSAGE_ACCESS,
        ENCRYPTED_MESSAGE_ACCESS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.voicemail.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener")]
    public interface VoiceMailCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.voicemail.v2.soap.uc.cisco.com/onError", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.voicemail.v2.soap.uc.cisco.com/onVoiceMailSnapshot", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVoiceMailSnapshot(onVoiceMailSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.voicemail.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.voicemail.v2.soap.uc.cisco.com/onMessagePlayerEvent", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMessagePlayerEvent(onMessagePlayerEvent request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.voicemail.v2.soap.uc.cisco.com/onMessagePlayerVolumeUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMessagePlayerVolumeUpdated(onMessagePlayerVolumeUpdated request);
    }

}
