namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public class InstantMessageData {
        
        private InstantMessageUpdateType updateTypeField;
        
        private long datetimeField;
        
        private string participantIdField;
        
        private InstantMessageContentData messageContentField;
        
        private ChatRoomSubjectUpdateCore subjectUpdateCoreField;
        
        private bool successField;
        
        private bool isHistoricalField;
        
        private bool isReadField;
        
        private MessageSourceType messageSourceField;
        
        private PrivacyUpdateType[] privacyUpdateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InstantMessageUpdateType updateType {
            get {
                return this.updateTypeField;
            }
            set {
                this.updateTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long datetime {
            get {
                return this.datetimeField;
            }
            set {
                this.datetimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string participantId {
            get {
                return this.participantIdField;
            }
            set {
                this.participantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public InstantMessageContentData messageContent {
            get {
                return this.messageContentField;
            }
            set {
                this.messageContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ChatRoomSubjectUpdateCore subjectUpdateCore {
            get {
                return this.subjectUpdateCoreField;
            }
            set {
                this.subjectUpdateCoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool isHistorical {
            get {
                return this.isHistoricalField;
            }
            set {
                this.isHistoricalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool isRead {
            get {
                return this.isReadField;
            }
            set {
                this.isReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public MessageSourceType messageSource {
            get {
                return this.messageSourceField;
            }
            set {
                this.messageSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privacyUpdate", Order=9)]
        public PrivacyUpdateType[] privacyUpdate {
            get {
                return this.privacyUpdateField;
            }
            set {
                this.privacyUpdateField = value;
            }
        }
    }
}
