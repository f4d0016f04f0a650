using System;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This is abstract class that represents a SubParticipantMessage.
    /// </summary>
    public abstract class SubParticipantMessage : SubConversationMessage
    {
        #region Properties

        /// <summary>
        /// Gets the participant of this message.
        /// </summary>
        public SubParticipant Participant
        {
            get { return (SubParticipant)GetValue(ParticipantProperty); }
            private set { SetValue(ParticipantPropertyKey, value); }
        }
        /// <summary>
        /// Registered once for the abstract base, so every derived message shares this one
        /// Participant property.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantPropertyKey =
                    DependencyProperty.RegisterReadOnly("Participant", typeof(SubParticipant), typeof(SubParticipantMessage),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty ParticipantProperty = ParticipantPropertyKey.DependencyProperty;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SubParticipantMessage class. 
        /// </summary>
        public SubParticipantMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubParticipantMessage class with the given timestamp and participant.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime
        /// </param>
        /// <param name="participant">
        /// The participant associated with this message as a SubParticipant
        /// </param>
        public SubParticipantMessage(DateTime timeStamp, SubParticipant participant)
            : base(timeStamp)
        {
            // The private setter means only these constructors can assign the participant.
            Participant = participant;
        }

        /// <summary>
        /// Initializes a new instance of the SubParticipantMessage class with the given participant.
        /// </summary>
        /// <param name="participant">
        /// The participant associated with this message as a SubParticipant
        /// </param>
        public SubParticipantMessage(SubParticipant participant)
        {
            // This overload does not pass a timestamp to the base, so the base default is used.
            Participant = participant;
        }

        #endregion Constructors
    }
}
