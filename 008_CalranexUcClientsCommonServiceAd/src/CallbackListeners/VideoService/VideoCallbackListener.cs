namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class Error {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class ErrorDetail {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.calranex.com/types")]
    public class VideoDevice {
        
        private int deviceIdField;
        
        private string nameField;
        
        private string vendorField;
        
        private bool selectedField;
        
        private string osDeviceStringField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int deviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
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
        public bool selected {
            get {
                return this.selectedField;
            }
            set {
                this.selectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string osDeviceString {
            get {
                return this.osDeviceStringField;
            }
            set {
                this.osDeviceStringField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.calranex.com/types")]
    public class VideoSettings {
        
        private bool videoDisabledField;
        
        private bool muteVideoOnAudioMuteField;
        
        private bool muteVideoOnEscalationField;
        
        private bool muteVideoOnAllNewCallsField;
        
        private bool muteVideoOnAllResumedCallsField;
        
        private bool attemptVideoWithHandsetCallsField;
        
        private LowBitRateLevel lowBitRateLevelField;
        
        private bool staticThrottlingEnabledField;
        
        private bool dynamicThrottlingEnabledField;
        
        private ProfileLevel throttleEncodeCapField;
        
        private ProfileLevel throttleDecodeCapField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool videoDisabled {
            get {
                return this.videoDisabledField;
            }
            set {
                this.videoDisabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool muteVideoOnAudioMute {
            get {
                return this.muteVideoOnAudioMuteField;
            }
            set {
                this.muteVideoOnAudioMuteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool muteVideoOnEscalation {
            get {
                return this.muteVideoOnEscalationField;
            }
            set {
                this.muteVideoOnEscalationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool muteVideoOnAllNewCalls {
            get {
                return this.muteVideoOnAllNewCallsField;
            }
            set {
                this.muteVideoOnAllNewCallsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool muteVideoOnAllResumedCalls {
            get {
                return this.muteVideoOnAllResumedCallsField;
            }
            set {
                this.muteVideoOnAllResumedCallsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool attemptVideoWithHandsetCalls {
            get {
                return this.attemptVideoWithHandsetCallsField;
            }
            set {
                this.attemptVideoWithHandsetCallsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public LowBitRateLevel lowBitRateLevel {
            get {
                return this.lowBitRateLevelField;
            }
            set {
                this.lowBitRateLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool staticThrottlingEnabled {
            get {
                return this.staticThrottlingEnabledField;
            }
            set {
                this.staticThrottlingEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool dynamicThrottlingEnabled {
            get {
                return this.dynamicThrottlingEnabledField;
            }
            set {
                this.dynamicThrottlingEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public ProfileLevel throttleEncodeCap {
            get {
                return this.throttleEncodeCapField;
            }
            set {
                this.throttleEncodeCapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public ProfileLevel throttleDecodeCap {
            get {
                return this.throttleDecodeCapField;
            }
            set {
                this.throttleDecodeCapField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public class onError {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoSnapshot", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoSnapshot {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public VideoSettings videoSettings;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=3)]
        public VideoCapability[] capabilities;
        
        [System.Xml.Serialization.XmlElementAttribute("videoDeviceList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=4)]
        public VideoDevice[] videoDeviceList;
        
        public onVideoSnapshot() {
        }
        
        public onVideoSnapshot(int sequenceNumber, string clientId, VideoSettings videoSettings, VideoCapability[] capabilities, VideoDevice[] videoDeviceList) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.videoSettings = videoSettings;
            this.capabilities = capabilities;
            this.videoDeviceList = videoDeviceList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCapabilitiesUpdated {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public VideoCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, VideoCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoDisableStateChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoDisableStateChanged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool disabled;
        
        public onVideoDisableStateChanged() {
        }
        
        public onVideoDisableStateChanged(int sequenceNumber, string clientId, bool disabled) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.disabled = disabled;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onMuteVideoOnAudioMuteChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onMuteVideoOnAudioMuteChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool muteVideoOnAudioMute;
        
        public onMuteVideoOnAudioMuteChanged() {
        }
        
        public onMuteVideoOnAudioMuteChanged(int sequenceNumber, string clientId, bool muteVideoOnAudioMute) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.muteVideoOnAudioMute = muteVideoOnAudioMute;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onPauseVideoStateChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onPauseVideoStateChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool pause;
        
        public onPauseVideoStateChanged() {
        }
        
        public onPauseVideoStateChanged(int sequenceNumber, string clientId, bool pause) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.pause = pause;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoDeviceSelected", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoDeviceSelected {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public int videoDeviceId;
        
        public onVideoDeviceSelected() {
        }
        
        public onVideoDeviceSelected(int sequenceNumber, string clientId, int videoDeviceId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.videoDeviceId = videoDeviceId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoDeviceAdded", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoDeviceAdded {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public VideoDevice videoDevice;
        
        public onVideoDeviceAdded() {
        }
        
        public onVideoDeviceAdded(int sequenceNumber, string clientId, VideoDevice videoDevice) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.videoDevice = videoDevice;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoDeviceRemoved", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoDeviceRemoved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public int videoDeviceId;
        
        public onVideoDeviceRemoved() {
        }
        
        public onVideoDeviceRemoved(int sequenceNumber, string clientId, int videoDeviceId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.videoDeviceId = videoDeviceId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVideoDeviceInUse", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onVideoDeviceInUse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public int videoDeviceId;
        
        public onVideoDeviceInUse() {
        }
        
        public onVideoDeviceInUse(int sequenceNumber, string clientId, int videoDeviceId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.videoDeviceId = videoDeviceId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onAttemptVideoWithHandsetCallsChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onAttemptVideoWithHandsetCallsChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool attemptVideoWithHandsetCalls;
        
        public onAttemptVideoWithHandsetCallsChanged() {
        }
        
        public onAttemptVideoWithHandsetCallsChanged(int sequenceNumber, string clientId, bool attemptVideoWithHandsetCalls) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.attemptVideoWithHandsetCalls = attemptVideoWithHandsetCalls;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onRenderVideoFullscreenExited", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onRenderVideoFullscreenExited {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public int streamId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=3)]
        public bool localStream;
        
        public onRenderVideoFullscreenExited() {
        }
        
        public onRenderVideoFullscreenExited(int sequenceNumber, string clientId, int streamId, bool localStream) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.streamId = streamId;
            this.localStream = localStream;
        }
    }
}
