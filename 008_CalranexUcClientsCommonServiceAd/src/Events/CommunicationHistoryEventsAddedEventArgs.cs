using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more communication history items have been added to the specified communication history storage type.
    /// </summary>
    public class CommunicationHistoryEventsAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed; a null or empty array reaches handlers unchanged.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] historyEvents;

        /// <param name="historyEvents">History Events</param>
        public CommunicationHistoryEventsAddedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] historyEvents)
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
                // Returns the shared array rather than a copy.
                return historyEvents;
            }
        }
    }
}
