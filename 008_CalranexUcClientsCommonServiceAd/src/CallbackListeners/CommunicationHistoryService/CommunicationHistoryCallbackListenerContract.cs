namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
    using System.ServiceModel;
    using System;
    

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface CommunicationHistoryCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onInstantMessageTranscriptsRetrieved")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onInstantMessageTranscriptsRetrieved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onInstantMessageTranscriptsRetrieved request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onCommunicationEventsAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCommunicationEventsAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsAdded request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onCommunicationEventsModified")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCommunicationEventsModified(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsModified request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onCommunicationEventsPurged")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCommunicationEventsPurged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsPurged request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onCommunicationHistorySnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCommunicationHistorySnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationHistorySnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.communicationhistory.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCapabilitiesUpdated request);
    }
}
