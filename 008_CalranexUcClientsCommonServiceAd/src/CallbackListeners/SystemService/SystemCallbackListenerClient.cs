namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SystemCallbackListenerClient : System.ServiceModel.ClientBase<SystemCallbackListener>, SystemCallbackListener {
        public SystemCallbackListenerClient() {
        }

        public SystemCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public SystemCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public SystemCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public SystemCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }

        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((SystemCallbackListener)(this)).onError(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        heartbeatResponse SystemCallbackListener.heartbeat(heartbeatRequest request) {
            return base.Channel.heartbeat(request);
        }

        public bool heartbeat(string clientId) {
            heartbeatRequest inValue = new heartbeatRequest();
            inValue.clientId = clientId;
            heartbeatResponse retVal = ((SystemCallbackListener)(this)).heartbeat(inValue);
            return retVal.isClientHealthy;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }

        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, SystemCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((SystemCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onStarted(onStarted request) {
            base.Channel.onStarted(request);
        }

        public void onStarted(int portNumber, string securityKeyFile) {
            onStarted inValue = new onStarted();
            inValue.portNumber = portNumber;
            inValue.securityKeyFile = securityKeyFile;
            ((SystemCallbackListener)(this)).onStarted(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onSystemSnapshot(onSystemSnapshot request) {
            base.Channel.onSystemSnapshot(request);
        }

        public void onSystemSnapshot(int sequenceNumber, string clientId, SystemCapability[] capabilities, ServerHealthInformation[] serverHealthInformation, ServiceInformation[] serviceInformations) {
            onSystemSnapshot inValue = new onSystemSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            inValue.serverHealthInformation = serverHealthInformation;
            inValue.serviceInformations = serviceInformations;
            ((SystemCallbackListener)(this)).onSystemSnapshot(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onServiceInformationUpdated(onServiceInformationUpdated request) {
            base.Channel.onServiceInformationUpdated(request);
        }

        public void onServiceInformationUpdated(int sequenceNumber, string clientId, ServiceInformation[] serviceInformations) {
            onServiceInformationUpdated inValue = new onServiceInformationUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.serviceInformations = serviceInformations;
            ((SystemCallbackListener)(this)).onServiceInformationUpdated(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SystemCallbackListener.onServerHealthUpdated(onServerHealthUpdated request) {
            base.Channel.onServerHealthUpdated(request);
        }

        public void onServerHealthUpdated(int sequenceNumber, string clientId, ServerHealthInformation[] serverHealthInformation) {
            onServerHealthUpdated inValue = new onServerHealthUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.serverHealthInformation = serverHealthInformation;
            ((SystemCallbackListener)(this)).onServerHealthUpdated(inValue);
        }
    }
}
