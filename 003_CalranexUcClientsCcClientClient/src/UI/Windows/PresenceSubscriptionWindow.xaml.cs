/*
 * Shows a presence subscription request for one contact. A view model built from the contact is
 * given the window's Close method, so the view model can close the window itself. Closing the
 * window by any route runs the view model's IgnoreCommand.
 */
using System;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
   public partial class PresenceSubscriptionWindow : CustomWindow
   {
      public PresenceSubscriptionWindow(Contact contact)
      {
         this.DataContext = new PresenceSubscriptionRequestControlViewModel(contact, new PresenceSubscriptionRequestControlViewModel.CloseDelegate(this.Close));
         InitializeComponent();
      }

      protected void OnPresSubWindowClosed(object sender, EventArgs e)
      {
         // The as cast guards against a DataContext that was replaced with another type; in that
         // case nothing runs on close.
         PresenceSubscriptionRequestControlViewModel ViewModel = this.DataContext as PresenceSubscriptionRequestControlViewModel;
         if (ViewModel != null)
         {
            ViewModel.IgnoreCommand.Execute(null);
         }
      }
   }
}
