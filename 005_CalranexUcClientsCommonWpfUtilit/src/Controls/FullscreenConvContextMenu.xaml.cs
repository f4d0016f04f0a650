using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Parameter class -> provides the target group of a group list menu click.
    /// </summary>
    public class GroupListMenuClickEventArgs : EventArgs
    {
        /// <summary>
        /// The group the clicked group list menu item stands for.
        /// </summary>
        public ContactGroup theTargetGroup
        {
            get;
            private set;
        }

        public GroupListMenuClickEventArgs(ContactGroup theGroup)
        {
            this.theTargetGroup = theGroup;
        }

    }

    #region FullscreenConvContextMenu

    /// <summary>
    /// Interaction logic for FullscreenConvContextMenu.xaml
    /// </summary>
    public partial class FullscreenConvContextMenu : ContextMenu
    {
        /// <summary>
        /// The menu items are defined in XAML and created by InitializeComponent.
        /// </summary>
        public FullscreenConvContextMenu()
        {
            this.InitializeComponent();
        }
    }

    #endregion FullscreenConvContextMenu
}
