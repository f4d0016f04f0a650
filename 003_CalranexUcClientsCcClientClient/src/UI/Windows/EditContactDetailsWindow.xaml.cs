/*
 * Hosts the contact editor, whose view model is built from the given contact before the XAML
 * content is created.
 */
using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    public partial class EditContactDetailsWindow : CustomWindow
    {
        public EditContactDetailsWindow(Contact contact)
        {
            DataContext = new EditContactDetailsWindowViewModel(contact);
            InitializeComponent();
        }
    }
}
