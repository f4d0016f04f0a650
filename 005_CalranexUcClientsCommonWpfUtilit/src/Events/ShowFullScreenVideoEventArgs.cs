using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Carries the conversation whose video is to be shown full screen.
    /// </summary>
    public class ShowFullScreenVideoEventArgs : EventArgs
    {
        private Conversation targetConversation;

        public Conversation TargetConversation
        {
            get { return targetConversation; }
        }

        public ShowFullScreenVideoEventArgs(Conversation conv)
        {
            targetConversation = conv;
        }
    }
}
