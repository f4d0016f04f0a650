using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A class representing a notification message for a participant joining the conversation.
    /// </summary>
    public class ParticipantJoinedMessage : ParticipantMessage
    {
        /// <summary>
        /// Constructor for ParticipantJoinedMessage
        /// </summary>
        public ParticipantJoinedMessage() : base()
        {
        }

        /// <summary>
        /// Constructor for ParticipantJoinedMessage
        /// </summary>
        /// <param name="timeStamp">Time when the participant joined the conversation</param>
        /// <param name="participant">The participant that joined the conversation</param>
        public ParticipantJoinedMessage(DateTime timeStamp, Participant participant) : base(timeStamp, participant)
        {
        }

        /// <summary>
        /// Constructor for ParticipantJoinedMessage
        /// </summary>
        /// <param name="timeStamp">Time when the participant joined the conversation</param>
        /// <param name="historicalParticipant">The historical participant that joined the conversation</param>
        public ParticipantJoinedMessage(DateTime timeStamp, HistoricalParticipant historicalParticipant)
            : base(timeStamp, historicalParticipant)
        {
        }
    }
}
