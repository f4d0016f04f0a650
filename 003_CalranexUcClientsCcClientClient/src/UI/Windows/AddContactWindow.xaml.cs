using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// The add contact window: a directory search to add a contact, or the new contact form; also
    /// used to edit the details of a federated contact.
    /// </summary>
    public partial class AddContactWindow : CustomWindow
    {
        public AddContactWindow()
        {
            this.DataContext = new AddContactWindowViewModel();
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens the window on the details of the given contact.
        /// </summary>
        public AddContactWindow(Contact contact)
        {
            this.DataContext = new AddContactWindowViewModel(contact);
            this.InitializeComponent();
        }
    }
}
