using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.voicemail.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService.VoiceMailService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    public interface VoiceMailService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        initializeResponse initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/openMessagePlayerForReview", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/openMessagePlayerForReview", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sessionId")]
        openMessagePlayerForReviewResponse openMessagePlayerForReview(openMessagePlayerForReviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/closeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/closeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        closeMessagePlayerResponse closeMessagePlayer(closeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/playMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/playMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        playMessagePlayerResponse playMessagePlayer(playMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/pauseMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/pauseMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        pauseMessagePlayerResponse pauseMessagePlayer(pauseMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/stopMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/stopMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        stopMessagePlayerResponse stopMessagePlayer(stopMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/skipBackwardPartMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/skipBackwardPartMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        skipBackwardPartMessagePlayerResponse skipBackwardPartMessagePlayer(skipBackwardPartMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/skipBackwardTimeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/skipBackwardTimeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        skipBackwardTimeMessagePlayerResponse skipBackwardTimeMessagePlayer(skipBackwardTimeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/skipForwardPartMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/skipForwardPartMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        skipForwardPartMessagePlayerResponse skipForwardPartMessagePlayer(skipForwardPartMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/skipForwardTimeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/skipForwardTimeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        skipForwardTimeMessagePlayerResponse skipForwardTimeMessagePlayer(skipForwardTimeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/getVolumeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/getVolumeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volume")]
        getVolumeMessagePlayerResponse getVolumeMessagePlayer(getVolumeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/setVolumeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/setVolumeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setVolumeMessagePlayerResponse setVolumeMessagePlayer(setVolumeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/getSessionVolumeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/getSessionVolumeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="volume")]
        getSessionVolumeMessagePlayerResponse getSessionVolumeMessagePlayer(getSessionVolumeMessagePlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.voicemail.v2.soap.uc.calranex.com/setSessionVolumeMessagePlayer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.voicemail.v2.soap.uc.calranex.com/setSessionVolumeMessagePlayer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        setSessionVolumeMessagePlayerResponse setSessionVolumeMessagePlayer(setSessionVolumeMessagePlayerRequest request);
    }
}
