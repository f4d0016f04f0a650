namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService {
    using System.ServiceModel;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum LineCapability {
        
        CALL_FORWARD_ALL,
        
        CALL_FORWARD_TO_VOICEMAIL,

        DISABLE_CALL_FORWARDING,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum CallState {
        
        CREATED,
        
        DIALING,
        
        PROGRESSING,
        
        ALERTING,
        
        CONNECTED,
        
        HELD,
        
        DISCONNECTED,
        
        FAILED,
        
        UNKNOWN,

        BUSY,
        
        REMOTE_ORGINATION,
        
        PASSIVE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum MessageWaitingStatus {
        
        ENABLED,
        
        DISABLED,
        
        UNKNOWN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum CallCapability {
        
        HOLD_CALL,
        
        RESUME_CALL,
        
        PARK_CALL,
        
        SEND_DTMF,
        
        IDIVERT,
        
        ATTENDED_TRANSFER,
        
        COMPLETE_ATTENDED_TRANSFER,
        
        CANCEL_ATTENDED_TRANSFER,
        
        UNATTENDED_TRANSFER,

        SEND_TO_MOBILE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum DoNotDisturbState {
        
        ENABLED,
        
        DISABLED,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum DoNotDisturbInitiator {
        
        UNKNOWN,
        
        LOCALLY_INITIATED,
        
        REMOTELY_INITIATED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public enum CallForwardState {
        
        FORWARD_TO_CONTACT,
        
        FORWARD_TO_NUMBER,
        
        FORWARD_TO_VOICE_MAIL,
        
        DISABLED,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.cisco.com/types")]
    public enum ResetReason {
        PHONE_MODE_CHANGE,
        NEW_DEVICE_SELECTED,
        UCM_RESET,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.cisco.com/types")]
    public enum PhoneCapability {
        ENABLE_DO_NOT_DISTURB,
        DISABLE_DO_NOT_DISTURB,
        SET_MOBILITY,
    }
}
