using System;
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    /// <summary>
    /// Data of a key pressed anywhere on the desktop, with the state of Ctrl and Shift at that time.
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
        public Key Key { get; private set; }

        public bool IsCtrlPressed { get; private set; }

        public bool IsShiftPressed { get; private set; }

        public RawKeyEventArgs(Key key, bool isCtrlPressed, bool isShiftPressed)
        {
            this.Key = key;
            this.IsCtrlPressed = isCtrlPressed;
            this.IsShiftPressed = isShiftPressed;
        }
    }
}
