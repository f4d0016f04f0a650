/*
 * Code-behind for a user control whose constructor only loads its XAML layout through
 * InitializeComponent; it adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ContactBoxPhotoAndStartConvControl.xaml
    /// </summary>
    public partial class ContactBoxPhotoAndStartConvControl : UserControl
    {
        public ContactBoxPhotoAndStartConvControl()
        {
            this.InitializeComponent();
        }
    }
}
