namespace Calranex.Uc.Clients.CcClient.Client.Controller
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
    using log4net;
    using Microsoft.Win32;

    /// <summary>
    /// Monitors a uri scheme registry location and updates it if the values are externally changed.
    /// </summary>
    public sealed class URIProtocolRegistryMonitor
    {
        #region Private static variables
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// The sub key to monitor
        /// </summary>
        private const string subKeyToMonitor = @"HKEY_CLASSES_ROOT\%URI_SCHEME%";

        /// <summary>
        /// The url scheme sub key names
        /// </summary>
        private const string urlSchemeSubKeyName = @"Software\Classes\%URI_SCHEME%";

        /// <summary>
        /// The url scheme default value names
        /// </summary>
        private const string urlSchemeDefaultValueName = @"";

        /// <summary>
        /// The url scheme default value
        /// </summary>
        private const string urlSchemeDefaultValue = "URL:%URI_SCHEME%";

        /// <summary>
        /// The url protocol value names
        /// </summary>
        private const string urlProtocolValueName = "URL Protocol";

        /// <summary>
        /// The url protocol values
        /// </summary>
        private const string urlProtocolValue = @"";

        /// <summary>
        /// The edit flags value names
        /// </summary>
        private const string editFlagsValueName = "EditFlags";
        
        /// <summary>
        /// The default icon sub key names
        /// </summary>
        private const string defaultIconSubKeyName = urlSchemeSubKeyName + @"\DefaultIcon";

        /// <summary>
        /// The default icon default value names
        /// </summary>
        private const string defaultIconDefaultValueName = @"";

        /// <summary>
        /// The default icon default values
        /// </summary>
        private const string defaultIconDefaultValue = @"""%EXE_PATH%"",0";

        /// <summary>
        /// The shell open command sub key names
        /// </summary>
        private const string shellOpenCommandSubKeyName = urlSchemeSubKeyName + @"\shell\open\command";

        /// <summary>
        /// The shell open command default value names
        /// </summary>
        private const string shellOpenCommandDefaultValueName = @"";

        /// <summary>
        /// The shell open command default values
        /// </summary>
        private const string shellOpenCommandDefaultValue = @"""%EXE_PATH%"" %FLAGS% ""%1""";
        
        /// <summary>
        /// The shell open DDEexec sub key names
        /// </summary>
        private const string shellOpenDDEexecSubKeyName = urlSchemeSubKeyName + @"\shell\open\ddeexec";

        /// <summary>
        /// The shell open DDEexec default value names
        /// </summary>
        private const string shellOpenDDEexecDefaultValueName = @"";

        /// <summary>
        /// The shell open DDEexec default values
        /// </summary>
        private const string shellOpenDDEexecDefaultValue = @"";
        #endregion

        #region Private variables
        /// <summary>
        /// A monitor of the registry key.
        /// </summary>
        private RegistryKeyMonitor registryMonitor = null;

        /// <summary>
        /// An event handler for recovering from a failure.
        /// </summary>
        private event EventHandler RestartMonitor;

        /// <summary>
        /// The registry sub key path to monitor.
        /// </summary>
        private string RegPathToMonitor = null;

        /// <summary>
        /// The uniform resource scheme name.
        /// </summary>
        private string uriScheme = null;

        /// <summary>
        /// The shell execute application path.
        /// </summary>
        private string shellExecutePath = null;

        /// <summary>
        /// The shell execute flags.
        /// </summary>
        private string shellExecuteFlags = null;
        #endregion

        #region Public member variables
        /// <summary>
        /// Gets the uniform resource scheme name.
        /// </summary>
        /// <value>The uniform resource scheme name.</value>
        public string UriScheme
        {
            get
            {
                return this.uriScheme;
            }
        }

        /// <summary>
        /// Gets the shell execute application path.
        /// </summary>
        /// <value>The shell execute application path.</value>
        public string ShellExecutePath
        {
            get
            {
                return this.shellExecutePath;
            }
        }

        /// <summary>
        /// Gets the shell execute flags.
        /// </summary>
        /// <value>The shell execute flags.</value>
        public string ShellExecuteFlags
        {
            get
            {
                return this.shellExecuteFlags;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="URIProtocolRegistryMonitor"/> class.
        /// </summary>
        /// <param name="scheme">The uniform resource scheme name.</param>
        /// <param name="exePath">The shell execute application path.</param>
        /// <param name="exeFlags">The shell execute flags.</param>
        public URIProtocolRegistryMonitor(string scheme, string exePath, string exeFlags)
        {
            // No validation is done here; a null or empty scheme only shows its effect later, when
            // the paths are resolved.
            this.uriScheme = scheme;
            // May be null or empty, in which case the path of the current process is filled in the
            // first time a value is written.
            this.shellExecutePath = exePath;
            this.shellExecuteFlags = exeFlags;

            // Wired up once per instance, so a restart never adds a second copy of this handler.
            this.RestartMonitor += new EventHandler(this.RestartMonitoring);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Monitors the subKeyToMonitor registry path 
        /// </summary>
        public void StartMonitoring()
        {
            // resolve the regsitry sub key ToMonitor path using the provided uri scheme
            RegPathToMonitor = ReplaceUriScheme(subKeyToMonitor);
            // RegPathToMonitor is worked out again on every start, so the path always follows the
            // current scheme.
            log.InfoFormat("Starting registry monitoring for the registry subKey [{0}]", this.RegPathToMonitor);

            // The registration is written before the monitor starts, so this initial write does
            // not itself raise a change notification.
            this.WriteUriProtocolRegistry();

            // The watched path is the merged HKEY_CLASSES_ROOT view while the writes go to
            // HKEY_CURRENT_USER\Software\Classes; a change made under either hive shows up under
            // this path.
            this.registryMonitor = new RegistryKeyMonitor(this.RegPathToMonitor);
            this.registryMonitor.RegistryChanged += OnRegistryChanged;
            this.registryMonitor.Error += this.OnError;
            this.registryMonitor.Start();

            log.Info("Registry monitor started...");
        }

        /// <summary>
        /// Stops monitoring the subKeyToMonitor registry path 
        /// </summary>
        public void StopMonitoring()
        {
            if (this.registryMonitor != null)
            {
                log.InfoFormat("Stopping registry monitoring for the registry subKey [{0}]", this.RegPathToMonitor);

                // The handlers are detached after Stop so that any event raised while stopping
                // still reaches them; the field is cleared last so StopMonitoring can be called
                // more than once safely.
                this.registryMonitor.Stop();
                this.registryMonitor.RegistryChanged -= this.OnRegistryChanged;
                this.registryMonitor.Error -= this.OnError;
                this.registryMonitor = null;
            }

            // Logged even when no monitor was running, so repeated stops each leave an entry in
            // the log.
            log.Info("Registry monitor stopped...");
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Restarts the monitoring.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void RestartMonitoring(object sender, EventArgs e)
        {
            // Stop must come first, because StartMonitoring overwrites the monitor field and a
            // still-running old monitor would otherwise be left with its handlers attached.
            this.StopMonitoring();
            // Restarting writes the whole registration again before a new monitor begins watching.
            this.StartMonitoring();
        }

        /// <summary>
        /// Called when [registry changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnRegistryChanged(object sender, EventArgs e)
        {
            log.Info("Registry value has changed - about to modify");

            // Notifications that arrive after StopMonitoring has cleared the monitor are ignored,
            // so a stopped instance no longer rewrites the registry.
            if (this.registryMonitor != null)
            {
                // The restart runs on a thread-pool thread, because StopMonitoring waits to join
                // this monitor thread. The rewrite then happens while no monitor is watching, so it
                // does not raise a further notification of its own; a new monitor starts once the
                // values are written.
                this.RestartMonitor.BeginInvoke(this, EventArgs.Empty, null, null);
            }

            log.Info("Completed OnRegistryChanged");
        }

        /// <summary>
        /// Called on Error.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnError(object sender, EventArgs e)
        {
            log.Error("Got an error - about to stop the monitor");

            // Only stops watching; nothing here raises RestartMonitor, so after an error the
            // registration is no longer kept up to date until StartMonitoring is called again.
            this.StopMonitoring();

            log.Info("Completed OnError");
        }

        /// <summary>
        /// Replaces the executable path.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        /// <returns>The resolved executable path string</returns>
        private string ReplaceExePath(string formatString)
        {
            string tmpString = string.Empty;
            if (!string.IsNullOrEmpty(formatString))
            {
                if (string.IsNullOrEmpty(this.shellExecutePath))
                {
                    // Falls back to the running executable when no path was supplied, and stores
                    // it so later rewrites reuse the same path instead of querying the process
                    // again.
                    this.shellExecutePath = Process.GetCurrentProcess().MainModule.FileName;
                }

                // The icon and command templates put quotes around the path themselves, so the
                // supplied path must be unquoted or the written value ends up double quoted.
                tmpString = formatString.Replace("%EXE_PATH%", this.shellExecutePath);
            }

            return tmpString;
        }

        /// <summary>
        /// Replaces the URI scheme.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        /// <returns>The resolved url scheme string</returns>
        private string ReplaceUriScheme(string formatString)
        {
            string tmpString = string.Empty;
            if (!string.IsNullOrEmpty(formatString))
            {
                // A null scheme makes Replace remove the placeholder, giving paths that end in a
                // trailing backslash such as Software\Classes\ and HKEY_CLASSES_ROOT\. The scheme
                // is therefore a precondition of every write.
                tmpString = formatString.Replace("%URI_SCHEME%", this.uriScheme);
            }

            return tmpString;
        }

        /// <summary>
        /// Replaces the flags.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        /// <returns>The resolved flags string</returns>
        private string ReplaceFlags(string formatString)
        {
            string tmpString = string.Empty;
            if (!string.IsNullOrEmpty(formatString))
            {
                tmpString = formatString.Replace("%FLAGS%", this.shellExecuteFlags);
            }

            return tmpString;
        }

        /// <summary>
        /// Writes the URI protocol registry.
        /// </summary>
        private void WriteUriProtocolRegistry()
        {
            // resolve the registry sub key path
            string regSubKeyPath = this.ReplaceUriScheme(urlSchemeSubKeyName);

            // resolve the default value
            string defaultValue = this.ReplaceUriScheme(urlSchemeDefaultValue);            

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>
            RegistryHelper.SetStringValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                urlSchemeDefaultValueName,
                defaultValue);

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>\URL Protocol
            RegistryHelper.SetStringValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                urlProtocolValueName,
                urlProtocolValue);

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>\EditFlags
            byte[] editFlags = new byte[] { 0x02, 0x00, 0x00, 0x00 };
            // The value is written as a 4-byte binary rather than a DWORD; the first byte carries
            // the flag and the remaining three are zero, so the value reads back as 2 in
            // little-endian order.
            RegistryHelper.WriteSubKeyValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                editFlagsValueName,
                editFlags,
                RegistryValueKind.Binary);

            // resolve the registry sub key path
            regSubKeyPath = this.ReplaceUriScheme(defaultIconSubKeyName);

            // resolve the default value
            defaultValue = this.ReplaceExePath(defaultIconDefaultValue);

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>\DefaultIcon
            RegistryHelper.SetStringValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                defaultIconDefaultValueName,
                defaultValue);

            // resolve the registry sub key path
            regSubKeyPath = this.ReplaceUriScheme(shellOpenCommandSubKeyName);

            // resolve the default value
            defaultValue = this.ReplaceExePath(shellOpenCommandDefaultValue);
            // Flags are substituted after the path, so a path containing the text %FLAGS% would
            // also be replaced here. A null or empty flags value leaves the command as the quoted
            // path, two spaces and the quoted "%1".
            defaultValue = this.ReplaceFlags(defaultValue);

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>\shell\open\command
            RegistryHelper.SetStringValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                shellOpenCommandDefaultValueName,
                defaultValue);

            // resolve the registry sub key path
            regSubKeyPath = this.ReplaceUriScheme(shellOpenDDEexecSubKeyName);

            // set HKEY_CURRENT_USER\Software\Classes\<uri_scheme>\shell\open\ddeexec
            RegistryHelper.SetStringValue(
                RegistryBaseKey.HKEY_CURRENT_USER,
                regSubKeyPath,
                shellOpenDDEexecDefaultValueName,
                shellOpenDDEexecDefaultValue);
        }
        #endregion
    }
}
