#pragma warning disable 1591

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="recordVideoFromStream", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class recordVideoFromStreamRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int streamId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        public recordVideoFromStreamRequest() {
        }
        
        public recordVideoFromStreamRequest(string clientId, int streamId, string fileName) {
            this.clientId = clientId;
            this.streamId = streamId;
            this.fileName = fileName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="recordVideoFromStreamResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class recordVideoFromStreamResponse {
        
        public recordVideoFromStreamResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="playVideoAsStream", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class playVideoAsStreamRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int streamId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool loopPlayback;
        
        public playVideoAsStreamRequest() {
        }
        
        public playVideoAsStreamRequest(string clientId, int streamId, string fileName, bool loopPlayback) {
            this.clientId = clientId;
            this.streamId = streamId;
            this.fileName = fileName;
            this.loopPlayback = loopPlayback;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="playVideoAsStreamResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class playVideoAsStreamResponse {
        
        public playVideoAsStreamResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VideoServiceClient : System.ServiceModel.ClientBase<VideoService>, VideoService {
        
        public VideoServiceClient() {
        }
        
        public VideoServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VideoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VideoServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VideoServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeResponse VideoService.subscribe(subscribeRequest request) {
            return base.Channel.subscribe(request);
        }
        
        public void subscribe(string clientId) {
            subscribeRequest inValue = new subscribeRequest();
            inValue.clientId = clientId;
            ((VideoService)(this)).subscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeResponse VideoService.unsubscribe(unsubscribeRequest request) {
            return base.Channel.unsubscribe(request);
        }
        
        public void unsubscribe(string clientId) {
            unsubscribeRequest inValue = new unsubscribeRequest();
            inValue.clientId = clientId;
            ((VideoService)(this)).unsubscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renderVideoResponse VideoService.renderVideo(renderVideoRequest request) {
            return base.Channel.renderVideo(request);
        }
        
        public void renderVideo(string clientId, int videoStreamHandle, int videoWindowHandle, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand showCommand) {
            renderVideoRequest inValue = new renderVideoRequest();
            inValue.clientId = clientId;
            inValue.videoStreamHandle = videoStreamHandle;
            inValue.videoWindowHandle = videoWindowHandle;
            inValue.showCommand = showCommand;
            ((VideoService)(this)).renderVideo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initializeResponse VideoService.initialize(initializeRequest request) {
            return base.Channel.initialize(request);
        }
        
        public void initialize(string clientId) {
            initializeRequest inValue = new initializeRequest();
            inValue.clientId = clientId;
            ((VideoService)(this)).initialize(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showVideoSettingsDialogResponse VideoService.showVideoSettingsDialog(showVideoSettingsDialogRequest request) {
            return base.Channel.showVideoSettingsDialog(request);
        }
        
        public void showVideoSettingsDialog(string clientId, string windowTitle, int parentWindow, int offsetLeft, int offsetTop) {
            showVideoSettingsDialogRequest inValue = new showVideoSettingsDialogRequest();
            inValue.clientId = clientId;
            inValue.windowTitle = windowTitle;
            inValue.parentWindow = parentWindow;
            inValue.offsetLeft = offsetLeft;
            inValue.offsetTop = offsetTop;
            ((VideoService)(this)).showVideoSettingsDialog(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        disableVideoResponse VideoService.disableVideo(disableVideoRequest request) {
            return base.Channel.disableVideo(request);
        }
        
        public void disableVideo(string clientId, bool disable) {
            disableVideoRequest inValue = new disableVideoRequest();
            inValue.clientId = clientId;
            inValue.disable = disable;
            ((VideoService)(this)).disableVideo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoOnAudioMuteResponse VideoService.muteVideoOnAudioMute(muteVideoOnAudioMuteRequest request) {
            return base.Channel.muteVideoOnAudioMute(request);
        }
        
        public void muteVideoOnAudioMute(string clientId, bool muteVideoOnAudioMute1) {
            muteVideoOnAudioMuteRequest inValue = new muteVideoOnAudioMuteRequest();
            inValue.clientId = clientId;
            inValue.muteVideoOnAudioMute = muteVideoOnAudioMute1;
            ((VideoService)(this)).muteVideoOnAudioMute(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cloneStreamResponse VideoService.cloneStream(cloneStreamRequest request) {
            return base.Channel.cloneStream(request);
        }
        
        public int cloneStream(string clientId, int streamId) {
            cloneStreamRequest inValue = new cloneStreamRequest();
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            cloneStreamResponse retVal = ((VideoService)(this)).cloneStream(inValue);
            return retVal.newStreamId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renderVideoFullscreenResponse VideoService.renderVideoFullscreen(renderVideoFullscreenRequest request) {
            return base.Channel.renderVideoFullscreen(request);
        }
        
        public void renderVideoFullscreen(string clientId, int screenNumber, int streamId) {
            renderVideoFullscreenRequest inValue = new renderVideoFullscreenRequest();
            inValue.clientId = clientId;
            inValue.screenNumber = screenNumber;
            inValue.streamId = streamId;
            ((VideoService)(this)).renderVideoFullscreen(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pauseVideoResponse VideoService.pauseVideo(pauseVideoRequest request) {
            return base.Channel.pauseVideo(request);
        }
        
        public void pauseVideo(string clientId, bool pause) {
            pauseVideoRequest inValue = new pauseVideoRequest();
            inValue.clientId = clientId;
            inValue.pause = pause;
            ((VideoService)(this)).pauseVideo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getVideoDeviceListResponse VideoService.getVideoDeviceList(getVideoDeviceListRequest request) {
            return base.Channel.getVideoDeviceList(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoDevice[] getVideoDeviceList(string clientId) {
            getVideoDeviceListRequest inValue = new getVideoDeviceListRequest();
            inValue.clientId = clientId;
            getVideoDeviceListResponse retVal = ((VideoService)(this)).getVideoDeviceList(inValue);
            return retVal.devices;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setVideoDeviceResponse VideoService.setVideoDevice(setVideoDeviceRequest request) {
            return base.Channel.setVideoDevice(request);
        }
        
        public void setVideoDevice(string clientId, int deviceId) {
            setVideoDeviceRequest inValue = new setVideoDeviceRequest();
            inValue.clientId = clientId;
            inValue.deviceId = deviceId;
            ((VideoService)(this)).setVideoDevice(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setVideoEncodeParametersResponse VideoService.setVideoEncodeParameters(setVideoEncodeParametersRequest request) {
            return base.Channel.setVideoEncodeParameters(request);
        }
        
        public void setVideoEncodeParameters(string clientId, int streamId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.FrameSize frameSize, int frameRate, int maxBandwidth) {
            setVideoEncodeParametersRequest inValue = new setVideoEncodeParametersRequest();
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            inValue.frameSize = frameSize;
            inValue.frameRate = frameRate;
            inValue.maxBandwidth = maxBandwidth;
            ((VideoService)(this)).setVideoEncodeParameters(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStreamInfoResponse VideoService.getStreamInfo(getStreamInfoRequest request) {
            return base.Channel.getStreamInfo(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoStreamInfo getStreamInfo(string clientId, int streamId) {
            getStreamInfoRequest inValue = new getStreamInfoRequest();
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            getStreamInfoResponse retVal = ((VideoService)(this)).getStreamInfo(inValue);
            return retVal.streamInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        attemptVideoWithHandsetCallsResponse VideoService.attemptVideoWithHandsetCalls(attemptVideoWithHandsetCallsRequest request) {
            return base.Channel.attemptVideoWithHandsetCalls(request);
        }
        
        public void attemptVideoWithHandsetCalls(string clientId, bool attemptVideoWithHandsetCalls1) {
            attemptVideoWithHandsetCallsRequest inValue = new attemptVideoWithHandsetCallsRequest();
            inValue.clientId = clientId;
            inValue.attemptVideoWithHandsetCalls = attemptVideoWithHandsetCalls1;
            ((VideoService)(this)).attemptVideoWithHandsetCalls(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoOnAllNewCallsResponse VideoService.muteVideoOnAllNewCalls(muteVideoOnAllNewCallsRequest request) {
            return base.Channel.muteVideoOnAllNewCalls(request);
        }
        
        public void muteVideoOnAllNewCalls(string clientId, bool muteVideoOnAllNewCalls1) {
            muteVideoOnAllNewCallsRequest inValue = new muteVideoOnAllNewCallsRequest();
            inValue.clientId = clientId;
            inValue.muteVideoOnAllNewCalls = muteVideoOnAllNewCalls1;
            ((VideoService)(this)).muteVideoOnAllNewCalls(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoOnEscalationResponse VideoService.muteVideoOnEscalation(muteVideoOnEscalationRequest request) {
            return base.Channel.muteVideoOnEscalation(request);
        }
        
        public void muteVideoOnEscalation(string clientId, bool muteVideoOnEscalation1) {
            muteVideoOnEscalationRequest inValue = new muteVideoOnEscalationRequest();
            inValue.clientId = clientId;
            inValue.muteVideoOnEscalation = muteVideoOnEscalation1;
            ((VideoService)(this)).muteVideoOnEscalation(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        muteVideoOnAllResumedCallsResponse VideoService.muteVideoOnAllResumedCalls(muteVideoOnAllResumedCallsRequest request) {
            return base.Channel.muteVideoOnAllResumedCalls(request);
        }
        
        public void muteVideoOnAllResumedCalls(string clientId, bool muteVideoOnAllResumedCalls1) {
            muteVideoOnAllResumedCallsRequest inValue = new muteVideoOnAllResumedCallsRequest();
            inValue.clientId = clientId;
            inValue.muteVideoOnAllResumedCalls = muteVideoOnAllResumedCalls1;
            ((VideoService)(this)).muteVideoOnAllResumedCalls(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setLowBitRateLevelResponse VideoService.setLowBitRateLevel(setLowBitRateLevelRequest request) {
            return base.Channel.setLowBitRateLevel(request);
        }
        
        public void setLowBitRateLevel(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel lowBitRateLevel) {
            setLowBitRateLevelRequest inValue = new setLowBitRateLevelRequest();
            inValue.clientId = clientId;
            inValue.lowBitRateLevel = lowBitRateLevel;
            ((VideoService)(this)).setLowBitRateLevel(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        enableStaticThrottlingResponse VideoService.enableStaticThrottling(enableStaticThrottlingRequest request) {
            return base.Channel.enableStaticThrottling(request);
        }
        
        public void enableStaticThrottling(string clientId, bool staticThrottlingEnabled) {
            enableStaticThrottlingRequest inValue = new enableStaticThrottlingRequest();
            inValue.clientId = clientId;
            inValue.staticThrottlingEnabled = staticThrottlingEnabled;
            ((VideoService)(this)).enableStaticThrottling(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        enableDynamicThrottlingResponse VideoService.enableDynamicThrottling(enableDynamicThrottlingRequest request) {
            return base.Channel.enableDynamicThrottling(request);
        }
        
        public void enableDynamicThrottling(string clientId, bool dynamicThrottlingEnabled) {
            enableDynamicThrottlingRequest inValue = new enableDynamicThrottlingRequest();
            inValue.clientId = clientId;
            inValue.dynamicThrottlingEnabled = dynamicThrottlingEnabled;
            ((VideoService)(this)).enableDynamicThrottling(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setThrottleEncodeCapResponse VideoService.setThrottleEncodeCap(setThrottleEncodeCapRequest request) {
            return base.Channel.setThrottleEncodeCap(request);
        }
        
        public void setThrottleEncodeCap(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ProfileLevel profileLevel) {
            setThrottleEncodeCapRequest inValue = new setThrottleEncodeCapRequest();
            inValue.clientId = clientId;
            inValue.profileLevel = profileLevel;
            ((VideoService)(this)).setThrottleEncodeCap(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setThrottleDecodeCapResponse VideoService.setThrottleDecodeCap(setThrottleDecodeCapRequest request) {
            return base.Channel.setThrottleDecodeCap(request);
        }
        
        public void setThrottleDecodeCap(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ProfileLevel profileLevel) {
            setThrottleDecodeCapRequest inValue = new setThrottleDecodeCapRequest();
            inValue.clientId = clientId;
            inValue.profileLevel = profileLevel;
            ((VideoService)(this)).setThrottleDecodeCap(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        recordVideoFromStreamResponse VideoService.recordVideoFromStream(recordVideoFromStreamRequest request) {
            return base.Channel.recordVideoFromStream(request);
        }
        
        public void recordVideoFromStream(string clientId, int streamId, string fileName) {
            recordVideoFromStreamRequest inValue = new recordVideoFromStreamRequest();
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            inValue.fileName = fileName;
            ((VideoService)(this)).recordVideoFromStream(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        playVideoAsStreamResponse VideoService.playVideoAsStream(playVideoAsStreamRequest request) {
            return base.Channel.playVideoAsStream(request);
        }
        
        public void playVideoAsStream(string clientId, int streamId, string fileName, bool loopPlayback) {
            playVideoAsStreamRequest inValue = new playVideoAsStreamRequest();
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            inValue.fileName = fileName;
            inValue.loopPlayback = loopPlayback;
            ((VideoService)(this)).playVideoAsStream(inValue);
        }
    }
}
#pragma warning restore 1591
