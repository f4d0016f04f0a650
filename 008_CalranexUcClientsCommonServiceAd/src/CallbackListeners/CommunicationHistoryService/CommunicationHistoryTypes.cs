namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum InstantMessageUpdateType {
        
        JOIN,
        
        LEAVE,
        
        IM,
        
        SUBJECT_CHANGE,
        
        PRIVACY_CHANGE,
        
        REMOVED,
        
        CONNECTION_STATUS_CHANGE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum MessageSourceType {
        
        MOBILE,
        
        PC,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communicationhistory.v2.soap.uc.calranex.com/types")]
    public enum PrivacySettingType {
        
        NON_BELVIFEN_CONFIG,
        
        ANONYMOUS_USERS_ALLOWED,
        
        INVITATION_REQUIRED,
    }
}
