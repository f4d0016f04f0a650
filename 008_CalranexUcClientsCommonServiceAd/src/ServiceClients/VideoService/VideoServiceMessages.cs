#pragma warning disable 1591

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="renderVideoResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class renderVideoResponse {
        
        public renderVideoResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="showVideoSettingsDialogResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class showVideoSettingsDialogResponse {
        
        public showVideoSettingsDialogResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="disableVideoResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class disableVideoResponse {
        
        public disableVideoResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="renderVideoFullscreenResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class renderVideoFullscreenResponse {
        
        public renderVideoFullscreenResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pauseVideo", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class pauseVideoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool pause;
        
        public pauseVideoRequest() {
        }
        
        public pauseVideoRequest(string clientId, bool pause) {
            this.clientId = clientId;
            this.pause = pause;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVideoDeviceList", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getVideoDeviceListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public getVideoDeviceListRequest() {
        }
        
        public getVideoDeviceListRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVideoDeviceListResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getVideoDeviceListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("devices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VideoDevice[] devices;
        
        public getVideoDeviceListResponse() {
        }
        
        public getVideoDeviceListResponse(VideoDevice[] devices) {
            this.devices = devices;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVideoDevice", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setVideoDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deviceId;
        
        public setVideoDeviceRequest() {
        }
        
        public setVideoDeviceRequest(string clientId, int deviceId) {
            this.clientId = clientId;
            this.deviceId = deviceId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVideoDeviceResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setVideoDeviceResponse {
        
        public setVideoDeviceResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVideoEncodeParameters", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setVideoEncodeParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int streamId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FrameSize frameSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int frameRate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int maxBandwidth;
        
        public setVideoEncodeParametersRequest() {
        }
        
        public setVideoEncodeParametersRequest(string clientId, int streamId, FrameSize frameSize, int frameRate, int maxBandwidth) {
            this.clientId = clientId;
            this.streamId = streamId;
            this.frameSize = frameSize;
            this.frameRate = frameRate;
            this.maxBandwidth = maxBandwidth;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVideoEncodeParametersResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setVideoEncodeParametersResponse {
        
        public setVideoEncodeParametersResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStreamInfo", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getStreamInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int streamId;
        
        public getStreamInfoRequest() {
        }
        
        public getStreamInfoRequest(string clientId, int streamId) {
            this.clientId = clientId;
            this.streamId = streamId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStreamInfoResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getStreamInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VideoStreamInfo streamInfo;
        
        public getStreamInfoResponse() {
        }
        
        public getStreamInfoResponse(VideoStreamInfo streamInfo) {
            this.streamInfo = streamInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="attemptVideoWithHandsetCalls", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class attemptVideoWithHandsetCallsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool attemptVideoWithHandsetCalls;
        
        public attemptVideoWithHandsetCallsRequest() {
        }
        
        public attemptVideoWithHandsetCallsRequest(string clientId, bool attemptVideoWithHandsetCalls) {
            this.clientId = clientId;
            this.attemptVideoWithHandsetCalls = attemptVideoWithHandsetCalls;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="attemptVideoWithHandsetCallsResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class attemptVideoWithHandsetCallsResponse {
        
        public attemptVideoWithHandsetCallsResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAllNewCalls", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnAllNewCallsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool muteVideoOnAllNewCalls;
        
        public muteVideoOnAllNewCallsRequest() {
        }
        
        public muteVideoOnAllNewCallsRequest(string clientId, bool muteVideoOnAllNewCalls) {
            this.clientId = clientId;
            this.muteVideoOnAllNewCalls = muteVideoOnAllNewCalls;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAllNewCallsResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnAllNewCallsResponse {
        
        public muteVideoOnAllNewCallsResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnEscalation", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnEscalationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool muteVideoOnEscalation;
        
        public muteVideoOnEscalationRequest() {
        }
        
        public muteVideoOnEscalationRequest(string clientId, bool muteVideoOnEscalation) {
            this.clientId = clientId;
            this.muteVideoOnEscalation = muteVideoOnEscalation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnEscalationResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnEscalationResponse {
        
        public muteVideoOnEscalationResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAllResumedCalls", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnAllResumedCallsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool muteVideoOnAllResumedCalls;
        
        public muteVideoOnAllResumedCallsRequest() {
        }
        
        public muteVideoOnAllResumedCallsRequest(string clientId, bool muteVideoOnAllResumedCalls) {
            this.clientId = clientId;
            this.muteVideoOnAllResumedCalls = muteVideoOnAllResumedCalls;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAllResumedCallsResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class muteVideoOnAllResumedCallsResponse {
        
        public muteVideoOnAllResumedCallsResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setLowBitRateLevel", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setLowBitRateLevelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LowBitRateLevel lowBitRateLevel;
        
        public setLowBitRateLevelRequest() {
        }
        
        public setLowBitRateLevelRequest(string clientId, LowBitRateLevel lowBitRateLevel) {
            this.clientId = clientId;
            this.lowBitRateLevel = lowBitRateLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setLowBitRateLevelResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setLowBitRateLevelResponse {
        
        public setLowBitRateLevelResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enableStaticThrottling", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class enableStaticThrottlingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool staticThrottlingEnabled;
        
        public enableStaticThrottlingRequest() {
        }
        
        public enableStaticThrottlingRequest(string clientId, bool staticThrottlingEnabled) {
            this.clientId = clientId;
            this.staticThrottlingEnabled = staticThrottlingEnabled;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enableStaticThrottlingResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class enableStaticThrottlingResponse {
        
        public enableStaticThrottlingResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enableDynamicThrottling", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class enableDynamicThrottlingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool dynamicThrottlingEnabled;
        
        public enableDynamicThrottlingRequest() {
        }
        
        public enableDynamicThrottlingRequest(string clientId, bool dynamicThrottlingEnabled) {
            this.clientId = clientId;
            this.dynamicThrottlingEnabled = dynamicThrottlingEnabled;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="enableDynamicThrottlingResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class enableDynamicThrottlingResponse {
        
        public enableDynamicThrottlingResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setThrottleEncodeCap", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setThrottleEncodeCapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ProfileLevel profileLevel;
        
        public setThrottleEncodeCapRequest() {
        }
        
        public setThrottleEncodeCapRequest(string clientId, ProfileLevel profileLevel) {
            this.clientId = clientId;
            this.profileLevel = profileLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setThrottleEncodeCapResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setThrottleEncodeCapResponse {
        
        public setThrottleEncodeCapResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setThrottleDecodeCap", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setThrottleDecodeCapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ProfileLevel profileLevel;
        
        public setThrottleDecodeCapRequest() {
        }
        
        public setThrottleDecodeCapRequest(string clientId, ProfileLevel profileLevel) {
            this.clientId = clientId;
            this.profileLevel = profileLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setThrottleDecodeCapResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setThrottleDecodeCapResponse {
        
        public setThrottleDecodeCapResponse() {
        }
    }
}
#pragma warning restore 1591
