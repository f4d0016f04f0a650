using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Arguments for the Notification Timeout Event.
    /// </summary>
    internal class NotificationTimeoutEventArgs : EventArgs
    {
        /// <summary>
        /// The last sequence number added to the event queue when the timeout fired; -1 if none has
        /// been added since the last reset.
        /// </summary>
        private int lastId;

        public NotificationTimeoutEventArgs(int id)
        {
            this.lastId = id;
        }

        /// <summary>
        /// The last sequence number added to the event queue.
        /// </summary>
        public int LastId
        {
            get
            {
                return lastId;
            }
        }
    }
}
