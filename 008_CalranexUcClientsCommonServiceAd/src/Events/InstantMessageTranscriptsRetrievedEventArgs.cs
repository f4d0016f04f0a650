using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when IM Transcripts are retrieved
    /// </summary>
    public class InstantMessageTranscriptsRetrievedEventArgs : EventArgs
    {
        string eventId;
        /// <summary>
        /// The event id ties these transcripts back to the history event that requested them.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] instantMessageTranscripts;

        /// <param name="eventId">Event Id of the History Event</param>
        /// <param name="instantMessageTranscripts">InstantMessage Transcripts</param>
        public InstantMessageTranscriptsRetrievedEventArgs(string eventId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] instantMessageTranscripts)
        {
            this.eventId = eventId;
            // The transcripts are kept by reference, with no copy and no null check.
            this.instantMessageTranscripts = instantMessageTranscripts;
        }

        /// <summary>
        /// InstantMessage Transcripts
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] InstantMessageTranscripts
        {
            get
            {
                // Returns the shared array, so changes made by one handler reach the others.
                return instantMessageTranscripts;
            }
        }

        /// <summary>
        /// Event Id of the History Event
        /// </summary>
        public string EventId
        {
            get
            {
                // Returns the id as passed; it is not validated.
                return eventId;
            }
        }
    }
}
