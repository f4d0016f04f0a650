/*
 * Reads the screen's DPI through the Win32 GetDC and GetDeviceCaps calls and turns it into a scale
 * factor against the 96 DPI default, which PresenterBase reads at construction and through its
 * ScreenDpiScale property to convert window coordinates. The DPI is read once and cached in a
 * static field, while the scale is recomputed from that cached value on every access. A separate
 * check reads the DWM registry settings, first for the current user and then for the machine, to
 * tell whether DPI scaling is switched on.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    public class PresenterHelper
    {
        #region private Constants

        private static readonly ILog log = LogManager.GetLogger(typeof (PresenterHelper));
        private static string DWM_PATH = @"SOFTWARE\Microsoft\Windows\DWM";
        /// <summary>
        /// Zero means not yet read; the DPI getter fills it on first use and keeps it for every
        /// later call.
        /// </summary>
        private static int dpi = 0;
        /// <summary>
        /// Last computed scale; it starts at 1.0, so a failure before any read has worked leaves
        /// callers with no scaling.
        /// </summary>
        private static double screenDpiScale = 1.0;
        /// <summary>
        /// Reference DPI that gives a scale of 1; for example, 120 DPI divided by 96 gives 1.25,
        /// and 144 gives 1.5.
        /// </summary>
        private static double defaultDPI = 96.0;
        
        #endregion

        #region Import DLL for DPI Scaling
        [DllImport("User32.dll")]
        private static extern IntPtr GetDC(HandleRef hWnd);
        [DllImport("User32.dll")]
        private static extern int ReleaseDC(HandleRef hWnd,
           HandleRef hDC);
        [DllImport("GDI32.dll")]
        private static extern int GetDeviceCaps(HandleRef hDC, int nIndex);
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the current screen's Dots Per Inch
        /// </summary>
        public static double DPI
        {
            get
            {
                try
                {
                    if (dpi == 0)
                    {
                        // A null window handle makes GetDC return the device context for the whole
                        // screen rather than for a single window.
                        HandleRef hWnd = new HandleRef(null, IntPtr.Zero);
                        HandleRef hDC = new HandleRef(null,
                                                      GetDC(hWnd));

                        // 88 = LOGPIXELSX
                        dpi = GetDeviceCaps(hDC, 88);

                        // The screen device context taken by GetDC has to be handed back with
                        // ReleaseDC once the value is read.
                        ReleaseDC(hWnd, hDC);
                    }
                    log.Debug("DPI is set to [" + dpi + "]");
                    return dpi;
                }
                catch (Exception ex)
                {
                    log.Warn("Exception occured while retrieving the screen DPI : " + ex.Message);
                    // On failure the cached value is returned, which is 0 if no read has ever
                    // worked.
                    return dpi;
                }
            }
        }

        /// <summary>
        /// Gets the current screen's DPI scale relative to the default of 96 DPI
        /// </summary>
        public static double ScreenDpiScale
        {
            get
            {
                try
                {
                    // Recomputed from the cached DPI on each access, so only the first call
                    // touches the device context.
                    screenDpiScale = DPI / defaultDPI;

                    log.Debug("Screen DPI Scale is set to [" + screenDpiScale + "]");
                    return screenDpiScale;
                }
                catch (Exception ex)
                {
                    log.Warn("Exception occured while retrieving the Screen DPI Scale - using default setting of [" + screenDpiScale + "] " + ex.Message);
                    return screenDpiScale;
                }
            }
        }
        

        #endregion

        /// <summary>
        /// This method detects whether the DPI scale setting on windows was manually changed by the user.
        /// </summary>
        /// <returns></returns>
        public static bool IsDpiScaling()
        {
            // The current user's setting is checked before the machine-wide one, and a value of 1
            // in either returns true; a missing key, a missing value or any other number falls
            // through to the next check.
            RegistryKey UserKey = Registry.CurrentUser.OpenSubKey(DWM_PATH);
            RegistryKey SystemKey = Registry.LocalMachine.OpenSubKey(DWM_PATH);
            if (UserKey != null)
            {
                if (UserKey.GetValue("UseDpiScaling") != null)
                {
                    // The cast expects a DWORD value; a value of another registry type makes it
                    // throw.
                    if (((int)UserKey.GetValue("UseDpiScaling")) == 1)
                    {
                        log.Debug("Registry Key HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\DWM\\UseDpiScaling value is set to 1");
                        return true;
                    }
                    log.Debug("Registry Key HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\DWM\\UseDpiScaling value is set to 0");
                }
                else
                {
                    log.Debug("Registry Key HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\DWM\\UseDpiScaling does not exist");
                }
            }
            else
            {
                log.Debug("Registry Folder HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\DWM does not exist.");
            }

            if (SystemKey != null)
            {
                // Registry value names are matched without regard to case, so this spelling finds
                // the same value name as the one used for the user key.
                if (SystemKey.GetValue("UseDPIScaling") != null)
                {
                    if (((int)SystemKey.GetValue("UseDPIScaling")) == 1)
                    {
                        log.Debug("Registry Key HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\DWM\\UseDPIScaling value is set to 1");
                        return true;
                    }
                    log.Debug("Registry Key HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\DWM\\UseDPIScaling value is set to 0");
                }
                else
                {
                    log.Debug("Registry Key HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\DWM\\UseDPIScaling does not exist");
                }
            }
            else
            {
                log.Debug("Registry Folder HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\DWM does not exist.");
            }
            return false;
        }

    }
}
