namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class ErrorDetail {
        
        private string keyField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class Error {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("details", Order=1)]
        public ErrorDetail[] details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public class onError {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
}
