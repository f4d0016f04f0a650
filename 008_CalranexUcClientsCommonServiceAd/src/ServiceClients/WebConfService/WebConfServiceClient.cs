namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.calranex.com/types")]
    public partial class MeetingInfo {
        
        private string initiatorAttendURLField;
        
        private string attendURLField;
        
        private string meetingIdField;
        
        private string requestedMeetingPasswordField;
        
        private string numericMeetingPasswordField;
        
        private string meetingTitleField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
        public string initiatorAttendURL {
            get {
                return this.initiatorAttendURLField;
            }
            set {
                this.initiatorAttendURLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
        public string attendURL {
            get {
                return this.attendURLField;
            }
            set {
                this.attendURLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string meetingId {
            get {
                return this.meetingIdField;
            }
            set {
                this.meetingIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string requestedMeetingPassword {
            get {
                return this.requestedMeetingPasswordField;
            }
            set {
                this.requestedMeetingPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string numericMeetingPassword {
            get {
                return this.numericMeetingPasswordField;
            }
            set {
                this.numericMeetingPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string meetingTitle {
            get {
                return this.meetingTitleField;
            }
            set {
                this.meetingTitleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.calranex.com/types")]
    public partial class MeetingDetail {
        
        private MeetingSummary meetingSummaryField;
        
        private bool isRecurringField;
        
        private string tollNumField;
        
        private string tollFreeNumField;
        
        private string meetingPasswordField;
        
        private string[] attendeeIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MeetingSummary meetingSummary {
            get {
                return this.meetingSummaryField;
            }
            set {
                this.meetingSummaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool isRecurring {
            get {
                return this.isRecurringField;
            }
            set {
                this.isRecurringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tollNum {
            get {
                return this.tollNumField;
            }
            set {
                this.tollNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string tollFreeNum {
            get {
                return this.tollFreeNumField;
            }
            set {
                this.tollFreeNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string meetingPassword {
            get {
                return this.meetingPasswordField;
            }
            set {
                this.meetingPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attendeeId", Order=5)]
        public string[] attendeeId {
            get {
                return this.attendeeIdField;
            }
            set {
                this.attendeeIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.calranex.com/types")]
    public partial class MeetingSummary {
        
        private bool isHostField;
        
        private string meetingKeyField;
        
        private string confNameField;
        
        private string contactIdField;
        
        private string hostEmailField;
        
        private long startDateTimeField;
        
        private long durationField;
        
        private MeetingCapability meetingCapabilityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool isHost {
            get {
                return this.isHostField;
            }
            set {
                this.isHostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string meetingKey {
            get {
                return this.meetingKeyField;
            }
            set {
                this.meetingKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string confName {
            get {
                return this.confNameField;
            }
            set {
                this.confNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string hostEmail {
            get {
                return this.hostEmailField;
            }
            set {
                this.hostEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long startDateTime {
            get {
                return this.startDateTimeField;
            }
            set {
                this.startDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public MeetingCapability meetingCapability {
            get {
                return this.meetingCapabilityField;
            }
            set {
                this.meetingCapabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class initializeResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initialize initialize;
        
        public initializeRequest() {
        }
        
        public initializeRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initialize initialize) {
            this.initialize = initialize;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class initializeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeResponse initializeResponse;
        
        public initializeResponse1() {
        }
        
        public initializeResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeResponse initializeResponse) {
            this.initializeResponse = initializeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class createWebConference {
        
        private string clientIdField;
        
        private ushort numParticipantsField;
        
        private int durationField;
        
        private string meetingPasswordField;
        
        private string preferredMeetingIdField;
        
        private string meetingTitleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public ushort numParticipants {
            get {
                return this.numParticipantsField;
            }
            set {
                this.numParticipantsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string meetingPassword {
            get {
                return this.meetingPasswordField;
            }
            set {
                this.meetingPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string preferredMeetingId {
            get {
                return this.preferredMeetingIdField;
            }
            set {
                this.preferredMeetingIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string meetingTitle {
            get {
                return this.meetingTitleField;
            }
            set {
                this.meetingTitleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class createWebConferenceResponse {
        
        private string handleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string handle {
            get {
                return this.handleField;
            }
            set {
                this.handleField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebConferenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConference createWebConference;
        
        public createWebConferenceRequest() {
        }
        
        public createWebConferenceRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConference createWebConference) {
            this.createWebConference = createWebConference;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceResponse createWebConferenceResponse;
        
        public createWebConferenceResponse1() {
        }
        
        public createWebConferenceResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceResponse createWebConferenceResponse) {
            this.createWebConferenceResponse = createWebConferenceResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMeetingList", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getMeetingListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long startDateTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long endDateTime;
        
        public getMeetingListRequest() {
        }
        
        public getMeetingListRequest(string clientId, long startDateTime, long endDateTime) {
            this.clientId = clientId;
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMeetingListResponse", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getMeetingListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("meetingSummary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary[] meetingSummary;
        
        public getMeetingListResponse() {
        }
        
        public getMeetingListResponse(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary[] meetingSummary) {
            this.meetingSummary = meetingSummary;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class getMeetingDetails {
        
        private string clientIdField;
        
        private string meetingKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string meetingKey {
            get {
                return this.meetingKeyField;
            }
            set {
                this.meetingKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class getMeetingDetailsResponse {
        
        private MeetingDetail meetingDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public MeetingDetail meetingDetails {
            get {
                return this.meetingDetailsField;
            }
            set {
                this.meetingDetailsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMeetingDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetails getMeetingDetails;
        
        public getMeetingDetailsRequest() {
        }
        
        public getMeetingDetailsRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetails getMeetingDetails) {
            this.getMeetingDetails = getMeetingDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMeetingDetailsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsResponse getMeetingDetailsResponse;
        
        public getMeetingDetailsResponse1() {
        }
        
        public getMeetingDetailsResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsResponse getMeetingDetailsResponse) {
            this.getMeetingDetailsResponse = getMeetingDetailsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class getMeetingURL {
        
        private string clientIdField;
        
        private string meetingKeyField;
        
        private bool isHostField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string meetingKey {
            get {
                return this.meetingKeyField;
            }
            set {
                this.meetingKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool isHost {
            get {
                return this.isHostField;
            }
            set {
                this.isHostField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.webconf.v2.soap.uc.calranex.com")]
    public partial class getMeetingURLResponse {
        
        private string uRLField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMeetingURLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURL getMeetingURL;
        
        public getMeetingURLRequest() {
        }
        
        public getMeetingURLRequest(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURL getMeetingURL) {
            this.getMeetingURL = getMeetingURL;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getMeetingURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLResponse getMeetingURLResponse;
        
        public getMeetingURLResponse1() {
        }
        
        public getMeetingURLResponse1(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLResponse getMeetingURLResponse) {
            this.getMeetingURLResponse = getMeetingURLResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrentHostedMeeting", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getCurrentHostedMeetingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public getCurrentHostedMeetingRequest() {
        }
        
        public getCurrentHostedMeetingRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCurrentHostedMeetingResponse", WrapperNamespace="http://service.webconf.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getCurrentHostedMeetingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("meetingInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo[] meetingInfo;
        
        public getCurrentHostedMeetingResponse() {
        }
        
        public getCurrentHostedMeetingResponse(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo[] meetingInfo) {
            this.meetingInfo = meetingInfo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebConfServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService>, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService {
        
        public WebConfServiceClient() {
        }
        
        public WebConfServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebConfServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebConfServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebConfServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.subscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.subscribe(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.subscribeRequest request) {
            return base.Channel.subscribe(request);
        }
        
        public void subscribe(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.subscribeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.subscribeRequest();
            inValue.clientId = clientId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).subscribe(inValue);
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.unsubscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.unsubscribe(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.unsubscribeRequest request) {
            return base.Channel.unsubscribe(request);
        }
        
        public void unsubscribe(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.unsubscribeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.unsubscribeRequest();
            inValue.clientId = clientId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).unsubscribe(inValue);
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeRequest request) {
            return base.Channel.initialize(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeResponse initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initialize initialize1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeRequest();
            inValue.initialize = initialize1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.initializeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).initialize(inValue);
            return retVal.initializeResponse;
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.createWebConference(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceRequest request) {
            return base.Channel.createWebConference(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceResponse createWebConference(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConference createWebConference1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceRequest();
            inValue.createWebConference = createWebConference1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.createWebConferenceResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).createWebConference(inValue);
            return retVal.createWebConferenceResponse;
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingListResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.getMeetingList(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingListRequest request) {
            return base.Channel.getMeetingList(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary[] getMeetingList(string clientId, long startDateTime, long endDateTime) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingListRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingListRequest();
            inValue.clientId = clientId;
            inValue.startDateTime = startDateTime;
            inValue.endDateTime = endDateTime;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingListResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).getMeetingList(inValue);
            return retVal.meetingSummary;
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.getMeetingDetails(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsRequest request) {
            return base.Channel.getMeetingDetails(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsResponse getMeetingDetails(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetails getMeetingDetails1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsRequest();
            inValue.getMeetingDetails = getMeetingDetails1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingDetailsResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).getMeetingDetails(inValue);
            return retVal.getMeetingDetailsResponse;
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.getMeetingURL(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLRequest request) {
            return base.Channel.getMeetingURL(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLResponse getMeetingURL(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURL getMeetingURL1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLRequest();
            inValue.getMeetingURL = getMeetingURL1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getMeetingURLResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).getMeetingURL(inValue);
            return retVal.getMeetingURLResponse;
        }
        
        /// <remarks>
        /// Change to public to allow access through a class of type WebConfService.
        /// </remarks>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getCurrentHostedMeetingResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService.getCurrentHostedMeeting(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getCurrentHostedMeetingRequest request) {
            return base.Channel.getCurrentHostedMeeting(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo[] getCurrentHostedMeeting(string clientId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getCurrentHostedMeetingRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getCurrentHostedMeetingRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.getCurrentHostedMeetingResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService)(this)).getCurrentHostedMeeting(inValue);
            return retVal.meetingInfo;
        }
    }
}
