namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public class Device {
        
        private string deviceNameField;
        
        private DeviceState deviceStateField;
        
        private DeviceAvailability availabilityField;

        private string deviceTypeField;

        private string aliasField;

        private string descriptionField;

        private LineDescription[] lineDescriptionsField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DeviceState deviceState {
            get {
                return this.deviceStateField;
            }
            set {
                this.deviceStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DeviceAvailability availability {
            get {
                return this.availabilityField;
            }
            set {
                this.availabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string deviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lineDescriptions", Order=6)]
        public LineDescription[] lineDescriptions {
            get {
                return this.lineDescriptionsField;
            }
            set {
                this.lineDescriptionsField = value;
            }
        }
    }
}
