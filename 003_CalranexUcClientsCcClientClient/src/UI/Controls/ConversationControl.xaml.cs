/*
 * When a conversation is selected, finds the chat message list inside this control and scrolls it
 * to its newest entry.
 */
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class ConversationControl : BaseConversationControl, IChatConversationControl
    {
        public ConversationControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This function does initializations when a conversation is selected.
        /// </summary>
        public void ProcessConversationSelected()
        {
            // The search walks the visual tree, so it returns null if the template has not been
            // applied yet; then nothing happens.
            IMControl ImControl = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(IMControl), this) as IMControl;

            if (ImControl != null)
            {
                // Searching only under the IMControl keeps other list boxes in this control from
                // being scrolled.
                ConversationListBox CurrConversationListBox = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ConversationListBox), ImControl) as ConversationListBox;

                if (CurrConversationListBox != null)
                {
                    CurrConversationListBox.ScrollToBottom();
                }
            }
        }
    }
}
