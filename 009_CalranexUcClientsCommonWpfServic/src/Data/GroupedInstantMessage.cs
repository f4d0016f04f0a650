using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// NotificationMessage containing a set of instant messages
    /// </summary>
    public class GroupedInstantMessage : ParticipantMessage
    {
        /// <summary>
        /// Rendering requiredPrivate flag
        /// </summary>
        public bool RenderingRequiredPrivate = false;

        /// <summary>
        /// DP key for whether or not this GroupedInstantMessage requires rendering
        /// </summary>
        private static readonly DependencyPropertyKey RenderingRequiredPropertyKey = DependencyProperty.RegisterReadOnly("RenderingRequired", typeof(bool), typeof(GroupedInstantMessage), new UIPropertyMetadata(false));

        /// <summary>
        ///  DP for whether or not this GroupedInstantMessage requires rendering
        /// </summary>
        public static readonly DependencyProperty RenderingRequiredProperty = RenderingRequiredPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets whether or not this GroupedInstantMessage requires rendering
        /// </summary>
        public bool RenderingRequired
        {
            // The read-only key keeps outside code from setting this property, but this wrapper's
            // public setter still allows it.
            get { return (bool)GetValue(RenderingRequiredProperty); }
            set { SetValue(RenderingRequiredPropertyKey, value); }
        }

        /// <summary>
        /// Instant messages
        /// </summary>
        readonly private SortableObservableCollection<InstantMessage> instantMessages = new SortableObservableCollection<InstantMessage>();

        /// <summary>
        /// Read-only observable collection of InstantMessages
        /// </summary>
        private ReadOnlyObservableCollection<InstantMessage> readOnlyInstantMessages;

        /// <summary>
        /// Gets the instant messages
        /// </summary>
        public ReadOnlyObservableCollection<InstantMessage> InstantMessages
        {
            get
            {
                if (readOnlyInstantMessages == null)
                {
                    // Created lazily once; it wraps the live collection, so later changes to
                    // instantMessages show through without a new wrapper.
                    readOnlyInstantMessages = new ReadOnlyObservableCollection<InstantMessage>(instantMessages);
                }
                return readOnlyInstantMessages;
            }
        }

        /// <summary>
        /// DP key for whether or not the group is historical 
        /// </summary>
        private static readonly DependencyPropertyKey IsHistoricalPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsHistorical", typeof(bool), typeof(GroupedInstantMessage), new UIPropertyMetadata(false));

        /// <summary>
        ///  DP for whether or not the group is historical 
        /// </summary>
        public static readonly DependencyProperty IsHistoricalProperty = IsHistoricalPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets whether or not the group is historical 
        /// </summary>
        public bool IsHistorical
        {
            get { return (bool)GetValue(IsHistoricalProperty); }
            // Set only by AddInstantMessage, so it reflects the first message added to an empty
            // group.
            private set { SetValue(IsHistoricalPropertyKey, value); }
        }

        /// <summary>
        /// DP key for the read flag
        /// </summary>
        internal static readonly DependencyPropertyKey ReadPropertyKey = DependencyProperty.RegisterReadOnly(
            "Read", typeof(bool), typeof(GroupedInstantMessage), new UIPropertyMetadata(false));

        /// <summary>
        /// DP for the read flag
        /// </summary>
        public static readonly DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;
        
        /// <summary>
        /// Gets or sets the read flag
        /// </summary>
        public bool Read
        {
            get { return (bool)GetValue(ReadProperty); }
            // Kept in step with the members by UpdateReadFlag after each add or split.
            internal set { SetValue(ReadPropertyKey, value); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupedInstantMessage()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeStamp">The time stamp</param>
        /// <param name="participant">The participant</param>
        public GroupedInstantMessage(DateTime timeStamp, Participant participant)
            : base(timeStamp, participant)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="participant">The participant</param>
        public GroupedInstantMessage(Participant participant)
            : base(participant)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeStamp">The time stamp</param>
        /// <param name="historicalParticipant">The historical participant</param>
        public GroupedInstantMessage(DateTime timeStamp, HistoricalParticipant historicalParticipant)
            : base(timeStamp, historicalParticipant)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="historicalParticipant">The historical participant</param>
        public GroupedInstantMessage(HistoricalParticipant historicalParticipant)
            : base(historicalParticipant)
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeStamp">The time stamp</param>
        /// <param name="participant">The participant</param>
        /// <param name="historicalParticipant">The historical participant</param>
        public GroupedInstantMessage(DateTime timeStamp, Participant participant, HistoricalParticipant historicalParticipant)
            : base(timeStamp, participant, historicalParticipant)
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="participant">The participant</param>
        /// <param name="historicalParticipant">The historical participant</param>
        public GroupedInstantMessage(Participant participant, HistoricalParticipant historicalParticipant)
            : base(participant, historicalParticipant)
        {
        }
        /// <summary>
        /// Splits the group 
        /// </summary>
        /// <param name="timestamp">Timestamp at which to split</param>
        /// <returns>A new GroupedInstantMessage with the requested splits</returns>
        internal GroupedInstantMessage Split(DateTime timestamp)
        {
            // The right part gets the same participant and historical participant, so it still
            // matches this sender for later merges.
            GroupedInstantMessage groupedInstantMessage = new GroupedInstantMessage(this.Participant, this.HistoricalParticipant);
           
            foreach (InstantMessage instantMessage in instantMessages)
            {
                // Messages at or after the split time move to the new group, so a message exactly
                // at that time goes right.
                if (instantMessage.TimeStamp >= timestamp)
                {
                    groupedInstantMessage.AddInstantMessage(instantMessage);
                }
            }

            //Remove the instant messages, which we just moved to group into new group message
            foreach (InstantMessage instantMessage in groupedInstantMessage.instantMessages)
            {
                // Removal is a second pass because the source collection cannot be changed while
                // it is being enumerated.
                instantMessages.Remove(instantMessage);
            }

            // The moved messages may have been the only unread ones, so the flag must be
            // recomputed.
            UpdateReadFlag();

            //Raise the flags for rendering, since new messages are there
            RenderingRequiredPrivate = true;

            // The returned group's TimeStamp is its earliest moved message; this group's TimeStamp
            // is not recomputed, because its first message stays.
            return groupedInstantMessage;
        }

        /// <summary>
        /// Add a new instant message
        /// </summary>
        /// <param name="instantMessage">Instant Message to be added</param>
        internal void AddInstantMessage(InstantMessage instantMessage)
        {
            // Messages whose historical flag differs from a non-empty group's are ignored without
            // notice; the first message in an empty group sets the flag.
            if (instantMessages.Count == 0 || instantMessage.IsHistorical == IsHistorical)
            {
                IsHistorical = instantMessage.IsHistorical;
                instantMessages.Add(instantMessage);

                // Sorted ascending regardless of the outer list's direction, so First is the
                // earliest and Last the latest.
                instantMessages.Sort(messageToSort => messageToSort.TimeStamp);
                // The group's own TimeStamp always tracks its earliest message, which is what the
                // outer list is sorted by.
                TimeStamp = instantMessages.First().TimeStamp;

                // A new unread message turns the group's Read flag back to false.
                UpdateReadFlag();

                //Raise the flags for rendering, since new messages are added
                RenderingRequiredPrivate = true;
            }
        }

        /// <summary>
        /// Decide whether this conversation message spans a specified timestamp
        /// </summary>
        /// <param name="timestamp">The time to evalaute</param>
        /// <returns>true if the timestamp is covered by this conversation message</returns>
        internal bool Spans(DateTime timestamp)
        {
            //Check if we can fit the Instant Message into the group.
            if ((timestamp.CompareTo(TimeStamp) > 0) &&
                (instantMessages.Count > 0) &&
                (timestamp.CompareTo(instantMessages.Last().TimeStamp) <= 0))
            {
                // The lower bound is exclusive and the upper inclusive; for messages at 10:00 and
                // 10:05, 10:00 gives false and 10:05 gives true.
                return true;
            }
            // An empty group never spans anything.
            return false;
        }

        //Updates Read Flag
        private void UpdateReadFlag()
        {
            // An empty group counts as read.
            foreach (InstantMessage instantMessage in instantMessages)
            {
                if (instantMessage.Read == false)
                {
                    Read = false;
                    return;
                }
            }
            Read = true;
        }
    }
}
