/*
 * Wraps an incoming presence subscription entry from the communication history service as a
 * CommunicationEvent, accepting either the service-client or the callback-listener form of the
 * adaptor event.
 */
using System.Windows;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents IncomingPresenceSubscription communication event.
    /// </summary>
    public class IncomingPresenceSubscriptionEvent : CommunicationEvent
    {
        #region Internal constructors
        internal IncomingPresenceSubscriptionEvent(Adaptor.ServiceClients.CommunicationHistoryService.Event adaptorEvent, ServicesClient client)
            : base(adaptorEvent, client)
        {
            // Runs after the base constructor has finished; the override it reaches forwards
            // straight to the base update for this adaptor type.
            Update(adaptorEvent);
        }

        internal IncomingPresenceSubscriptionEvent(Adaptor.CallbackListeners.CommunicationHistoryService.Event adaptorEvent, ServicesClient client)
            : base(adaptorEvent, client)
        {
            Update(adaptorEvent);
        }
        #endregion

        #region Internal fields updater

        /// <summary>
        /// Adds no fields of its own, so an update from either adaptor form only refreshes what the
        /// base class holds.
        /// </summary>
        internal override void Update(Adaptor.CallbackListeners.CommunicationHistoryService.Event adaptorEvent)
        {
            base.Update(adaptorEvent);
        }

        internal override void Update(Adaptor.ServiceClients.CommunicationHistoryService.Event adaptorEvent)
        {
            base.Update(adaptorEvent);
        }

        #endregion
    }
}
