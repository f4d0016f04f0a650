namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum DtmfCharacter
    {
        
        ZERO,
        
        ONE,
        
        TWO,
        
        THREE,
        
        FOUR,
        
        FIVE,
        
        SIX,
        
        SEVEN,
        
        EIGHT,
        
        NINE,
        
        A,
        
        B,
        
        C,
        
        D,
        
        STAR,
        
        POUND,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.PhoneService" +
        "")]
    public interface PhoneService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/hold", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/hold", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void hold(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/resume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/resume", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void resume(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/setDoNotDisturb", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/setDoNotDisturb", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setDoNotDisturb(string clientId, bool doNotDisturb);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void callForwardToContact(string clientId, string contactId, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToNumber", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void callForwardToNumber(string clientId, string forwardingPhoneNumber, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToVoiceMail", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/callForwardToVoiceMail", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void callForwardToVoiceMail(string clientId, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/disableCallForward", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/disableCallForward", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void disableCallForward(string clientId, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/iDivert", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/iDivert", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void iDivert(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/callPark", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/callPark", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void callPark(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/unattendedTransferToNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/unattendedTransferToNumber", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unattendedTransferToNumber(string clientId, string conversationId, string directoryNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/attendedTransferToNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/attendedTransferToNumber", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="conversationIdOfTransferCall")]
        string attendedTransferToNumber(string clientId, string conversationId, string directoryNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/cancelAttendedTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/cancelAttendedTransfer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void cancelAttendedTransfer(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/completeAttendedTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/completeAttendedTransfer", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void completeAttendedTransfer(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/unattendedTransferToContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/unattendedTransferToContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unattendedTransferToContact(string clientId, string conversationId, string contactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/attendedTransferToContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/attendedTransferToContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="conversationIdOfTransferCall")]
        string attendedTransferToContact(string clientId, string conversationId, string contactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/sendDtmfTone", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/sendDtmfTone", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void sendDtmfTone(string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter dtmfCharacter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/getVoicemailPilotNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/getVoicemailPilotNumber", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="voicemailPilotNumber")]
        string getVoicemailPilotNumber(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/enrollCertificate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/enrollCertificate", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        enrollCertificateResponse1 enrollCertificate(enrollCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/enableMobility", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/enableMobility", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void enableMobility(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/disableMobility", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/disableMobility", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void disableMobility(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/sendToMobile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/sendToMobile", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void sendToMobile(string clientId, string conversationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initializeResponse1 initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/getCallStatistics", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/getCallStatistics", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getCallStatisticsResponse1 getCallStatistics(getCallStatisticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.phone.v2.soap.uc.calranex.com/deleteCtlFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.phone.v2.soap.uc.calranex.com/deleteCtlFile", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        deleteCtlFileResponse1 deleteCtlFile(deleteCtlFileRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public enum ProfileLevel
    {
        
        H264_PROFILE_NONE,
        
        H264_PROFILE_1,
        
        H264_PROFILE_1_B,
        
        H264_PROFILE_1_1,
        
        H264_PROFILE_1_2,
        
        H264_PROFILE_1_3,
        
        H264_PROFILE_2,
        
        H264_PROFILE_2_1,
        
        H264_PROFILE_2_2,
        
        H264_PROFILE_3,
        
        H264_PROFILE_3_1,
        
        H264_PROFILE_3_2,
        
        H264_PROFILE_4,
        
        H264_PROFILE_4_1,
        
        H264_PROFILE_4_2,
        
        H264_PROFILE_5,
        
        H264_PROFILE_5_1,
    }
}
