namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    /// <summary>
    /// Represents search matching comparison values to be passed as an argument to the <see cref="IContactsManager"/> search methods.
    /// </summary>
    public enum ContactSearchMatchingComparison
    {
        /// <summary>
        /// Indicates an exact search.
        /// </summary>
        Exact,

        /// <summary>
        /// Indicates a substring search.
        /// </summary>
        Contains,

        /// <summary>
        /// Indicates a prefix search comparison.
        /// </summary>
        StartsWith,
    };
}
