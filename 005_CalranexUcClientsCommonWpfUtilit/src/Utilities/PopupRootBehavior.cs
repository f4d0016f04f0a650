using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Opens context menus by hand, for handlers that mark the mouse event handled.
    /// </summary>
    public static class PopupRootBehavior
    {
        public static void Open(ContextMenu contextMenu)
        {
            contextMenu.IsOpen = true;
        }
    }
}
