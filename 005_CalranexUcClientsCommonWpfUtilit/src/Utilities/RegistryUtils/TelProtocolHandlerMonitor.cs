namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils
{
    using System;
    using System.Reflection;
    using System.Security;
    using Microsoft.Win32;

    /// <summary>
    /// Registry monitor for the tel: protocol, used to set the tel: handler to the Calranex C2C if it is set to OCS/OC/CommunicatorLync
    /// </summary>
    public sealed class TelProtocolHandlerMonitor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Key to monitor
        /// </summary>
        private const string telKeyName = @"HKEY_CURRENT_USER\Software\Classes\tel\shell\open\command";

        /// <summary>
        /// Tel registry subkey name, relative to HKCU
        /// </summary>
        private const string telSubKeyName = @"Software\Classes\tel\shell\open\command";

        /// <summary>
        /// Tel registry icon subkey name, relative to HKCU
        /// </summary>
        private const string telIconSubKeyName = @"Software\Classes\tel\DefaultIcon";

        /// <summary>
        /// Correct command name for C2C
        /// </summary>
        private const string c2cSubKeyName1 = @"clicktocall\shell\open\command";

        /// <summary>
        /// Correct command name for C2C
        /// </summary>
        private const string c2cSubKeyName2 = @"c2c\shell\open\command";

        /// <summary>
        /// Registry monitor
        /// </summary>
        private RegistryKeyMonitor registryMonitor;

        /// <summary>
        /// The C2C version of the tel: value
        /// </summary>
        private string c2cValue;

        /// <summary>
        /// The C2C version of the tel: icon value
        /// </summary>
        private string c2cIconValue;

        /// <summary>
        /// Raised when a new stage should be attempted.
        /// </summary>
        private event EventHandler RestartMonitor;

        /// <summary>
        /// Initializes a new instance of the TelProtocolHandlerMonitor class.
        /// </summary>
        public TelProtocolHandlerMonitor()
        {
            // Restarts go through an event so that they can be started asynchronously with
            // BeginInvoke.
            this.RestartMonitor += this.RestartMonitoring;
        }

        /// <summary>
        /// Start monitoring
        /// </summary>
        public void StartMonitoring()
        {
            log.Info("Starting registry monitor");

            // IsC2CInstalled also fills c2cValue and c2cIconValue, which SetTelValue writes. It
            // must run before any update.
            if (this.IsC2CInstalled())
            {
                this.registryMonitor = new RegistryKeyMonitor(telKeyName);

                this.registryMonitor.RegistryChanged += this.OnRegistryChanged;
                this.registryMonitor.Error += this.OnError;
                // Monitoring starts before the first update, so this monitor's own write raises a
                // change too. That second pass finds the value already equal and writes nothing.
                this.registryMonitor.Start();

                // This brings the handler into line at start-up instead of waiting for another
                // program to change it.
                this.UpdateTelProtocolHandlerRegistryValue();
            }
            else
            {
                log.Info("C2C is not installed - did not start monitor");
            }

            log.Info("Completed StartMonitoring");
        }

        /// <summary>
        /// Stop monitoring
        /// </summary>
        public void StopMonitoring()
        {
            log.Info("Stopping registry monitor");
            if (this.registryMonitor != null)
            {
                this.registryMonitor.Stop();
                // Handlers are detached after Stop, so this instance stops reacting once the
                // thread has ended.
                this.registryMonitor.RegistryChanged -= this.OnRegistryChanged;
                this.registryMonitor.Error -= this.OnError;
                this.registryMonitor = null;
            }
            
            log.Info("Registry monitor stopped");
        }
        
        /// <summary>
        /// Stop and restart monitor
        /// </summary>
        /// <param name="sender">sender component</param>
        /// <param name="e">Not applicable</param>
        private void RestartMonitoring(object sender, EventArgs e)
        {
            log.Info("RestartMonitor - Stopping registry monitor");
            this.StopMonitoring();
            log.Info("RestartMonitor - Registry monitor stopped");

            log.Info("RestartMonitor - Starting registry monitor");
            this.StartMonitoring();
            log.Info("RestartMonitor - Completed StartMonitoring");
        }

        /// <summary>
        /// Update tel handler value in response to registry change
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">not applicable</param>
        private void OnRegistryChanged(object sender, EventArgs e)
        {
            log.Info("Registry value has changed - about to modify");

            // Update our value
            this.UpdateTelProtocolHandlerRegistryValue();

            log.Info("Completed OnRegistryChanged");
        }

        /// <summary>
        /// On registry error
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">not applicable</param>
        private void OnError(object sender, EventArgs e)
        {
            log.Error("Got an error - about to stop the monitor");
            // This stops without restarting. Monitoring stays off until StartMonitoring is called
            // again.
            this.StopMonitoring();

            log.Info("Completed OnError");
        }

        /// <summary>
        /// Update the registry
        /// </summary>
        private void UpdateTelProtocolHandlerRegistryValue()
        {
            log.Info("Running UpdateTelProtocolHandlerRegistryValue");
            string currentValue = GetCurrentTelValue();

            if (currentValue != null)
            {
                log.Debug("Current tel value is [" + currentValue + "]");
            }
            else
            {
                // Cannot read the key - create it and exit
                log.Debug("Current tel value is null, creating key");
                // BeginInvoke runs the restart on a thread-pool thread, so StopMonitoring is not
                // called on the monitor thread that it waits to join.
                this.SetTelValue();
                if (this.GetCurrentTelValue() != null)
                {
                    this.RestartMonitor.BeginInvoke(this, null, null, null);
                }
                else
                {
                    log.Error("tel value still cannot be read after creating key - not restarting monitor");
                }

                return;
            }
            
            // See if the OCS Value is set - if so, reset it to C2C
            if (this.IsC2CInstalled() && !currentValue.Equals(this.c2cValue))
            {
                // Any value that differs from the C2C command is overwritten, whatever program
                // wrote it.
                log.Info("tel: handler is set to MOC - updating to C2C");
                this.SetTelValue();
            }
            else
            {
                log.Info("Not updating protocol handler - C2C not installed or the value is already set to correct value");
            }

            log.Info("Completed UpdateTelProtocolHandlerRegistryValue");
        }

        /// <summary>
        /// Returns the current value of the tel: registry key
        /// </summary>
        /// <returns>the value, or null if it cannot be read</returns>
        private string GetCurrentTelValue()
        {
            log.Info("Running GetCurrentTelValue - Reading [HKEY_CURRENT_USER\\Software\\Classes\\tel\\shell\\open\\command]");
            try
            {
                // The key is opened read-only, and only under HKEY_CURRENT_USER.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(telSubKeyName);
                if (key == null)
                {
                    log.Info("could not find [HKEY_CURRENT_USER\\Software\\Classes\\tel\\shell\\open\\command]");
                    return null;
                }

                // A key with no default value returns null, just like a missing key, and the
                // caller then creates the value and restarts.
                if (key.GetValue(string.Empty) != null)
                {
                    log.Info("Key has been read - value is [" + key.GetValue(string.Empty) + "]");
                    string returnValue = key.GetValue(string.Empty).ToString();
                    return returnValue;
                }
            }
            catch (SecurityException e)
            {
                log.Error("Could not get current value", e);
            }
            catch (UnauthorizedAccessException e)
            {
                log.Error("Could not get current value", e);
            }

            log.Info("Compelted GetCurrentTelValue");
            return null;
        }

        /// <summary>
        /// Set the tel value
        /// </summary>
        private void SetTelValue()
        {
            log.Info("Running SetTelValue");

            try
            {
                log.Debug("Updating command");
                RegistryKey key = null;
                if (this.c2cValue != null)
                {
                    // CreateSubKey opens the key if it exists and creates it otherwise.
                    key = Registry.CurrentUser.CreateSubKey(telSubKeyName);
                    // A null name writes the key's default value.
                    key.SetValue(null, this.c2cValue);
                    key.Close();
                    key = null;

                    log.Debug("Command updated - updating icon");
                    if (c2cIconValue != null)
                    {
                        key = Registry.CurrentUser.CreateSubKey(telIconSubKeyName);
                        key.SetValue(null, this.c2cIconValue);
                        key.Close();
                    }
                    else
                    {
                        log.Debug("Cannot update c2c icon value - value is null");
                    }
                }
                else
                {
                    log.Debug("Cannot update tel key, c2c value is null");
                }
            }
            catch (UnauthorizedAccessException e)
            {
                log.Error("Could not write the tel: protocol handler", e);
            }

            log.Info("Completed SetTelValue");
        }

        /// <summary>
        /// Checks for C2C installed
        /// </summary>
        /// <returns>true/false</returns>
        private bool IsC2CInstalled()
        {
            log.Info("Running IsC2CInstalled - Reading [clicktocall\\shell\\open\\command]");

            try
            {
                // The current location is tried first and the older "c2c" location second.
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(c2cSubKeyName1);
                if (key == null)
                {
                    log.InfoFormat("ClickToCall Shell Command Registry Key [{0}] does not exist... Attempting to open key using the old registry path location [{1}]...", c2cSubKeyName1, c2cSubKeyName2);

                    key = Registry.ClassesRoot.OpenSubKey(c2cSubKeyName2);
                    if (key == null)
                    {
                        log.Info("Both C2C protocol handler registry locations were not found");
                        return false;
                    }
                }

                // A key with no default value is treated as not installed, and c2cValue stays
                // unchanged.
                if (key.GetValue(string.Empty) != null)
                {
                    log.Info("Key has been read - value is [" + key.GetValue(string.Empty) + "]");
                    this.c2cValue = key.GetValue(string.Empty).ToString();
                    // Quotes, spaces, '%' and '1' are trimmed from both ends. For example,
                    // "\"C:\x\c2c.exe\" \"%1\"" becomes "C:\x\c2c.exe", and with ",0" appended it
                    // becomes "C:\x\c2c.exe,0".
                    this.c2cIconValue = this.c2cValue.Trim(new char[] { '\"', ' ', '%', '1' });
                    this.c2cIconValue += ",0";
                    key.Close();
                    return true;
                }
            }
            catch (SecurityException e)
            {
                log.Error("Could not get current value", e);
            }
            catch (UnauthorizedAccessException e)
            {
                log.Error("Could not get current value", e);
            }

            // We got here - C2C isn't installed properly
            log.Info("Key could not be read - returning null");
            return false;
        }
    }
}
