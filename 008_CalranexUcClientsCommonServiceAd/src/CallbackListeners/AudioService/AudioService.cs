namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class Error {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class ErrorDetail {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://audio.v2.soap.uc.calranex.com/types")]
    public partial class AudioDevice {
        
        private string descriptionField;
        
        private string nameField;
        
        private string vendorField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://audio.v2.soap.uc.calranex.com/types")]
    public partial class AudioSettings {
        
        private AudioDevice inputDeviceField;
        
        private AudioDevice outputDeviceField;
        
        private AudioDevice ringerDeviceField;
        
        private int defaultInputVolumeField;
        
        private int defaultOutputVolumeField;
        
        private int currentInputVolumeField;
        
        private int currentOutputVolumeField;
        
        private int ringerVolumeField;
        
        private bool mutedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AudioDevice inputDevice {
            get {
                return this.inputDeviceField;
            }
            set {
                this.inputDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AudioDevice outputDevice {
            get {
                return this.outputDeviceField;
            }
            set {
                this.outputDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AudioDevice ringerDevice {
            get {
                return this.ringerDeviceField;
            }
            set {
                this.ringerDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int defaultInputVolume {
            get {
                return this.defaultInputVolumeField;
            }
            set {
                this.defaultInputVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int defaultOutputVolume {
            get {
                return this.defaultOutputVolumeField;
            }
            set {
                this.defaultOutputVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int currentInputVolume {
            get {
                return this.currentInputVolumeField;
            }
            set {
                this.currentInputVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int currentOutputVolume {
            get {
                return this.currentOutputVolumeField;
            }
            set {
                this.currentOutputVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int ringerVolume {
            get {
                return this.ringerVolumeField;
            }
            set {
                this.ringerVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool muted {
            get {
                return this.mutedField;
            }
            set {
                this.mutedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public partial class onError {
        
        [MessageBodyMember(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [MessageBodyMember(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [MessageBodyMember(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onAudioSnapshot", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onAudioSnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioSettings audioSettings;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=3)]
        public AudioCapability[] capabilities;
        
        [System.Xml.Serialization.XmlElementAttribute("inputDevices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=4)]
        public AudioDevice[] inputDevices;
        
        [System.Xml.Serialization.XmlElementAttribute("outputDevices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=5)]
        public AudioDevice[] outputDevices;
        
        public onAudioSnapshot() {
        }
        
        public onAudioSnapshot(int sequenceNumber, string clientId, AudioSettings audioSettings, AudioCapability[] capabilities, AudioDevice[] inputDevices, AudioDevice[] outputDevices) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.audioSettings = audioSettings;
            this.capabilities = capabilities;
            this.inputDevices = inputDevices;
            this.outputDevices = outputDevices;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onCurrentInputVolumeUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onCurrentInputVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int volumeLevel;
        
        public onCurrentInputVolumeUpdated() {
        }
        
        public onCurrentInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onDefaultInputVolumeUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDefaultInputVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int volumeLevel;
        
        public onDefaultInputVolumeUpdated() {
        }
        
        public onDefaultInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onCurrentOutputVolumeUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onCurrentOutputVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int volumeLevel;
        
        public onCurrentOutputVolumeUpdated() {
        }
        
        public onCurrentOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onDefaultOutputVolumeUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDefaultOutputVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int volumeLevel;
        
        public onDefaultOutputVolumeUpdated() {
        }
        
        public onDefaultOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onRingerVolumeUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onRingerVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int volumeLevel;
        
        public onRingerVolumeUpdated() {
        }
        
        public onRingerVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onInputDeviceUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onInputDeviceUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice inputDevice;
        
        public onInputDeviceUpdated() {
        }
        
        public onInputDeviceUpdated(int sequenceNumber, string clientId, AudioDevice inputDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.inputDevice = inputDevice;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onOutputDeviceUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onOutputDeviceUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice outputDevice;
        
        public onOutputDeviceUpdated() {
        }
        
        public onOutputDeviceUpdated(int sequenceNumber, string clientId, AudioDevice outputDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.outputDevice = outputDevice;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onRingerDeviceUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onRingerDeviceUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice ringerDevice;
        
        public onRingerDeviceUpdated() {
        }
        
        public onRingerDeviceUpdated(int sequenceNumber, string clientId, AudioDevice ringerDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.ringerDevice = ringerDevice;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onMuteStateUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onMuteStateUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public bool isMuted;
        
        public onMuteStateUpdated() {
        }
        
        public onMuteStateUpdated(int sequenceNumber, string clientId, bool isMuted) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.isMuted = isMuted;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, AudioCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onDevicePluggedIn", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDevicePluggedIn {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice device;
        
        public onDevicePluggedIn() {
        }
        
        public onDevicePluggedIn(int sequenceNumber, string clientId, AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onDeviceUnplugged", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDeviceUnplugged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice device;
        
        public onDeviceUnplugged() {
        }
        
        public onDeviceUnplugged(int sequenceNumber, string clientId, AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onInputDeviceRemoved", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onInputDeviceRemoved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice device;
        
        public onInputDeviceRemoved() {
        }
        
        public onInputDeviceRemoved(int sequenceNumber, string clientId, AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onOutputDeviceRemoved", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onOutputDeviceRemoved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public AudioDevice device;
        
        public onOutputDeviceRemoved() {
        }
        
        public onOutputDeviceRemoved(int sequenceNumber, string clientId, AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="onDeadConnectionStateUpdated", WrapperNamespace="http://client.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDeadConnectionStateUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://client.audio.v2.soap.uc.calranex.com", Order=2)]
        public int callId;
        
        public onDeadConnectionStateUpdated() {
        }
        
        public onDeadConnectionStateUpdated(int sequenceNumber, string clientId, int callId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.callId = callId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://v2.soap.uc.calranex.com/CallbackListener", ConfigurationName="CallbackListeners.AudioService.AudioCallbackListener")]
    public interface AudioCallbackListener {
        
        // CODEGEN: Generating message contract since the operation onError is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onError", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onError/response")]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onError request);
        
        // CODEGEN: Generating message contract since the operation onAudioSnapshot is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onAudioSnapshot", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onAudioSnapshot/response")]
        void onAudioSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onAudioSnapshot request);
        
        // CODEGEN: Generating message contract since the operation onCurrentInputVolumeUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onCurrentInputVolumeUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onCurrentInputVolumeUpdated/response" +
            "")]
        void onCurrentInputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentInputVolumeUpdated request);
        
        // CODEGEN: Generating message contract since the operation onDefaultInputVolumeUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onDefaultInputVolumeUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onDefaultInputVolumeUpdated/respo" +
            "nse")]
        void onDefaultInputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultInputVolumeUpdated request);
        
        // CODEGEN: Generating message contract since the operation onCurrentOutputVolumeUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onCurrentOutputVolumeUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onCurrentOutputVolumeUpdated/resp" +
            "onse")]
        void onCurrentOutputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentOutputVolumeUpdated request);
        
        // CODEGEN: Generating message contract since the operation onDefaultOutputVolumeUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onDefaultOutputVolumeUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onDefaultOutputVolumeUpdated/resp" +
            "onse")]
        void onDefaultOutputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultOutputVolumeUpdated request);
        
        // CODEGEN: Generating message contract since the operation onRingerVolumeUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onRingerVolumeUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onRingerVolumeUpdated/response" +
            "")]
        void onRingerVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerVolumeUpdated request);
        
        // CODEGEN: Generating message contract since the operation onInputDeviceUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onInputDeviceUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onInputDeviceUpdated/response")]
        void onInputDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceUpdated request);
        
        // CODEGEN: Generating message contract since the operation onOutputDeviceUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onOutputDeviceUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onOutputDeviceUpdated/response")]
        void onOutputDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceUpdated request);
        
        // CODEGEN: Generating message contract since the operation onRingerDeviceUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onRingerDeviceUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onRingerDeviceUpdated/response" +
            "")]
        void onRingerDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerDeviceUpdated request);
        
        // CODEGEN: Generating message contract since the operation onMuteStateUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onMuteStateUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onMuteStateUpdated/response")]
        void onMuteStateUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onMuteStateUpdated request);
        
        // CODEGEN: Generating message contract since the operation onCapabilitiesUpdated is neither RPC nor document wrapped.
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onCapabilitiesUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onCapabilitiesUpdated/response" +
            "")]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCapabilitiesUpdated request);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onDevicePluggedIn", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onDevicePluggedIn/response")]
        void onDevicePluggedIn(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDevicePluggedIn request);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onDeviceUnplugged", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onDeviceUnplugged/response")]
        void onDeviceUnplugged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeviceUnplugged request);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onInputDeviceRemoved", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onInputDeviceRemoved/response")]
        void onInputDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceRemoved request);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onOutputDeviceRemoved", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onOutputDeviceRemoved/response")]
        void onOutputDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceRemoved request);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://v2.soap.uc.calranex.com/CallbackListener/onDeadConnectionStateUpdated", ReplyAction="http://v2.soap.uc.calranex.com/CallbackListener/onDeadConnectionStateUpdated/r" +
            "esponse")]
        void onDeadConnectionStateUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeadConnectionStateUpdated request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AudioCallbackListenerClient : System.ServiceModel.ClientBase<AudioCallbackListener>, AudioCallbackListener {
        
        /// <remarks/>
        public AudioCallbackListenerClient() {
        }
        
        /// <remarks/>
        public AudioCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public AudioCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public AudioCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public AudioCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onError request) {
            base.Channel.onError(request);
        }

        /// <remarks/>
        public void onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.Error Error) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onError inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onError(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onAudioSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onAudioSnapshot request) {
            base.Channel.onAudioSnapshot(request);
        }
        
        /// <remarks/>
        public void onAudioSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioSettings audioSettings, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCapability[] capabilities, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice[] inputDevices, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice[] outputDevices) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onAudioSnapshot inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onAudioSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.audioSettings = audioSettings;
            inValue.capabilities = capabilities;
            inValue.inputDevices = inputDevices;
            inValue.outputDevices = outputDevices;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onAudioSnapshot(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onCurrentInputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentInputVolumeUpdated request) {
            base.Channel.onCurrentInputVolumeUpdated(request);
        }
        
        /// <remarks/>
        public void onCurrentInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentInputVolumeUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentInputVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.volumeLevel = volumeLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onCurrentInputVolumeUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onDefaultInputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultInputVolumeUpdated request) {
            base.Channel.onDefaultInputVolumeUpdated(request);
        }
        
        /// <remarks/>
        public void onDefaultInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultInputVolumeUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultInputVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.volumeLevel = volumeLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onDefaultInputVolumeUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onCurrentOutputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentOutputVolumeUpdated request) {
            base.Channel.onCurrentOutputVolumeUpdated(request);
        }
        
        /// <remarks/>
        public void onCurrentOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentOutputVolumeUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCurrentOutputVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.volumeLevel = volumeLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onCurrentOutputVolumeUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onDefaultOutputVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultOutputVolumeUpdated request) {
            base.Channel.onDefaultOutputVolumeUpdated(request);
        }
        
        /// <remarks/>
        public void onDefaultOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultOutputVolumeUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDefaultOutputVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.volumeLevel = volumeLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onDefaultOutputVolumeUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onRingerVolumeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerVolumeUpdated request) {
            base.Channel.onRingerVolumeUpdated(request);
        }
        
        /// <remarks/>
        public void onRingerVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerVolumeUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.volumeLevel = volumeLevel;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onRingerVolumeUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onInputDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceUpdated request) {
            base.Channel.onInputDeviceUpdated(request);
        }
        
        /// <remarks/>
        public void onInputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice inputDevice) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.inputDevice = inputDevice;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onInputDeviceUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onOutputDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceUpdated request) {
            base.Channel.onOutputDeviceUpdated(request);
        }
        
        /// <remarks/>
        public void onOutputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice outputDevice) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.outputDevice = outputDevice;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onOutputDeviceUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onRingerDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerDeviceUpdated request) {
            base.Channel.onRingerDeviceUpdated(request);
        }
        
        /// <remarks/>
        public void onRingerDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice ringerDevice) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerDeviceUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onRingerDeviceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.ringerDevice = ringerDevice;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onRingerDeviceUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onMuteStateUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onMuteStateUpdated request) {
            base.Channel.onMuteStateUpdated(request);
        }
        
        /// <remarks/>
        public void onMuteStateUpdated(int sequenceNumber, string clientId, bool isMuted) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onMuteStateUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onMuteStateUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.isMuted = isMuted;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onMuteStateUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        /// <remarks/>
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCapabilitiesUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onDevicePluggedIn(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDevicePluggedIn request) {
            base.Channel.onDevicePluggedIn(request);
        }
        
        /// <remarks/>
        public void onDevicePluggedIn(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice device) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDevicePluggedIn inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDevicePluggedIn();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onDevicePluggedIn(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onDeviceUnplugged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeviceUnplugged request) {
            base.Channel.onDeviceUnplugged(request);
        }
        
        /// <remarks/>
        public void onDeviceUnplugged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice device) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeviceUnplugged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeviceUnplugged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onDeviceUnplugged(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onInputDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceRemoved request) {
            base.Channel.onInputDeviceRemoved(request);
        }
        
        /// <remarks/>
        public void onInputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice device) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceRemoved inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onInputDeviceRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onInputDeviceRemoved(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onOutputDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceRemoved request) {
            base.Channel.onOutputDeviceRemoved(request);
        }
        
        /// <remarks/>
        public void onOutputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice device) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceRemoved inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onOutputDeviceRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onOutputDeviceRemoved(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AudioCallbackListener.onDeadConnectionStateUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeadConnectionStateUpdated request) {
            base.Channel.onDeadConnectionStateUpdated(request);
        }
        
        /// <remarks/>
        public void onDeadConnectionStateUpdated(int sequenceNumber, string clientId, int callId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeadConnectionStateUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.onDeadConnectionStateUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.callId = callId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioCallbackListener)(this)).onDeadConnectionStateUpdated(inValue);
        }
    }
}
