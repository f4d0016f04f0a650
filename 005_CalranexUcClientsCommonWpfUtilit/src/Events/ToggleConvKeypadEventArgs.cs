using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Carries the conversation whose keypad is to be shown or hidden.
    /// </summary>
    public class ToggleConvKeypadEventArgs : EventArgs
    {
        private Conversation targetConversation;

        public Conversation TargetConversation
        {
            get { return targetConversation; }
        }

        public ToggleConvKeypadEventArgs(Conversation conv, object customUserData)
        {
            targetConversation = conv;
        }
    }
}
