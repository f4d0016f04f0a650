using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A class representing a notification message for a participant leaving a conversation.
    /// </summary>
    public class ParticipantRemovedMessage : ParticipantMessage
    {
        /// <summary>
        /// Constructor for ParticipantRemovedMessage
        /// </summary>
        public ParticipantRemovedMessage()
            : base()
        {
        }

        /// <summary>
        /// Constructor for ParticipantRemovedMessage
        /// </summary>
        /// <param name="timeStamp">Time when the participant left the conversation</param>
        /// <param name="participant">The participant that left the conversation</param>
        public ParticipantRemovedMessage(DateTime timeStamp, Participant participant)
            : base(timeStamp, participant)
        {
        }

        /// <summary>
        /// Constructor for ParticipantRemovedMessage
        /// </summary>
        /// <param name="timeStamp">Time when the participant left the conversation</param>
        /// <param name="historicalParticipant">The historical participant that left the conversation</param>
        public ParticipantRemovedMessage(DateTime timeStamp, HistoricalParticipant historicalParticipant)
            : base(timeStamp, historicalParticipant)
        {
        }
    }
}
