using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Screen = System.Windows.Forms.Screen;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    /// <summary>
    /// Monitor areas in device pixels: a whole monitor or its work area (without the taskbar).
    /// </summary>
    public static class MonitorUtils
    {
        /// <summary>
        /// Fills monitorInfo (whose size must be set first) for the given monitor handle.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO monitorInfo);

        /// <summary>
        /// The monitor of a window. A window that has a handle is looked up by it, which for a
        /// minimized or maximized window gives the monitor of its restored position; before that
        /// the restore bounds (when asked for and known) or the window's own bounds are used.
        /// </summary>
        public static Rect GetScreen(Window w, bool useRestoreBounds, bool workspaceOnly)
        {
            Screen screen;
            IntPtr handle = new WindowInteropHelper(w).Handle;
            if (handle != IntPtr.Zero)
            {
                screen = Screen.FromHandle(handle);
            }
            else
            {
                Rect bounds = (useRestoreBounds && !w.RestoreBounds.IsEmpty) ? w.RestoreBounds : new Rect(w.Left, w.Top, w.Width, w.Height);
                screen = FromRect(bounds);
            }
            return GetArea(screen, workspaceOnly);
        }

        /// <summary>
        /// The work area of the monitor that holds most of the rectangle (the nearest one when
        /// none does).
        /// </summary>
        public static Rect GetScreenFromRect(Rect rect)
        {
            return GetArea(FromRect(rect), true);
        }

        /// <summary>
        /// The bounds of the virtual screen that all monitors make up.
        /// </summary>
        public static Rect GetScreenBounds()
        {
            System.Drawing.Rectangle virtualScreen = System.Windows.Forms.SystemInformation.VirtualScreen;
            return new Rect(virtualScreen.X, virtualScreen.Y, virtualScreen.Width, virtualScreen.Height);
        }

        /// <summary>
        /// The primary monitor, or the union of all monitors; either whole or work areas only.
        /// </summary>
        public static Rect GetScreenSize(bool primaryOnly, bool workspaceOnly)
        {
            if (primaryOnly)
            {
                return GetArea(Screen.PrimaryScreen, workspaceOnly);
            }
            Rect result = Rect.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                result.Union(GetArea(screen, workspaceOnly));
            }
            return result;
        }

        private static Screen FromRect(Rect rect)
        {
            if (rect.IsEmpty || double.IsNaN(rect.X) || double.IsNaN(rect.Y) || double.IsNaN(rect.Width) || double.IsNaN(rect.Height))
            {
                return Screen.PrimaryScreen;
            }
            return Screen.FromRectangle(new System.Drawing.Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));
        }

        private static Rect GetArea(Screen screen, bool workspaceOnly)
        {
            System.Drawing.Rectangle area = workspaceOnly ? screen.WorkingArea : screen.Bounds;
            return new Rect(area.X, area.Y, area.Width, area.Height);
        }
    }
}
