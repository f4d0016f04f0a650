using System.Collections.ObjectModel;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;

    /// <summary>
    /// A participant in a Sub Group Instant Message Conversation
    /// </summary>
    public class SubGroupedInstantMessage : SubParticipantMessage
    {
        /// <summary>
        /// Created on first read and then reused, so every binding sees the same read-only wrapper
        /// over instantMessages.
        /// </summary>
        private ReadOnlyObservableCollection<InstantMessage> readOnlyInstantMessages;

        /// <summary>
        /// List of Instant Messages that belong to this Sub Group Instant Message
        /// </summary>
        public ReadOnlyObservableCollection<InstantMessage> InstantMessages
        {
            get
            {
                if (this.readOnlyInstantMessages == null)
                {
                    // The wrapper is a live view, not a copy: later Add, Sort and Remove calls on
                    // instantMessages show through it.
                    this.readOnlyInstantMessages = new ReadOnlyObservableCollection<InstantMessage>(this.instantMessages);
                }

                return this.readOnlyInstantMessages;
            }
        }

        /// <summary>
        /// Specifies whether this Instant Message is historical or not
        /// </summary>
        public bool IsHistorical
        {
            get { return (bool)this.GetValue(IsHistoricalProperty); }
            private set { this.SetValue(IsHistoricalPropertyKey, value); }
        }

        private SortableObservableCollection<InstantMessage> instantMessages = new SortableObservableCollection<InstantMessage>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SubGroupedInstantMessage()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="participant">The Participant of this Sub Grouped Instant Message</param>
        public SubGroupedInstantMessage(SubParticipant participant)
            : base(participant)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeStamp">The Time Stamp of this Sub Grouped Instant Message</param>
        /// <param name="participant">The Participant of this Sub Grouped Instant Message</param>
        public SubGroupedInstantMessage(DateTime timeStamp, SubParticipant participant)
            : base(timeStamp, participant)
        {
        }

        /// <summary>
        /// Adds an Instant Message to the Instant Messages collection
        /// </summary>
        /// <param name="instantMessage">The Instant Message to add</param>
        internal void AddInstantMessage(InstantMessage instantMessage)
        {
            // The first message sets the group's historical state. After that, a message whose
            // IsHistorical differs is dropped without any error, so live and history messages
            // never mix in one group.
            if (this.instantMessages.Count == 0 || (instantMessage.IsHistorical == this.IsHistorical))
            {
                this.IsHistorical = instantMessage.IsHistorical;
                this.instantMessages.Add(instantMessage);
                // Re-sorting after every add keeps the list in time order, so First() and Last()
                // are the earliest and latest messages.
                this.instantMessages.Sort(messageToSort => messageToSort.TimeStamp);

                // The group's TimeStamp always follows its earliest message, even when a message
                // added later is older than the first one.
                TimeStamp = instantMessages.First().TimeStamp;
            }
        }

        /// <summary>
        /// Determines if timestamp spans this subgrouped im
        /// </summary>
        /// <param name="timestamp">given timestamp</param>
        /// <returns>return true if timestamp is later than current</returns>
        internal bool Spans(DateTime timestamp)
        {
            // Strictly after the start and at or before the last message. The group's own start
            // time does not count as spanning, and an empty group never spans.
            if (timestamp.CompareTo(TimeStamp) > 0 && instantMessages.Count > 0
                && timestamp.CompareTo(this.instantMessages.Last().TimeStamp) <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Split for missing historical messages
        /// </summary>
        internal SubGroupedInstantMessage Split(DateTime timestamp)
        {
            // Only the participant is copied. The new group takes its historical state and
            // TimeStamp from the first message moved into it.
            SubGroupedInstantMessage splitSubGroupedInstantMessage = new SubGroupedInstantMessage(this.Participant);

            foreach (InstantMessage im in this.instantMessages)
            {
                // Messages at or after the split time move to the new group, and earlier ones
                // stay. Every moved message has the same IsHistorical as this group, so none are
                // dropped.
                if (im.TimeStamp.CompareTo(timestamp) >= 0)
                {
                    splitSubGroupedInstantMessage.AddInstantMessage(im);
                }
            }

            // remove moved im
            foreach (InstantMessage im in splitSubGroupedInstantMessage.instantMessages)
            {
                // Removal runs in a second loop because removing items from instantMessages while
                // looping over it would break that loop. This group's TimeStamp stays unchanged,
                // since the earliest message never moves.
                this.instantMessages.Remove(im);
            }
            return splitSubGroupedInstantMessage;
        }

        private static readonly DependencyPropertyKey IsHistoricalPropertyKey = DependencyProperty.RegisterReadOnly("IsHistorical", typeof(bool), typeof(SubGroupedInstantMessage), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsHistoricalProperty = SubGroupedInstantMessage.IsHistoricalPropertyKey.DependencyProperty;
    }
}
