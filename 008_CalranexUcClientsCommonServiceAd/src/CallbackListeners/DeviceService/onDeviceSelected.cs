namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onDeviceSelected", WrapperNamespace="http://client.device.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onDeviceSelected {
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhoneMode phoneMode;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviceName;
        
        public onDeviceSelected() {
        }
        
        public onDeviceSelected(int sequenceNumber, string clientId, PhoneMode phoneMode, string deviceName) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.phoneMode = phoneMode;
            this.deviceName = deviceName;
        }
    }
}
