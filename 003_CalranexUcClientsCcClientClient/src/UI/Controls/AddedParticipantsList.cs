using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class AddedParticipantsList
    {
        public AddedParticipantsList()
        {
            this.InitializeComponent();

            // The view model receives the live SelectedItems collection itself, not a copy of it.
            this.SelectionChanged += this.OnParticipantsSelectionChanged;
        }

        /// <summary>
        /// Called when Participants Selection changes.
        /// </summary>
        /// <param name="sender">The added participants Listview</param>
        /// <param name="e">The selection changed event arguments.</param>
        private void OnParticipantsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((SelectParticipantsViewModel)this.DataContext).SelectedParticipants = this.SelectedItems;
            ((SelectParticipantsViewModel)this.DataContext).ParticipantSelected();
        }

        /// <summary>
        /// This method is a event handler to mouse move .
        /// </summary>
        /// <param name="sender"> this param is not used.</param>
        /// <param name="e"> this param is not used.</param>
        /// 
        private void MouseMoveMethod(object sender, MouseEventArgs e)
        {
            // A drag only starts while the left button is held down. The selection is pushed to
            // the view model even when the drag then does not start.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ((SelectParticipantsViewModel)this.DataContext).SelectedParticipants = this.SelectedItems;

                // Only a single selected Contact can be dragged; a multiple selection, or an item
                // that is not a Contact, does not start a drag.
                if (this.SelectedItems.Count == 1 && this.SelectedItems[0] is Contact)
                {
                    // DoDragDrop blocks until the drop finishes or is cancelled. The data is keyed
                    // by the ContactDragDropData type, so drop targets must query with that same
                    // type.
                    DragDrop.DoDragDrop(this, new DataObject(typeof(ContactDragDropData), new ContactDragDropData(this.SelectedItems[0] as Contact)), DragDropEffects.Copy | DragDropEffects.Move);
                }               
            }
        }
    }
}
