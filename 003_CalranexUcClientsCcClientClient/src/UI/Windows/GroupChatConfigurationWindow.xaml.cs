/*
 * Opens the settings window for a group chat conversation. A view model is built from the
 * conversation and handed the window's Close method as a delegate, so it can close the window
 * itself. The title uses the persistent or the regular group chat string, depending on the view
 * model's PersistRoom setting. ShowFocused shows the window, activates it and puts focus in the
 * subject field.
 */
using System;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Interaction logic for GroupChatConfigurationWindow.xaml
    /// </summary>
    public partial class GroupChatConfigurationWindow : CustomWindow
    {
      public GroupChatConfigurationWindow(Conversation conversation)
      {
         DataContext = new GroupChatConfigurationWindowViewModel(conversation, new GroupChatConfigurationWindowViewModel.CloseDelegate(Close));

         // DataContext was assigned on the line above, so this as cast returns that same view
         // model and is not null.
         GroupChatConfigurationWindowViewModel model = DataContext as GroupChatConfigurationWindowViewModel;

         if (model.Config.PersistRoom)
         {
            Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.PersistentGroupChatSettings");
         }
         else
         {
            Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.GroupChatSettings");
         }

         this.InitializeComponent();
      }

      /// <summary>
      /// Show the Window, activate it, and set focus to SubjectEntry
      /// </summary>
      public void ShowFocused()
      {
         this.Show();
         this.Activate();
         this.SubjectEntry.Focus();
      }
    }
}
