using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a message of a Participant leaving the conversation.
    /// </summary>
    public class ParticipantLeftMessage : ParticipantMessage
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ParticipantLeftMessage class. 
        /// </summary>
        public ParticipantLeftMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ParticipantLeftMessage class with the given timestamp and participant.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime
        /// </param>
        /// <param name="participant">
        /// The participant associated with this message as a Participant
        /// </param>
        public ParticipantLeftMessage(DateTime timeStamp, Participant participant)
            : base(timeStamp, participant) { }

        /// <summary>
        /// Initializes a new instance of the ParticipantLeftMessage class with the given timestamp and historical participant.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime
        /// </param>
        /// <param name="historicalParticipant">
        /// The historical participant associated with this message as HistoricalParticipant
        /// </param>
        public ParticipantLeftMessage(DateTime timeStamp, HistoricalParticipant historicalParticipant)
            : base(timeStamp, historicalParticipant) { }

        #endregion Constructors
    }
}
