#pragma warning disable 1591

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribe", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class subscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public subscribeRequest() {
        }
        
        public subscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class unsubscribeResponse {
        
        public unsubscribeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="initializeResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class initializeResponse {
        
        public initializeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="skipForwardPartMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class skipForwardPartMessagePlayerResponse {
        
        public skipForwardPartMessagePlayerResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVolumeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getVolumeMessagePlayerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int volume;
        
        public getVolumeMessagePlayerResponse() {
        }
        
        public getVolumeMessagePlayerResponse(int volume) {
            this.volume = volume;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setVolumeMessagePlayerResponse", WrapperNamespace="http://service.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class setVolumeMessagePlayerResponse {
        
        public setVolumeMessagePlayerResponse() {
        }
    }
}
#pragma warning restore 1591
