namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// interface for a control which has conversation
    /// </summary>
    public interface IConversationControl
    {
        /// <summary>
        /// Checks if conversation message thread is active
        /// </summary>
        /// <returns>Returns true if the conversation is alive</returns>
        bool IsConversationActive();
    }
}
