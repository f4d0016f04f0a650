namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registerClient", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class registerClientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=1)]
        public string securityKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string profileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string callbackUrl;
        
        public registerClientRequest() {
        }
        
        public registerClientRequest(string clientName, string securityKey, string profileName, string callbackUrl) {
            this.clientName = clientName;
            this.securityKey = securityKey;
            this.profileName = profileName;
            this.callbackUrl = callbackUrl;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registerClientResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class registerClientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        public registerClientResponse() {
        }
        
        public registerClientResponse(string clientId) {
            this.clientId = clientId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServicesInformation", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getServicesInformationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        public getServicesInformationRequest() {
        }
        
        public getServicesInformationRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServicesInformationResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getServicesInformationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("informations")]
        public ServiceInformation[] informations;
        
        public getServicesInformationResponse() {
        }
        
        public getServicesInformationResponse(ServiceInformation[] informations) {
            this.informations = informations;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setCredentials", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class setCredentialsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("credentials")]
        public Credentials[] credentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=2)]
        public bool rememberCredentials;
        
        public setCredentialsRequest() {
        }
        
        public setCredentialsRequest(string clientId, Credentials[] credentials, bool rememberCredentials) {
            this.clientId = clientId;
            this.credentials = credentials;
            this.rememberCredentials = rememberCredentials;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setCredentialsResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class setCredentialsResponse {
        
        public setCredentialsResponse() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCredentials", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getCredentialsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        public getCredentialsRequest() {
        }
        
        public getCredentialsRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCredentialsResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getCredentialsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("credentials")]
        public ServiceCredentials[] credentials;
        
        public getCredentialsResponse() {
        }
        
        public getCredentialsResponse(ServiceCredentials[] credentials) {
            this.credentials = credentials;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setServerAddressTypes", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class setServerAddressTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("serverAddressTypes")]
        public ServerAddressType[] serverAddressTypes;
        
        public setServerAddressTypesRequest() {
        }
        
        public setServerAddressTypesRequest(string clientId, ServerAddressType[] serverAddressTypes) {
            this.clientId = clientId;
            this.serverAddressTypes = serverAddressTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setServerAddressTypesResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class setServerAddressTypesResponse {
        
        public setServerAddressTypesResponse() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerAddressTypes", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getServerAddressTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        public string clientId;
        
        public getServerAddressTypesRequest() {
        }
        
        public getServerAddressTypesRequest(string clientId) {
            this.clientId = clientId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getServerAddressTypesResponse", WrapperNamespace="http://service.system.v2.soap.uc.cisco.com", IsWrapped=true)]
    public class getServerAddressTypesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("serverAddressTypes")]
        public ServerAddressType[] serverAddressTypes;
        
        public getServerAddressTypesResponse() {
        }
        
        public getServerAddressTypesResponse(ServerAddressType[] serverAddressTypes) {
            this.serverAddressTypes = serverAddressTypes;
        }
    }
}
