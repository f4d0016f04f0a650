/*
 * Event data for a voice mail message player event, pairing the event value with the player
 * session and its capabilities, all set once by the constructor.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VoiceMailMessagePlayerEventArgs : EventArgs
    {
        /// <summary>
        /// The @ prefix lets the C# keyword event serve as the field name; the public property
        /// exposes it as Event.
        /// </summary>
        private MessagePlayerEvent @event;
        private MessagePlayerSession session;
        private MessagePlayerCapability[] capabilities;

        public VoiceMailMessagePlayerEventArgs(MessagePlayerEvent e, MessagePlayerSession session, MessagePlayerCapability[] capabilities)
        {
            this.@event = e;
            this.session = session;
            this.capabilities = capabilities;
        }

        public MessagePlayerEvent Event
        {
            get { return (@event); }
        }

        public MessagePlayerSession Session
        {
            get { return (session); }
        }

        public MessagePlayerCapability[] Capabilities
        {
            get { return (capabilities); }
        }
    }
}
