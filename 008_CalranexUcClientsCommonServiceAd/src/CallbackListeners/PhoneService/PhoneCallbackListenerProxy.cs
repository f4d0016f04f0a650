namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onDoNotDisturbUpdated", WrapperNamespace = "http://client.phone.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onDoNotDisturbUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;

        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DoNotDisturbFeatureInformation doNotDisturbFeatureInformation;
        
        public onDoNotDisturbUpdated()
        {
        }
        
        public onDoNotDisturbUpdated(int sequenceNumber, string clientId, DoNotDisturbFeatureInformation doNotDisturbFeatureInformation)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.doNotDisturbFeatureInformation = doNotDisturbFeatureInformation;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onCallParked", WrapperNamespace = "http://client.phone.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCallParked
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;

        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conversationId;

        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 3)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parkedToNumber;
        
        public onCallParked()
        {
        }
        
        public onCallParked(int sequenceNumber, string clientId, string conversationId, string parkedToNumber)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.parkedToNumber = parkedToNumber;
        }
    }

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onCapabilitiesUpdated", WrapperNamespace = "http://client.phone.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCapabilitiesUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute("capabilities", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhoneCapability[] capabilities;
        
        public onCapabilitiesUpdated()
        {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, PhoneCapability[] capabilities)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onCallAuthorizationCodeExpected", WrapperNamespace = "http://client.phone.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCallAuthorizationCodeExpected
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.phone.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conversationId;
        
        public onCallAuthorizationCodeExpected()
        {
        }
        
        public onCallAuthorizationCodeExpected(int sequenceNumber, string clientId, string conversationId)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
        }
    }

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PhoneCallbackListenerClient : System.ServiceModel.ClientBase<PhoneCallbackListener>, PhoneCallbackListener
    {
        public PhoneCallbackListenerClient()
        {
        }
        
        public PhoneCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public PhoneCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PhoneCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PhoneCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onPhoneParticipantUpdated(onPhoneParticipantUpdated request)
        {
            base.Channel.onPhoneParticipantUpdated(request);
        }
        
        public void onPhoneParticipantUpdated(int sequenceNumber, string clientId, PhoneParticipant phoneParticipant)
        {
            onPhoneParticipantUpdated inValue = new onPhoneParticipantUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phoneParticipant = phoneParticipant;
            ((PhoneCallbackListener)(this)).onPhoneParticipantUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onLineStateUpdated(onLineStateUpdated request)
        {
            base.Channel.onLineStateUpdated(request);
        }
        
        public void onLineStateUpdated(int sequenceNumber, string clientId, LineState line)
        {
            onLineStateUpdated inValue = new onLineStateUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.line = line;
            ((PhoneCallbackListener)(this)).onLineStateUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onPhoneSnapshot(onPhoneSnapshot request)
        {
            base.Channel.onPhoneSnapshot(request);
        }
        
        public void onPhoneSnapshot(int sequenceNumber, string clientId, PhoneData phoneData, PhoneCapability[] capabilities)
        {
            onPhoneSnapshot inValue = new onPhoneSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phoneData = phoneData;
            inValue.capabilities = capabilities;
            ((PhoneCallbackListener)(this)).onPhoneSnapshot(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onPhoneReset(onPhoneReset request)
        {
            base.Channel.onPhoneReset(request);
        }
        
        public void onPhoneReset(int sequenceNumber, string clientId, PhoneData phoneData, ResetReason resetReason)
        {
            onPhoneReset inValue = new onPhoneReset();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phoneData = phoneData;
            inValue.resetReason = resetReason;
            ((PhoneCallbackListener)(this)).onPhoneReset(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onError(onError request)
        {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error)
        {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((PhoneCallbackListener)(this)).onError(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onLineStateRemoved(onLineStateRemoved request)
        {
            base.Channel.onLineStateRemoved(request);
        }
        
        public void onLineStateRemoved(int sequenceNumber, string clientId, string lineId)
        {
            onLineStateRemoved inValue = new onLineStateRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.lineId = lineId;
            ((PhoneCallbackListener)(this)).onLineStateRemoved(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onDefaultLineUpdated(onDefaultLineUpdated request)
        {
            base.Channel.onDefaultLineUpdated(request);
        }
        
        public void onDefaultLineUpdated(int sequenceNumber, string clientId, string lineId)
        {
            onDefaultLineUpdated inValue = new onDefaultLineUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.lineId = lineId;
            ((PhoneCallbackListener)(this)).onDefaultLineUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onDoNotDisturbUpdated(onDoNotDisturbUpdated request)
        {
            base.Channel.onDoNotDisturbUpdated(request);
        }
        
        public void onDoNotDisturbUpdated(int sequenceNumber, string clientId, DoNotDisturbFeatureInformation doNotDisturbFeatureInformation)
        {
            onDoNotDisturbUpdated inValue = new onDoNotDisturbUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.doNotDisturbFeatureInformation = doNotDisturbFeatureInformation;
            ((PhoneCallbackListener)(this)).onDoNotDisturbUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onCallParked(onCallParked request)
        {
            base.Channel.onCallParked(request);
        }
        
        public void onCallParked(int sequenceNumber, string clientId, string conversationId, string parkedToNumber)
        {
            onCallParked inValue = new onCallParked();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.parkedToNumber = parkedToNumber;
            ((PhoneCallbackListener)(this)).onCallParked(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, PhoneCapability[] capabilities)
        {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((PhoneCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void PhoneCallbackListener.onCallAuthorizationCodeExpected(onCallAuthorizationCodeExpected request)
        {
            base.Channel.onCallAuthorizationCodeExpected(request);
        }
        
        public void onCallAuthorizationCodeExpected(int sequenceNumber, string clientId, string conversationId)
        {
            onCallAuthorizationCodeExpected inValue = new onCallAuthorizationCodeExpected();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            ((PhoneCallbackListener)(this)).onCallAuthorizationCodeExpected(inValue);
        }
    }
}
