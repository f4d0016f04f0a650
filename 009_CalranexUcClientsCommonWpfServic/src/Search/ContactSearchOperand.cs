namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    /// <summary>
    /// Values to be passed as argument to <see cref="IContactSearchCriterion"/> for stacking a list of search condition to be used by the <see cref="IContactsManager"/> search methods.
    /// </summary>
    public enum ContactSearchOperand
    {
        /// <summary>
        /// Indicates that the <see cref="IContactsManager"/> search methods return contacts with all of the listed <see cref="IContactSearchCriterion"/>.
        /// </summary>
        And,

        /// <summary>
        /// Indicates that the <see cref="IContactsManager"/> search methods return contacts with at least one of the listed <see cref="IContactSearchCriterion"/>.
        /// </summary>
        Or,
    };
}
