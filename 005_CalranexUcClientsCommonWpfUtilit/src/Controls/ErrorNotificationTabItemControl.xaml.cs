/*
 * Code-behind for a TabItem subclass whose only logic is loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class ErrorNotificationTabItemControl : TabItem
    {
        public ErrorNotificationTabItemControl()
        {
            this.InitializeComponent();
        }
    }
}
