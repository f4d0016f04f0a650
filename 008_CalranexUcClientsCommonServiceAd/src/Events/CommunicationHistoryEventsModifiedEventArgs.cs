using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more communication history items have been updated.
    /// </summary>
    public class CommunicationHistoryEventsModifiedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference without a copy, so the caller and handlers share one array.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] historyEvents;

        /// <param name="historyEvents">History Events</param>
        public CommunicationHistoryEventsModifiedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] historyEvents)
        {
            this.historyEvents = historyEvents;
        }

        /// <summary>
        /// History Events
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] HistoryEvents
        {
            get
            {
                // Returns the same instance, so element changes are visible to every handler.
                return historyEvents;
            }
        }
    }
}
