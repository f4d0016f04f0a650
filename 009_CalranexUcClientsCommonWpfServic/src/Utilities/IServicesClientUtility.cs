namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Provides a standard pattern for initialising the given utility, i.e. registering event handlers and performing startup functions
    /// </summary>
    internal interface IServicesClientUtility
    {
        /// <summary>
        /// Initialises this utility.
        /// </summary>
        void Initialise();

        /// <summary>
        /// Destroys this utility.
        /// </summary>
        void Destroy();
    }
}
