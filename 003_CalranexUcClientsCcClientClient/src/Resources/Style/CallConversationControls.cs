/*
 * Code-behind for a resource dictionary: on a button's preview left-press, it reads the Contact
 * bound as the CommandParameter and passes it to ConversationHelper.MakeCall, without marking the
 * event handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;


namespace Calranex.Uc.Clients.CcClient.Client.Resources.Style
{
    public partial class CallConversationControls : ResourceDictionary
    {
        private void CallConversationButtonPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //Get contact for sender
            Button senderButton = sender as Button;
            Contact contact = null;
            if (senderButton != null)
            {
                // If the sender is not a Button or the parameter is not a Contact, the as casts
                // leave contact null and no call is placed.
                contact = senderButton.CommandParameter as Contact;
            }

            if (contact != null)
            {
               ConversationHelper.MakeCall(contact);
            }
        }
    }
}
