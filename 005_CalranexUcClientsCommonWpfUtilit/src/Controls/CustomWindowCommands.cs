/*
 * Declares three routed commands for custom window chrome. Each one only names itself and records
 * this class as its owner, so what it does must be supplied by command bindings on the elements
 * that use it.
 */
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public class CustomWindowCommands
    {
        public static readonly ICommand MinimizeWindow = new RoutedCommand("MinimizeWindowCommand",
                                                                                    typeof(CustomWindowCommands));
        public static readonly ICommand MaximizeWindow = new RoutedCommand("MaximizeWindowCommand",
                                                                                    typeof(CustomWindowCommands));
        /// <summary>
        /// Unlike the other two, this command carries a default input gesture: F10 pressed with no
        /// modifier keys.
        /// </summary>
        public static readonly ICommand ShowToolMenu = new RoutedCommand("ShowToolMenuCommand",
                                                                                    typeof(CustomWindowCommands),
                                                                                    new InputGestureCollection() { new KeyGesture(Key.F10, ModifierKeys.None) });
    }
}
