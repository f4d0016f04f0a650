namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.config.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=2)]
        public ConfigCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, ConfigCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
}
