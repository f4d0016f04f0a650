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
    [MessageContract(IsWrapped=false)]
    public class clearToDerivedPresenceResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public clearToDerivedPresenceResponse clearToDerivedPresenceResponse;

        public clearToDerivedPresenceResponse1()
        {
        }

        public clearToDerivedPresenceResponse1(clearToDerivedPresenceResponse clearToDerivedPresenceResponse)
        {
            this.clearToDerivedPresenceResponse = clearToDerivedPresenceResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPresence
    {
        private string clientIdField;

        private PresenceState stateField;

        private string messageField;

        private bool persistentField;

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

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool persistent
        {
            get
            {
                return this.persistentField;
            }
            set
            {
                this.persistentField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPresenceRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPresence setPresence;

        public setPresenceRequest()
        {
        }

        public setPresenceRequest(setPresence setPresence)
        {
            this.setPresence = setPresence;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPresenceResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPresenceResponse setPresenceResponse;

        public setPresenceResponse1()
        {
        }

        public setPresenceResponse1(setPresenceResponse setPresenceResponse)
        {
            this.setPresenceResponse = setPresenceResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPrivacyList
    {
        private string clientIdField;

        private PrivacyEntry[] privacyListField;

        private bool companyAllowedField;

        private bool allOthersAllowedField;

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

        [XmlElement("privacyList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PrivacyEntry[] privacyList
        {
            get
            {
                return this.privacyListField;
            }
            set
            {
                this.privacyListField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool companyAllowed
        {
            get
            {
                return this.companyAllowedField;
            }
            set
            {
                this.companyAllowedField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool allOthersAllowed
        {
            get
            {
                return this.allOthersAllowedField;
            }
            set
            {
                this.allOthersAllowedField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPrivacyListRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPrivacyList setPrivacyList;

        public setPrivacyListRequest()
        {
        }

        public setPrivacyListRequest(setPrivacyList setPrivacyList)
        {
            this.setPrivacyList = setPrivacyList;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPrivacyListResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPrivacyListResponse setPrivacyListResponse;

        public setPrivacyListResponse1()
        {
        }

        public setPrivacyListResponse1(setPrivacyListResponse setPrivacyListResponse)
        {
            this.setPrivacyListResponse = setPrivacyListResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class respondToSubscriptionRequest
    {
        private string clientIdField;

        private string contactIdField;

        private SubscriptionResponse responseField;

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
        public string contactId
        {
            get
            {
                return this.contactIdField;
            }
            set
            {
                this.contactIdField = value;
            }
        }

        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public SubscriptionResponse response
        {
            get
            {
                return this.responseField;
            }
            set
            {
                this.responseField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class respondToSubscriptionRequestRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public respondToSubscriptionRequest respondToSubscriptionRequest;

        public respondToSubscriptionRequestRequest()
        {
        }

        public respondToSubscriptionRequestRequest(respondToSubscriptionRequest respondToSubscriptionRequest)
        {
            this.respondToSubscriptionRequest = respondToSubscriptionRequest;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class respondToSubscriptionRequestResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public respondToSubscriptionRequestResponse respondToSubscriptionRequestResponse;

        public respondToSubscriptionRequestResponse1()
        {
        }

        public respondToSubscriptionRequestResponse1(respondToSubscriptionRequestResponse respondToSubscriptionRequestResponse)
        {
            this.respondToSubscriptionRequestResponse = respondToSubscriptionRequestResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class startWatching
    {
        private string clientIdField;

        private string[] contactIdsField;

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

        [XmlElement("contactIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] contactIds
        {
            get
            {
                return this.contactIdsField;
            }
            set
            {
                this.contactIdsField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class startWatchingRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public startWatching startWatching;

        public startWatchingRequest()
        {
        }

        public startWatchingRequest(startWatching startWatching)
        {
            this.startWatching = startWatching;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class startWatchingResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public startWatchingResponse startWatchingResponse;

        public startWatchingResponse1()
        {
        }

        public startWatchingResponse1(startWatchingResponse startWatchingResponse)
        {
            this.startWatchingResponse = startWatchingResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class stopWatching
    {
        private string clientIdField;

        private string[] contactIdsField;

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

        [XmlElement("contactIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string[] contactIds
        {
            get
            {
                return this.contactIdsField;
            }
            set
            {
                this.contactIdsField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class stopWatchingRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public stopWatching stopWatching;

        public stopWatchingRequest()
        {
        }

        public stopWatchingRequest(stopWatching stopWatching)
        {
            this.stopWatching = stopWatching;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class stopWatchingResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public stopWatchingResponse stopWatchingResponse;

        public stopWatchingResponse1()
        {
        }

        public stopWatchingResponse1(stopWatchingResponse stopWatchingResponse)
        {
            this.stopWatchingResponse = stopWatchingResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setCalendarIntegration
    {
        private string clientIdField;

        private bool enableField;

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
        public bool enable
        {
            get
            {
                return this.enableField;
            }
            set
            {
                this.enableField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setCalendarIntegrationRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setCalendarIntegration setCalendarIntegration;

        public setCalendarIntegrationRequest()
        {
        }

        public setCalendarIntegrationRequest(setCalendarIntegration setCalendarIntegration)
        {
            this.setCalendarIntegration = setCalendarIntegration;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setCalendarIntegrationResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setCalendarIntegrationResponse setCalendarIntegrationResponse;

        public setCalendarIntegrationResponse1()
        {
        }

        public setCalendarIntegrationResponse1(setCalendarIntegrationResponse setCalendarIntegrationResponse)
        {
            this.setCalendarIntegrationResponse = setCalendarIntegrationResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class setPhonePresenceOptionResponse
    {
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPhonePresenceOptionRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPhonePresenceOption setPhonePresenceOption;

        public setPhonePresenceOptionRequest()
        {
        }

        public setPhonePresenceOptionRequest(setPhonePresenceOption setPhonePresenceOption)
        {
            this.setPhonePresenceOption = setPhonePresenceOption;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setPhonePresenceOptionResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setPhonePresenceOptionResponse setPhonePresenceOptionResponse;

        public setPhonePresenceOptionResponse1()
        {
        }

        public setPhonePresenceOptionResponse1(setPhonePresenceOptionResponse setPhonePresenceOptionResponse)
        {
            this.setPhonePresenceOptionResponse = setPhonePresenceOptionResponse;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setIdleRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setIdle setIdle;

        public setIdleRequest()
        {
        }

        public setIdleRequest(setIdle setIdle)
        {
            this.setIdle = setIdle;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class setIdleResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public setIdleResponse setIdleResponse;

        public setIdleResponse1()
        {
        }

        public setIdleResponse1(setIdleResponse setIdleResponse)
        {
            this.setIdleResponse = setIdleResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class enableOutOfOfficeResponse
    {
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class enableOutOfOfficeRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public enableOutOfOffice enableOutOfOffice;

        public enableOutOfOfficeRequest()
        {
        }

        public enableOutOfOfficeRequest(enableOutOfOffice enableOutOfOffice)
        {
            this.enableOutOfOffice = enableOutOfOffice;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class enableOutOfOfficeResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public enableOutOfOfficeResponse enableOutOfOfficeResponse;

        public enableOutOfOfficeResponse1()
        {
        }

        public enableOutOfOfficeResponse1(enableOutOfOfficeResponse enableOutOfOfficeResponse)
        {
            this.enableOutOfOfficeResponse = enableOutOfOfficeResponse;
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://service.presence.v2.soap.uc.calranex.com")]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class disableOutOfOffice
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
    public class disableOutOfOfficeRequest
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public disableOutOfOffice disableOutOfOffice;

        public disableOutOfOfficeRequest()
        {
        }

        public disableOutOfOfficeRequest(disableOutOfOffice disableOutOfOffice)
        {
            this.disableOutOfOffice = disableOutOfOffice;
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    public class disableOutOfOfficeResponse1
    {
        [MessageBodyMember(Namespace="http://service.presence.v2.soap.uc.calranex.com", Order=0)]
        public disableOutOfOfficeResponse disableOutOfOfficeResponse;

        public disableOutOfOfficeResponse1()
        {
        }

        public disableOutOfOfficeResponse1(disableOutOfOfficeResponse disableOutOfOfficeResponse)
        {
            this.disableOutOfOfficeResponse = disableOutOfOfficeResponse;
        }
    }
}
