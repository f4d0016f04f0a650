namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.device.v2.soap.uc.calranex.com")]
    public partial class initialize {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.device.v2.soap.uc.calranex.com")]
    public partial class initializeResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.device.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initialize initialize;
        
        public initializeRequest() {
        }
        
        public initializeRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initialize initialize) {
            this.initialize = initialize;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.device.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeResponse initializeResponse;
        
        public initializeResponse1() {
        }
        
        public initializeResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeResponse initializeResponse) {
            this.initializeResponse = initializeResponse;
        }
    }
}
