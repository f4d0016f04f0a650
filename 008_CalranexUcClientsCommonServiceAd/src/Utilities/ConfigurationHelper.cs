/*
 * Resolves loopback HTTP addresses and binding names for WCF proxies and callback listeners, using
 * a table keyed by proxy or callback type. Outgoing proxy addresses are built on the core port,
 * which a caller sets through CorePort before the first proxy starts; until then that port is 0.
 * Callback addresses use a second port, read through TcpPortHelper on first use and then cached.
 * Instance creates one shared helper on first access, so every lookup sees the same ports and the
 * same table.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities
{
    /// <summary>
    /// A helper class for WCF configurations.
    /// </summary>
    public class ConfigurationHelper
    {
        /// <summary>
        /// The log.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The instance.
        /// </summary>
        private static ConfigurationHelper instance;

        /// <summary>
        /// The client port
        /// </summary>
        private int clientPort;

        /// <summary>
        /// The core port
        /// </summary>
        private int corePort;

        /// <summary>
        /// The security key file.
        /// </summary>
        private string securityKeyFile;

        /// <summary>
        /// Lookup table for service and callback addresses.
        /// </summary>
        private Dictionary<Type, string> lookupTable;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="ConfigurationHelper" /> class.
	    /// </summary>
	    private ConfigurationHelper()
        {
            //set up the lookup table for service and callback addresses.
		    this.lookupTable = new Dictionary<Type, string>();
            this.lookupTable.Add(typeof(AudioServiceClient), "AudioService");
            this.lookupTable.Add(typeof(CommunicationHistoryServiceClient), "CommunicationHistoryService");
            this.lookupTable.Add(typeof(ConfigServiceClient), "ConfigService");
            this.lookupTable.Add(typeof(ContactServiceClient), "ContactService");
            this.lookupTable.Add(typeof(ConversationServiceClient), "ConversationService");
            this.lookupTable.Add(typeof(DeviceServiceClient), "DeviceService");
            this.lookupTable.Add(typeof(InstantMessageServiceClient), "InstantMessageService");
            this.lookupTable.Add(typeof(PhoneServiceClient), "PhoneService");
            this.lookupTable.Add(typeof(PresenceServiceClient), "PresenceService");
            this.lookupTable.Add(typeof(SystemServiceClient), "SystemService");
            this.lookupTable.Add(typeof(VideoServiceClient), "VideoService");
            this.lookupTable.Add(typeof(VoiceMailServiceClient), "VoiceMailService");
            this.lookupTable.Add(typeof(WebConfServiceClient), "WebConfService");

            // Callback types map to listener names. A listener name is used in the callback
            // address and, with a SOAP suffix, as the binding and endpoint name. Dictionary.Add
            // throws ArgumentException on a repeated key, so each type can appear only once.
            this.lookupTable.Add(typeof(AudioCallbackService), "AudioCallbackListener");
            this.lookupTable.Add(typeof(CommunicationHistoryCallbackService), "CommunicationHistoryCallbackListener");
            this.lookupTable.Add(typeof(ConfigCallbackService), "ConfigCallbackListener");
            this.lookupTable.Add(typeof(ContactCallbackService), "ContactCallbackListener");
            this.lookupTable.Add(typeof(ConversationCallbackService), "ConversationCallbackListener");
            this.lookupTable.Add(typeof(DeviceCallbackService), "DeviceCallbackListener");
            this.lookupTable.Add(typeof(InstantMessageCallbackService), "InstantMessageCallbackListener");
            this.lookupTable.Add(typeof(PhoneCallbackService), "PhoneCallbackListener");
            this.lookupTable.Add(typeof(PresenceCallbackService), "PresenceCallbackListener");
            this.lookupTable.Add(typeof(SystemCallbackService), "SystemCallbackListener");
            this.lookupTable.Add(typeof(VideoCallbackService), "VideoCallbackListener");
            this.lookupTable.Add(typeof(VoiceMailCallbackService), "VoiceMailCallbackListener");
            this.lookupTable.Add(typeof(WebConfCallbackService), "WebConfCallbackListener");
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ConfigurationHelper Instance
        {
            // The first read builds the helper, and that constructor fills the table, so the table
            // is complete before any lookup. Later reads return the same object.
            get
            {
                if (instance == null)
                {
                    instance = new ConfigurationHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Sets the core port.
        /// </summary>
        /// <value>The core port.</value>
        public int CorePort
        {
            // This property is write-only. Only GetCoreServerBaseAddress reads the value, so it
            // must be set before any client service address is built; otherwise the address
            // carries port 0.
            set
            {
                this.corePort = value;
            }
        }

        /// <summary>
        /// Gets or sets the security key file.
        /// </summary>
        /// <value>The security key file.</value>
        public string SecurityKeyFile
        {
            // The value is stored and returned exactly as given, with no check on the path.
            set
            {
                this.securityKeyFile = value;
            }
            get
            {
                return this.securityKeyFile;
            }
        }

        /// <summary>
        /// Gets the client server base address.
        /// </summary>
        /// <returns>A string.</returns>
        internal string GetClientServerBaseAddress() 
        {
            string tmp_strCallbackPortNumber;
            // A port of 0 means the port has not been read yet, so it is fetched once and then
            // reused. If the stored value parses to 0, it is fetched again on the next call.
            if (this.clientPort == 0)
            {
                tmp_strCallbackPortNumber = null;
                try
                {
                    // A GetCallbackInterfacePortException from the reader is logged and then
                    // thrown again as the same object, so the caller sees the reader's own
                    // message.
                    tmp_strCallbackPortNumber = TcpPortHelper.Instance.ReadCallbackPortNumber();
                } 
                catch (GetCallbackInterfacePortException e)
                {
                    log.Error("Couldn't get MELLATRACSFPort from System Registry. ");
                    throw e;
                }
                // A null result, rather than an exception, means no value was found. It is turned
                // into the same exception type, so callers handle only one failure type.
                if (tmp_strCallbackPortNumber == null)
                {
                    log.Error("Couldn't get the MELLATRACSFPort from Registry. Make sure the registry key for MELLATRACSFPort is set correctly.");
                    throw new GetCallbackInterfacePortException("Couldn't get the MELLATRACSFPort from Registry. Make sure the registry key for MELLATRACSFPort is set correctly.");
                }
                try
                {
                    // Convert.ToInt32 parses decimal text. "8080" gives 8080, "80a" raises
                    // FormatException and "99999999999" raises OverflowException. Both exceptions
                    // are wrapped, with the original kept as the inner exception.
                    this.clientPort = Convert.ToInt32(tmp_strCallbackPortNumber);
                }
                catch (FormatException fe)
                {
                    log.Error("Couldn't convert the MELLATRACSFPort from Registry to a number.");
                    throw new GetCallbackInterfacePortException("Couldn't convert the MELLATRACSFPort from Registry to a number. ", fe);
                }
                catch (OverflowException oe)
                {
                    log.Error("Couldn't convert the MELLATRACSFPort from Registry to a number.");
                    throw new GetCallbackInterfacePortException("Couldn't convert the MELLATRACSFPort from Registry to a number. ", oe);
                }
            }
            return "http://127.0.0.1:" + this.clientPort + "/v2/";
        }

        /// <summary>
        /// Gets the core server base address.
        /// </summary>
        /// <returns>A string.</returns>
        internal string GetCoreServerBaseAddress()
        {
            // No lookup or check happens here; the port is whatever value CorePort last set.
            return "http://127.0.0.1:" + this.corePort + "/v2/";
        }


        /// <summary>
        /// Gets the client address by type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>A string.</returns>
        public string GetClientServiceAddressByType(Type type)
        {
            // Outgoing proxy addresses use the core port. A type missing from the table makes the
            // indexer throw KeyNotFoundException.
            return this.GetCoreServerBaseAddress() + this.lookupTable[type];
        }

        /// <summary>
        /// Gets the callback service address by type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>A string.</returns>
        public string GetCallbackServiceAddressByType(Type type)
        {
            return this.GetClientServerBaseAddress() + this.lookupTable[type];
        }

        /// <summary>
        /// Gets the callback service name by type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>A string</returns>
        public string GetCallbackServiceNameByType(Type type)
        {
            // The name is the table entry followed by SOAP; VideoCallbackService, for example,
            // gives VideoCallbackListenerSOAP. ServiceHelper uses this as both the binding name
            // and the endpoint name.
            string serviceName = this.lookupTable[type] + "SOAP"; ;
            return serviceName;
        }
    }
}
