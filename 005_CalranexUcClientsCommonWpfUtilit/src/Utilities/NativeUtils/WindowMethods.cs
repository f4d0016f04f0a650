using System;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    public static class WindowMethods
    {
        public static bool ActivateWindow(IntPtr hWnd)
        {
            // Succeeds only if both calls succeed. BringWindowToTop is still called even if
            // SetForegroundWindow fails.
            bool result = NativeMethods.SetForegroundWindow(hWnd); /* This only bring the window in focus */
            result &= NativeMethods.BringWindowToTop(hWnd);
            return result;
        }

        public static void SetForegroundWindow(Window targetWin)
        {
            IntPtr selfHWnd = new System.Windows.Interop.WindowInteropHelper(targetWin).Handle;

            if (selfHWnd == NativeMethods.GetForegroundWindow())
            {
                // do nothing. If already on top - no need to hack...
                return;
            }

            // attach the current window's thread id to the foreground window thread.
            // This will allow or window to activate to the foreground window successfully
            int foreThread = NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), IntPtr.Zero);
            int appThread = NativeMethods.GetWindowThreadProcessId(selfHWnd, IntPtr.Zero);

            // While the two input queues are attached, Windows treats this thread as sharing the
            // foreground thread's input, so its foreground request is allowed. They are detached
            // right after, so the queues don't stay linked.
            if (foreThread != appThread)
            {
                NativeMethods.AttachThreadInput(foreThread, appThread, true);
                NativeMethods.SetForegroundWindow(selfHWnd);
                // detach again before we exit
                NativeMethods.AttachThreadInput(foreThread, appThread, false);
            }
            else
            {
                NativeMethods.SetForegroundWindow(selfHWnd);
            }
        }


    }
}
