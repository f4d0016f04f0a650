namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ConfigServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigService>, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigService {
        
        public ConfigServiceClient() {
        }
        
        public ConfigServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConfigServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConfigServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConfigServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }
        
        public void createConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value) {
            base.Channel.createConfigData(clientId, ctype, key, value);
        }
        
        public void updateConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value) {
            base.Channel.updateConfigData(clientId, ctype, key, value);
        }
        
        public void deleteConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key) {
            base.Channel.deleteConfigData(clientId, ctype, key);
        }
    }
}
