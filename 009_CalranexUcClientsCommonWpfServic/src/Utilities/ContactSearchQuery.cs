/*
 * Bundles one contact search request (a term, an upper limit, a cache-only flag and a completion
 * callback) as public mutable fields copied straight from the constructor arguments.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class ContactSearchQuery
    {
        public string searchTerm;
        public int upperLimit;
        public bool cacheOnly;
        public IContactSearchCompletionCallback completionCallback;

        public ContactSearchQuery(string searchTerm, int upperLimit, bool cacheOnly, IContactSearchCompletionCallback completionCallback)
        {
            this.searchTerm = searchTerm;
            this.upperLimit = upperLimit;
            this.cacheOnly = cacheOnly;
            this.completionCallback = completionCallback;
        }
    }
}
