namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// Reasons for a failed login
    /// </summary>
    public enum LoginFailureReason
    {
        /// <summary>
        /// Default value, used when no more specific reason is known.
        /// </summary>
        General,
        /// <summary>
        /// The network connection failed before login completed.
        /// </summary>
        NetworkConnectionFailure,
        Timeout,
        InvalidCredentials,
        /// <summary>
        /// Authentication failed during the SASL exchange.
        /// </summary>
        SASLAuthenticationFailure
    }
}
