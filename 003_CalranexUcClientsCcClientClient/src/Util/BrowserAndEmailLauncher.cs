using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Opens a web or "mailto:" address, or a help page of the installation, with the
    /// program the system has for it (browser, e-mail client, help viewer).
    /// </summary>
    public static class BrowserAndEmailLauncher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Launches the browser or e-mail client for the address. Links come from received
        /// messages too, so only web and mail addresses and help pages (.htm, .html, .chm) inside the
        /// installation folder are opened; anything else (another scheme, a program) is refused and
        /// logged.
        /// A failure is logged; nothing is shown to the user.
        /// </summary>
        /// <param name="address">http(s)/ftp URL, mailto: address or path of an installed help page</param>
        public static void LaunchBrowserOrEmail(string address)
        {
            Uri uri;
            if (string.IsNullOrEmpty(address) || !Uri.TryCreate(address, UriKind.Absolute, out uri) || !IsAllowed(uri))
            {
                log.Warn("Refused to launch [" + address + "]");
                return;
            }

            try
            {
                Process.Start(uri.IsFile ? uri.LocalPath : address);
            }
            catch (Exception e)
            {
                log.Error("Failed to launch [" + address + "]", e);
            }
        }

        private static bool IsAllowed(Uri uri)
        {
            if (uri.IsFile)
            {
                string installFolder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                string extension = Path.GetExtension(uri.LocalPath).ToLowerInvariant();
                return !uri.IsUnc && Path.GetFullPath(uri.LocalPath).StartsWith(installFolder, StringComparison.OrdinalIgnoreCase)
                    && (extension == ".htm" || extension == ".html" || extension == ".chm");
            }

            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
        }
    }
}
