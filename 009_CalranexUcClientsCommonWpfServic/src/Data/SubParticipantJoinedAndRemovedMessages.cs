using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;


namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// The parameterless constructor is kept alongside the full one, which serializers and
    /// designers can require.
    /// </summary>
    [Serializable]
    public class SubParticipantJoinedMessage : SubParticipantMessage
    {
        public SubParticipantJoinedMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubParticipantJoinedMessage"/> class with given timeStamp and participant.
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="participant"></param>
        public SubParticipantJoinedMessage(DateTime timeStamp, SubParticipant participant) : 
            base(timeStamp, participant)
        {
        }
    }

    /// <summary>
    /// Mirrors SubParticipantJoinedMessage; the two types differ only by type, so code tells join
    /// from leave by checking which class it has.
    /// </summary>
    [Serializable]
    public class SubParticipantRemovedMessage : SubParticipantMessage
    {
        public SubParticipantRemovedMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubParticipantRemovedMessage"/> class with given timeStamp and participant.
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="participant"></param>
        public SubParticipantRemovedMessage(DateTime timeStamp, SubParticipant participant) : 
            base(timeStamp, participant)
        {
        }
    }
}
