using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService {
    [ServiceContractAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", ConfigurationName="CallbackListeners.PhoneService.PhoneCallbackListener")]
    public interface PhoneCallbackListener {
        
        [OperationContractAttribute(Action="urn:onError", ReplyAction="*")]
        void onError(onError request);
        
        [OperationContractAttribute(Action="urn:onPhoneParticipantUpdated", ReplyAction="*")]
        void onPhoneParticipantUpdated(onPhoneParticipantUpdated request);
        
        [OperationContractAttribute(Action="urn:onLineStateUpdated", ReplyAction="*")]
        void onLineStateUpdated(onLineStateUpdated request);
        
        [OperationContractAttribute(Action="urn:onPhoneSnapshot", ReplyAction="*")]
        void onPhoneSnapshot(onPhoneSnapshot request);
        
        [OperationContractAttribute(Action="urn:onPhoneReset", ReplyAction="*")]
        void onPhoneReset(onPhoneReset request);
        
        [OperationContractAttribute(Action="urn:onLineStateRemoved", ReplyAction="*")]
        void onLineStateRemoved(onLineStateRemoved request);
        
        [OperationContractAttribute(Action="urn:onDefaultLineUpdated", ReplyAction="*")]
        void onDefaultLineUpdated(onDefaultLineUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onDoNotDisturbUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDoNotDisturbUpdated(onDoNotDisturbUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCallParked", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCallParked(onCallParked request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCallAuthorizationCodeExpected", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCallAuthorizationCodeExpected(onCallAuthorizationCodeExpected request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public partial class Error {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ErrorDetail {
        
        private string keyField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class PhoneParticipant {
        
        private string participantIdField;
        
        private string conversationIdField;
        
        private string contactIdField;
        
        private CallState callStateField;
        
        private string reasonTextField;
        
        private string lineIdField;
        
        private string participantNumberField;
        
        private string participantNameField;

        private string originalCalledNameField;

        private string originalCalledNumberField;

        private string lastRedirectingNameField;

        private string lastRedirectingNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantId {
            get {
                return this.participantIdField;
            }
            set {
                this.participantIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string conversationId {
            get {
                return this.conversationIdField;
            }
            set {
                this.conversationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CallState callState {
            get {
                return this.callStateField;
            }
            set {
                this.callStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string reasonText {
            get {
                return this.reasonTextField;
            }
            set {
                this.reasonTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string lineId {
            get {
                return this.lineIdField;
            }
            set {
                this.lineIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string participantNumber {
            get {
                return this.participantNumberField;
            }
            set {
                this.participantNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string participantName {
            get {
                return this.participantNameField;
            }
            set {
                this.participantNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string originalCalledName {
            get {
                return this.originalCalledNameField;
            }
            set {
                this.originalCalledNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string originalCalledNumber {
            get {
                return this.originalCalledNumberField;
            }
            set {
                this.originalCalledNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string lastRedirectingName {
            get {
                return this.lastRedirectingNameField;
            }
            set {
                this.lastRedirectingNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string lastRedirectingNumber {
            get {
                return this.lastRedirectingNumberField;
            }
            set {
                this.lastRedirectingNumberField = value;
            }
        }
        private CallCapability[] capabilitiesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Order=12)]
        public CallCapability[] capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class LineState {
        
        private string lineIdField;
        
        private string directoryNumberField;
        
        private string partitionField;
        
        private string displayNameField;
        
        private string lineLabelField;
        
        private int buttonIndexField;

        private LineCapability[] capabilitiesField;

        private MessageWaitingStatus messageWaitingStatusField;

        private CallForward callForwardField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string lineId {
            get {
                return this.lineIdField;
            }
            set {
                this.lineIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string directoryNumber {
            get {
                return this.directoryNumberField;
            }
            set {
                this.directoryNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string lineLabel {
            get {
                return this.lineLabelField;
            }
            set {
                this.lineLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int buttonIndex {
            get {
                return this.buttonIndexField;
            }
            set {
                this.buttonIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Order=6)]
        public LineCapability[] capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public MessageWaitingStatus messageWaitingStatus {
            get {
                return this.messageWaitingStatusField;
            }
            set {
                this.messageWaitingStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CallForward callForward {
            get {
                return this.callForwardField;
            }
            set {
                this.callForwardField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class CallForward {
        
        private string contactIdField;
        
        private string numberField;
        
        private CallForwardState stateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CallForwardState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class DoNotDisturbFeatureInformation {
        
        private DoNotDisturbInitiator initiatorField;
        
        private DoNotDisturbState stateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DoNotDisturbInitiator initiator {
            get {
                return this.initiatorField;
            }
            set {
                this.initiatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DoNotDisturbState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public partial class PhoneData {
        
        private PhoneParticipant[] phoneParticipantsField;
        
        private string deviceNameField;
        
        private LineState[] linesField;
        
        private string defaultLineIdField;
        
        private DoNotDisturbFeatureInformation doNotDisturbFeatureInformationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("phoneParticipants", Order=0)]
        public PhoneParticipant[] phoneParticipants {
            get {
                return this.phoneParticipantsField;
            }
            set {
                this.phoneParticipantsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lines", Order=2)]
        public LineState[] lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string defaultLineId {
            get {
                return this.defaultLineIdField;
            }
            set {
                this.defaultLineIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DoNotDisturbFeatureInformation doNotDisturbFeatureInformation {
            get {
                return this.doNotDisturbFeatureInformationField;
            }
            set {
                this.doNotDisturbFeatureInformationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onPhoneParticipantUpdated", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onPhoneParticipantUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public PhoneParticipant phoneParticipant;
        
        public onPhoneParticipantUpdated() {
        }
        
        public onPhoneParticipantUpdated(int sequenceNumber, string clientId, PhoneParticipant phoneParticipant) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.phoneParticipant = phoneParticipant;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onLineStateUpdated", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onLineStateUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public LineState line;
        
        public onLineStateUpdated() {
        }
        
        public onLineStateUpdated(int sequenceNumber, string clientId, LineState line) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.line = line;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onPhoneSnapshot", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onPhoneSnapshot : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public PhoneData phoneData;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=3)]
        public PhoneCapability[] capabilities;
        
        public onPhoneSnapshot() {
        }
        
        public onPhoneSnapshot(int sequenceNumber, string clientId, PhoneData phoneData, PhoneCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.phoneData = phoneData;
            this.capabilities = capabilities;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onPhoneReset", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onPhoneReset : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public PhoneData phoneData;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=3)]
        public ResetReason resetReason;
        
        public onPhoneReset() {
        }
        
        public onPhoneReset(int sequenceNumber, string clientId, PhoneData phoneData, ResetReason resetReason) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.phoneData = phoneData;
            this.resetReason = resetReason;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public partial class onError : object {
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onLineStateRemoved", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onLineStateRemoved : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public string lineId;
        
        public onLineStateRemoved() {
        }
        
        public onLineStateRemoved(int sequenceNumber, string clientId, string lineId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.lineId = lineId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onDefaultLineUpdated", WrapperNamespace="http://client.phone.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onDefaultLineUpdated : object {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.phone.v2.soap.uc.calranex.com", Order=2)]
        public string lineId;
        
        public onDefaultLineUpdated() {
        }
        
        public onDefaultLineUpdated(int sequenceNumber, string clientId, string lineId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.lineId = lineId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public interface PhoneCallbackListenerChannel : Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCallbackListener, System.ServiceModel.IClientChannel {
    }

}
