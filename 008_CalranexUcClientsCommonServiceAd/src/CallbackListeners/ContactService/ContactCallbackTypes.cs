namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class Contact {
        
        private string contactIdField;
        
        private string userLogonNameField;
        
        private string titleField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string displayNameField;
        
        private string nicknameField;
        
        private string businessPhoneField;
        
        private string homePhoneField;
        
        private string mobilePhoneField;
        
        private string otherPhoneField;
        
        private string emailAddressField;
        
        private string companyNameField;
        
        private string streetAddressField;
        
        private string locationField;
        
        private string stateField;
        
        private string postalCodeField;
        
        private string countryField;
        
        private string sipUriField;
        
        private string photoUriField;
        
        private ContactType contactTypeField;
        
        private bool blockedField;
        
        private PreferredNumber preferredNumberField;
        
        private AdditionalPersonalData additionalPersonalDataField;
        
        private ContactCapability[] capabilitiesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string userLogonName {
            get {
                return this.userLogonNameField;
            }
            set {
                this.userLogonNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string nickname {
            get {
                return this.nicknameField;
            }
            set {
                this.nicknameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string businessPhone {
            get {
                return this.businessPhoneField;
            }
            set {
                this.businessPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string homePhone {
            get {
                return this.homePhoneField;
            }
            set {
                this.homePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string mobilePhone {
            get {
                return this.mobilePhoneField;
            }
            set {
                this.mobilePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string otherPhone {
            get {
                return this.otherPhoneField;
            }
            set {
                this.otherPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string emailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string streetAddress {
            get {
                return this.streetAddressField;
            }
            set {
                this.streetAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string sipUri {
            get {
                return this.sipUriField;
            }
            set {
                this.sipUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string photoUri {
            get {
                return this.photoUriField;
            }
            set {
                this.photoUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public ContactType contactType {
            get {
                return this.contactTypeField;
            }
            set {
                this.contactTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool blocked {
            get {
                return this.blockedField;
            }
            set {
                this.blockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public PreferredNumber preferredNumber {
            get {
                return this.preferredNumberField;
            }
            set {
                this.preferredNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public AdditionalPersonalData additionalPersonalData {
            get {
                return this.additionalPersonalDataField;
            }
            set {
                this.additionalPersonalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Order=24)]
        public ContactCapability[] capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class PreferredNumber {
        
        private PreferredNumberType typeField;
        
        private string numberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PreferredNumberType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class AdditionalPersonalData {
        
        private string photoUriField;
        
        private PhoneInfo[] phonesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string photoUri {
            get {
                return this.photoUriField;
            }
            set {
                this.photoUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phones", Order=1)]
        public PhoneInfo[] phones {
            get {
                return this.phonesField;
            }
            set {
                this.phonesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class PhoneInfo {
        
        private string labelField;
        
        private string numberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class ContactSummary {
        
        private string contactIdField;
        
        private string nameField;
        
        private string uriField;
        
        private string photoUriField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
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
        public string uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string photoUri {
            get {
                return this.photoUriField;
            }
            set {
                this.photoUriField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class GroupSummary {
        
        private string groupIdField;
        
        private string nameField;
        
        private bool isDefaultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string groupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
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
        public bool isDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public class ContactPresence {
        
        private string contactIdField;
        
        private Presence presenceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Presence presence {
            get {
                return this.presenceField;
            }
            set {
                this.presenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class Presence {
        
        private bool hasPhoneField;
        
        private IMState instantMessagingStateField;
        
        private DNDState phoneDndStateField;
        
        private PresenceDetails presenceDetailsField;
        
        private bool subscriptionPendingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool hasPhone {
            get {
                return this.hasPhoneField;
            }
            set {
                this.hasPhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public IMState instantMessagingState {
            get {
                return this.instantMessagingStateField;
            }
            set {
                this.instantMessagingStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DNDState phoneDndState {
            get {
                return this.phoneDndStateField;
            }
            set {
                this.phoneDndStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PresenceDetails presenceDetails {
            get {
                return this.presenceDetailsField;
            }
            set {
                this.presenceDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool subscriptionPending {
            get {
                return this.subscriptionPendingField;
            }
            set {
                this.subscriptionPendingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class PresenceDetails {
        
        private PresenceState presenceStateField;
        
        private string messageField;
        
        private PhoneState onThePhoneField;
        
        private bool inMeetingField;
        
        private bool isManualField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PresenceState presenceState {
            get {
                return this.presenceStateField;
            }
            set {
                this.presenceStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PhoneState onThePhone {
            get {
                return this.onThePhoneField;
            }
            set {
                this.onThePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool inMeeting {
            get {
                return this.inMeetingField;
            }
            set {
                this.inMeetingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool isManual {
            get {
                return this.isManualField;
            }
            set {
                this.isManualField = value;
            }
        }
    }
}
