using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    /// <summary>
    /// Represent a search criterion.
    /// </summary>
    public interface IContactSearchCriterion
    {
        /// <summary>
        /// Verify if the specified contact satisfies this criterion.
        /// </summary>
        /// <param name="contact">The contact that is to be verified.</param>
        /// <returns>
        /// <see langword="true" /> if it matches; otherwise, <see langword="false" />.
        /// </returns>
        bool Matches(Contact contact);
    } /* IContactSearchCriterion */
}
