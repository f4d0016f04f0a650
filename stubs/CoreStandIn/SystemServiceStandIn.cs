namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

    /// <summary>
    /// The system service: registration with the key, heartbeat, subscription, log level,
    /// credentials and server addresses.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class SystemServiceStandIn : SystemService
    {
        private readonly Dictionary<AuthenticatingService, ServiceCredentials> credentials = new Dictionary<AuthenticatingService, ServiceCredentials>();
        private ServerAddressType[] serverAddressTypes = new ServerAddressType[0];
        private LogLevel logLevel = LogLevel.DEFAULT;

        public registerClientResponse registerClient(registerClientRequest request)
        {
            Session session = Core.Register(request.clientName, request.securityKey, request.profileName, request.callbackUrl);
            return new registerClientResponse(session.ClientId);
        }

        public void unregisterClient(string clientId)
        {
            Core.Get(clientId);
            Core.Remove(clientId);
        }

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("System", delegate
            {
                Listener.ServiceInformation[] informations = Copy.To<Listener.ServiceInformation[]>(ServicesInformation());
                session.Callback<Listener.SystemCallbackListenerClient>("SystemCallbackListener",
                    (client, sequenceNumber) => client.onSystemSnapshot(sequenceNumber, clientId, new Listener.SystemCapability[0], new Listener.ServerHealthInformation[0], informations));
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("System");
        }

        public void setLogLevel(string clientId, LogLevel logLevel)
        {
            Core.Get(clientId);
            this.logLevel = logLevel;
        }

        public LogLevel getLogLevel(string clientId)
        {
            Core.Get(clientId);
            return logLevel;
        }

        public ProductInformation getProductInformation(string clientId)
        {
            Core.Get(clientId);
            ProductInformation information = new ProductInformation();
            information.version = typeof(SystemServiceStandIn).Assembly.GetName().Version.ToString();
            return information;
        }

        public getServicesInformationResponse getServicesInformation(getServicesInformationRequest request)
        {
            Core.Get(request.clientId);
            return new getServicesInformationResponse(ServicesInformation());
        }

        public void refreshClient(string clientId)
        {
            Core.Get(clientId).Refresh();
        }

        public string getProfileName(string clientId)
        {
            return Core.Get(clientId).ProfileName;
        }

        public bool heartbeat(string clientId)
        {
            return Core.IsRegistered(clientId);
        }

        /// <summary>The user name of the credentials set last: the signed-in user (null before any).</summary>
        internal string UserName { get; private set; }

        /// <summary>The signed-in user's domain: what follows the '@' of the user name, else this machine's user domain.</summary>
        internal string Domain
        {
            get
            {
                string user = UserName ?? string.Empty;
                return user.Contains("@") ? user.Substring(user.LastIndexOf('@') + 1) : Environment.UserDomainName;
            }
        }

        public setCredentialsResponse setCredentials(setCredentialsRequest request)
        {
            Core.Get(request.clientId);
            lock (credentials)
            {
                foreach (Credentials given in request.credentials ?? new Credentials[0])
                {
                    ServiceCredentials stored = new ServiceCredentials();
                    stored.authenticatingService = given.authenticatingService;
                    stored.useCredentialsFrom = given.authenticatingService;
                    stored.usernameData = new UsernameData();
                    stored.usernameData.username = given.username;
                    stored.usernameData.cached = request.rememberCredentials;
                    credentials[given.authenticatingService] = stored;
                    UserName = given.username ?? UserName;
                }
            }
            return new setCredentialsResponse();
        }

        public getCredentialsResponse getCredentials(getCredentialsRequest request)
        {
            Core.Get(request.clientId);
            lock (credentials)
            {
                return new getCredentialsResponse(credentials.Values.ToArray());
            }
        }

        public setServerAddressTypesResponse setServerAddressTypes(setServerAddressTypesRequest request)
        {
            Core.Get(request.clientId);
            serverAddressTypes = request.serverAddressTypes ?? new ServerAddressType[0];
            return new setServerAddressTypesResponse();
        }

        public getServerAddressTypesResponse getServerAddressTypes(getServerAddressTypesRequest request)
        {
            Core.Get(request.clientId);
            return new getServerAddressTypesResponse(serverAddressTypes);
        }

        /// <summary>
        /// Each service of the list is ENABLED when the stand-in hosts it (ContactService gives
        /// CONTACT_SERVICE), else DISABLED_NOT_INSTALLED.
        /// </summary>
        private static ServiceInformation[] ServicesInformation()
        {
            HashSet<string> served = new HashSet<string>(Core.Served.Select(name => Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", "_").ToUpperInvariant()));
            return Enum.GetValues(typeof(ServiceName)).Cast<ServiceName>().Select(name =>
            {
                ServiceInformation information = new ServiceInformation();
                information.name = name;
                information.state = served.Contains(name.ToString()) ? ServiceState.ENABLED : ServiceState.DISABLED_NOT_INSTALLED;
                return information;
            }).ToArray();
        }
    }
}
