using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Interaction logic for RenameGroupWindow
    /// </summary>
    public partial class RenameGroupWindow : CustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the RenameGroupWindow class.
        /// </summary>
        public RenameGroupWindow(ContactGroup selectedGroup)
        {
            // The view model is set before InitializeComponent so the bindings see it. Focus and
            // SelectAll come afterwards because the text box does not exist until
            // InitializeComponent has run.
            this.DataContext = new GroupManagerWindowViewModel(selectedGroup);
            this.InitializeComponent();
            this.NewGroupNameTextBox.Focus();
            this.NewGroupNameTextBox.SelectAll();
        }
    }
}
