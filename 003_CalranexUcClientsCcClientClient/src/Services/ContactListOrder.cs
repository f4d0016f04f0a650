namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// Sort orders of the contact list
    /// </summary>
    public enum ContactListOrder
    {
        /// <summary>
        /// First member, so it is the default order.
        /// </summary>
        OrderByPresence,
        /// <summary>
        /// Sorts the contact list by name.
        /// </summary>
        OrderByName
    }
}
