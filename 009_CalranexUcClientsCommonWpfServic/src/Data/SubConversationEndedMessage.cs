/*
 * A sub-conversation message that carries only a timestamp, which it passes to the
 * SubConversationMessage base constructor.
 */
using System;
using ServiceAdaptors = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class SubConversationEndedMessage : SubConversationMessage
    {
        public SubConversationEndedMessage(DateTime timeStamp)
            : base(timeStamp)
        {
        }

    }
}
