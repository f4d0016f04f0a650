using System;
using System.Diagnostics;
using System.ComponentModel;
using log4net;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.calranex.com/types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RTCPStatistics {
        private int fractionLostField;
        
        private long cumulativeLostField;
        
        private long extendedMaxField;
        
        private long jitterField;
        
        private int rttField;
        
        private int bytesSentField;
        
        private int packetsSentField;
        
        private int bytesReceivedField;
        
        private int packetsReceivedField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int fractionLost {
            get {
                return this.fractionLostField;
            }
            set {
                this.fractionLostField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long cumulativeLost {
            get {
                return this.cumulativeLostField;
            }
            set {
                this.cumulativeLostField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long extendedMax {
            get {
                return this.extendedMaxField;
            }
            set {
                this.extendedMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long jitter {
            get {
                return this.jitterField;
            }
            set {
                this.jitterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int rtt {
            get {
                return this.rttField;
            }
            set {
                this.rttField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int bytesSent {
            get {
                return this.bytesSentField;
            }
            set {
                this.bytesSentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int packetsSent {
            get {
                return this.packetsSentField;
            }
            set {
                this.packetsSentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int bytesReceived {
            get {
                return this.bytesReceivedField;
            }
            set {
                this.bytesReceivedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int packetsReceived {
            get {
                return this.packetsReceivedField;
            }
            set {
                this.packetsReceivedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribe", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class subscribeRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public subscribeRequest() {
        }
        
        public subscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="subscribeResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class subscribeResponse {
        
        public subscribeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribe", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class unsubscribeRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public unsubscribeRequest() {
        }
        
        public unsubscribeRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="unsubscribeResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class unsubscribeResponse {
        
        public unsubscribeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="renderVideo", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class renderVideoRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public int videoStreamHandle;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        public int videoWindowHandle;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=3)]
        public ShowCommand showCommand;
        
        public renderVideoRequest() {
        }
        
        public renderVideoRequest(string clientId, int videoStreamHandle, int videoWindowHandle, ShowCommand showCommand) {
            this.clientId = clientId;
            this.videoStreamHandle = videoStreamHandle;
            this.videoWindowHandle = videoWindowHandle;
            this.showCommand = showCommand;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="initialize", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class initializeRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        public initializeRequest() {
        }
        
        public initializeRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="initializeResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class initializeResponse {
        
        public initializeResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="showVideoSettingsDialog", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class showVideoSettingsDialogRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public string windowTitle;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        public int parentWindow;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=3)]
        public int offsetLeft;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=4)]
        public int offsetTop;
        
        public showVideoSettingsDialogRequest() {
        }
        
        public showVideoSettingsDialogRequest(string clientId, string windowTitle, int parentWindow, int offsetLeft, int offsetTop) {
            this.clientId = clientId;
            this.windowTitle = windowTitle;
            this.parentWindow = parentWindow;
            this.offsetLeft = offsetLeft;
            this.offsetTop = offsetTop;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="disableVideo", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class disableVideoRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public bool disable;
        
        public disableVideoRequest() {
        }
        
        public disableVideoRequest(string clientId, bool disable) {
            this.clientId = clientId;
            this.disable = disable;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAudioMute", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class muteVideoOnAudioMuteRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public bool muteVideoOnAudioMute;
        
        public muteVideoOnAudioMuteRequest() {
        }
        
        public muteVideoOnAudioMuteRequest(string clientId, bool muteVideoOnAudioMute) {
            this.clientId = clientId;
            this.muteVideoOnAudioMute = muteVideoOnAudioMute;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="muteVideoOnAudioMuteResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class muteVideoOnAudioMuteResponse {
        
        public muteVideoOnAudioMuteResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cloneStream", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class cloneStreamRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public int streamId;
        
        public cloneStreamRequest() {
        }
        
        public cloneStreamRequest(string clientId, int streamId) {
            this.clientId = clientId;
            this.streamId = streamId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cloneStreamResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class cloneStreamResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public int newStreamId;
        
        public cloneStreamResponse() {
        }
        
        public cloneStreamResponse(int newStreamId) {
            this.newStreamId = newStreamId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="renderVideoFullscreen", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class renderVideoFullscreenRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=1)]
        public int screenNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.video.v2.soap.uc.calranex.com", Order=2)]
        public int streamId;
        
        public renderVideoFullscreenRequest() {
        }
        
        public renderVideoFullscreenRequest(string clientId, int screenNumber, int streamId) {
            this.clientId = clientId;
            this.screenNumber = screenNumber;
            this.streamId = streamId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="pauseVideoResponse", WrapperNamespace="http://service.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class pauseVideoResponse {
        
        public pauseVideoResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VideoFrameInfo {
        private int sentKeyFramesField;
        
        private int sentDeltaFramesField;
        
        private int receivedKeyFramesField;
        
        private int receivedDeltaFramesField;
        
        private int zeroEncodeFramesField;
        
        private int zeroDecodeFramesField;
        
        private int errorDecodeFramesField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int sentKeyFrames {
            get {
                return this.sentKeyFramesField;
            }
            set {
                this.sentKeyFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int sentDeltaFrames {
            get {
                return this.sentDeltaFramesField;
            }
            set {
                this.sentDeltaFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int receivedKeyFrames {
            get {
                return this.receivedKeyFramesField;
            }
            set {
                this.receivedKeyFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int receivedDeltaFrames {
            get {
                return this.receivedDeltaFramesField;
            }
            set {
                this.receivedDeltaFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int zeroEncodeFrames {
            get {
                return this.zeroEncodeFramesField;
            }
            set {
                this.zeroEncodeFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int zeroDecodeFrames {
            get {
                return this.zeroDecodeFramesField;
            }
            set {
                this.zeroDecodeFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int errorDecodeFrames {
            get {
                return this.errorDecodeFramesField;
            }
            set {
                this.errorDecodeFramesField = value;
            }
        }
    }
}
