namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Settings indicating behavior on whether contacts are auto-updated or not as they are added or updated.
    /// </summary>
    public enum UpdateContacts
    {
        /// <summary>
        /// Indicates that contacts are never updated
        /// </summary>
        /// <value>0</value>
        Never,

        /// <summary>
        /// Indicates that contacts updates are specified to numbers only.
        /// </summary>
        /// <value>1</value>
        NumbersOnly
    }
}
