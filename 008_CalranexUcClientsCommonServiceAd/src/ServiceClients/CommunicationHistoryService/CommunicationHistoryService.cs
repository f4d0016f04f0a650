namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum MessagePriorityData {
        
        LOW,
        
        NORMAL,
        
        HIGH,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum VoiceMailDownloadState {
        
        DOWNLOAD_NOT_STARTED,
        
        DOWNLOAD_FAILED,
        
        DOWNLOADED,
        
        DOWNLOADING,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    public enum VoiceMailMessageImportance {
        
        HIGH,
        
        NORMAL,
        
        LOW,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    public enum VoiceMailMessageSensitivity {
        
        PRIVATE,
        
        CONFIDENTIAL,
        
        NORMAL,
    }
}
