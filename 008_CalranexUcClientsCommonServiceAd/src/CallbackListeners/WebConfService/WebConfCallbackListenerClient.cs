namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebConfCallbackListenerClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener>, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener {
        
        public WebConfCallbackListenerClient() {
        }
        
        public WebConfCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebConfCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebConfCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebConfCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, WebConfCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener.onWebConferenceCreated(onWebConferenceCreated request) {
            base.Channel.onWebConferenceCreated(request);
        }
        
        public void onWebConferenceCreated(int sequenceNumber, string clientId, string handle, MeetingInfo meetingInfo) {
            onWebConferenceCreated inValue = new onWebConferenceCreated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.handle = handle;
            inValue.meetingInfo = meetingInfo;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener)(this)).onWebConferenceCreated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener.onWebConfSnapshot(onWebConfSnapshot request) {
            base.Channel.onWebConfSnapshot(request);
        }
        
        public void onWebConfSnapshot(int sequenceNumber, string clientId, WebConfCapability[] capabilities) {
            onWebConfSnapshot inValue = new onWebConfSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener)(this)).onWebConfSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener.onMeetingAlert(onMeetingAlert request) {
            base.Channel.onMeetingAlert(request);
        }
        
        public void onMeetingAlert(int sequenceNumber, string clientId, MeetingDetail meetingDetails) {
            onMeetingAlert inValue = new onMeetingAlert();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.meetingDetails = meetingDetails;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener)(this)).onMeetingAlert(inValue);
        }
    }
}
