namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Microsoft.Win32;

    /// <summary>
    /// Registry Lookup Utils.
    /// </summary>
    public sealed class RegistryLookupUtils
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Mailto protocol handler key name
        /// </summary>
        private const string MAILTO_PROTOCOL_HANDLER = @"mailto\shell\open\command";

        /// <summary>
        /// Outlook protocol handler key name
        /// </summary>
        private const string OUTLOOK_PROTOCOL_HANDLER = @"Outlook.URL.mailto\shell\open\command";

        /// <summary>
        /// this flag decides whether direct call back for CTI from Webex client is enabled or not
        /// Default value is false, as lot of CI targets are impacted only if we enable it by default
        /// </summary>
        private static bool isEnabledCallwithEdit = false;

        /// <summary>
        /// Cache whether email protocol handler registered, avoid registry read repeatedly
        /// </summary>
        private static bool emailProtocolHandlerRegistered = false;

        /// <summary>
        /// Gets a value indicating whether C2C-Edit For Cti is enabled
        /// </summary>
        public static bool IsEnabledCallwithEdit
        {
            // This flag is static, so the setting is process-wide and shared by every caller.
            get { return isEnabledCallwithEdit; }
        }

        /// <summary>
        /// Enable Call With Edit
        /// </summary>
        public static void EnableCallWithEdit()
        {
            // The shown code has no way to turn the flag off again once it is enabled.
            isEnabledCallwithEdit = true;
        }
        
        /// <summary>
        /// Gets a value indicating whether whether email protocol handler registered or not
        /// </summary>
        public static bool EmailProtocolHandlerRegistered
        {
            // Only a true result is cached. While the value is false, every read queries the
            // registry again, so a handler installed later is still picked up.
            get
            {
                // Cache to avoid registry read repeatedly
                if (emailProtocolHandlerRegistered == false)
                {
                    UpdateEmailProtocolHandlerRegistered();
                }

                return emailProtocolHandlerRegistered;
            }
        }

        /// <summary>
        /// To Update Whether email protocol handler registered or not
        /// </summary>
        private static void UpdateEmailProtocolHandlerRegistered()
        {
            try
            {
                // Open mailto and outlook registry
                RegistryKey mailto = Registry.ClassesRoot.OpenSubKey(RegistryLookupUtils.MAILTO_PROTOCOL_HANDLER);
                // Both keys are opened up front, but the Outlook key is consulted only when the
                // mailto key does not exist at all.
                RegistryKey outlook = Registry.ClassesRoot.OpenSubKey(RegistryLookupUtils.OUTLOOK_PROTOCOL_HANDLER);

                if (mailto != null)
                {
                    // This reads the key's default value. A missing, empty or non-string value
                    // counts as not registered.
                    string currentValue = mailto.GetValue(string.Empty) as string;
                    if (!string.IsNullOrEmpty(currentValue))
                    {
                        emailProtocolHandlerRegistered = true;
                    }
                }
                else if (outlook != null)
                {
                    // This is reached only when the mailto key is absent. A mailto key that exists
                    // with an empty command does not fall back to Outlook.
                    string currentValue = outlook.GetValue(string.Empty) as string;
                    if (!string.IsNullOrEmpty(currentValue))
                    {
                        emailProtocolHandlerRegistered = true;
                    }
                }
            }
            catch (ArgumentNullException ane)
            {
                // Every listed failure is only logged and leaves the flag false, so the next
                // property read tries again.
                log.Warn("Exception when reading mailto Key - ArgumentNullException: " + ane.Message);
            }
            catch (ArgumentException ae)
            {
                log.Warn("Exception when reading mailto Key - ArgumentException: " + ae.Message);
            }
            catch (ObjectDisposedException ode)
            {
                log.Warn("Exception when reading mailto Key - ObjectDisposedException: " + ode.Message);
            }
            catch (SecurityException se)
            {
                log.Warn("Exception when reading mailto Key - SecurityException: " + se.Message);
            }
            catch (IOException ioe)
            {
                log.Warn("Exception when reading mailto Key - IOException: " + ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                log.Warn("Exception when reading mailto Key - UnauthorizedAccessException: " + uae.Message);
            }
        }
    }
}
