namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getEventsByType", WrapperNamespace = "http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class getEventsByTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public EventType type;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public int offset;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=3)]
        public int maxRecords;

        public getEventsByTypeRequest() {
        }
        
        public getEventsByTypeRequest(string clientId, EventType type, int offset, int maxRecords) {
            this.clientId = clientId;
            this.type = type;
            this.offset = offset;
            this.maxRecords = maxRecords;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getEventsByTypeResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class getEventsByTypeResponse
    {
        [System.Xml.Serialization.XmlElementAttribute("events")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public Event[] events;
        
        public getEventsByTypeResponse() {
        }
        
        public getEventsByTypeResponse(Event[] events) {
            this.events = events;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="markEventsRead", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class markEventsReadRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.Xml.Serialization.XmlElementAttribute("eventIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string[] eventIds;

        public markEventsReadRequest() {
        }
        
        public markEventsReadRequest(string clientId, string[] eventIds) {
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="markEventsReadResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class markEventsReadResponse
    {
        public markEventsReadResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="markEventsUnread", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class markEventsUnreadRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.Xml.Serialization.XmlElementAttribute("eventIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string[] eventIds;

        public markEventsUnreadRequest() {
        }
        
        public markEventsUnreadRequest(string clientId, string[] eventIds) {
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="markEventsUnreadResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class markEventsUnreadResponse
    {
        public markEventsUnreadResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteEvents", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class deleteEventsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.Xml.Serialization.XmlElementAttribute("eventIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string[] eventIds;

        public deleteEventsRequest() {
        }
        
        public deleteEventsRequest(string clientId, string[] eventIds) {
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteEventsResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class deleteEventsResponse
    {
        public deleteEventsResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="undeleteEvents", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class undeleteEventsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.Xml.Serialization.XmlElementAttribute("eventIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string[] eventIds;

        public undeleteEventsRequest() {
        }
        
        public undeleteEventsRequest(string clientId, string[] eventIds) {
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="undeleteEventsResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class undeleteEventsResponse
    {
        public undeleteEventsResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getEvents", WrapperNamespace = "http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class getEventsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public int offset;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public int maxRecords;

        public getEventsRequest() {
        }

        public getEventsRequest(string clientId, int offset, int maxRecords) {
            this.clientId = clientId;
            this.offset = offset;
            this.maxRecords = maxRecords;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getEventsResponse", WrapperNamespace = "http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped = true)]
    public class getEventsResponse
    {
        [System.Xml.Serialization.XmlElementAttribute("events")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public Event[] events;

        public getEventsResponse() {
        }

        public getEventsResponse(Event[] events) {
            this.events = events;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="purgeEvents", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class purgeEventsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;

        [System.Xml.Serialization.XmlElementAttribute("eventIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string[] eventIds;

        public purgeEventsRequest() {
        }
        
        public purgeEventsRequest(string clientId, string[] eventIds) {
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="purgeEventsResponse", WrapperNamespace="http://service.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class purgeEventsResponse
    {
        public purgeEventsResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CommunicationHistoryServiceClient : System.ServiceModel.ClientBase<CommunicationHistoryService>, CommunicationHistoryService {
        
        public CommunicationHistoryServiceClient() {
        }
        
        public CommunicationHistoryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommunicationHistoryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommunicationHistoryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommunicationHistoryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void initialize(string clientId) {
            base.Channel.initialize(clientId);
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }
        
        public void setMaxEvents(string clientId, int maxEvents) {
            base.Channel.setMaxEvents(clientId, maxEvents);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeResponse CommunicationHistoryService.getEventsByType(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeRequest request) {
            return base.Channel.getEventsByType(request);
        }
        
        public Event[] getEventsByType(string clientId, EventType type, int offset, int maxRecords) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeRequest();
            inValue.clientId = clientId;
            inValue.type = type;
            inValue.offset = offset;
            inValue.maxRecords = maxRecords;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsByTypeResponse retVal = ((CommunicationHistoryService)(this)).getEventsByType(inValue);
            return retVal.events;
        }
        
        public void getInstantMessageTranscriptsByEventId(string clientId, string eventId) {
            base.Channel.getInstantMessageTranscriptsByEventId(clientId, eventId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadResponse CommunicationHistoryService.markEventsRead(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadRequest request) {
            return base.Channel.markEventsRead(request);
        }
        
        public void markEventsRead(string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsReadRequest();
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryService)(this)).markEventsRead(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadResponse CommunicationHistoryService.markEventsUnread(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadRequest request) {
            return base.Channel.markEventsUnread(request);
        }
        
        public void markEventsUnread(string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.markEventsUnreadRequest();
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryService)(this)).markEventsUnread(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsResponse CommunicationHistoryService.deleteEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsRequest request) {
            return base.Channel.deleteEvents(request);
        }
        
        public void deleteEvents(string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.deleteEventsRequest();
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryService)(this)).deleteEvents(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsResponse CommunicationHistoryService.undeleteEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsRequest request) {
            return base.Channel.undeleteEvents(request);
        }
        
        public void undeleteEvents(string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.undeleteEventsRequest();
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryService)(this)).undeleteEvents(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsResponse CommunicationHistoryService.getEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsRequest request) {
            return base.Channel.getEvents(request);
        }
        
        public Event[] getEvents(string clientId, int offset, int maxRecords) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsRequest();
            inValue.clientId = clientId;
            inValue.offset = offset;
            inValue.maxRecords = maxRecords;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.getEventsResponse retVal = ((CommunicationHistoryService)(this)).getEvents(inValue);
            return retVal.events;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsResponse CommunicationHistoryService.purgeEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsRequest request) {
            return base.Channel.purgeEvents(request);
        }
        
        public void purgeEvents(string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsRequest inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.purgeEventsRequest();
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryService)(this)).purgeEvents(inValue);
        }
        
        public void purgeDeletedEvents(string clientId) {
            base.Channel.purgeDeletedEvents(clientId);
        }
        
        public void purgeDeletedEventsByType(string clientId, EventType type) {
            base.Channel.purgeDeletedEventsByType(clientId, type);
        }
        
        public EventCounts getEventCounts(string clientId) {
            return base.Channel.getEventCounts(clientId);
        }
    }
}
