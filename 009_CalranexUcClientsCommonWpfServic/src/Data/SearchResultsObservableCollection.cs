/*
 * Keeps a bindable list of contact search results in step with the latest server response.
 * UpdateSearchResults caches every returned directory and recent contact through the client's
 * contact manager. It then changes the collection only by removing contacts no longer returned and
 * adding new ones, so unchanged entries stay in place for bound views. SearchInfo carries whether
 * the directory has more matches, and the client field must be set before updating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class SearchResultsObservableCollection<T> : ObservableCollection<T>
        where T : Contact
    {
        #region Properties
        public SearchInfo SearchInfo = new SearchInfo();
        #endregion

        #region Internal fields
        internal ServicesClient client;
        #endregion

        #region Internal methods
        /// <summary>
        /// Asks the contact manager to drop the current results from its cache; skipped when no
        /// client has been assigned.
        /// </summary>
        private void RemoveResultsFromCache()
        {
            if (client != null)
            {
                // Remove the results of the previous search from cache
                client.ContactManager.RemoveContactsFromCache(
                        this.ToList() as List<Contact>);
            }
        }
        #endregion

        #region Overriden methods

        /// <summary>
        /// This hides rather than overrides the base Clear, so the cache step runs only when called
        /// through this type; a call through an ObservableCollection&lt;T&gt; reference clears the
        /// items without it.
        /// </summary>
        public new void Clear()
        {
            RemoveResultsFromCache();
            base.Clear();
        }

        internal void UpdateSearchResults(ContactSearchResults adaptorSearchResults)
        {

            RemoveResultsFromCache();
            List<Contact> adaptorSearchResultsList = new List<Contact>();

            // Directory contacts are listed before recent ones, and each is tagged with its source
            // after caching.
            if (adaptorSearchResults.directoryContacts != null)
            {
                foreach (Adaptor.ServiceClients.ContactService.Contact adaptorContact in adaptorSearchResults.directoryContacts)
                {
                    var contact = client.ContactManager.CacheContact(adaptorContact, true);
                    contact.Source = ContactSource.Directory;
                    adaptorSearchResultsList.Add(contact);
                }
            }
            if (adaptorSearchResults.recentContacts != null)
            {
                foreach (Adaptor.ServiceClients.ContactService.Contact adaptorContact in adaptorSearchResults.recentContacts)
                {
                    var contact = client.ContactManager.CacheContact(adaptorContact, true);
                    contact.Source = ContactSource.Recent;
                    adaptorSearchResultsList.Add(contact);
                }
            }

            // Compare the result lists
            List<Contact> contactsToRemove = new List<Contact>();
            // Example: current results A, B, C and a new response B, D. A and C are removed,
            // leaving B, then D is appended, giving B, D. Matching uses the equality that
            // List.Contains applies.
            foreach (Contact contact in this)
            {
                if (!adaptorSearchResultsList.Contains(contact))
                {
                    contactsToRemove.Add(contact);
                }
            }
            foreach (Contact contact in contactsToRemove)
            {
                base.Remove(contact as T);
            }
            foreach (Contact contact in adaptorSearchResultsList)
            {
                if (!base.Contains(contact as T))
                {
                    base.Add(contact as T);
                }
            }
            // Reflects only the directory flag of the response.
            SearchInfo.HasMoreResults = adaptorSearchResults.moreMatchesInDirectory;
        }

        #endregion
    }
}
