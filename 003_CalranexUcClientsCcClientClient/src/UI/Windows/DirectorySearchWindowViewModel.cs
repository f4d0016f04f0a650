using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Resources;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Notifications;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;


namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// This class represents the ViewModel for Directory Search Window Search Group Box.
    /// </summary>
    public class DirectorySearchWindowViewModel : SearchViewModel
    {
        /// <summary>
        /// This is a constructor.
        /// </summary>
        public DirectorySearchWindowViewModel()
        {
            // The group is set before the handler and commands are wired up, so
            // CanAddToContactList sees an initial group.
            SelectedGroup = ContactUtils.GetInitialContactGroup();
            SearchStatusString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SearchResults");
            // This subscription is made on a long-lived manager and is not removed here. Each
            // instance stays referenced by ContactManager after its window closes.
            ServicesClient.Instance.ContactManager.ContactAddedToGroup += ContactManagerContactAddedToGroup;
            AddToContactListCommand = CreateCommand(AddToContactList, CanAddToContactList);
            GroupViewModel = new GroupManagerWindowViewModel();
        }

        /// <summary>
        /// Command implementation to Cancel DirectorySearchCommand.
        /// </summary>
        public ICommand CancelDirectorySearchCommand
        {
            get
            {
                return CreateCommand(CancelDirectorySearch);
            }
        }

        /// <summary>
        /// Method that will be called when CancelDirectorySearch command is executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void CancelDirectorySearch(object parameter)
        {
            // The results and the "added" message are cleared before the window closes, so a
            // reopened window does not show stale data.
            ClearSearchResults();
            DisplayContactAddedMessage = false;
            ServiceLocator.Instance.WindowManager.CloseDirectorySearchWindow();
        }
    }
}
