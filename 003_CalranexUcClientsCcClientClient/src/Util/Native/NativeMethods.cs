using System;
using System.Runtime.InteropServices;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Native
{
    /// <summary>
    /// Native calls of the client: the user32 window repaint and the office-integration messenger
    /// library (CUCMessenger.dll, loaded by ClickToXStartup when office integration is enabled).
    /// </summary>
    internal static class NativeMethods
    {
        private const string CUC_MESSENGER_DLL = "CUCMessenger.dll";

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, int bErase);

        [DllImport(CUC_MESSENGER_DLL)]
        internal static extern void StartCUCMessenger();

        [DllImport(CUC_MESSENGER_DLL)]
        internal static extern void StopCUCMessenger();
    }
}
