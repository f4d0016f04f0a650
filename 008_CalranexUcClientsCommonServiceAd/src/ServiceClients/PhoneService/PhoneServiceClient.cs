namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PhoneServiceClient : System.ServiceModel.ClientBase<PhoneService>, PhoneService {
        
        public PhoneServiceClient() {
        }
        
        public PhoneServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PhoneServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PhoneServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PhoneServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }
        
        public void hold(string clientId, string conversationId) {
            base.Channel.hold(clientId, conversationId);
        }
        
        public void resume(string clientId, string conversationId) {
            base.Channel.resume(clientId, conversationId);
        }
        
        public void setDoNotDisturb(string clientId, bool doNotDisturb) {
            base.Channel.setDoNotDisturb(clientId, doNotDisturb);
        }
        
        public void callForwardToContact(string clientId, string contactId, string lineId) {
            base.Channel.callForwardToContact(clientId, contactId, lineId);
        }
        
        public void callForwardToNumber(string clientId, string forwardingPhoneNumber, string lineId) {
            base.Channel.callForwardToNumber(clientId, forwardingPhoneNumber, lineId);
        }
        
        public void callForwardToVoiceMail(string clientId, string lineId) {
            base.Channel.callForwardToVoiceMail(clientId, lineId);
        }
        
        public void disableCallForward(string clientId, string lineId) {
            base.Channel.disableCallForward(clientId, lineId);
        }
        
        public void iDivert(string clientId, string conversationId) {
            base.Channel.iDivert(clientId, conversationId);
        }
        
        public void callPark(string clientId, string conversationId) {
            base.Channel.callPark(clientId, conversationId);
        }
        
        public void unattendedTransferToNumber(string clientId, string conversationId, string directoryNumber) {
            base.Channel.unattendedTransferToNumber(clientId, conversationId, directoryNumber);
        }
        
        public string attendedTransferToNumber(string clientId, string conversationId, string directoryNumber) {
            return base.Channel.attendedTransferToNumber(clientId, conversationId, directoryNumber);
        }
        
        public void cancelAttendedTransfer(string clientId, string conversationId) {
            base.Channel.cancelAttendedTransfer(clientId, conversationId);
        }
        
        public void completeAttendedTransfer(string clientId, string conversationId) {
            base.Channel.completeAttendedTransfer(clientId, conversationId);
        }
        
        public void unattendedTransferToContact(string clientId, string conversationId, string contactId) {
            base.Channel.unattendedTransferToContact(clientId, conversationId, contactId);
        }
        
        public string attendedTransferToContact(string clientId, string conversationId, string contactId) {
            return base.Channel.attendedTransferToContact(clientId, conversationId, contactId);
        }
        
        public void sendDtmfTone(string clientId, string conversationId, DtmfCharacter dtmfCharacter) {
            base.Channel.sendDtmfTone(clientId, conversationId, dtmfCharacter);
        }
        
        public string getVoicemailPilotNumber(string clientId) {
            return base.Channel.getVoicemailPilotNumber(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        enrollCertificateResponse1 PhoneService.enrollCertificate(enrollCertificateRequest request) {
            return base.Channel.enrollCertificate(request);
        }
        
        public enrollCertificateResponse enrollCertificate(enrollCertificate enrollCertificate1) {
            enrollCertificateRequest inValue = new enrollCertificateRequest();
            inValue.enrollCertificate = enrollCertificate1;
            enrollCertificateResponse1 retVal = ((PhoneService)(this)).enrollCertificate(inValue);
            return retVal.enrollCertificateResponse;
        }
        
        public void enableMobility(string clientId) {
            base.Channel.enableMobility(clientId);
        }
        
        public void disableMobility(string clientId) {
            base.Channel.disableMobility(clientId);
        }
        
        public void sendToMobile(string clientId, string conversationId) {
            base.Channel.sendToMobile(clientId, conversationId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initializeResponse1 PhoneService.initialize(initializeRequest request) {
            return base.Channel.initialize(request);
        }
        
        public initializeResponse initialize(initialize initialize1) {
            initializeRequest inValue = new initializeRequest();
            inValue.initialize = initialize1;
            initializeResponse1 retVal = ((PhoneService)(this)).initialize(inValue);
            return retVal.initializeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCallStatisticsResponse1 PhoneService.getCallStatistics(getCallStatisticsRequest request) {
            return base.Channel.getCallStatistics(request);
        }
        
        public getCallStatisticsResponse getCallStatistics(getCallStatistics getCallStatistics1) {
            getCallStatisticsRequest inValue = new getCallStatisticsRequest();
            inValue.getCallStatistics = getCallStatistics1;
            getCallStatisticsResponse1 retVal = ((PhoneService)(this)).getCallStatistics(inValue);
            return retVal.getCallStatisticsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCtlFileResponse1 PhoneService.deleteCtlFile(deleteCtlFileRequest request) {
            return base.Channel.deleteCtlFile(request);
        }
        
        public deleteCtlFileResponse deleteCtlFile(deleteCtlFile deleteCtlFile1) {
            deleteCtlFileRequest inValue = new deleteCtlFileRequest();
            inValue.deleteCtlFile = deleteCtlFile1;
            deleteCtlFileResponse1 retVal = ((PhoneService)(this)).deleteCtlFile(inValue);
            return retVal.deleteCtlFileResponse;
        }
    }
}
