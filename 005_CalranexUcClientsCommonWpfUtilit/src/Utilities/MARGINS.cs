/*
 * Holds four integer margins in declared field order, built from a WPF Thickness by truncating
 * each side's value.
 */
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Sequential layout keeps the Left, Right, Top, Bottom order in memory when the struct is
    /// marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MARGINS
    {
        public int Left;
        public int Right;
        public int Top;
        public int Bottom;

        public MARGINS(Thickness t)
        {
            // Casting a double to int truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
            Left = (int)t.Left;
            Right = (int)t.Right;
            Top = (int)t.Top;
            Bottom = (int)t.Bottom;
        }
    }
}
