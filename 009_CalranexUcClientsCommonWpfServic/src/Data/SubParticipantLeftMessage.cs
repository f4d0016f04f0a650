using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a message of a SubParticipant leaving the conversation.
    /// </summary>
    internal class SubParticipantLeftMessage : SubParticipantMessage
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SubParticipantLeftMessage class. 
        /// </summary>
        public SubParticipantLeftMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubParticipantLeftMessage class with the given timestamp and participant.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime
        /// </param>
        /// <param name="participant">
        /// The participant associated with this message as a SubParticipant
        /// </param>
        public SubParticipantLeftMessage(DateTime timeStamp, SubParticipant participant)
            : base(timeStamp, participant) { }
        #endregion
    }
}
