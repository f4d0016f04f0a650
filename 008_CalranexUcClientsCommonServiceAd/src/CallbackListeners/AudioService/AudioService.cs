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
}
