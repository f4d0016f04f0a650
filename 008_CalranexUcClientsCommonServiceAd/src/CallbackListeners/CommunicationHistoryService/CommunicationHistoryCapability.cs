namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum CommunicationHistoryCapability {
        
        HorizonCapabilityCompliantVoicemailDelete,
        
        HorizonCapabilityCompliantVoicemailDeleteMessage,
        
        HorizonCapabilityCompliantVoicemailDeleteSelected,
        
        HorizonCapabilityCompliantReceivedmessagedelete,
        
        HorizonCapabilityEncryptedMessage,
        
        HorizonCapabilityVoicemailEvents,
        
        HorizonCapabilityConversationsEvents,
        
        HorizonCapabilityCompliantVoicemailExpungeAll,
        
        HorizonCapabilityCompliantVoicemailExpungeSelected,
        
        HorizonCapabilityCompliantVoicemailSetread,
        
        HorizonCapabilityCompliantVoicemailSetunread,
        
        HorizonCapabilityCompliantVoicemailRead,
        
        HorizonCapabilitySecureMessage,
        
        HorizonCapabilityCompliantVoicemailUndeleteAll,
        
        HorizonCapabilityCompliantVoicemailUndeleteSelected,
    }
}
