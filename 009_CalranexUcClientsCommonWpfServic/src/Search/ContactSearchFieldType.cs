namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    /// <summary>
    /// Represents search field types to be passed as an argument to the <see cref="IContactsManager"/> search methods.
    /// </summary>
    public enum ContactSearchFieldType
    {
        /// <summary>
        /// Indicates a phone number search type.
        /// </summary>
        PhoneNumbers,

        /// <summary>
        /// Indicates a name search type.
        /// </summary>
        Names
    };
}
