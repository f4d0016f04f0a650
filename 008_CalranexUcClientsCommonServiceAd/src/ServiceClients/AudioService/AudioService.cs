namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService {
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public partial class AutomaticGainControlParmContainer {
        
        private bool statusField;
        
        private AutomaticGainControlModes modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AutomaticGainControlModes mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://audio.v2.soap.uc.calranex.com/types")]
    public partial class AudioStatistics {
        
        private int value1Field;
        
        private int value2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int value1 {
            get {
                return this.value1Field;
            }
            set {
                this.value1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int value2 {
            get {
                return this.value2Field;
            }
            set {
                this.value2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public partial class EchoCancellationParmContainer {
        
        private bool statusField;
        
        private EchoCancellationECModes ecModeField;
        
        private EchoCancellationAESModes aesModeField;
        
        private int aesAttentuationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EchoCancellationECModes ecMode {
            get {
                return this.ecModeField;
            }
            set {
                this.ecModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public EchoCancellationAESModes aesMode {
            get {
                return this.aesModeField;
            }
            set {
                this.aesModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int aesAttentuation {
            get {
                return this.aesAttentuationField;
            }
            set {
                this.aesAttentuationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public partial class NoiseSuppressionParmContainer {
        
        private bool statusField;
        
        private NoiseSuppressionModes modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public NoiseSuppressionModes mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com")]
    public partial class VoiceActivityDetectionParmContainer {
        
        private bool statusField;
        
        private VoiceActivityDetectionModes modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VoiceActivityDetectionModes mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("ExportSchema")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false)]
    public partial class Error : System.Xml.Serialization.IXmlSerializable {
        
        private System.Xml.XmlNode[] nodesField;
        
        public System.Xml.XmlNode[] Nodes {
            get {
                return this.nodesField;
            }
            set {
                this.nodesField = value;
            }
        }
        
        private static System.Xml.XmlQualifiedName typeName = new System.Xml.XmlQualifiedName("Error", "http://v2.soap.uc.calranex.com/Base");
        
        public void ReadXml(System.Xml.XmlReader reader) {
            this.nodesField = System.Runtime.Serialization.XmlSerializableServices.ReadNodes(reader);
        }
        
        public void WriteXml(System.Xml.XmlWriter writer) {
            System.Runtime.Serialization.XmlSerializableServices.WriteNodes(writer, this.Nodes);
        }
        
        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
        
        public static System.Xml.XmlQualifiedName ExportSchema(System.Xml.Schema.XmlSchemaSet schemas) {
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(schemas, typeName);
            return typeName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAudioInputDevices", WrapperNamespace="http://service.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getAudioInputDevicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public getAudioInputDevicesRequest() {
        }
        
        public getAudioInputDevicesRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAudioInputDevicesResponse", WrapperNamespace="http://service.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getAudioInputDevicesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("devices")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com", Order=0)]
        public AudioDevice[] devices;
        
        public getAudioInputDevicesResponse() {
        }
        
        public getAudioInputDevicesResponse(AudioDevice[] devices) {
            this.devices = devices;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAudioOutputDevices", WrapperNamespace="http://service.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getAudioOutputDevicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public getAudioOutputDevicesRequest() {
        }
        
        public getAudioOutputDevicesRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAudioOutputDevicesResponse", WrapperNamespace="http://service.audio.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getAudioOutputDevicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.audio.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("devices")]
        public AudioDevice[] devices;
        
        public getAudioOutputDevicesResponse() {
        }
        
        public getAudioOutputDevicesResponse(AudioDevice[] devices) {
            this.devices = devices;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AudioServiceClient : System.ServiceModel.ClientBase<AudioService>, AudioService {
        
        public AudioServiceClient() {
        }
        
        public AudioServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AudioServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AudioServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AudioServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }

        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }

        public void setCurrentInputVolume(string clientId, int volumeLevel) {
            base.Channel.setCurrentInputVolume(clientId, volumeLevel);
        }
        
        public int getCurrentInputVolume(string clientId) {
            return base.Channel.getCurrentInputVolume(clientId);
        }
        
        public void setDefaultInputVolume(string clientId, int volumeLevel) {
            base.Channel.setDefaultInputVolume(clientId, volumeLevel);
        }
        
        public int getDefaultInputVolume(string clientId) {
            return base.Channel.getDefaultInputVolume(clientId);
        }
        
        public void setCurrentOutputVolume(string clientId, int volumeLevel) {
            base.Channel.setCurrentOutputVolume(clientId, volumeLevel);
        }
        
        public int getCurrentOutputVolume(string clientId) {
            return base.Channel.getCurrentOutputVolume(clientId);
        }
        
        public void setDefaultOutputVolume(string clientId, int volumeLevel) {
            base.Channel.setDefaultOutputVolume(clientId, volumeLevel);
        }
        
        public int getDefaultOutputVolume(string clientId) {
            return base.Channel.getDefaultOutputVolume(clientId);
        }
        
        public void setInputLowFreqRolloff(string clientId, int rolloff) {
            base.Channel.setInputLowFreqRolloff(clientId, rolloff);
        }
        
        public void setOutputLowFreqRolloff(string clientId, int rolloff) {
            base.Channel.setOutputLowFreqRolloff(clientId, rolloff);
        }
        
        public void setRingerVolume(string clientId, int volumeLevel) {
            base.Channel.setRingerVolume(clientId, volumeLevel);
        }
        
        public int getRingerVolume(string clientId) {
            return base.Channel.getRingerVolume(clientId);
        }
        
        public void mute(string clientId) {
            base.Channel.mute(clientId);
        }
        
        public void unmute(string clientId) {
            base.Channel.unmute(clientId);
        }
        
        public AudioStatistics getAudioStatisticsForConversation(string clientId, string conversationId) {
            return base.Channel.getAudioStatisticsForConversation(clientId, conversationId);
        }
        
        public void playAudioFile(string clientId, string absolutePathToAudioFile) {
            base.Channel.playAudioFile(clientId, absolutePathToAudioFile);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService.getAudioInputDevices(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesRequest request) {
            return base.Channel.getAudioInputDevices(request);
        }
        
        public AudioDevice[] getAudioInputDevices(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioInputDevicesResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService)(this)).getAudioInputDevices(inValue);
            return retVal.devices;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService.getAudioOutputDevices(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesRequest request) {
            return base.Channel.getAudioOutputDevices(request);
        }
        
        public AudioDevice[] getAudioOutputDevices(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.getAudioOutputDevicesResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService)(this)).getAudioOutputDevices(inValue);
            return retVal.devices;
        }

        public void setAudioInputDevice(string clientId, string deviceName) {
            base.Channel.setAudioInputDevice(clientId, deviceName);
        }

        public void setAudioOutputDevice(string clientId, string deviceName) {
            base.Channel.setAudioOutputDevice(clientId, deviceName);
        }

        public void setRingerDevice(string clientId, string deviceName) {
            base.Channel.setRingerDevice(clientId, deviceName);
        }

        public AudioDevice getAudioInputDevice(string clientId) {
            return base.Channel.getAudioInputDevice(clientId);
        }

        public AudioDevice getAudioOutputDevice(string clientId) {
            return base.Channel.getAudioOutputDevice(clientId);
        }

        public AudioDevice getRingerDevice(string clientId) {
            return base.Channel.getRingerDevice(clientId);
        }

        public void setAutomaticGainControlParameters(string clientId, bool enable, AutomaticGainControlModes mode) {
            base.Channel.setAutomaticGainControlParameters(clientId, enable, mode);
        }

        public AutomaticGainControlParmContainer getAutomaticGainControlParameters(string clientId) {
            return base.Channel.getAutomaticGainControlParameters(clientId);
        }

        public void setEchoCancellationParameters(string clientId, bool enable, EchoCancellationECModes ecMode, EchoCancellationAESModes aesMode, int aesAttentuation) {
            base.Channel.setEchoCancellationParameters(clientId, enable, ecMode, aesMode, aesAttentuation);
        }

        public EchoCancellationParmContainer getEchoCancellationParameters(string clientId) {
            return base.Channel.getEchoCancellationParameters(clientId);
        }

        public void setNoiseSuppressionParameters(string clientId, bool enable, NoiseSuppressionModes mode) {
            base.Channel.setNoiseSuppressionParameters(clientId, enable, mode);
        }

        public NoiseSuppressionParmContainer getNoiseSuppressionParameters(string clientId) {
            return base.Channel.getNoiseSuppressionParameters(clientId);
        }

        public void setVoiceActivityDetectionParameters(string clientId, bool enable, VoiceActivityDetectionModes mode) {
            base.Channel.setVoiceActivityDetectionParameters(clientId, enable, mode);
        }

        public VoiceActivityDetectionParmContainer getVoiceActivityDetectionParameters(string clientId) {
            return base.Channel.getVoiceActivityDetectionParameters(clientId);
        }

        public void setLowBandwidthMode(string clientId, bool enable) {
            base.Channel.setLowBandwidthMode(clientId, enable);
        }
    }
}
