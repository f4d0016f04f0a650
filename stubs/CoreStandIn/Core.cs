namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

    /// <summary>
    /// What the stand-in holds: the security key, the service hosts and the registered clients.
    /// </summary>
    internal static class Core
    {
        private static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private static readonly List<ServiceHost> hosts = new List<ServiceHost>();

        /// <summary>The key written to the key file; registerClient must carry it.</summary>
        internal static string SecurityKey;

        /// <summary>True once a client has registered.</summary>
        internal static bool HadClient;

        /// <summary>Names of the services hosted, as the system service reports them.</summary>
        internal static readonly List<string> Served = new List<string>();

        /// <summary>
        /// Hosts each service on http://127.0.0.1:port/v2/&lt;name&gt;, the address the client's
        /// ConfigurationHelper builds from the port sent in onStarted.
        /// </summary>
        internal static void Open(int port)
        {
            string baseAddress = "http://127.0.0.1:" + port + "/v2/";
            SystemServiceStandIn system = new SystemServiceStandIn();
            ContactServiceStandIn contacts = new ContactServiceStandIn(system);
            PhoneServiceStandIn phone = new PhoneServiceStandIn();
            CommunicationHistoryServiceStandIn history = new CommunicationHistoryServiceStandIn();
            ConversationServiceStandIn conversations = new ConversationServiceStandIn(phone, history, contacts);
            InstantMessageServiceStandIn instantMessages = new InstantMessageServiceStandIn(conversations, system);
            phone.ConversationStandIn = conversations;
            conversations.InstantMessageStandIn = instantMessages;
            history.InstantMessageStandIn = instantMessages;
            Host(baseAddress, "SystemService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.SystemService), system);
            Host(baseAddress, "ConfigService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigService), new ConfigServiceStandIn());
            Host(baseAddress, "PresenceService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService), new PresenceServiceStandIn(contacts));
            Host(baseAddress, "ContactService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactService), contacts);
            Host(baseAddress, "AudioService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioService), new AudioServiceStandIn());
            Host(baseAddress, "DeviceService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService), new DeviceServiceStandIn(phone));
            Host(baseAddress, "WebConfService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.WebConfService), new WebConfServiceStandIn(contacts));
            Host(baseAddress, "PhoneService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.PhoneService), phone);
            Host(baseAddress, "CommunicationHistoryService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.CommunicationHistoryService), history);
            Host(baseAddress, "ConversationService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ConversationService), conversations);
            Host(baseAddress, "VideoService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoService), new VideoServiceStandIn());
            Host(baseAddress, "VoiceMailService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService.VoiceMailService), new VoiceMailServiceStandIn(history));
            Host(baseAddress, "InstantMessageService", typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService.InstantMessageService), instantMessages);
        }

        private static void Host(string baseAddress, string name, Type contract, object service)
        {
            ServiceHost host = new ServiceHost(service, new Uri(baseAddress + name));
            host.AddServiceEndpoint(contract, NewBinding(), baseAddress + name);
            host.Open();
            hosts.Add(host);
            Served.Add(name);
        }

        internal static void Close()
        {
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }
            hosts.Clear();
        }

        internal static Binding NewBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return binding;
        }

        /// <summary>
        /// A client for one of the client's callback listeners: 008's *CallbackListenerClient
        /// class, or a channel of the listener contract where 008 has no client class for it.
        /// </summary>
        internal static T CreateClient<T>(string address) where T : class
        {
            EndpointAddress endpoint = new EndpointAddress(address);
            if (typeof(T).IsInterface)
            {
                return new ChannelFactory<T>(NewBinding(), endpoint).CreateChannel();
            }
            return (T)Activator.CreateInstance(typeof(T), NewBinding(), endpoint);
        }

        internal static Session Register(string clientName, string securityKey, string profileName, string callbackUrl)
        {
            if (securityKey == null || securityKey != SecurityKey)
            {
                throw new FaultException("registerClient refused: the security key does not match the core's key file.");
            }
            if (callbackUrl == null)
            {
                throw new FaultException("registerClient refused: no callback URL.");
            }
            Session session = new Session(Guid.NewGuid().ToString("N"), clientName, profileName, callbackUrl.EndsWith("/") ? callbackUrl : callbackUrl + "/");
            lock (sessions)
            {
                sessions.Add(session.ClientId, session);
                HadClient = true;
            }
            Program.Log("registered " + clientName + " as " + session.ClientId + ", callbacks to " + session.CallbackBase);
            return session;
        }

        /// <summary>The session of a registered client id; any other id is refused.</summary>
        internal static Session Get(string clientId)
        {
            lock (sessions)
            {
                Session session;
                if (clientId != null && sessions.TryGetValue(clientId, out session))
                {
                    return session;
                }
            }
            throw new FaultException("Unknown client id.");
        }

        internal static bool IsRegistered(string clientId)
        {
            lock (sessions)
            {
                return clientId != null && sessions.ContainsKey(clientId);
            }
        }

        internal static void Remove(string clientId)
        {
            Session session;
            lock (sessions)
            {
                if (!sessions.TryGetValue(clientId, out session))
                {
                    return;
                }
                sessions.Remove(clientId);
            }
            session.Stop();
            Program.Log("unregistered " + clientId);
        }

        internal static Session[] Sessions()
        {
            lock (sessions)
            {
                return sessions.Values.ToArray();
            }
        }

        /// <summary>The sessions subscribed to a service, which get that service's updates.</summary>
        internal static Session[] Subscribed(string service)
        {
            return Sessions().Where(s => s.IsSubscribed(service)).ToArray();
        }
    }

    /// <summary>
    /// One registered client: its callback address, the services it subscribed to and the single
    /// sequence counter of all its callbacks, which a worker thread sends in order.
    /// </summary>
    internal class Session
    {
        private readonly BlockingCollection<Action> outgoing = new BlockingCollection<Action>();
        private readonly Dictionary<string, Action> subscriptions = new Dictionary<string, Action>();
        private readonly HashSet<string> enabled = new HashSet<string>();
        private readonly object sequenceLock = new object();
        private int nextSequenceNumber;

        internal Session(string clientId, string clientName, string profileName, string callbackBase)
        {
            ClientId = clientId;
            ClientName = clientName;
            ProfileName = profileName;
            CallbackBase = callbackBase;
            Thread worker = new Thread(SendAll);
            worker.IsBackground = true;
            worker.Name = "callbacks " + clientId;
            worker.Start();
        }

        internal string ClientId { get; private set; }
        internal string ClientName { get; private set; }
        internal string ProfileName { get; private set; }
        internal string CallbackBase { get; private set; }

        /// <summary>
        /// Queues one callback to the listener named; it gets the next sequence number.
        /// </summary>
        internal void Callback<T>(string listener, Action<T, int> call) where T : class
        {
            lock (sequenceLock)
            {
                int sequenceNumber = nextSequenceNumber++;
                string address = CallbackBase + listener;
                outgoing.Add(delegate
                {
                    T client = Core.CreateClient<T>(address);
                    ICommunicationObject channel = (ICommunicationObject)client;
                    try
                    {
                        call(client, sequenceNumber);
                        channel.Close();
                    }
                    catch (Exception e)
                    {
                        channel.Abort();
                        Program.Log("callback " + sequenceNumber + " to " + address + " failed: " + e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Marks the service subscribed and sends its snapshot, which is sent again on refresh.
        /// </summary>
        internal void Subscribe(string service, Action sendSnapshot)
        {
            lock (subscriptions)
            {
                subscriptions[service] = sendSnapshot;
            }
            sendSnapshot();
        }

        internal void Unsubscribe(string service)
        {
            lock (subscriptions)
            {
                subscriptions.Remove(service);
            }
        }

        internal bool IsSubscribed(string service)
        {
            lock (subscriptions)
            {
                return subscriptions.ContainsKey(service);
            }
        }

        /// <summary>Turns on or off a setting that this client asked a service for (for example device selection events).</summary>
        internal void Enable(string setting, bool on)
        {
            lock (enabled)
            {
                if (on)
                {
                    enabled.Add(setting);
                }
                else
                {
                    enabled.Remove(setting);
                }
            }
        }

        /// <summary>
        /// The client cleared its event queue: numbering starts again at 0 and every subscribed
        /// service sends its snapshot again.
        /// </summary>
        internal void Refresh()
        {
            Action[] snapshots;
            lock (subscriptions)
            {
                snapshots = subscriptions.Values.ToArray();
            }
            lock (sequenceLock)
            {
                nextSequenceNumber = 0;
            }
            foreach (Action sendSnapshot in snapshots)
            {
                sendSnapshot();
            }
        }

        /// <summary>
        /// Asks the client's system listener whether it is still there with this client id.
        /// </summary>
        internal bool HeartbeatCallback()
        {
            SystemCallbackListenerClient client = Core.CreateClient<SystemCallbackListenerClient>(CallbackBase + "SystemCallbackListener");
            try
            {
                bool alive = client.heartbeat(ClientId);
                client.Close();
                return alive;
            }
            catch (Exception)
            {
                client.Abort();
                return false;
            }
        }

        internal void Stop()
        {
            outgoing.CompleteAdding();
        }

        private void SendAll()
        {
            foreach (Action send in outgoing.GetConsumingEnumerable())
            {
                send();
            }
        }
    }
}
