#pragma warning disable 1591

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class subscribeResponse {
        
        public subscribeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribe", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class unsubscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public unsubscribeRequest() {
        }
        
        public unsubscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="initialize", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class initializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public initializeRequest() {
        }
        
        public initializeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="openMessagePlayerForReview", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class openMessagePlayerForReviewRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string messageId;
        
        public openMessagePlayerForReviewRequest() {
        }
        
        public openMessagePlayerForReviewRequest(string clientId, string messageId) {
            this.clientId = clientId;
            this.messageId = messageId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="openMessagePlayerForReviewResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class openMessagePlayerForReviewResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public openMessagePlayerForReviewResponse() {
        }
        
        public openMessagePlayerForReviewResponse(string sessionId) {
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="closeMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class closeMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public closeMessagePlayerRequest() {
        }
        
        public closeMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="closeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class closeMessagePlayerResponse {
        
        public closeMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="playMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class playMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long timeIndex;
        
        public playMessagePlayerRequest() {
        }
        
        public playMessagePlayerRequest(string clientId, string sessionId, long timeIndex) {
            this.clientId = clientId;
            this.sessionId = sessionId;
            this.timeIndex = timeIndex;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="playMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class playMessagePlayerResponse {
        
        public playMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pauseMessagePlayer", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class pauseMessagePlayerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sessionId;
        
        public pauseMessagePlayerRequest() {
        }
        
        public pauseMessagePlayerRequest(string clientId, string sessionId) {
            this.clientId = clientId;
            this.sessionId = sessionId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pauseMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class pauseMessagePlayerResponse {
        
        public pauseMessagePlayerResponse() {
        }
    }
}
#pragma warning restore 1591
