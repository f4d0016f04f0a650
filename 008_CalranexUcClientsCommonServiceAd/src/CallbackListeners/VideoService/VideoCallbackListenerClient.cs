namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VideoCallbackListenerClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener>, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener {
        
        public VideoCallbackListenerClient() {
        }
        
        public VideoCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VideoCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VideoCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VideoCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.Error Error) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onError inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoSnapshot request) {
            base.Channel.onVideoSnapshot(request);
        }
        
        public void onVideoSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoSettings videoSettings, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCapability[] capabilities, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoDevice[] videoDeviceList) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoSnapshot inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.videoSettings = videoSettings;
            inValue.capabilities = capabilities;
            inValue.videoDeviceList = videoDeviceList;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onCapabilitiesUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoDisableStateChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDisableStateChanged request) {
            base.Channel.onVideoDisableStateChanged(request);
        }
        
        public void onVideoDisableStateChanged(int sequenceNumber, string clientId, bool disabled) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDisableStateChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDisableStateChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.disabled = disabled;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoDisableStateChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onMuteVideoOnAudioMuteChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAudioMuteChanged request) {
            base.Channel.onMuteVideoOnAudioMuteChanged(request);
        }
        
        public void onMuteVideoOnAudioMuteChanged(int sequenceNumber, string clientId, bool muteVideoOnAudioMute) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAudioMuteChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAudioMuteChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.muteVideoOnAudioMute = muteVideoOnAudioMute;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onMuteVideoOnAudioMuteChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onPauseVideoStateChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onPauseVideoStateChanged request) {
            base.Channel.onPauseVideoStateChanged(request);
        }
        
        public void onPauseVideoStateChanged(int sequenceNumber, string clientId, bool pause) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onPauseVideoStateChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onPauseVideoStateChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.pause = pause;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onPauseVideoStateChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoDeviceSelected(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceSelected request) {
            base.Channel.onVideoDeviceSelected(request);
        }
        
        public void onVideoDeviceSelected(int sequenceNumber, string clientId, int videoDeviceId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceSelected inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceSelected();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.videoDeviceId = videoDeviceId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoDeviceSelected(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoDeviceAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceAdded request) {
            base.Channel.onVideoDeviceAdded(request);
        }
        
        public void onVideoDeviceAdded(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoDevice videoDevice) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceAdded inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.videoDevice = videoDevice;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoDeviceAdded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceRemoved request) {
            base.Channel.onVideoDeviceRemoved(request);
        }
        
        public void onVideoDeviceRemoved(int sequenceNumber, string clientId, int videoDeviceId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceRemoved inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.videoDeviceId = videoDeviceId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoDeviceRemoved(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onVideoDeviceInUse(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceInUse request) {
            base.Channel.onVideoDeviceInUse(request);
        }
        
        public void onVideoDeviceInUse(int sequenceNumber, string clientId, int videoDeviceId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceInUse inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onVideoDeviceInUse();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.videoDeviceId = videoDeviceId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onVideoDeviceInUse(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onAttemptVideoWithHandsetCallsChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onAttemptVideoWithHandsetCallsChanged request) {
            base.Channel.onAttemptVideoWithHandsetCallsChanged(request);
        }
        
        public void onAttemptVideoWithHandsetCallsChanged(int sequenceNumber, string clientId, bool attemptVideoWithHandsetCalls) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onAttemptVideoWithHandsetCallsChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onAttemptVideoWithHandsetCallsChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.attemptVideoWithHandsetCalls = attemptVideoWithHandsetCalls;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onAttemptVideoWithHandsetCallsChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onRenderVideoFullscreenExited(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onRenderVideoFullscreenExited request) {
            base.Channel.onRenderVideoFullscreenExited(request);
        }
        
        public void onRenderVideoFullscreenExited(int sequenceNumber, string clientId, int streamId, bool localStream) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onRenderVideoFullscreenExited inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onRenderVideoFullscreenExited();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.streamId = streamId;
            inValue.localStream = localStream;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onRenderVideoFullscreenExited(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onMuteVideoOnAllNewCallsChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllNewCallsChanged request) {
            base.Channel.onMuteVideoOnAllNewCallsChanged(request);
        }
        
        public void onMuteVideoOnAllNewCallsChanged(int sequenceNumber, string clientId, bool muteVideoOnAllNewCalls) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllNewCallsChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllNewCallsChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.muteVideoOnAllNewCalls = muteVideoOnAllNewCalls;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onMuteVideoOnAllNewCallsChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onMuteVideoOnEscalationChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnEscalationChanged request) {
            base.Channel.onMuteVideoOnEscalationChanged(request);
        }
        
        public void onMuteVideoOnEscalationChanged(int sequenceNumber, string clientId, bool muteVideoOnEscalation) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnEscalationChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnEscalationChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.muteVideoOnEscalation = muteVideoOnEscalation;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onMuteVideoOnEscalationChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onMuteVideoOnAllResumedCallsChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllResumedCallsChanged request) {
            base.Channel.onMuteVideoOnAllResumedCallsChanged(request);
        }
        
        public void onMuteVideoOnAllResumedCallsChanged(int sequenceNumber, string clientId, bool muteVideoOnAllResumedCalls) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllResumedCallsChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onMuteVideoOnAllResumedCallsChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.muteVideoOnAllResumedCalls = muteVideoOnAllResumedCalls;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onMuteVideoOnAllResumedCallsChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onLowBitRateLevelChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onLowBitRateLevelChanged request) {
            base.Channel.onLowBitRateLevelChanged(request);
        }
        
        public void onLowBitRateLevelChanged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel lowBitRateLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onLowBitRateLevelChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onLowBitRateLevelChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.lowBitRateLevel = lowBitRateLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onLowBitRateLevelChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onStaticThrottlingEnabledChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onStaticThrottlingEnabledChanged request) {
            base.Channel.onStaticThrottlingEnabledChanged(request);
        }
        
        public void onStaticThrottlingEnabledChanged(int sequenceNumber, string clientId, bool staticThrottlingEnabled) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onStaticThrottlingEnabledChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onStaticThrottlingEnabledChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.staticThrottlingEnabled = staticThrottlingEnabled;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onStaticThrottlingEnabledChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onDynamicThrottlingEnabledChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onDynamicThrottlingEnabledChanged request) {
            base.Channel.onDynamicThrottlingEnabledChanged(request);
        }
        
        public void onDynamicThrottlingEnabledChanged(int sequenceNumber, string clientId, bool dynamicThrottlingEnabled) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onDynamicThrottlingEnabledChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onDynamicThrottlingEnabledChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.dynamicThrottlingEnabled = dynamicThrottlingEnabled;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onDynamicThrottlingEnabledChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onThrottleEncodeCapChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleEncodeCapChanged request) {
            base.Channel.onThrottleEncodeCapChanged(request);
        }
        
        public void onThrottleEncodeCapChanged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel profileLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleEncodeCapChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleEncodeCapChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.profileLevel = profileLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onThrottleEncodeCapChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener.onThrottleDecodeCapChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleDecodeCapChanged request) {
            base.Channel.onThrottleDecodeCapChanged(request);
        }
        
        public void onThrottleDecodeCapChanged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel profileLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleDecodeCapChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.onThrottleDecodeCapChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.profileLevel = profileLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCallbackListener)(this)).onThrottleDecodeCapChanged(inValue);
        }
    }
}
