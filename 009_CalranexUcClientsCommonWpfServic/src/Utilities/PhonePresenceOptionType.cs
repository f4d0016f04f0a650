namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Settings that indicates phone remote mirroring behavior.
    /// </summary>
    public enum PhonePresenceOptionType
    {
        /// <summary>
        /// Indicates that the phone mirroring status update is always set regardless of whether the user currently has a call or not.
        /// </summary>
        Always,

        /// <summary>
        /// Indicates that the phone mirroring status update is never set regardless of whether the user currently has a call or not.
        /// </summary>
        Never,

        /// <summary>
        /// Indicates that the phone mirroring status update is set only when the user currently has a call.
        /// </summary>
        WhenLoggedIn
    }
}
