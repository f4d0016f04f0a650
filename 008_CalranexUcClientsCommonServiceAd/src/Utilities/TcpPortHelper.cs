using System;
using System.IO;
using Microsoft.Win32;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities
{
    /// <summary>
    /// Reads the TCP port of the client's callback listeners from the registry.
    /// </summary>
    internal class TcpPortHelper
    {
        /// <summary>
        /// The registry path of the callback port value.
        /// </summary>
        private static string REGISTRY_KEY_PATH = @"Software\Calranex Systems, Inc.\Unified Communications\MELLATRA\";

        /// <summary>
        /// The name of the callback port value under the registry path.
        /// </summary>
        private static string CALLBACK_PORT_VALUE_NAME = "MELLATRACSFPort";

        /// <summary>
        /// The instance.
        /// </summary>
        private static TcpPortHelper instance;

        private TcpPortHelper()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        internal static TcpPortHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TcpPortHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Reads the callback port number. A missing key or value gives null; a failed registry
        /// read throws GetCallbackInterfacePortException.
        /// </summary>
        /// <returns>The port number as stored in the registry, or null.</returns>
        internal string ReadCallbackPortNumber()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY_PATH);
                if (key == null)
                {
                    return null;
                }
                using (key)
                {
                    object value = key.GetValue(CALLBACK_PORT_VALUE_NAME);
                    return (value == null) ? null : value.ToString();
                }
            }
            catch (ArgumentException ex)
            {
                throw new GetCallbackInterfacePortException("Couldn't read the " + CALLBACK_PORT_VALUE_NAME + " from Registry. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (System.Security.SecurityException ex)
            {
                throw new GetCallbackInterfacePortException("Couldn't read the " + CALLBACK_PORT_VALUE_NAME + " from Registry. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (ObjectDisposedException ex)
            {
                throw new GetCallbackInterfacePortException("Couldn't read the " + CALLBACK_PORT_VALUE_NAME + " from Registry. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (IOException ex)
            {
                throw new GetCallbackInterfacePortException("Couldn't read the " + CALLBACK_PORT_VALUE_NAME + " from Registry. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new GetCallbackInterfacePortException("Couldn't read the " + CALLBACK_PORT_VALUE_NAME + " from Registry. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
        }
    }
}
