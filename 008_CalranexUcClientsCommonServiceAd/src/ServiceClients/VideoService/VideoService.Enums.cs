namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.cisco.com/types")]
    public enum FrameSize {
        
        FS_QCIF,
        
        FS_CIF,
        
        FS_VGA,
        
        FS_720P,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.cisco.com/types")]
    public enum LowBitRateLevel {
        
        LOW_BITRATE_LEVEL_5,
        
        LOW_BITRATE_LEVEL_4,
        
        LOW_BITRATE_LEVEL_3,
        
        LOW_BITRATE_LEVEL_2,
        
        LOW_BITRATE_LEVEL_1,
        
        LOW_BITRATE_OFF,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://v2.soap.uc.cisco.com/Base")]
    public enum ProfileLevel {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.cisco.com/types")]
    public enum ShowCommand {

        SHOW,

        HIDE,
    }
}
