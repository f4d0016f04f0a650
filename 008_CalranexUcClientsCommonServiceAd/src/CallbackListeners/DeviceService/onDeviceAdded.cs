namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onDeviceAdded", WrapperNamespace="http://client.device.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onDeviceAdded {
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Device device;
        
        public onDeviceAdded() {
        }
        
        public onDeviceAdded(int sequenceNumber, string clientId, Device device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
}
