using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    public interface VideoService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/renderVideo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/renderVideo", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        renderVideoResponse renderVideo(renderVideoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        initializeResponse initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/showVideoSettingsDialog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/showVideoSettingsDialog", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        showVideoSettingsDialogResponse showVideoSettingsDialog(showVideoSettingsDialogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/disableVideo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/disableVideo", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        disableVideoResponse disableVideo(disableVideoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAudioMute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAudioMute", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        muteVideoOnAudioMuteResponse muteVideoOnAudioMute(muteVideoOnAudioMuteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/cloneStream", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/cloneStream", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="newStreamId")]
        cloneStreamResponse cloneStream(cloneStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/renderVideoFullscreen", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/renderVideoFullscreen", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        renderVideoFullscreenResponse renderVideoFullscreen(renderVideoFullscreenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/pauseVideo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/pauseVideo", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        pauseVideoResponse pauseVideo(pauseVideoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/getVideoDeviceList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/getVideoDeviceList", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="devices")]
        getVideoDeviceListResponse getVideoDeviceList(getVideoDeviceListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/setVideoDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/setVideoDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setVideoDeviceResponse setVideoDevice(setVideoDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/setVideoEncodeParameters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/setVideoEncodeParameters", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setVideoEncodeParametersResponse setVideoEncodeParameters(setVideoEncodeParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/getStreamInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/getStreamInfo", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="streamInfo")]
        getStreamInfoResponse getStreamInfo(getStreamInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/attemptVideoWithHandsetCalls", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/attemptVideoWithHandsetCalls", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        attemptVideoWithHandsetCallsResponse attemptVideoWithHandsetCalls(attemptVideoWithHandsetCallsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAllNewCalls", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAllNewCalls", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        muteVideoOnAllNewCallsResponse muteVideoOnAllNewCalls(muteVideoOnAllNewCallsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnEscalation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnEscalation", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        muteVideoOnEscalationResponse muteVideoOnEscalation(muteVideoOnEscalationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAllResumedCalls", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/muteVideoOnAllResumedCalls", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        muteVideoOnAllResumedCallsResponse muteVideoOnAllResumedCalls(muteVideoOnAllResumedCallsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/setLowBitRateLevel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/setLowBitRateLevel", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setLowBitRateLevelResponse setLowBitRateLevel(setLowBitRateLevelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/enableStaticThrottling", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/enableStaticThrottling", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        enableStaticThrottlingResponse enableStaticThrottling(enableStaticThrottlingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/enableDynamicThrottling", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/enableDynamicThrottling", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        enableDynamicThrottlingResponse enableDynamicThrottling(enableDynamicThrottlingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/setThrottleEncodeCap", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/setThrottleEncodeCap", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setThrottleEncodeCapResponse setThrottleEncodeCap(setThrottleEncodeCapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/setThrottleDecodeCap", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/setThrottleDecodeCap", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setThrottleDecodeCapResponse setThrottleDecodeCap(setThrottleDecodeCapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/recordVideoFromStream", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/recordVideoFromStream", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        recordVideoFromStreamResponse recordVideoFromStream(recordVideoFromStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.video.v2.soap.uc.calranex.com/playVideoAsStream", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.video.v2.soap.uc.calranex.com/playVideoAsStream", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        playVideoAsStreamResponse playVideoAsStream(playVideoAsStreamRequest request);
    }
}
