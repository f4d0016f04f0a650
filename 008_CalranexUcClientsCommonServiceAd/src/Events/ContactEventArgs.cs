using System;
using System.Linq;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Carries the contact service capability list. The array passed in is kept by reference.
    /// </summary>
    public class ContactCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Capabilities from on contact service
        /// </summary>
        private ContactServiceCapability[] capabilities;

        public ContactCapabilitiesUpdatedEventArgs(ContactServiceCapability[] capabilites)
        {
            this.capabilities = capabilites;
        }

        public ContactServiceCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines information about Contact Group removed Event
    /// </summary>
    public class ContactGroupRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier of the deleted group.
        /// </summary> 
        private string groupId;

        /// <summary>
        /// Constructor of ContactGroupRemovedEventArgs.
        /// </summary> 
        /// <param name="groupId">The id of the deleted group.</param>
        public ContactGroupRemovedEventArgs(string groupId)
        {
            // Identifies the removed group only; no group details come with the event.
            this.groupId = groupId;
        }

        /// <summary>
        /// Identifier of the deleted group.
        /// </summary> 
        public string GroupId
        {
            get { return this.groupId; }
        }
    }
}
