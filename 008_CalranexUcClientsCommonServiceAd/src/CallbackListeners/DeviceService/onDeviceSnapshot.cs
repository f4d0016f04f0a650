namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onDeviceSnapshot", WrapperNamespace="http://client.device.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onDeviceSnapshot {
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("devices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeviceService.Device[] devices;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeviceService.DeviceCapability[] capabilities;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhoneMode phoneMode;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string phoneControlDeviceName;
        
        [MessageBodyMemberAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string softphoneDeviceName;
        
        public onDeviceSnapshot() {
        }
        
        public onDeviceSnapshot(int sequenceNumber, string clientId, Device[] devices, DeviceCapability[] capabilities, PhoneMode phoneMode, string phoneControlDeviceName, string softphoneDeviceName) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.devices = devices;
            this.capabilities = capabilities;
            this.phoneMode = phoneMode;
            this.phoneControlDeviceName = phoneControlDeviceName;
            this.softphoneDeviceName = softphoneDeviceName;
        }
    }
}
