using System.Runtime.InteropServices;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    /// <summary>
    /// Win32 POINT layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// Win32 RECT layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
