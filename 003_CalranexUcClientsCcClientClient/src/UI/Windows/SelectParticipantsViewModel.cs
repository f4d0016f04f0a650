namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// View Model for the group conversation participants
    /// </summary>
    public class SelectParticipantsViewModel : SearchViewModel
    {
        #region fields

        /// <summary>
        /// The add to participant list command
        /// </summary>
        private CommandImpl addToParticipantListCommand;

        /// <summary>
        /// The remove from participant list command
        /// </summary>
        private CommandImpl removeFromParticipantListCommand;

        /// <summary>
        /// the add to conversation command
        /// </summary>
        private CommandImpl addToConversationCommand;
        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the SelectParticipantsViewModel class.
        /// </summary>
        public SelectParticipantsViewModel()
        {
            // This constructor creates no add command and stores no conversation command.
            // AddToParticipantList and RemoveFromParticipantList would fail on the null
            // addToConversationCommand if they ran with this instance.
            this.Contacts = new ObservableCollection<Contact>();

            this.removeFromParticipantListCommand = this.CreateCommand(this.RemoveFromParticipantList, this.CanRemoveFromParticipantList);
        }

        /// <summary>
        /// Initializes a new instance of the SelectParticipantsViewModel class.
        /// </summary>
        /// <param name="addToConversation">The add to conversation command</param>
        public SelectParticipantsViewModel(CommandImpl addToConversation)
        {
            this.Contacts = new ObservableCollection<Contact>();

            this.removeFromParticipantListCommand = this.CreateCommand(this.RemoveFromParticipantList, this.CanRemoveFromParticipantList);
            this.addToParticipantListCommand = this.CreateCommand(this.AddToParticipantList, this.CanAddToContactList);
            // CanAddToContactList reads the selected search results, so the add command is re-queried when they change
            this.SelectedSearchResults.CollectionChanged += (sender, e) => this.addToParticipantListCommand.NotifyCanExecuteChanged();

            this.addToConversationCommand = addToConversation;
        }

        /// <summary>
        /// Gets or sets the top parent window that contains this object
        /// </summary>
        public SelectParticipantsWindow SelectParticipantsWindow { get; set; }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets a list of contacts
        /// </summary>
        public ObservableCollection<Contact> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the selectec participants
        /// </summary>
        public IList SelectedParticipants { get; set; }

        /// <summary>
        /// Gets the add to participant list command
        /// </summary>
        public ICommand AddToParticipantListCommand
        {
            get
            {
                return this.addToParticipantListCommand;
            }
        }

        /// <summary>
        /// Gets the remove from participant list command
        /// </summary>
        public ICommand RemoveFromParticipantListCommand
        {
            get
            {
                return this.removeFromParticipantListCommand;
            }
        }
        #endregion

        #region command handler
        /// <summary>
        /// Adds the first selected search result to the participant list
        /// </summary>
        /// <param name="parameter">Parameter</param>
        private void AddToParticipantList(object parameter)
        {
            // Only the first selected search result is added. If the selection is not a Contact,
            // null reaches the overload below.
            this.AddToParticipantList(this.SelectedSearchResults[0] as Contact);
        }

        /// <summary>
        /// Adds the Contact passed in as parameter to the list of participants
        /// </summary>
        /// <param name="contact">a contact to add to participant list</param>
        public void AddToParticipantList(Contact contact)
        {
            // Duplicates are skipped, so a contact is retained at most once while it is on the
            // list. This matches the single release in ReleaseContacts.
            if (!this.Contacts.Contains(contact))
            {
                this.Contacts.Add(contact);
                // Every Retain here must be matched by a Release, either when the contact is
                // removed or when the window finishes.
                contact.Retain();
                // The initiate command's enabled state depends on the contact count, so it is
                // refreshed after every change.
                this.addToConversationCommand.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Removes from participant list
        /// </summary>
        /// <param name="parameter">Parameter</param>
        private void RemoveFromParticipantList(object parameter)
        {
            // Only the first selected participant is removed, even though the list may hold more
            // than one selection.
            if (this.SelectedParticipants != null && this.SelectedParticipants.Count > 0)
            {
                (this.SelectedParticipants[0] as Contact).Release();
                // The reference is released before the contact is removed from the list, so the
                // list never holds a contact that ReleaseContacts would miss.
                this.Contacts.Remove(this.SelectedParticipants[0] as Contact);
                this.addToConversationCommand.NotifyCanExecuteChanged();
            }
        }
        #endregion

        #region event handler
        /// <summary>
        /// Raised when the user select or unselect a participant from the list
        /// </summary>
        public void ParticipantSelected()
        {
            // The view calls this whenever the selection changes, because the remove command
            // checks SelectedParticipants and gets no other notice of a change.
            this.removeFromParticipantListCommand.NotifyCanExecuteChanged();
        }
        #endregion

        #region CanExecute
        /// <summary>
        /// Determine if RemoveFromParticipantListCommand is executable
        /// </summary>
        /// <param name="parameter">Parameter is done data</param>
        /// <returns>True if the can execute, else false</returns>
        public bool CanRemoveFromParticipantList(object parameter)
        {
            //// Check if exactly 1 single participant is selected
            if (this.SelectedParticipants != null && this.SelectedParticipants.Count == 1)
            {
                // Removal is enabled only when exactly one participant is selected. This matches
                // the handler, which removes only the first selection.
                return true;
            }

            //// Cannot remove more than 1 participant or 0 participant
            return false;
        }
        #endregion
    }
}
