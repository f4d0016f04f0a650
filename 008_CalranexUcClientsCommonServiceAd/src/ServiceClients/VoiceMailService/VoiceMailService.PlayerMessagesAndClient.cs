namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="stopMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class stopMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public stopMessagePlayerRequest() {
        }
        
        public stopMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="stopMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class stopMessagePlayerResponse {
        
        public stopMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipBackwardPartMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipBackwardPartMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public skipBackwardPartMessagePlayerRequest() {
        }
        
        public skipBackwardPartMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipBackwardPartMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipBackwardPartMessagePlayerResponse {
        
        public skipBackwardPartMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipBackwardTimeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipBackwardTimeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public skipBackwardTimeMessagePlayerRequest() {
        }
        
        public skipBackwardTimeMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipBackwardTimeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipBackwardTimeMessagePlayerResponse {
        
        public skipBackwardTimeMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipForwardPartMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipForwardPartMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public skipForwardPartMessagePlayerRequest() {
        }
        
        public skipForwardPartMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipForwardTimeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipForwardTimeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public skipForwardTimeMessagePlayerRequest() {
        }
        
        public skipForwardTimeMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipForwardTimeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class skipForwardTimeMessagePlayerResponse {
        
        public skipForwardTimeMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVolumeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getVolumeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public getVolumeMessagePlayerRequest() {
        }
        
        public getVolumeMessagePlayerRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVolumeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setVolumeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int volume;
        
        public setVolumeMessagePlayerRequest() {
        }
        
        public setVolumeMessagePlayerRequest(string clientId, int volume) {
            this.clientId = clientId;
            this.volume = volume;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSessionVolumeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getSessionVolumeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public getSessionVolumeMessagePlayerRequest() {
        }
        
        public getSessionVolumeMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSessionVolumeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getSessionVolumeMessagePlayerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int volume;
        
        public getSessionVolumeMessagePlayerResponse() {
        }
        
        public getSessionVolumeMessagePlayerResponse(int volume) {
            this.volume = volume;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setSessionVolumeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setSessionVolumeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int volume;
        
        public setSessionVolumeMessagePlayerRequest() {
        }
        
        public setSessionVolumeMessagePlayerRequest(string clientId, string sessionId, int volume) {
            this.clientId = clientId;
            this.sessionId = sessionId;
            this.volume = volume;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setSessionVolumeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setSessionVolumeMessagePlayerResponse {
        
        public setSessionVolumeMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VoiceMailServiceClient : System.ServiceModel.ClientBase<VoiceMailService>, VoiceMailService {

        public VoiceMailServiceClient() {
        }

        public VoiceMailServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName) {
        }

        public VoiceMailServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        public VoiceMailServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        public VoiceMailServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeResponse VoiceMailService.subscribe(subscribeRequest request) {
            return base.Channel.subscribe(request);
        }

        public void subscribe(string clientId) {
            subscribeRequest inValue = new subscribeRequest();
            inValue.clientId = clientId;
            ((VoiceMailService)(this)).subscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeResponse VoiceMailService.unsubscribe(unsubscribeRequest request) {
            return base.Channel.unsubscribe(request);
        }

        public void unsubscribe(string clientId) {
            unsubscribeRequest inValue = new unsubscribeRequest();
            inValue.clientId = clientId;
            ((VoiceMailService)(this)).unsubscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initializeResponse VoiceMailService.initialize(initializeRequest request) {
            return base.Channel.initialize(request);
        }

        public void initialize(string clientId) {
            initializeRequest inValue = new initializeRequest();
            inValue.clientId = clientId;
            ((VoiceMailService)(this)).initialize(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        openMessagePlayerForReviewResponse VoiceMailService.openMessagePlayerForReview(openMessagePlayerForReviewRequest request) {
            return base.Channel.openMessagePlayerForReview(request);
        }

        public string openMessagePlayerForReview(string clientId, string messageId) {
            openMessagePlayerForReviewRequest inValue = new openMessagePlayerForReviewRequest();
            inValue.clientId = clientId;
            inValue.messageId = messageId;
            openMessagePlayerForReviewResponse retVal = ((VoiceMailService)(this)).openMessagePlayerForReview(inValue);
            return retVal.sessionId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        closeMessagePlayerResponse VoiceMailService.closeMessagePlayer(closeMessagePlayerRequest request) {
            return base.Channel.closeMessagePlayer(request);
        }

        public void closeMessagePlayer(string clientId, string sessionId) {
            closeMessagePlayerRequest inValue = new closeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).closeMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        playMessagePlayerResponse VoiceMailService.playMessagePlayer(playMessagePlayerRequest request) {
            return base.Channel.playMessagePlayer(request);
        }

        public void playMessagePlayer(string clientId, string sessionId, long timeIndex) {
            playMessagePlayerRequest inValue = new playMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            inValue.timeIndex = timeIndex;
            ((VoiceMailService)(this)).playMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pauseMessagePlayerResponse VoiceMailService.pauseMessagePlayer(pauseMessagePlayerRequest request) {
            return base.Channel.pauseMessagePlayer(request);
        }

        public void pauseMessagePlayer(string clientId, string sessionId) {
            pauseMessagePlayerRequest inValue = new pauseMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).pauseMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopMessagePlayerResponse VoiceMailService.stopMessagePlayer(stopMessagePlayerRequest request) {
            return base.Channel.stopMessagePlayer(request);
        }

        public void stopMessagePlayer(string clientId, string sessionId) {
            stopMessagePlayerRequest inValue = new stopMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).stopMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        skipBackwardPartMessagePlayerResponse VoiceMailService.skipBackwardPartMessagePlayer(skipBackwardPartMessagePlayerRequest request) {
            return base.Channel.skipBackwardPartMessagePlayer(request);
        }

        public void skipBackwardPartMessagePlayer(string clientId, string sessionId) {
            skipBackwardPartMessagePlayerRequest inValue = new skipBackwardPartMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).skipBackwardPartMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        skipBackwardTimeMessagePlayerResponse VoiceMailService.skipBackwardTimeMessagePlayer(skipBackwardTimeMessagePlayerRequest request) {
            return base.Channel.skipBackwardTimeMessagePlayer(request);
        }

        public void skipBackwardTimeMessagePlayer(string clientId, string sessionId) {
            skipBackwardTimeMessagePlayerRequest inValue = new skipBackwardTimeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).skipBackwardTimeMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        skipForwardPartMessagePlayerResponse VoiceMailService.skipForwardPartMessagePlayer(skipForwardPartMessagePlayerRequest request) {
            return base.Channel.skipForwardPartMessagePlayer(request);
        }

        public void skipForwardPartMessagePlayer(string clientId, string sessionId) {
            skipForwardPartMessagePlayerRequest inValue = new skipForwardPartMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).skipForwardPartMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        skipForwardTimeMessagePlayerResponse VoiceMailService.skipForwardTimeMessagePlayer(skipForwardTimeMessagePlayerRequest request) {
            return base.Channel.skipForwardTimeMessagePlayer(request);
        }

        public void skipForwardTimeMessagePlayer(string clientId, string sessionId) {
            skipForwardTimeMessagePlayerRequest inValue = new skipForwardTimeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            ((VoiceMailService)(this)).skipForwardTimeMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getVolumeMessagePlayerResponse VoiceMailService.getVolumeMessagePlayer(getVolumeMessagePlayerRequest request) {
            return base.Channel.getVolumeMessagePlayer(request);
        }

        public int getVolumeMessagePlayer(string clientId) {
            getVolumeMessagePlayerRequest inValue = new getVolumeMessagePlayerRequest();
            inValue.clientId = clientId;
            getVolumeMessagePlayerResponse retVal = ((VoiceMailService)(this)).getVolumeMessagePlayer(inValue);
            return retVal.volume;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setVolumeMessagePlayerResponse VoiceMailService.setVolumeMessagePlayer(setVolumeMessagePlayerRequest request) {
            return base.Channel.setVolumeMessagePlayer(request);
        }

        public void setVolumeMessagePlayer(string clientId, int volume) {
            setVolumeMessagePlayerRequest inValue = new setVolumeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.volume = volume;
            ((VoiceMailService)(this)).setVolumeMessagePlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSessionVolumeMessagePlayerResponse VoiceMailService.getSessionVolumeMessagePlayer(getSessionVolumeMessagePlayerRequest request) {
            return base.Channel.getSessionVolumeMessagePlayer(request);
        }

        public int getSessionVolumeMessagePlayer(string clientId, string sessionId) {
            getSessionVolumeMessagePlayerRequest inValue = new getSessionVolumeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            getSessionVolumeMessagePlayerResponse retVal = ((VoiceMailService)(this)).getSessionVolumeMessagePlayer(inValue);
            return retVal.volume;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setSessionVolumeMessagePlayerResponse VoiceMailService.setSessionVolumeMessagePlayer(setSessionVolumeMessagePlayerRequest request) {
            return base.Channel.setSessionVolumeMessagePlayer(request);
        }

        public void setSessionVolumeMessagePlayer(string clientId, string sessionId, int volume) {
            setSessionVolumeMessagePlayerRequest inValue = new setSessionVolumeMessagePlayerRequest();
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            inValue.volume = volume;
            ((VoiceMailService)(this)).setSessionVolumeMessagePlayer(inValue);
        }
    }
}
