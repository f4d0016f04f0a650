using System;

using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Encapsulates a notification against a watched task.
    /// </summary>
    internal class Notification : IComparable<Notification>
    {
        private int sequenceNumber;
        private string eventType;
        private object payload;

        /// <summary>
        /// Immutable after construction; the sequence number decides where EventQueueManager places
        /// it.
        /// </summary>
        public Notification(int sequenceNumber, string eventType, object payload)
        {
            this.sequenceNumber = sequenceNumber;
            this.eventType = eventType;
            this.payload = payload;
        }

        internal int SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
        }

        internal string EventType
        {
            get
            {
                return eventType;
            }
        }

        internal object Payload
        {
            get
            {
                return this.payload;
            }
        }

        /// <summary>
        /// Method to compare this notification to another for ordering in the queue.
        /// <see cref="IComparable"/>for more information on this method's return codes.
        /// </summary>
        /// <param name="other">Notification to compare this notification to.</param>
        /// <returns>
        /// A System.Int32 containing the difference in sequence ids of the notifications.
        /// </returns>
        public int CompareTo(Notification other)
        {
            // Ordering is reversed: a higher sequence number compares as smaller, so a sort puts
            // the newest first. The final else cannot be reached for ints.
            if (this.sequenceNumber == other.sequenceNumber)
            {
                return 0;
            }
            else if (this.sequenceNumber > other.sequenceNumber)
            {
                return -1;
            }
            else if (this.sequenceNumber < other.sequenceNumber)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
