using System;
using System.Linq;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines event information about Communication History Capabilities Updated event
    /// </summary>
    public class CommunicationHistoryCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Capabilities from on Communication History service
        /// </summary>
        private CommunicationHistoryCapability[] capabilities;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CommunicationHistoryCapabilitiesUpdatedEventArgs()
        {
            // With the parameterless constructor, Capabilities is null, so consumers must check
            // for null before reading it.
            this.capabilities = null;
        }

        /// <summary>
        /// Initializes an instance of CommunicationHistoryCapabilitiesUpdatedEventArgs.
        /// </summary>
        /// <param name="capabilities">capabilities</param>
        public CommunicationHistoryCapabilitiesUpdatedEventArgs(CommunicationHistoryCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// The capabilities from CommunicationHistory service.
        /// </summary>
        public CommunicationHistoryCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about Communication History Purged event
    /// </summary>
    public class CommunicationHistoryEventsPurgedEventArgs : EventArgs
    {
        /// <summary>
        /// Event ids
        /// </summary>
        private string[] eventIds;

        /// <summary>
        /// Initializes an instance of CommunicationHistoryEventsPurgedEventArgs.
        /// </summary>
        /// <param name="eventIds">event ids</param>
        public CommunicationHistoryEventsPurgedEventArgs(string[] eventIds)
        {
            // The id array is shared with the caller and is not copied.
            this.eventIds = eventIds;
        }

        /// <summary>
        /// The event ids.
        /// </summary>
        public string[] EventIds
        {
            get { return this.eventIds; }
        }
    }

    /// <summary>
    /// Defines event information about Communication History Snapshot event
    /// </summary>
    public class CommunicationHistorySnapShotEventArgs : EventArgs
    {
        /// <summary>
        /// Counters for user events
        /// </summary>
        private EventCounts eventCounts;

        /// <summary>
        /// an array of Communication History capabilities
        /// </summary>
        private CommunicationHistoryCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of CommunicationHistorySnapShotEventArgs.
        /// </summary>
        /// <param name="eventCounts">counters for user events</param>
        /// <param name="capabilities">an array of Communication History Capabilities</param>
        public CommunicationHistorySnapShotEventArgs(EventCounts eventCounts,
                                                    CommunicationHistoryCapability[] capabilities)
        {
            // Both the counts and the capabilities are kept exactly as received.
            this.eventCounts = eventCounts;
            this.capabilities = capabilities;
        }

        /// <summary>
        /// User event counters.
        /// </summary>
        public EventCounts EventCounts
        {
            get { return this.eventCounts; }
        }
        /// <summary>
        /// Communication History capabilities.
        /// </summary>
        public CommunicationHistoryCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }
}
