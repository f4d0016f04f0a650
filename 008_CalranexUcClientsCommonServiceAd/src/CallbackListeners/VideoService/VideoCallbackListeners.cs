namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.cisco.com/Base")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.cisco.com/types")]
    public enum LowBitRateLevel {
        LOW_BITRATE_LEVEL_5,
        LOW_BITRATE_LEVEL_4,
        LOW_BITRATE_LEVEL_3,
        LOW_BITRATE_LEVEL_2,
        LOW_BITRATE_LEVEL_1,
        LOW_BITRATE_OFF,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://video.v2.soap.uc.cisco.com/types")]
    public enum VideoCapability
    {
        SET_MUTE_VIDEO_PREFERENCES,
        MUTE_VIDEO,
        UNMUTE_VIDEO,
        PAUSE_VIDEO,
        RESUME_VIDEO,
        DESKPHONE_VIDEO,
        VIDEO_ENABLED
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.video.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener")]
    public interface VideoCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onError", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoSnapshot", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoSnapshot(onVideoSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoDisableStateChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoDisableStateChanged(onVideoDisableStateChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onMuteVideoOnAudioMuteChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMuteVideoOnAudioMuteChanged(onMuteVideoOnAudioMuteChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onPauseVideoStateChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPauseVideoStateChanged(onPauseVideoStateChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoDeviceSelected", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoDeviceSelected(onVideoDeviceSelected request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoDeviceAdded", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoDeviceAdded(onVideoDeviceAdded request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoDeviceRemoved", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoDeviceRemoved(onVideoDeviceRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onVideoDeviceInUse", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onVideoDeviceInUse(onVideoDeviceInUse request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onAttemptVideoWithHandsetCallsChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onAttemptVideoWithHandsetCallsChanged(onAttemptVideoWithHandsetCallsChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onRenderVideoFullscreenExited", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onRenderVideoFullscreenExited(onRenderVideoFullscreenExited request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onMuteVideoOnAllNewCallsChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMuteVideoOnAllNewCallsChanged(onMuteVideoOnAllNewCallsChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onMuteVideoOnEscalationChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMuteVideoOnEscalationChanged(onMuteVideoOnEscalationChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onMuteVideoOnAllResumedCallsChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMuteVideoOnAllResumedCallsChanged(onMuteVideoOnAllResumedCallsChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onLowBitRateLevelChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onLowBitRateLevelChanged(onLowBitRateLevelChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onStaticThrottlingEnabledChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onStaticThrottlingEnabledChanged(onStaticThrottlingEnabledChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onDynamicThrottlingEnabledChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDynamicThrottlingEnabledChanged(onDynamicThrottlingEnabledChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onThrottleEncodeCapChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onThrottleEncodeCapChanged(onThrottleEncodeCapChanged request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.video.v2.soap.uc.cisco.com/onThrottleDecodeCapChanged", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onThrottleDecodeCapChanged(onThrottleDecodeCapChanged request);
    }

}
