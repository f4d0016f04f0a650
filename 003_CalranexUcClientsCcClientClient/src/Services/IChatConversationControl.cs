namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// interface for a control showing a chat conversation
    /// </summary>
    public interface IChatConversationControl
    {
        /// <summary>
        /// Handles the conversation being selected
        /// </summary>
        void ProcessConversationSelected();
    }
}
