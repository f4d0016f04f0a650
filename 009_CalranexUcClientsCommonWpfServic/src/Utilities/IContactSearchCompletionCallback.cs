namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// A completion callback that gets called when background expansion of all the contacts are completed.
    /// </summary>
    public interface IContactSearchCompletionCallback
    {
        /// <summary>
        /// Called when background expansion of all the contacts are completed.
        /// </summary>        
        void OnContactSearchComplete();
    }
}
