using System.Diagnostics;
using System.ComponentModel;
using log4net;
using System.ServiceModel;
using System.CodeDom.Compiler;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SystemServiceClient : System.ServiceModel.ClientBase<SystemService>, SystemService
    {
        
        public SystemServiceClient()
        {
        }
        
        public SystemServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public SystemServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public SystemServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public SystemServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.registerClientResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.registerClient(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.registerClientRequest request)
        {
            return base.Channel.registerClient(request);
        }
        
        public string registerClient(string clientName, string securityKey, string profileName, string callbackUrl)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.registerClientRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.registerClientRequest();
            inValue.clientName = clientName;
            inValue.securityKey = securityKey;
            inValue.profileName = profileName;
            inValue.callbackUrl = callbackUrl;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.registerClientResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).registerClient(inValue);
            return retVal.clientId;
        }
        
        public void unregisterClient(string clientId)
        {
            base.Channel.unregisterClient(clientId);
        }
        
        public void subscribe(string clientId)
        {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId)
        {
            base.Channel.unsubscribe(clientId);
        }
        
        public void setLogLevel(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.LogLevel logLevel)
        {
            base.Channel.setLogLevel(clientId, logLevel);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ProductInformation getProductInformation(string clientId)
        {
            return base.Channel.getProductInformation(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServicesInformationResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.getServicesInformation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServicesInformationRequest request)
        {
            return base.Channel.getServicesInformation(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ServiceInformation[] getServicesInformation(string clientId)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServicesInformationRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServicesInformationRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServicesInformationResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).getServicesInformation(inValue);
            return retVal.informations;
        }
        
        public void refreshClient(string clientId)
        {
            base.Channel.refreshClient(clientId);
        }
        
        public string getProfileName(string clientId)
        {
            return base.Channel.getProfileName(clientId);
        }
        
        public bool heartbeat(string clientId)
        {
            return base.Channel.heartbeat(clientId);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.LogLevel getLogLevel(string clientId)
        {
            return base.Channel.getLogLevel(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setCredentialsResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.setCredentials(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setCredentialsRequest request)
        {
            return base.Channel.setCredentials(request);
        }
        
        public void setCredentials(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.Credentials[] credentials, bool rememberCredentials)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setCredentialsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setCredentialsRequest();
            inValue.clientId = clientId;
            inValue.credentials = credentials;
            inValue.rememberCredentials = rememberCredentials;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).setCredentials(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getCredentialsResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.getCredentials(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getCredentialsRequest request)
        {
            return base.Channel.getCredentials(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ServiceCredentials[] getCredentials(string clientId)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getCredentialsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getCredentialsRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getCredentialsResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).getCredentials(inValue);
            return retVal.credentials;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setServerAddressTypesResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.setServerAddressTypes(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setServerAddressTypesRequest request)
        {
            return base.Channel.setServerAddressTypes(request);
        }
        
        public void setServerAddressTypes(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ServerAddressType[] serverAddressTypes)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setServerAddressTypesRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.setServerAddressTypesRequest();
            inValue.clientId = clientId;
            inValue.serverAddressTypes = serverAddressTypes;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).setServerAddressTypes(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServerAddressTypesResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService.getServerAddressTypes(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServerAddressTypesRequest request)
        {
            return base.Channel.getServerAddressTypes(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ServerAddressType[] getServerAddressTypes(string clientId)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServerAddressTypesRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServerAddressTypesRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.getServerAddressTypesResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService)(this)).getServerAddressTypes(inValue);
            return retVal.serverAddressTypes;
        }
    }
}
