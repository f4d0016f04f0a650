namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Subscribes to the contact manager's ContactAddedToGroup event when it is constructed. The
    /// owning control calls UnregisterContactAddedToGroupEvent on unload to release that
    /// subscription.
    /// </summary>
    public class AddContactControlViewModel : SearchViewModel
    {
        /// <summary>
        /// Holds all add contact data.
        /// </summary>
        private AddContactWindowViewModel addContactWindowViewModel;

        /// <summary>
        /// Initializes a new instance of the AddContactControlViewModel class.
        /// </summary>
        /// <param name="selectedGroup">The ContactGroup.</param>
        /// <param name="addContactWindowViewModel">The AddContactWindowViewModel.</param>
        public AddContactControlViewModel(ContactGroup selectedGroup, AddContactWindowViewModel addContactWindowViewModel)
        {
            // This group is stored before the commands are built, so it is already set whenever
            // CanAddToContactList is first queried.
            this.SelectedGroup = selectedGroup;

            this.addContactWindowViewModel = addContactWindowViewModel;
            this.SearchStatusString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DirectoryAndRecentsSearchResults");
            // The contact manager is a singleton and keeps a reference to this view model until
            // the handler is unregistered.
            ServicesClient.Instance.ContactManager.ContactAddedToGroup += this.ContactManagerContactAddedToGroup;
            this.AddToContactListCommand = this.CreateCommand(this.AddToContactList, this.CanAddToContactList);
            this.GroupViewModel = new GroupManagerWindowViewModel();
        }

        /// <summary>
        /// Gets the AddContactWindowViewModel.
        /// </summary>
        public AddContactWindowViewModel AddContactWindowViewModel
        {
            get;
            set;
        }
        
        /// <summary>
        /// Show new contact control command
        /// </summary>
        public ICommand ShowNewContactControlCommand
        {
            // Each read of this property builds a new command object, so bindings that compare
            // command instances will see a different one every time.
            get { return this.CreateCommand(this.ShowNewContactControl); }
        }

        /// <summary>
        /// Cancel add contact command.
        /// </summary>
        public ICommand CancelAddContactCommand
        {
            get { return this.CreateCommand(this.CancelAddContact); }
        }

        /// <summary>
        /// This function shows new contact control 
        /// </summary>
        /// <param name="parameter">The paramater is not used.</param>
        private void ShowNewContactControl(object parameter)
        {
           this.addContactWindowViewModel.MakeNewContactControlVisible();
           SystemTestEventManager.NotifyListeners(SystemTestEvent.NewContactWindowLaunch);
        }

        /// <summary>
        /// This function closes the add contact window.
        /// </summary>
        /// <param name="parameter">This parameter is not used.</param>
        private void CancelAddContact(object parameter)
        {
            // Search results and the "contact added" message are cleared before the window closes,
            // so a reopened window starts empty.
            this.ClearSearchResults();
            this.DisplayContactAddedMessage = false;
            ServiceLocator.Instance.WindowManager.CloseAddContactWindow();
        }
    }
}
