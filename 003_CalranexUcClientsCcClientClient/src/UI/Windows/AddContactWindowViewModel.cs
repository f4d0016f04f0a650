namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Represents the view model for the add contact window
    /// </summary>
    public class AddContactWindowViewModel : ViewModel
    {
        /// <summary>
        /// The dependency property instance for the current control
        /// </summary>
        public static readonly DependencyProperty CurrentControlProperty = DependencyProperty.Register("CurrentControl", typeof(ViewModel), typeof(AddContactWindowViewModel));

        /// <summary>
        /// The dependency property instance for the window title
        /// </summary>
        public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register("WindowTitle", typeof(string), typeof(AddContactWindowViewModel));

        /// <summary>
        /// Initializes a new instance of the AddContactWindowViewModel class
        /// </summary>
        public AddContactWindowViewModel()
        {
            // Obtain the contact groups in alphabetical order.
            var orderedContactGroups =
                new GroupsInAscendingOrderConverter().Convert(
                ServicesClient.Instance.ContactManager.ContactGroups,
                null,
                null,
                null) as System.Windows.Data.ListCollectionView;

            Assertion.Assert(orderedContactGroups.Count > 0, "There must always be at least one group");

            // The initial group is chosen by ContactUtils and not taken from the ordered list. It
            // is kept so the new-contact control can use it later.
            SelectedGroup = ContactUtils.GetInitialContactGroup();

            CurrentControl = new AddContactControlViewModel(SelectedGroup, this);

            WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddContactWindow.Title");

            SystemTestEventManager.NotifyListeners(SystemTestEvent.AddContactWindowLaunch);
        }

        /// <summary>
        /// Initializes a new instance of the AddContactWindowViewModel class.
        /// </summary>
        /// <param name="contact"> The contact to create </param>
        public AddContactWindowViewModel(Contact contact)
        {
            // Opens straight into the new-contact control for this contact with the edit title.
            // SelectedGroup is never set on this path.
            CurrentControl = new NewContactControlViewModel(contact);

            WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.EditContact");

            SystemTestEventManager.NotifyListeners(SystemTestEvent.AddContactWindowLaunch);
        }

        /// <summary>
        /// Gets or sets the current control
        /// </summary>
        public ViewModel CurrentControl
        {
            get
            {
                return (ViewModel)GetValue(CurrentControlProperty);
            }

            set
            {
                SetValue(CurrentControlProperty, value);
            }
        }

        private ContactGroup SelectedGroup { get; set; }

        /// <summary>
        /// Gets or sets the window title
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return (string)GetValue(WindowTitleProperty);
            }

            set
            {
                SetValue(WindowTitleProperty, value);
            }
        }

        /// <summary>
        /// Instructs the new contact control to become visible
        /// </summary>
        public void MakeNewContactControlVisible()
        {
            // Switches from search to create-new, in the group chosen at construction. When the
            // window was built with a contact, that group is null.
            CurrentControl = new NewContactControlViewModel(this.SelectedGroup);

            WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.CreateNewContact");
        }
    }
}
