namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;


    /// <summary>
    /// Class for a message associated with a participant.
    /// </summary>
    public abstract class ParticipantMessage : ConversationMessage
    {
        #region Properties

        /// <summary>
        /// Dependency property key for Participant.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantPropertyKey = DependencyProperty.RegisterReadOnly(
            "Participant",
            typeof(Participant),
            typeof(ParticipantMessage),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for Participant.
        /// </summary>
        public static readonly DependencyProperty ParticipantProperty = ParticipantPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the participant.
        /// </summary>
        public Participant Participant
        {
            // Private setter: a message's participants are set only through its constructors.
            get { return (Participant)GetValue(ParticipantProperty); }
            private set { SetValue(ParticipantPropertyKey, value); }
        }

        /// <summary>
        /// Dependency property key for HistoricalParticipant.
        /// </summary>
        private static readonly DependencyPropertyKey HistoricalParticipantPropertyKey = DependencyProperty.RegisterReadOnly(
            "HistoricalParticipant",
            typeof(HistoricalParticipant),
            typeof(ParticipantMessage),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for HistoricalParticipant.
        /// </summary>
        public static readonly DependencyProperty HistoricalParticipantProperty = HistoricalParticipantPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the participant.
        /// </summary>
        public HistoricalParticipant HistoricalParticipant
        {
            // Holds a separate slot from Participant. Each constructor fills one or both, and the
            // rest stay null.
            get { return (HistoricalParticipant)GetValue(HistoricalParticipantProperty); }
            private set { SetValue(HistoricalParticipantPropertyKey, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        public ParticipantMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="participant">Participant which is associated with the message.</param>
        public ParticipantMessage(Participant participant)
        {
            // Participant-only overloads leave HistoricalParticipant null.
            Participant = participant;
        }

        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the participant message.</param>
        /// <param name="participant">Participant which is associated with the message.</param>
        public ParticipantMessage(DateTime timeStamp, Participant participant) : base(timeStamp)
        {
            Participant = participant;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="historicalParticipant">HistoricalParticipant which is associated with the message.</param>
        public ParticipantMessage(HistoricalParticipant historicalParticipant)
        {
            // HistoricalParticipant-only overloads leave Participant null.
            HistoricalParticipant = historicalParticipant;
        }

        
        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the participant message.</param>
        /// <param name="historicalParticipant">HistoricalParticipant which is associated with the message.</param>
        public ParticipantMessage(DateTime timeStamp, HistoricalParticipant historicalParticipant) : base(timeStamp)
        {
            HistoricalParticipant = historicalParticipant;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="participant">Participant which is associated with the message.</param>
        /// <param name="historicalParticipant">HistoricalParticipant which is associated with the message.</param>
        public ParticipantMessage(Participant participant, HistoricalParticipant historicalParticipant)
        {
            // These overloads fill both slots, so a message can carry both a live and a historical
            // participant.
            Participant = participant;
            HistoricalParticipant = historicalParticipant;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the participant message.</param>
        /// <param name="participant">Participant which is associated with the message.</param>
        /// <param name="historicalParticipant">HistoricalParticipant which is associated with the message.</param>
        public ParticipantMessage(DateTime timeStamp, Participant participant, HistoricalParticipant historicalParticipant) : base(timeStamp)
        {
            Participant = participant;
            HistoricalParticipant = historicalParticipant;
        }

        #endregion
    }
}
