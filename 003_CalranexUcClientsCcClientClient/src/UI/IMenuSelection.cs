using System.Collections.Generic;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// interface for menu Selections of multiple selected items
    /// </summary>
    public interface IMenuSelection
    {
        /// <summary>
        /// Gets all selected items, search results and selected contacts.
        /// </summary>
        /// <returns>List of selected items</returns>
        IList<object> GetAllSelectedItems();

        /// <summary>
        /// Gets only the selected search results
        /// </summary>
        /// <returns>List of selected search results</returns>
        IList<object> GetSelectedSearchResults();

        /// <summary>
        /// Gets only the selected contacts
        /// </summary>
        /// <returns>List of selected contacts</returns>
        IList<object> GetSelectedContacts();
    }
}
