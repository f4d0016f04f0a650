namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public enum AutomaticGainControlModes {
        
        ANALOG,

        DIGITAL,

        ANALOG_AND_DIGITAL,

        STANDALONE_DIGITAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public enum EchoCancellationAESModes {
        
        NORMAL,
        
        HIGH,
        
        ATTENUATE,
        
        NORMAL_SOFT_TRANSITION,
        
        HIGH_SOFT_TRANSITION,
        
        ATTENUATE_SOFT_TRANSITION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public enum EchoCancellationECModes {
        ACOUSTIC_ECHO_CANCELLATION,
        
        ACOUSTIC_ECHO_SUPPRESSION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public enum NoiseSuppressionModes {
        LOW_SUPPRESSION,

        MODERATE_SUPPRESSION,

        HIGH_SUPPRESSION,

        VERY_HIGH_SUPPRESSION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public enum VoiceActivityDetectionModes {
        CONVENTIONAL,
        
        AGGRESSIVE_LOW,
        
        AGGRESSIVE_MID,
        
        AGGRESSIVE_HIGH,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService")]
    public interface AudioService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setCurrentInputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setCurrentInputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setCurrentInputVolume(string clientId, int volumeLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getCurrentInputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getCurrentInputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volumeLevel")]
        int getCurrentInputVolume(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setDefaultInputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setDefaultInputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setDefaultInputVolume(string clientId, int volumeLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getDefaultInputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getDefaultInputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volumeLevel")]
        int getDefaultInputVolume(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setCurrentOutputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setCurrentOutputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setCurrentOutputVolume(string clientId, int volumeLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getCurrentOutputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getCurrentOutputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volumeLevel")]
        int getCurrentOutputVolume(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setDefaultOutputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setDefaultOutputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setDefaultOutputVolume(string clientId, int volumeLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getDefaultOutputVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getDefaultOutputVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volumeLevel")]
        int getDefaultOutputVolume(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setInputLowFreqRolloff", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setInputLowFreqRolloff", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setInputLowFreqRolloff(string clientId, int rolloff);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setOutputLowFreqRolloff", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setOutputLowFreqRolloff", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setOutputLowFreqRolloff(string clientId, int rolloff);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setRingerVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setRingerVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setRingerVolume(string clientId, int volumeLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getRingerVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getRingerVolume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volumeLevel")]
        int getRingerVolume(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/mute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/mute", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void mute(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/unmute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/unmute", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unmute(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAudioStatisticsForConversation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAudioStatisticsForConversation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="audioStatistics")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioStatistics getAudioStatisticsForConversation(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/playAudioFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/playAudioFile", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void playAudioFile(string clientId, string absolutePathToAudioFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAudioInputDevices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAudioInputDevices", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="devices")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesResponse getAudioInputDevices(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAudioOutputDevices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAudioOutputDevices", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="devices")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesResponse getAudioOutputDevices(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setAudioInputDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setAudioInputDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setAudioInputDevice(string clientId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setAudioOutputDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setAudioOutputDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setAudioOutputDevice(string clientId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setRingerDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setRingerDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setRingerDevice(string clientId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAudioInputDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAudioInputDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="device")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice getAudioInputDevice(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAudioOutputDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAudioOutputDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="device")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice getAudioOutputDevice(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getRingerDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getRingerDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="device")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice getRingerDevice(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setAutomaticGainControlParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setAutomaticGainControlParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setAutomaticGainControlParameters(string clientId, bool enable, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AutomaticGainControlModes mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getAutomaticGainControlParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getAutomaticGainControlParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="parms")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AutomaticGainControlParmContainer getAutomaticGainControlParameters(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setEchoCancellationParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setEchoCancellationParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setEchoCancellationParameters(string clientId, bool enable, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.EchoCancellationECModes ecMode, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.EchoCancellationAESModes aesMode, int aesAttentuation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getEchoCancellationParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getEchoCancellationParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="parms")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.EchoCancellationParmContainer getEchoCancellationParameters(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setNoiseSuppressionParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setNoiseSuppressionParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setNoiseSuppressionParameters(string clientId, bool enable, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.NoiseSuppressionModes mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getNoiseSuppressionParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getNoiseSuppressionParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="parms")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.NoiseSuppressionParmContainer getNoiseSuppressionParameters(string clientId);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setVoiceActivityDetectionParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setVoiceActivityDetectionParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setVoiceActivityDetectionParameters(string clientId, bool enable, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.VoiceActivityDetectionModes mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/getVoiceActivityDetectionParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/getVoiceActivityDetectionParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="parms")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.VoiceActivityDetectionParmContainer getVoiceActivityDetectionParameters(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.audio.v2.soap.uc.calranex.com/setLowBandwidthMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.Error), Action="http://service.audio.v2.soap.uc.calranex.com/setLowBandwidthMode", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setLowBandwidthMode(string clientId, bool enable);
    }
}
