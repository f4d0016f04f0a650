namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;


    /// <summary>
    /// Class for historical instant messages grouped together.
    /// </summary>
    public class HistoricalGroupedInstantMessage : ParticipantMessage
    {
        #region Properties
        
        /// <summary>
        /// Dependency property key for TimeStamp.
        /// </summary>
        private static readonly DependencyPropertyKey TimeStampPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "TimeStamp",
            typeof(DateTime),
            typeof(HistoricalGroupedInstantMessage),
            new UIPropertyMetadata(default(DateTime)));

        /// <summary>
        /// Dependency property for TimeStamp.
        /// </summary>
        public static readonly DependencyProperty TimeStampProperty = TimeStampPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public new DateTime TimeStamp
        {
            // This hides the base TimeStamp with its own property registered on this type. Code
            // reading through a base-class reference sees the base value, which stays at its
            // default here.
            get { return (DateTime)GetValue(TimeStampProperty); }
            private set { SetValue(TimeStampPropertyKey, value); }
        }

        /// <summary>
        /// Dependency property key for Participant.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantPropertyKey = DependencyProperty.RegisterReadOnly(
            "Participant",
            typeof(HistoricalParticipant),
            typeof(HistoricalGroupedInstantMessage),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for Participant.
        /// </summary>
        public static readonly new DependencyProperty ParticipantProperty = ParticipantPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the participant.
        /// </summary>
        public new HistoricalParticipant Participant
        {
            // This hides the base Participant with a HistoricalParticipant-typed property, stored
            // in a property registered on this type.
            get { return (HistoricalParticipant)GetValue(ParticipantProperty); }
            private set { SetValue(ParticipantPropertyKey, value); }
        }

        /// <summary>
        /// For performance reasons map this to a concrete instance.
        /// </summary>
        ObservableCollection<InstantMessage> instantMessages = new ObservableCollection<InstantMessage>();

        /// <summary>
        /// Created lazily and then reused, so every reader gets the same wrapper over the one
        /// mutable collection.
        /// </summary>
        private ReadOnlyObservableCollection<InstantMessage> readOnlyInstantMessages;

        /// <summary>
        /// Gets the list of messages.
        /// </summary>
        public ReadOnlyObservableCollection<InstantMessage> InstantMessages
        {
            get
            {
                if (readOnlyInstantMessages == null)
                {
                    readOnlyInstantMessages = new ReadOnlyObservableCollection<InstantMessage>(instantMessages); 
                }
                return readOnlyInstantMessages;
            }
        }

        /// <summary>
        /// Dependency property key for IsHistorical.
        /// </summary>
        private static readonly DependencyPropertyKey IsHistoricalPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsHistorical",
            typeof(bool),
            typeof(HistoricalGroupedInstantMessage),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Dependency property for IsHistorical.
        /// </summary>
        public static readonly DependencyProperty IsHistoricalProperty = IsHistoricalPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the IsHistorical property of the message.
        /// </summary>
        public bool IsHistorical
        {
            get { return (bool)GetValue(IsHistoricalProperty); }
            private set { SetValue(IsHistoricalPropertyKey, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoricalGroupedInstantMessage"/> class.
        /// </summary>
        public HistoricalGroupedInstantMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoricalGroupedInstantMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the grouped instant messages.</param>
        /// <param name="participant">Participant which is associated with the historical message.</param>
        public HistoricalGroupedInstantMessage(DateTime timeStamp, HistoricalParticipant participant)
        {
            // Sets the hiding TimeStamp and Participant, not the base ones. The base constructor
            // without a time stamp runs first.
            Participant = participant;
            TimeStamp = timeStamp;
        }

        #endregion

        #region Internal functions
        internal void AddInstantMessage(InstantMessage instantMessage)
        {
            // The first message fixes the group's kind. Later messages are added only if their
            // IsHistorical matches, and mismatched ones are silently dropped.
            if (instantMessages.Count == 0 || instantMessage.IsHistorical == IsHistorical)
            {
                IsHistorical = instantMessage.IsHistorical;
                if (IsHistorical)
                {
                    // Historical messages are prepended, so the collection ends up in reverse
                    // order of arrival, while live messages are appended in arrival order.
                    instantMessages.Insert(0, instantMessage);
                }
                else
                {
                    instantMessages.Add(instantMessage);
                }
            }
        }
        #endregion
    }
}
