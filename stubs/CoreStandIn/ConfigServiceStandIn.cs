namespace Calranex.Uc.CoreStandIn
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService;

    /// <summary>
    /// The config service: key/value data by config type, kept in memory. Each change is sent to
    /// every client subscribed to config.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class ConfigServiceStandIn : ConfigService
    {
        private const string ListenerName = "ConfigCallbackListener";
        private readonly Dictionary<ConfigDataType, Dictionary<string, string>> data = new Dictionary<ConfigDataType, Dictionary<string, string>>();

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Config", delegate
            {
                Listener.Config[] configs = Snapshot();
                session.Callback<Listener.ConfigCallbackListener>(ListenerName,
                    (client, sequenceNumber) => client.onConfigSnapshot(new Listener.onConfigSnapshot(sequenceNumber, clientId, configs, new[] { Listener.ConfigCapability.LocalStore })));
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Config");
        }

        public void createConfigData(string clientId, ConfigDataType ctype, string key, string value)
        {
            Core.Get(clientId);
            lock (data)
            {
                if (Values(ctype).ContainsKey(key))
                {
                    throw new FaultException("Config data " + ctype + "/" + key + " exists already.");
                }
                Values(ctype)[key] = value;
            }
            foreach (Session session in Core.Subscribed("Config"))
            {
                session.Callback<Listener.ConfigCallbackListener>(ListenerName,
                    (client, sequenceNumber) => client.onConfigDataCreated(new Listener.onConfigDataCreated(sequenceNumber, session.ClientId, ctype, key, value)));
            }
        }

        public void updateConfigData(string clientId, ConfigDataType ctype, string key, string value)
        {
            Core.Get(clientId);
            lock (data)
            {
                if (!Values(ctype).ContainsKey(key))
                {
                    throw new FaultException("No config data " + ctype + "/" + key + ".");
                }
                Values(ctype)[key] = value;
            }
            foreach (Session session in Core.Subscribed("Config"))
            {
                session.Callback<Listener.ConfigCallbackListener>(ListenerName,
                    (client, sequenceNumber) => client.onConfigDataUpdated(new Listener.onConfigDataUpdated(sequenceNumber, session.ClientId, ctype, key, value)));
            }
        }

        public void deleteConfigData(string clientId, ConfigDataType ctype, string key)
        {
            Core.Get(clientId);
            lock (data)
            {
                if (!Values(ctype).Remove(key))
                {
                    throw new FaultException("No config data " + ctype + "/" + key + ".");
                }
            }
            foreach (Session session in Core.Subscribed("Config"))
            {
                session.Callback<Listener.ConfigCallbackListener>(ListenerName,
                    (client, sequenceNumber) => client.onConfigDataDeleted(new Listener.onConfigDataDeleted(sequenceNumber, session.ClientId, ctype, key)));
            }
        }

        private Dictionary<string, string> Values(ConfigDataType ctype)
        {
            Dictionary<string, string> values;
            if (!data.TryGetValue(ctype, out values))
            {
                values = new Dictionary<string, string>();
                data.Add(ctype, values);
            }
            return values;
        }

        private Listener.Config[] Snapshot()
        {
            lock (data)
            {
                return data.Select(entry =>
                {
                    Listener.Config config = new Listener.Config();
                    config.configType = entry.Key;
                    config.config = entry.Value.Select(pair =>
                    {
                        Listener.ConfigElement element = new Listener.ConfigElement();
                        element.configKey = pair.Key;
                        element.configValue = pair.Value;
                        return element;
                    }).ToArray();
                    return config;
                }).ToArray();
            }
        }
    }
}
