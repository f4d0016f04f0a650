namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DeviceServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService>, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService {
        
        public DeviceServiceClient() {
        }
        
        public DeviceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DeviceServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }
        
        public void selectDevice(string clientId, string deviceName) {
            base.Channel.selectDevice(clientId, deviceName);
        }
        
        public void selectDeviceAndLine(string clientId, string deviceName, string lineId) {
            base.Channel.selectDeviceAndLine(clientId, deviceName, lineId);
        }
        
        public void setDefaultLine(string clientId, string deviceName, string lineId) {
            base.Channel.setDefaultLine(clientId, deviceName, lineId);
        }
        
        public void setDeviceAlias(string clientId, string deviceName, string deviceAlias) {
            base.Channel.setDeviceAlias(clientId, deviceName, deviceAlias);
        }
        
        public void setLineAlias(string clientId, string deviceName, string lineId, string lineAlias) {
            base.Channel.setLineAlias(clientId, deviceName, lineId, lineAlias);
        }
        
        public void setPhoneMode(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.PhoneMode phoneMode) {
            base.Channel.setPhoneMode(clientId, phoneMode);
        }
        
        public void enableDeviceSelectionEvents(string clientId) {
            base.Channel.enableDeviceSelectionEvents(clientId);
        }
        
        public void disableDeviceSelectionEvents(string clientId) {
            base.Channel.disableDeviceSelectionEvents(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService.initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeRequest request) {
            return base.Channel.initialize(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeResponse initialize(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initialize initialize1) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeRequest();
            inValue.initialize = initialize1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.initializeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService)(this)).initialize(inValue);
            return retVal.initializeResponse;
        }
    }
}
