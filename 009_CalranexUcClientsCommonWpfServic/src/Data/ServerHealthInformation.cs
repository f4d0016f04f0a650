/*
 * Wraps one adaptor server-health record in a WPF dependency object whose properties other code
 * can read and bind to but only this class can write, except the failure code, which the assembly
 * can also write. The constructor and the one-argument Update both go through the two-argument
 * Update. That method copies the strings as they are and translates the server type and the
 * connection status through the static Convert overloads. Health status is not read from the
 * adaptor: it is derived from the connection status that was just converted, so that assignment
 * must come first. The failure code is copied only when the caller asks for it.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Text;
    using System.Windows;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;
    
    /// <summary>
    /// This class contains server health information.
    /// </summary>
    public class ServerHealthInformation : DependencyObject
    {
        /// <summary>
        /// The address
        /// </summary>
        private static readonly DependencyPropertyKey AddressPropertyKey = DependencyProperty.RegisterReadOnly("Address", typeof(string), typeof(ServerHealthInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The address
        /// </summary>
        public static readonly DependencyProperty AddressProperty = AddressPropertyKey.DependencyProperty;

        /// <summary>
        /// The friendly name
        /// </summary>
        private static readonly DependencyPropertyKey FriendlyNamePropertyKey = DependencyProperty.RegisterReadOnly("FriendlyName", typeof(string), typeof(ServerHealthInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The friendly name
        /// </summary>
        public static readonly DependencyProperty FriendlyNameProperty = FriendlyNamePropertyKey.DependencyProperty;

        /// <summary>
        /// The port
        /// </summary>
        private static readonly DependencyPropertyKey PortPropertyKey = DependencyProperty.RegisterReadOnly("Port", typeof(string), typeof(ServerHealthInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The port
        /// </summary>
        public static readonly DependencyProperty PortProperty = PortPropertyKey.DependencyProperty;
        
        /// <summary>
        /// The transport protocol
        /// </summary>
        private static readonly DependencyPropertyKey TransportProtocolPropertyKey = DependencyProperty.RegisterReadOnly("TransportProtocol", typeof(string), typeof(ServerHealthInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The transport protocol
        /// </summary>
        public static readonly DependencyProperty TransportProtocolProperty = TransportProtocolPropertyKey.DependencyProperty;

        /// <summary>
        /// The type
        /// </summary>
        private static readonly DependencyPropertyKey TypePropertyKey = DependencyProperty.RegisterReadOnly("Type", typeof(ServerType), typeof(ServerHealthInformation), new UIPropertyMetadata(default(ServerType)));

        /// <summary>
        /// The type
        /// </summary>
        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        /// <summary>
        /// The connection status
        /// </summary>
        private static readonly DependencyPropertyKey ConnectionStatusPropertyKey = DependencyProperty.RegisterReadOnly("ConnectionStatus", typeof(ServerConnectionStatus), typeof(ServerHealthInformation), new UIPropertyMetadata(ServerConnectionStatus.Connnected));

        /// <summary>
        /// The connection status
        /// </summary>
        public static readonly DependencyProperty ConnectionStatusProperty = ConnectionStatusPropertyKey.DependencyProperty;

        /// <summary>
        /// The health status
        /// </summary>
        private static readonly DependencyPropertyKey HealthStatusPropertyKey = DependencyProperty.RegisterReadOnly("HealthStatus", typeof(ServerHealthStatus), typeof(ServerHealthInformation), new UIPropertyMetadata(ServerHealthStatus.Healthy));

        /// <summary>
        /// The health status
        /// </summary>
        public static readonly DependencyProperty HealthStatusProperty = HealthStatusPropertyKey.DependencyProperty;

        /// <summary>
        /// The failure code for a dipendency property 
        /// </summary>
        internal static readonly DependencyPropertyKey FailureCodePropertyKey = DependencyProperty.RegisterReadOnly("FailureCode", typeof(int), typeof(ServerHealthInformation), new UIPropertyMetadata(0));

        /// <summary>
        /// The failure code associated wirh this server health information
        /// </summary>
        public static readonly DependencyProperty FailureCodeProperty = FailureCodePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the address.
        /// </summary>
        public string Address
        {
            get
            {
                // GetValue returns object, so the value is cast back to the registered string
                // type. The metadata default of null is never seen after construction, because the
                // constructor always runs Update, but the adaptor's serverAddress may itself be
                // null.
                return (string)this.GetValue(AddressProperty);
            }

            private set
            {
                // Writes must go through the private key: the public AddressProperty identifier is
                // read-only, and calling SetValue with it throws InvalidOperationException.
                this.SetValue(AddressPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the friendly name.
        /// </summary>
        public string FriendlyName
        {
            get
            {
                return (string)this.GetValue(FriendlyNameProperty);
            }

            private set
            {
                // Uses the private key for the same reason as Address, so FriendlyName can only
                // change through Update.
                this.SetValue(FriendlyNamePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public string Port
        {
            get
            {
                return (string)this.GetValue(PortProperty);
            }

            private set
            {
                // The port is kept as the adaptor's string, with no parsing or range check, so a
                // non-numeric value is stored as it is.
                this.SetValue(PortPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the transport protocol.
        /// </summary>
        public string TransportProtocol
        {
            get
            {
                return (string)this.GetValue(TransportProtocolProperty);
            }

            private set
            {
                this.SetValue(TransportProtocolPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public ServerType Type
        {
            get
            {
                // Before Update runs the metadata default is default(ServerType). After that the
                // value always comes from the type converter below.
                return (ServerType)this.GetValue(TypeProperty);
            }

            private set
            {
                this.SetValue(TypePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        public ServerConnectionStatus ConnectionStatus
        {
            get
            {
                // The metadata default is Connnected (spelled as the enum member stands). Update
                // replaces it on construction.
                return (ServerConnectionStatus)this.GetValue(ConnectionStatusProperty);
            }

            private set
            {
                this.SetValue(ConnectionStatusPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the health status.
        /// </summary>
        public ServerHealthStatus HealthStatus
        {
            get
            {
                // HealthStatus is written only from Update, right after ConnectionStatus, so the
                // two always agree with the mapping in the health converter.
                return (ServerHealthStatus)this.GetValue(HealthStatusProperty);
            }

            private set
            {
                this.SetValue(HealthStatusPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the failure code.
        /// </summary>
        public int FailureCode
        {
            get
            {
                // Starts at 0 from the metadata. It keeps its last value whenever Update runs with
                // updateFailures false.
                return (int)this.GetValue(FailureCodeProperty);
            }

            // Unlike the other setters this one is internal, and the key is internal too, so code
            // elsewhere in the assembly can set the failure code directly without a full Update.
            internal set
            {
                this.SetValue(FailureCodePropertyKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerHealthInformation"/> class from a configuration.
        /// </summary>
        /// <param name="adaptServerHealthInformation">
        /// Adaptor server health information
        /// </param>
        internal ServerHealthInformation(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerHealthInformation adaptServerHealthInformation)
        {
            // Goes through the one-argument Update, so the first copy always includes the failure
            // code. A null argument fails on the first member access inside Update.
            this.Update(adaptServerHealthInformation);
        }

        /// <summary>
        /// Update the state of this object using the specified adaptor health types.
        /// </summary>
        /// <param name="adaptServerHealthInformation">
        /// Adaptor server health information
        /// </param>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerHealthInformation adaptServerHealthInformation)
        {
            // Always passes true, so this form overwrites FailureCode with the adaptor's value
            // every time.
            this.Update(adaptServerHealthInformation, true);
        }

        /// <summary>
        /// With updateFailures false, every other property is refreshed and FailureCode keeps
        /// whatever was stored before, either by an earlier update or by the internal setter.
        /// </summary>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerHealthInformation adaptServerHealthInformation, bool updateFailures)
        {
            // The assignments run one by one with no rollback. If a converter throws, the
            // properties assigned before it keep their new values and the ones after it keep their
            // old values.
            this.Address = adaptServerHealthInformation.serverAddress;
            this.FriendlyName = adaptServerHealthInformation.serverFriendlyName;
            this.Port = adaptServerHealthInformation.serverPort;
            // The overload is chosen by argument type: the adaptor ServerType maps to the client
            // ServerType, and an unmapped value throws ArgumentException here, before any status
            // is touched.
            this.Type = Convert(adaptServerHealthInformation.serverType);
            this.ConnectionStatus = Convert(adaptServerHealthInformation.status);
            // Reads the ConnectionStatus property set on the line above, not the adaptor field.
            // For example, adaptor DISCONNECTED_WAITING_TO_RETRY becomes
            // DisconnectedWaitingToRetry, which then maps to Unhealthy. Moving this line above the
            // previous one would derive health from the old status.
            this.HealthStatus = Convert(ConnectionStatus);
            // Assigned after all three conversions, so an ArgumentException from any of them
            // leaves the transport protocol unchanged.
            this.TransportProtocol = adaptServerHealthInformation.transportProtocol;
            if (updateFailures)
            {
                // Copies the adaptor's integer without interpretation; 0 matches the metadata
                // default.
                this.FailureCode = adaptServerHealthInformation.failureCode;
            }
        }

        /// <summary>
        /// Converts the specified adaptor type.
        /// </summary>
        /// <param name="adaptorType">
        /// Adaptor server type
        /// </param>
        /// <returns>
        /// Server type
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Unsupported adaptor server type
        /// </exception>
        internal static ServerType Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType adaptorType)
        {
            // A one-to-one mapping of ten adaptor server types onto the client enum. Each adaptor
            // member has exactly one case, so adding a member on the adaptor side needs a matching
            // case here.
            switch (adaptorType)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.CTI_MANAGER:
                    return ServerType.CtiManager;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.CUCM:
                    return ServerType.Cucm;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.LDAP:
                    return ServerType.Ldap;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.VVM_MAILSTORE:
                    return ServerType.Vvm_MailStore;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.VVM_SYSTEM:
                    return ServerType.Vvm_System;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.CAST:
                    return ServerType.Cast;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.SRST:
                    return ServerType.Srst;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.CUP:
                    return ServerType.Cup;
                
                // The one case whose target name does not mirror the source name: WEBCONF becomes
                // MeetingPlace.
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.WEBCONF:
                    return ServerType.MeetingPlace;

                // NOT_SET is mapped explicitly, so an unset type gives NotSet instead of reaching
                // the default branch.
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerType.NOT_SET:
                    return ServerType.NotSet;

                default:
                    // Any value without a case throws instead of falling back to a default,
                    // including an undefined integer cast to the adaptor enum. Update then stops
                    // partway, as described there.
                    throw new ArgumentException("Unsupported adaptor server type");
            }
        }

        /// <summary>
        /// Converts the specified adaptor status.
        /// </summary>
        /// <param name="adaptorStatus">
        /// Adaptor server connection status
        /// </param>
        /// <returns>
        /// Server connection status
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Unsupported adaptor server connection status
        /// </exception>
        internal static ServerConnectionStatus Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus adaptorStatus)
        {
            // Sixteen cases, each mapping an adaptor connection status to the client member of the
            // same meaning. This is the only source of the ConnectionStatus values that Update
            // stores.
            switch (adaptorStatus)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTED:
                    // CONNECTED maps to the member spelled Connnected, and the health converter
                    // and the metadata default use the same spelling.
                    return ServerConnectionStatus.Connnected;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTED_BACKUP:
                    return ServerConnectionStatus.ConnectedBackup;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTED_PRIMARY:
                    return ServerConnectionStatus.ConnectedPrimary;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTING:
                    return ServerConnectionStatus.Connecting;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTING_BACKUP:
                    return ServerConnectionStatus.ConnectingBackup;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTING_PRIMARY:
                    return ServerConnectionStatus.ConnectingPrimary;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.DISCONNECTED:
                    return ServerConnectionStatus.Disconnected;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.DISCONNECTED_WAITING_TO_RETRY:
                    return ServerConnectionStatus.DisconnectedWaitingToRetry;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.DISCONNECTING:
                    return ServerConnectionStatus.Disconnecting;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.LAST_CONNECT_FAILED:
                    return ServerConnectionStatus.LastConnectFailed;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.LAST_CONNECT_SUCCEEDED:
                    return ServerConnectionStatus.LastConnectSucceeded;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.NOT_CONFIGURED:
                    return ServerConnectionStatus.NotConfigured;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.STARTED:
                    return ServerConnectionStatus.Started;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.STOPPED:
                    return ServerConnectionStatus.Stopped;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.UNKNOWN:
                    return ServerConnectionStatus.Unknown;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerConnectionStatus.CONNECTED_VIDEO_DISABLED:
                    // CONNECTED_VIDEO_DISABLED has its own client member, so callers can tell it
                    // apart from a plain connection.
                    return ServerConnectionStatus.ConnectedVideoDisabled;

                default:
                    // Reached for any adaptor status without a case. The exception propagates out
                    // of Update with Address, FriendlyName, Port and Type already refreshed.
                    throw new ArgumentException("Unsupported adaptor server connection status");
            }
        }

        /// <summary>
        /// Converts the specified connection status.
        /// </summary>
        /// <param name="connectionStatus">
        /// Server connection status
        /// </param>
        /// <returns>
        /// Server health status
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Unsupported connection status
        /// </exception>
        internal static ServerHealthStatus Convert(ServerConnectionStatus connectionStatus)
        {
            // Collapses the sixteen connection states into two. Ten are Healthy: the three
            // connected, the three connecting, LastConnectSucceeded, Started, Stopped and
            // ConnectedVideoDisabled. Six are Unhealthy: Disconnected, DisconnectedWaitingToRetry,
            // Disconnecting, LastConnectFailed, NotConfigured and Unknown.
            switch (connectionStatus)
            {
                case ServerConnectionStatus.Connnected:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.ConnectedBackup:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.ConnectedPrimary:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.Connecting:
                    // A connection attempt in progress counts as healthy, so only a finished
                    // failure or disconnection marks the server unhealthy.
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.ConnectingBackup:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.ConnectingPrimary:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.Disconnected:
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.DisconnectedWaitingToRetry:
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.Disconnecting:
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.LastConnectFailed:
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.LastConnectSucceeded:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.NotConfigured:
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.Started:
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.Stopped:
                    // Stopped maps to Healthy, the same as Started, so HealthStatus alone cannot
                    // tell those two states apart. ConnectionStatus has to be checked for that.
                    return ServerHealthStatus.Healthy;

                case ServerConnectionStatus.Unknown:
                    // Unknown is treated as unhealthy, the same as an explicit failure.
                    return ServerHealthStatus.Unhealthy;

                case ServerConnectionStatus.ConnectedVideoDisabled:
                    return ServerHealthStatus.Healthy;
                    
                default:
                    // Update cannot reach this branch, because it passes a status produced by the
                    // converter above. Other internal callers passing an undefined value get
                    // ArgumentException.
                    throw new ArgumentException("Unsupported connection status");
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Builds a header line and seven labelled lines. Enum values print by member name
            // through string concatenation, null strings print as empty, and TransportProtocol is
            // not included.
            var strBld = new StringBuilder();
            strBld.AppendLine("-- Server Health Information --");
            strBld.AppendLine("Address          : " + this.Address);
            strBld.AppendLine("FriendlyName     : " + this.FriendlyName);
            strBld.AppendLine("Port             : " + this.Port);
            strBld.AppendLine("Type             : " + this.Type);
            strBld.AppendLine("ConnectionStatus : " + this.ConnectionStatus);
            strBld.AppendLine("HealthStatus : " + this.HealthStatus);
            strBld.AppendLine("FailureCode : " + this.FailureCode);
            // The trailing blank line keeps consecutive dumps apart when several are joined in one
            // log message.
            strBld.AppendLine();
            return strBld.ToString();
        }
    }
}
