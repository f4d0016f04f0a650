/*
 * Bundles the line states and phone participants of one snapshot so a handler receives both
 * together; both arrays are set in the constructor and only read afterwards. The singular property
 * names LineState and PhoneParticipant each still return a whole array.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Snapshot information about phone data
    /// </summary>
    public class PhoneParticipantSnapshotEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState[] lineStates;
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant[] participants;

        /// <param name="lineStates">LineStates</param>
        /// <param name="participants">Participants</param>
        public PhoneParticipantSnapshotEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState[] lineStates, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant[] participants)
        {
            // Both array references are stored as given, not copied, and neither is checked for
            // null, so a handler should be ready for a null or empty array.
            this.lineStates = lineStates;
            this.participants = participants;
        }

        /// <summary>
        /// Line State
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState[] LineState
        {
            get
            {
                return lineStates;
            }
        }

        /// <summary>
        /// Phone Participant
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant[] PhoneParticipant
        {
            get
            {
                return participants;
            }
        }
    }
}
