using System;
using System.Windows;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// This is the class that provides the helper functions to update window.
    /// </summary>
    public static class WindowHelper
    {
        /// <summary>
        /// Flash window in the task bar for specified number of times
        /// </summary>
        /// <param name="window">Windows object to flash</param>
        /// <param name="count">Count of flashes</param>
        public static void FlashWindow(this Window window, uint count)
        {
            // A count of zero is skipped because the flash would otherwise run with no limit on
            // the number of flashes.
            if (window != null && count > 0)
            {
                NativeMethods.FLASHWINFO info = Create_FLASHWINFO(NativeMethods.GetHandleForWindow(window),
                    NativeMethods.FLASHW_ALL, count, 0);
                NativeMethods.FlashWindowEx(ref info);
            }
        }

        /// <summary>
        /// Stops window flashing in the task bar
        /// </summary>
        /// <param name="window">Windows object to stop flashing</param>
        public static void StopFlashWindow( this Window window )
        {
            if (window != null)
            {
                // FLASHW_STOP returns the taskbar button to its normal state; count and timeout
                // are ignored.
                NativeMethods.FLASHWINFO info = Create_FLASHWINFO(NativeMethods.GetHandleForWindow(window),
                    NativeMethods.FLASHW_STOP, 0, 0);
                NativeMethods.FlashWindowEx(ref info);
            }
        }

        /// <summary>
        /// Creates an instance of FLASHWINFO structure which is used while flashing the window
        /// </summary>
        /// <param name="handle">Handle of the window to flash</param>
        /// <param name="flags">Flags</param>
        /// <param name="count">Count of flashes</param>
        /// <param name="timeout">TimeOut in millisecs</param>
        /// <returns>Instance of FLASHWINFO structure</returns>
        private static NativeMethods.FLASHWINFO Create_FLASHWINFO(IntPtr handle, uint flags, uint count, uint timeout)
        {
            NativeMethods.FLASHWINFO fi = new NativeMethods.FLASHWINFO();
            // FlashWindowEx requires cbSize to equal the marshalled size of the struct, or the
            // call fails.
            fi.cbSize = Convert.ToUInt32(System.Runtime.InteropServices.Marshal.SizeOf(fi));
            fi.hwnd = handle;
            fi.dwFlags = flags;
            fi.uCount = count;
            // A timeout of 0 makes the system use the cursor blink rate between flashes.
            fi.dwTimeout = timeout;
            return fi;
        }
    }
}
