using System;
using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Logging;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// interface for the new multi-window chat window: ImConversationWindow
    /// </summary>
    internal interface IImConversationWindow
    {
        /// <summary>
        /// Checks if the window contains the Conversation
        /// </summary>
        /// <param name="conversation">Conversation with which the chat window is to be created</param>
        /// <returns>Boolean variable to indicate a YES/NO</returns>
        bool ContainsConversation(Conversation conversation);

        /// <summary>
        /// Removes the conversation from the panel
        /// </summary>
        /// <param name="conversation">Conversation which is to be removed</param>
        void RemoveConversation(Conversation conversation);

        /// <summary>
        /// Ends all conversations in this window
        /// </summary>
        void EndAllConversationsInThisWindow();

        /// <summary>
        /// Gets the total number of conversations in this window
        /// </summary>
        /// <returns>total number of conversations in this windows</returns>
        int TotalConversationsInThisWindow();
    }
}
