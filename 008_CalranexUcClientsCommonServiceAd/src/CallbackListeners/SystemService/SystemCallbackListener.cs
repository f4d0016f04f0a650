namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService {
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="http://v2.soap.uc.cisco.com/Base")]
    public partial class Error {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://v2.soap.uc.cisco.com/Base")]
    public partial class ErrorDetail {
        
        private string keyField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public partial class ServiceInformation {
        
        private ServiceName nameField;
        
        private ServiceState stateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceName name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ServiceState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public partial class ServerHealthInformation {
        
        private ServerType serverTypeField;
        
        private ServerConnectionStatus statusField;
        
        private string serverFriendlyNameField;

        private string serverAddressField;

        private string serverPortField;

        private string transportProtocolField;

        private int failureCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServerType serverType {
            get {
                return this.serverTypeField;
            }
            set {
                this.serverTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ServerConnectionStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string serverFriendlyName {
            get {
                return this.serverFriendlyNameField;
            }
            set {
                this.serverFriendlyNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string serverAddress {
            get {
                return this.serverAddressField;
            }
            set {
                this.serverAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string serverPort {
            get {
                return this.serverPortField;
            }
            set {
                this.serverPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string transportProtocol {
            get {
                return this.transportProtocolField;
            }
            set {
                this.transportProtocolField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public int failureCode {
            get {
                return this.failureCodeField;
            }
            set {
                this.failureCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.cisco.com/Base", IsWrapped=true)]
    public partial class onError {
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.cisco.com/Base", Order=0)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.cisco.com/Base", Order=1)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.cisco.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="heartbeat", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class heartbeatRequest {

        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public heartbeatRequest() {
        }
        
        public heartbeatRequest(string clientId) {
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="heartbeatResponse", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class heartbeatResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isClientHealthy;
        
        public heartbeatResponse() {
        }
        
        public heartbeatResponse(bool isClientHealthy) {
            this.isClientHealthy = isClientHealthy;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onCapabilitiesUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SystemCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, SystemCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onStarted", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onStarted {
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int portNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="anyURI")]
        public string securityKeyFile;
        
        public onStarted() {
        }
        
        public onStarted(int portNumber, string securityKeyFile) {
            this.portNumber = portNumber;
            this.securityKeyFile = securityKeyFile;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onSystemSnapshot", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onSystemSnapshot {
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SystemCapability[] capabilities;

        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("serverHealthInformation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServerHealthInformation[] serverHealthInformation;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("serviceInformations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceInformation[] serviceInformations;

        public onSystemSnapshot() {
        }
        
        public onSystemSnapshot(int sequenceNumber, string clientId, SystemCapability[] capabilities, ServerHealthInformation[] serverHealthInformation, ServiceInformation[] serviceInformations) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
            this.serverHealthInformation = serverHealthInformation;
            this.serviceInformations = serviceInformations;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onServiceInformationUpdated", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onServiceInformationUpdated {

        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("serviceInformations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceInformation[] serviceInformations;
        
        public onServiceInformationUpdated() {
        }
        
        public onServiceInformationUpdated(int sequenceNumber, string clientId, ServiceInformation[] serviceInformations) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.serviceInformations = serviceInformations;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onServerHealthUpdated", WrapperNamespace="http://client.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onServerHealthUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("serverHealthInformation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServerHealthInformation[] serverHealthInformation;
        
        public onServerHealthUpdated() {
        }
        
        public onServerHealthUpdated(int sequenceNumber, string clientId, ServerHealthInformation[] serverHealthInformation) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.serverHealthInformation = serverHealthInformation;
        }
    }
}
