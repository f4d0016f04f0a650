namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

    /// <summary>
    /// A user control for displaying and editing participants within a group chat conversation
    /// </summary>
    public partial class EmptyConversationControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the EmptyConversationControl class
        /// </summary>
        public EmptyConversationControl()
        {
            this.InitializeComponent();
            this.Unloaded += new RoutedEventHandler(this.EmptyConversationControl_Unloaded);
        }

        /// <summary>
        /// Clears the search results, to avoid cases where the last search is displayed the next time this view is used.
        /// </summary>
        /// <param name="sender">the sender of this event</param>
        /// <param name="e">The event args</param>
        private void EmptyConversationControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.SelectParticipantsViewModel != null)
            {
                this.SelectParticipantsViewModel.ClearSearchResults();
            }
        }

        /// <summary>
        /// Gets the SelectParticipantsViewModel instance to use as context in the panels
        /// </summary>
        public SelectParticipantsViewModel SelectParticipantsViewModel
        {
            get
            {
                return (SelectParticipantsViewModel)this.DataContext;
            }
        }

        /// <summary>
        /// Handles a drop of data onto the participants list
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">event arguments</param>
        private void ParticipantBox_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ContactDragDropData)))
            {
                ContactDragDropData contactDropData = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;

                foreach (Common.WpfServicesClient.Data.Contact contact in contactDropData.GetUniqueContactsFromDragDropData())
                {
                    this.SelectParticipantsViewModel.AddToParticipantList(contact);
                }
            }
        }
        
        /// <summary>
        /// Delete command can execute
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">event arguments</param>
        private void DeleteAddedParticipantCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.AddedParticipants.SelectedItem != null;
        }

        /// <summary>
        /// Delete command executed
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">event arguments</param>
        private void DeleteAddedParticipantExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            int oldIndex = this.AddedParticipants.SelectedIndex;

            // Store the new index before the participant is removed, since the index will change due to this.
            int newIndex = oldIndex == this.AddedParticipants.Items.Count - 1 ? oldIndex - 1 : oldIndex; 

            // The view model removes the selected participant, so the index is worked out before
            // this runs.
            this.SelectParticipantsViewModel.RemoveFromParticipantListCommand.Execute(null);
            
            if (newIndex >= 0)
            {
                this.AddedParticipants.SelectedIndex = newIndex;
            }
        }
    }
}
