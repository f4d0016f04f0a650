namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum MediaType {

        IM,

        VIDEO,

        VOICE,

        WEB,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum EventActivity {

        PLACED,

        RECEIVED,

        MISSED,

        ACTIVE,

        INACTIVE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum EventType {

        CONVERSATION,

        MEETING,

        VOICEMAIL,

        INCOMING_PRESENCE_SUBSCRIPTION,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum InvitationStatusType {

        ACCEPTED,

        REJECTED,

        PENDING,

        UNKNOWN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryS" +
        "ervice.CommunicationHistoryService")]
    public interface CommunicationHistoryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void initialize(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/setMaxEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/setMaxEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setMaxEvents(string clientId, int maxEvents);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEventsByType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEventsByType", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="events")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeResponse getEventsByType(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getInstantMessageTranscriptsByEvent" +
            "Id", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getInstantMessageTranscriptsByEventId", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void getInstantMessageTranscriptsByEventId(string clientId, string eventId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/markEventsRead", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/markEventsRead", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadResponse markEventsRead(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/markEventsUnread", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/markEventsUnread", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadResponse markEventsUnread(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/deleteEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/deleteEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsResponse deleteEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/undeleteEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/undeleteEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsResponse undeleteEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="events")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsResponse getEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsResponse purgeEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeDeletedEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeDeletedEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void purgeDeletedEvents(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeDeletedEventsByType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/purgeDeletedEventsByType", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void purgeDeletedEventsByType(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEventCounts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Error), Action="http://service.communicationhistory.v2.soap.uc.calranex.com/getEventCounts", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="eventCounts")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventCounts getEventCounts(string clientId);
    }
}
