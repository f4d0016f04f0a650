using System.Collections.Generic;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// A callback object that handles the continuation of the search result.
    /// </summary>
    public interface IContactSearchCallback
    {
        /// <summary>
        /// Called when the contact search completes successfully.
        /// </summary>
        /// <param name="contacts">The result of the search.</param>
        void OnContactSearchComplete(List<Contact> contacts);

        /// <summary>
        /// Called when the contact search fails.
        /// </summary>
        /// <param name="e">The exception that caused the failure.</param>
        void OnContactSearchFailed(System.Exception e);
    }
}
