namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribe", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class subscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public subscribeRequest() {
        }
        
        public subscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribe", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class unsubscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public unsubscribeRequest() {
        }
        
        public unsubscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeResponse", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class unsubscribeResponse {
        
        public unsubscribeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public class initialize {
        
        private string clientIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
    }
}
