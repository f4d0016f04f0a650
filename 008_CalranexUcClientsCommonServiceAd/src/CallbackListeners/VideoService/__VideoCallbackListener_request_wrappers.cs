namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [System.ServiceModel.MessageContract(WrapperName="onMuteVideoOnAllNewCallsChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class onMuteVideoOnAllNewCallsChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool muteVideoOnAllNewCalls;
        
        public onMuteVideoOnAllNewCallsChanged() {
        }
        
        public onMuteVideoOnAllNewCallsChanged(int sequenceNumber, string clientId, bool muteVideoOnAllNewCalls) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.muteVideoOnAllNewCalls = muteVideoOnAllNewCalls;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onMuteVideoOnEscalationChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onMuteVideoOnEscalationChanged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool muteVideoOnEscalation;
        
        public onMuteVideoOnEscalationChanged() {
        }
        
        public onMuteVideoOnEscalationChanged(int sequenceNumber, string clientId, bool muteVideoOnEscalation) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.muteVideoOnEscalation = muteVideoOnEscalation;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="onMuteVideoOnAllResumedCallsChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class onMuteVideoOnAllResumedCallsChanged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        public bool muteVideoOnAllResumedCalls;
        
        public onMuteVideoOnAllResumedCallsChanged() {
        }
        
        public onMuteVideoOnAllResumedCallsChanged(int sequenceNumber, string clientId, bool muteVideoOnAllResumedCalls) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.muteVideoOnAllResumedCalls = muteVideoOnAllResumedCalls;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onLowBitRateLevelChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onLowBitRateLevelChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LowBitRateLevel lowBitRateLevel;
        
        public onLowBitRateLevelChanged() {
        }
        
        public onLowBitRateLevelChanged(int sequenceNumber, string clientId, LowBitRateLevel lowBitRateLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.lowBitRateLevel = lowBitRateLevel;
        }
    }
    
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onStaticThrottlingEnabledChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onStaticThrottlingEnabledChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool staticThrottlingEnabled;
        
        public onStaticThrottlingEnabledChanged() {
        }
        
        public onStaticThrottlingEnabledChanged(int sequenceNumber, string clientId, bool staticThrottlingEnabled) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.staticThrottlingEnabled = staticThrottlingEnabled;
        }
    }
    
    [System.ServiceModel.MessageContract(WrapperName="onDynamicThrottlingEnabledChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class onDynamicThrottlingEnabledChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool dynamicThrottlingEnabled;
        
        public onDynamicThrottlingEnabledChanged() {
        }
        
        public onDynamicThrottlingEnabledChanged(int sequenceNumber, string clientId, bool dynamicThrottlingEnabled) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.dynamicThrottlingEnabled = dynamicThrottlingEnabled;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onThrottleEncodeCapChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onThrottleEncodeCapChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ProfileLevel profileLevel;
        
        public onThrottleEncodeCapChanged() {
        }
        
        public onThrottleEncodeCapChanged(int sequenceNumber, string clientId, ProfileLevel profileLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.profileLevel = profileLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onThrottleDecodeCapChanged", WrapperNamespace="http://client.video.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onThrottleDecodeCapChanged {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.video.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ProfileLevel profileLevel;
        
        public onThrottleDecodeCapChanged() {
        }
        
        public onThrottleDecodeCapChanged(int sequenceNumber, string clientId, ProfileLevel profileLevel) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.profileLevel = profileLevel;
        }
    }
}
