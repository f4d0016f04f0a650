/*
 * Event data for a voice mail snapshot, combining message counts with the capability array; both
 * values are stored as passed and exposed read-only.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
using MessageCounts = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.MessageCounts;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VoiceMailSnapshotEventArgs : EventArgs
    {
        private MessageCounts messageCounts;
        private VoiceMailCapability[] capabilities;

        public VoiceMailSnapshotEventArgs(MessageCounts messageCounts, VoiceMailCapability[] capabilities)
        {
            this.messageCounts = messageCounts;
            this.capabilities = capabilities;
        }

        public MessageCounts MessageCounts
        {
            get { return (messageCounts); }
        }

        public VoiceMailCapability[] Capabilities
        {
            get { return (capabilities); }
        }
    }
}
