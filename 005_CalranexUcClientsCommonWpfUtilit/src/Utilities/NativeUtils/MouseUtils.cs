using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    /// <summary>
    /// The mouse position read from the system, independent of WPF mouse capture.
    /// </summary>
    public static class MouseUtils
    {
        /// <summary>
        /// The cursor position in screen coordinates.
        /// </summary>
        public static Point GetPosition()
        {
            POINT point;
            NativeMethods.GetCursorPos(out point);
            return new Point(point.x, point.y);
        }
    }
}
