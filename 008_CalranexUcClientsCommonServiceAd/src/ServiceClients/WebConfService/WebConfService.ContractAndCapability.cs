using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.webconf.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    public interface WebConfService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        initializeResponse1 initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/createWebConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/createWebConference", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        createWebConferenceResponse1 createWebConference(createWebConferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingList", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="meetingSummary")]
        getMeetingListResponse getMeetingList(getMeetingListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingDetails", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingDetails", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getMeetingDetailsResponse1 getMeetingDetails(getMeetingDetailsRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/getMeetingURL", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        getMeetingURLResponse1 getMeetingURL(getMeetingURLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webconf.v2.soap.uc.calranex.com/getCurrentHostedMeeting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.webconf.v2.soap.uc.calranex.com/getCurrentHostedMeeting", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="meetingInfo")]
        getCurrentHostedMeetingResponse getCurrentHostedMeeting(getCurrentHostedMeetingRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.calranex.com/types")]
    public enum MeetingCapability
    {
        UNKNOWN,

        START,

        JOIN,
    }
}
