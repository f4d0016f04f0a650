namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.calranex.com/types")]
    public enum WebConfCapability { CREATE_CONFERENCE, MEETING_LIST, MEETING_DETAILS, MEETING_ALERTS }
}
