using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Window to add and delete custom presence messages.
    /// </summary>
    public partial class CustomMessagesWindow : CustomWindow
    {
        public CustomMessagesWindow()
        {
            this.DataContext = new CustomMessagesWindowViewModel();
            this.InitializeComponent();
            this.ViewModel.AddNewItemAttempted += this.OnAddNewItemAttempted;
        }

        private CustomMessagesWindowViewModel ViewModel
        {
            get { return (CustomMessagesWindowViewModel)this.DataContext; }
        }

        private void OnAddNewItemAttempted(object sender, EventArgs e)
        {
            // The text box keeps the focus for the next message.
            this.CustomMessageTextBox.Focus();
        }

        private void OnCustomMessagesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The delete command acts on the items selected here.
            this.ViewModel.SelectedCustomPresenceItems = this.CustomMessagesListBox.SelectedItems.Cast<object>().ToList();
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            // The newest message added in this window becomes the current presence.
            this.ViewModel.SetCustomPresenceOnHubWindow();
            this.ViewModel.AddNewItemAttempted -= this.OnAddNewItemAttempted;
        }
    }
}
