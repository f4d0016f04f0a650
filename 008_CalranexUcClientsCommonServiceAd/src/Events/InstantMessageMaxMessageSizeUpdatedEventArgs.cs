using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Information about maximum message size
    /// </summary>
    public class InstantMessageMaxMessageSizeUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored without any range check, so zero or a negative value reaches handlers unchanged.
        /// </summary>
        int maxMessageSize;

        /// <param name="maxMessageSize">Maximum message size</param>
        public InstantMessageMaxMessageSizeUpdatedEventArgs(int maxMessageSize)
        {
            this.maxMessageSize = maxMessageSize;
        }

        /// <summary>
        /// Maximum message size
        /// </summary>
        public int MaxMessageSize
        {
            get
            {
                // Returns the raw value as given; the unit is whatever the sender used.
                return maxMessageSize;
            }
        }
    }
}
