using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;

    public partial class AddContactToGroupControl : UserControl
    {
        /// <summary>
        /// Hosts the group picker and new group name box whose data context is a
        /// BaseAddContactViewModel.
        /// </summary>
        public AddContactToGroupControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In case of change of group select item, hide the error text block.
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void GroupComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // The data context is cast without a check, so it must be a
                // BaseAddContactViewModel whenever it is not null.
                BaseAddContactViewModel baseAddContactViewModel = (BaseAddContactViewModel)this.DataContext;

                ((BaseAddContactViewModel)this.DataContext).GroupViewModel.ErrorMessageVisibility = Visibility.Collapsed;

                // If item source is combo box item type, then it is the option for adding a new group
                if (GroupComboBox.SelectedItem is ComboBoxItem)
                {
                    ((BaseAddContactViewModel)this.DataContext).NewGroupSelected = true;
                }
                else
                {
                    ((BaseAddContactViewModel)this.DataContext).NewGroupSelected = false;
                }
            }
        }
    }
}
