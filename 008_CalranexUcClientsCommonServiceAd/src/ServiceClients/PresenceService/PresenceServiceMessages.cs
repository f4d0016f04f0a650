using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService
{
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName="subscribe", WrapperNamespace="http://service.presence.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class subscribeRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;

        public subscribeRequest()
        {
        }

        public subscribeRequest(string clientId)
        {
            this.clientId = clientId;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName="subscribeResponse", WrapperNamespace="http://service.presence.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class subscribeResponse
    {
        public subscribeResponse()
        {
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName="unsubscribe", WrapperNamespace="http://service.presence.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class unsubscribeRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;

        public unsubscribeRequest()
        {
        }

        public unsubscribeRequest(string clientId)
        {
            this.clientId = clientId;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName="unsubscribeResponse", WrapperNamespace="http://service.presence.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class unsubscribeResponse
    {
        public unsubscribeResponse()
        {
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class initialize
    {
        private string clientIdField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class initializeRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public initialize initialize;

        public initializeRequest()
        {
        }

        public initializeRequest(initialize initialize)
        {
            this.initialize = initialize;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class initializeResponse
    {
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class initializeResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public initializeResponse initializeResponse;

        public initializeResponse1()
        {
        }

        public initializeResponse1(initializeResponse initializeResponse)
        {
            this.initializeResponse = initializeResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class createCustomPresenceState
    {
        private string clientIdField;

        private PresenceState stateField;

        private string messageField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PresenceState state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class createCustomPresenceStateRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public createCustomPresenceState createCustomPresenceState;

        public createCustomPresenceStateRequest()
        {
        }

        public createCustomPresenceStateRequest(createCustomPresenceState createCustomPresenceState)
        {
            this.createCustomPresenceState = createCustomPresenceState;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class createCustomPresenceStateResponse
    {
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class createCustomPresenceStateResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public createCustomPresenceStateResponse createCustomPresenceStateResponse;

        public createCustomPresenceStateResponse1()
        {
        }

        public createCustomPresenceStateResponse1(createCustomPresenceStateResponse createCustomPresenceStateResponse)
        {
            this.createCustomPresenceStateResponse = createCustomPresenceStateResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class removeCustomPresenceState
    {
        private string clientIdField;

        private PresenceState stateField;

        private string messageField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PresenceState state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class removeCustomPresenceStateRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public removeCustomPresenceState removeCustomPresenceState;

        public removeCustomPresenceStateRequest()
        {
        }

        public removeCustomPresenceStateRequest(removeCustomPresenceState removeCustomPresenceState)
        {
            this.removeCustomPresenceState = removeCustomPresenceState;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class removeCustomPresenceStateResponse
    {
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class removeCustomPresenceStateResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public removeCustomPresenceStateResponse removeCustomPresenceStateResponse;

        public removeCustomPresenceStateResponse1()
        {
        }

        public removeCustomPresenceStateResponse1(removeCustomPresenceStateResponse removeCustomPresenceStateResponse)
        {
            this.removeCustomPresenceStateResponse = removeCustomPresenceStateResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class clearToDerivedPresence
    {
        private string clientIdField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class clearToDerivedPresenceRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public clearToDerivedPresence clearToDerivedPresence;

        public clearToDerivedPresenceRequest()
        {
        }

        public clearToDerivedPresenceRequest(clearToDerivedPresence clearToDerivedPresence)
        {
            this.clearToDerivedPresence = clearToDerivedPresence;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class clearToDerivedPresenceResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPresenceResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPrivacyListResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class respondToSubscriptionRequestResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class startWatchingResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class stopWatchingResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setCalendarIntegrationResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPhonePresenceOption
    {
        private string clientIdField;

        private PhonePresenceOptionType phonePresenceIntegrationTypeField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PhonePresenceOptionType phonePresenceIntegrationType
        {
            get
            {
                return this.phonePresenceIntegrationTypeField;
            }
            set
            {
                this.phonePresenceIntegrationTypeField = value;
            }
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setIdle
    {
        private string clientIdField;

        private bool idleField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool idle
        {
            get
            {
                return this.idleField;
            }
            set
            {
                this.idleField = value;
            }
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setIdleResponse
    {
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class enableOutOfOffice
    {
        private string clientIdField;

        private string statusField;

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class disableOutOfOfficeResponse
    {
    }
}
