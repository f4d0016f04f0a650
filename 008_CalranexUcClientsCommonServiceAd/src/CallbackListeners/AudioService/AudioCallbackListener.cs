#pragma warning disable 1591

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onError {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.Error Error;
        
        /// <remarks/>
        public onError() {
        }
        
        /// <remarks/>
        public onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onAudioSnapshot", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onAudioSnapshot {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioSettings audioSettings;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("capability", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=3)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("inputDevice", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=4)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] inputDevices;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("outputDevice", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=5)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] outputDevices;
        
        /// <remarks/>
        public onAudioSnapshot() {
        }
        
        /// <remarks/>
        public onAudioSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioSettings audioSettings, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] inputDevices, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] outputDevices) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.audioSettings = audioSettings;
            this.capabilities = capabilities;
            this.inputDevices = inputDevices;
            this.outputDevices = outputDevices;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCurrentInputVolumeUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onCurrentInputVolumeUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int volumeLevel;
        
        /// <remarks/>
        public onCurrentInputVolumeUpdated() {
        }
        
        /// <remarks/>
        public onCurrentInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onDefaultInputVolumeUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onDefaultInputVolumeUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int volumeLevel;
        
        /// <remarks/>
        public onDefaultInputVolumeUpdated() {
        }
        
        /// <remarks/>
        public onDefaultInputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCurrentOutputVolumeUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onCurrentOutputVolumeUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int volumeLevel;
        
        /// <remarks/>
        public onCurrentOutputVolumeUpdated() {
        }
        
        /// <remarks/>
        public onCurrentOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onDefaultOutputVolumeUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onDefaultOutputVolumeUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int volumeLevel;
        
        /// <remarks/>
        public onDefaultOutputVolumeUpdated() {
        }
        
        /// <remarks/>
        public onDefaultOutputVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onRingerVolumeUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onRingerVolumeUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int volumeLevel;
        
        /// <remarks/>
        public onRingerVolumeUpdated() {
        }
        
        /// <remarks/>
        public onRingerVolumeUpdated(int sequenceNumber, string clientId, int volumeLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.volumeLevel = volumeLevel;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onInputDeviceUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onInputDeviceUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice inputDevice;
        
        /// <remarks/>
        public onInputDeviceUpdated() {
        }
        
        /// <remarks/>
        public onInputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice inputDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.inputDevice = inputDevice;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onOutputDeviceUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onOutputDeviceUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice outputDevice;
        
        /// <remarks/>
        public onOutputDeviceUpdated() {
        }
        
        /// <remarks/>
        public onOutputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice outputDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.outputDevice = outputDevice;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onRingerDeviceUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onRingerDeviceUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice ringerDevice;
        
        /// <remarks/>
        public onRingerDeviceUpdated() {
        }
        
        /// <remarks/>
        public onRingerDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice ringerDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.ringerDevice = ringerDevice;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onMuteStateUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onMuteStateUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public bool isMuted;
        
        /// <remarks/>
        public onMuteStateUpdated() {
        }
        
        /// <remarks/>
        public onMuteStateUpdated(int sequenceNumber, string clientId, bool isMuted) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.isMuted = isMuted;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onCapabilitiesUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("capability", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities;
        
        /// <remarks/>
        public onCapabilitiesUpdated() {
        }
        
        /// <remarks/>
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onDevicePluggedIn", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onDevicePluggedIn {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device;
        
        /// <remarks/>
        public onDevicePluggedIn() {
        }
        
        /// <remarks/>
        public onDevicePluggedIn(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onDeviceUnplugged", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onDeviceUnplugged {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device;
        
        /// <remarks/>
        public onDeviceUnplugged() {
        }
        
        /// <remarks/>
        public onDeviceUnplugged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onInputDeviceRemoved", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onInputDeviceRemoved {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device;
        
        /// <remarks/>
        public onInputDeviceRemoved() {
        }
        
        /// <remarks/>
        public onInputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onOutputDeviceRemoved", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onOutputDeviceRemoved {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device;
        
        /// <remarks/>
        public onOutputDeviceRemoved() {
        }
        
        /// <remarks/>
        public onOutputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.device = device;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onDeadConnectionStateUpdated", WrapperNamespace="http://v2.soap.uc.calranex.com/AudioService", IsWrapped=true)]
    public partial class onDeadConnectionStateUpdated {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=0)]
        public int sequenceNumber;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=1)]
        public string clientId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/AudioService", Order=2)]
        public int callId;
        
        /// <remarks/>
        public onDeadConnectionStateUpdated() {
        }
        
        /// <remarks/>
        public onDeadConnectionStateUpdated(int sequenceNumber, string clientId, int callId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.callId = callId;
        }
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
        public void onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.Error Error) {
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
        public void onAudioSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioSettings audioSettings, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] inputDevices, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice[] outputDevices) {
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
        public void onInputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice inputDevice) {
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
        public void onOutputDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice outputDevice) {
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
        public void onRingerDeviceUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice ringerDevice) {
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
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioCapability[] capabilities) {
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
        public void onDevicePluggedIn(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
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
        public void onDeviceUnplugged(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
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
        public void onInputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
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
        public void onOutputDeviceRemoved(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.AudioService.AudioDevice device) {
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

#pragma warning restore 1591
