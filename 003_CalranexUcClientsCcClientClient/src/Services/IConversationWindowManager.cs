using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// interface for managing the windows that hold conversations
    /// </summary>
    public interface IConversationWindowManager
    {
        /// <summary>
        /// Begins showing the given conversation
        /// </summary>
        /// <param name="conversation">The conversation</param>
        void BeginConversation(Conversation conversation);

        /// <summary>
        /// Moves the conversation out into its own window
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <param name="topWindowCoordinate">Top position of the new window</param>
        /// <param name="leftWindowCoordinate">Left position of the new window</param>
        void PopOutConversation(Conversation conversation, double topWindowCoordinate, double leftWindowCoordinate);

        /// <summary>
        /// Moves the conversation back into a tabbed window
        /// </summary>
        /// <param name="conversation">The conversation</param>
        void PopInConversation(Conversation conversation);

        /// <summary>
        /// Gets the window holding the conversation
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <returns>The window holding the conversation</returns>
        ConversationWindow GetWindowFromConversation(Conversation conversation);

        /// <summary>
        /// Whether this conversation can be torn out into its own window.
        /// </summary>
        bool CanTearOutChat(Conversation conversation);

        /// <summary>
        /// Whether this conversation can be popped back into a tabbed window.
        /// </summary>
        bool CanTabPopin(Conversation conversation);

        /// <summary>
        /// Brings the IM conversation to the front
        /// </summary>
        /// <param name="conversation">The conversation</param>
        void BringIMConversationToFront(Conversation conversation);

        /// <summary>
        /// Closes all conversations except the given one
        /// </summary>
        /// <param name="conversation">The conversation to keep open</param>
        void CloseAllConversationsButThis(Conversation conversation);

        /// <summary>
        /// Whether the command to close all other conversations should be enabled for this
        /// conversation.
        /// </summary>
        bool CloseAllButThisEnabled(Conversation conversation);
    }
}
