namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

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
}
