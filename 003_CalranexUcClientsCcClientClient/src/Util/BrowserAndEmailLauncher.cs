using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Opens a web address, a file or a "mailto:" address with the program the system has for it
    /// (browser, help viewer, e-mail client).
    /// </summary>
    public static class BrowserAndEmailLauncher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Launches the browser or e-mail client for the address. A failure is logged; nothing is
        /// shown to the user.
        /// </summary>
        /// <param name="address">URL, file path or mailto: address</param>
        public static void LaunchBrowserOrEmail(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                log.Warn("No address to launch");
                return;
            }

            try
            {
                Process.Start(address);
            }
            catch (Win32Exception e)
            {
                log.Error("Failed to launch [" + address + "]", e);
            }
            catch (InvalidOperationException e)
            {
                log.Error("Failed to launch [" + address + "]", e);
            }
        }
    }
}
