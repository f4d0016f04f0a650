namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ComponentModel;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class Error
    {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        [XmlElementAttribute(Order=0)]
        public int code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        [XmlElementAttribute("details", Order=1)]
        public ErrorDetail[] details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class ErrorDetail
    {
        
        private string keyField;
        
        private string valueField;
        
        [XmlElementAttribute(Order=0)]
        public string key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class PresenceDetails
    {
        
        private PresenceState presenceStateField;
        
        private string messageField;
        
        private PhoneState onThePhoneField;
        
        private bool inMeetingField;
        
        private bool isManualField;
        
        [XmlElementAttribute(Order=0)]
        public PresenceState presenceState
        {
            get
            {
                return this.presenceStateField;
            }
            set
            {
                this.presenceStateField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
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
        
        [XmlElementAttribute(Order=2)]
        public PhoneState onThePhone
        {
            get
            {
                return this.onThePhoneField;
            }
            set
            {
                this.onThePhoneField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public bool inMeeting
        {
            get
            {
                return this.inMeetingField;
            }
            set
            {
                this.inMeetingField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public bool isManual
        {
            get
            {
                return this.isManualField;
            }
            set
            {
                this.isManualField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class PrivacyEntry
    {
        
        private PrivacyEntryType privacyEntryTypeField;
        
        private string valueField;
        
        private bool allowedField;
        
        [XmlElementAttribute(Order=0)]
        public PrivacyEntryType privacyEntryType
        {
            get
            {
                return this.privacyEntryTypeField;
            }
            set
            {
                this.privacyEntryTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public bool allowed
        {
            get
            {
                return this.allowedField;
            }
            set
            {
                this.allowedField = value;
            }
        }
    }
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class CustomPresenceState
    {
        
        private PresenceState stateField;
        
        private string messageField;
        
        [XmlElementAttribute(Order=0)]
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
        
        [XmlElementAttribute(Order=1)]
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
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onError", WrapperNamespace = "http://v2.soap.uc.calranex.com/Base", IsWrapped = true)]
    public class onError
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 0)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 1)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://v2.soap.uc.calranex.com/Base", Order = 2)]
        public Error Error;
        
        public onError()
        {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onCapabilitiesUpdated", WrapperNamespace = "http://client.presence.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCapabilitiesUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceCapability[] capabilities;
        
        public onCapabilitiesUpdated()
        {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, PresenceCapability[] capabilities)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onPresenceSnapshot", WrapperNamespace = "http://client.presence.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onPresenceSnapshot
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceCapability[] capabilities;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 3)]
        [XmlElementAttribute("customPresenceStates", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomPresenceState[] customPresenceStates;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 4)]
        [XmlElementAttribute("privacyList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PrivacyEntry[] privacyList;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 5)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool companyAllowed;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 6)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool allOthersAllowed;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 7)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhonePresenceOptionType PhonePresenceOption;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 8)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool calendarIntegration;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 9)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string outOfOfficeStatus;
        
        public onPresenceSnapshot()
        {
        }
        
        public onPresenceSnapshot(int sequenceNumber, string clientId, PresenceCapability[] capabilities, CustomPresenceState[] customPresenceStates, PrivacyEntry[] privacyList, bool companyAllowed, bool allOthersAllowed, PhonePresenceOptionType PhonePresenceOption, bool calendarIntegration, string outOfOfficeStatus)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
            this.customPresenceStates = customPresenceStates;
            this.privacyList = privacyList;
            this.companyAllowed = companyAllowed;
            this.allOthersAllowed = allOthersAllowed;
            this.PhonePresenceOption = PhonePresenceOption;
            this.calendarIntegration = calendarIntegration;
            this.outOfOfficeStatus = outOfOfficeStatus;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onCustomPresenceStatesUpdated", WrapperNamespace = "http://client.presence.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onCustomPresenceStatesUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute("customPresenceStates", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomPresenceState[] customPresenceStates;
        
        public onCustomPresenceStatesUpdated()
        {
        }
        
        public onCustomPresenceStatesUpdated(int sequenceNumber, string clientId, CustomPresenceState[] customPresenceStates)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.customPresenceStates = customPresenceStates;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onDerivedPresenceUpdated", WrapperNamespace = "http://client.presence.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onDerivedPresenceUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceDetails presenceDetails;
        
        public onDerivedPresenceUpdated()
        {
        }
        
        public onDerivedPresenceUpdated(int sequenceNumber, string clientId, PresenceDetails presenceDetails)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.presenceDetails = presenceDetails;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName = "onPrivacyListUpdated", WrapperNamespace = "http://client.presence.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class onPrivacyListUpdated
    {
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 1)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 2)]
        [XmlElementAttribute("PrivacyList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PrivacyEntry[] PrivacyList;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 3)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool companyAllowed;
        
        [MessageBodyMemberAttribute(Namespace = "http://client.presence.v2.soap.uc.calranex.com", Order = 4)]
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool allOthersAllowed;
        
        public onPrivacyListUpdated()
        {
        }
        
        public onPrivacyListUpdated(int sequenceNumber, string clientId, PrivacyEntry[] PrivacyList, bool companyAllowed, bool allOthersAllowed)
        {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.PrivacyList = PrivacyList;
            this.companyAllowed = companyAllowed;
            this.allOthersAllowed = allOthersAllowed;
        }
    }
}
