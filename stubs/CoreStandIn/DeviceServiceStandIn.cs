namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

    /// <summary>
    /// The device service: the phone mode, the devices and lines named to it and the device
    /// selected in each mode, kept in memory. The devices to choose from are those the setting
    /// CUCSF_STANDIN_DEVICES names ("name=line,line;name:type=line", none when unset); a device or
    /// line first named in a selection is added to the list. The lines of the device selected are
    /// the phone service's lines, and the line selected (else the device's default) its default line.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class DeviceServiceStandIn : DeviceService
    {
        private const string ListenerName = "DeviceCallbackListener";
        private readonly object sync = new object();
        private readonly Dictionary<string, Listener.Device> devices = new Dictionary<string, Listener.Device>();
        private readonly Dictionary<Listener.PhoneMode, string> selected = new Dictionary<Listener.PhoneMode, string>();
        private Listener.PhoneMode phoneMode = Listener.PhoneMode.SOFTPHONE;
        private readonly PhoneServiceStandIn phone;

        /// <summary>The phone service gets the lines of the device selected.</summary>
        internal DeviceServiceStandIn(PhoneServiceStandIn phone)
        {
            this.phone = phone;
            foreach (string entry in (Environment.GetEnvironmentVariable("CUCSF_STANDIN_DEVICES") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] device = entry.Split('=');
                string[] nameAndType = device[0].Split(':');
                string name = nameAndType[0].Trim();
                Known(name, null);
                devices[name].deviceType = nameAndType.Length > 1 ? nameAndType[1].Trim() : null;
                foreach (string line in (device.Length > 1 ? device[1] : "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Known(name, line.Trim());
                }
            }
        }

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Device", () => SendSnapshot(session));
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Device");
        }

        public initializeResponse1 initialize(initializeRequest request)
        {
            Session session = Core.Get(request.initialize.clientId);
            SendSnapshot(session);
            // Once the client has initialised devices the phone is registered in the mode it is in,
            // and that is reported: the client ends the phone-mode switch it starts at sign-in on it.
            Listener.PhoneMode mode;
            lock (sync)
            {
                mode = phoneMode;
            }
            Reply.After(() => session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                (client, sequenceNumber) => client.onPhoneModeUpdated(sequenceNumber, session.ClientId, mode)));
            return Reply.Empty<initializeResponse1>();
        }

        public void selectDevice(string clientId, string deviceName)
        {
            selectDeviceAndLine(clientId, deviceName, null);
        }

        public void selectDeviceAndLine(string clientId, string deviceName, string lineId)
        {
            Core.Get(clientId);
            if (string.IsNullOrEmpty(deviceName))
            {
                throw new FaultException("No device named.");
            }
            Listener.PhoneMode mode;
            Listener.LineDescription[] lines;
            lock (sync)
            {
                Known(deviceName, lineId);
                mode = phoneMode;
                selected[mode] = deviceName;
                lines = devices[deviceName].lineDescriptions;
            }
            Array.ForEach(lines, l => phone.LineSelected(l.lineId, l.directoryNumber));
            string defaultLineId = lineId ?? lines.Where(l => l.@default).Select(l => l.lineId).FirstOrDefault();
            if (defaultLineId != null)
            {
                phone.DefaultLineSelected(defaultLineId);
            }
            foreach (Session session in Core.Subscribed("Device"))
            {
                session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDeviceSelected(sequenceNumber, session.ClientId, mode, deviceName));
            }
        }

        public void setDefaultLine(string clientId, string deviceName, string lineId)
        {
            Core.Get(clientId);
            lock (sync)
            {
                foreach (Listener.LineDescription line in Find(deviceName).lineDescriptions)
                {
                    line.@default = line.lineId == lineId;
                }
            }
            SendUpdated(deviceName);
        }

        public void setDeviceAlias(string clientId, string deviceName, string deviceAlias)
        {
            Core.Get(clientId);
            lock (sync)
            {
                Find(deviceName).alias = deviceAlias;
            }
            SendUpdated(deviceName);
        }

        public void setLineAlias(string clientId, string deviceName, string lineId, string lineAlias)
        {
            Core.Get(clientId);
            lock (sync)
            {
                Listener.LineDescription line = Find(deviceName).lineDescriptions.FirstOrDefault(l => l.lineId == lineId);
                if (line == null)
                {
                    throw new FaultException("No line " + lineId + " on " + deviceName + ".");
                }
                line.alias = lineAlias;
            }
            SendUpdated(deviceName);
        }

        public void setPhoneMode(string clientId, PhoneMode phoneMode)
        {
            Core.Get(clientId);
            Listener.PhoneMode mode = Copy.To<Listener.PhoneMode>(phoneMode);
            lock (sync)
            {
                this.phoneMode = mode;
            }
            foreach (Session session in Core.Subscribed("Device"))
            {
                session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onPhoneModeUpdated(sequenceNumber, session.ClientId, mode));
            }
        }

        /// <summary>Kept for the client; onDeviceSelected goes to every client subscribed to devices all the same.</summary>
        public void enableDeviceSelectionEvents(string clientId)
        {
            Core.Get(clientId).Enable("DeviceSelectionEvents", true);
        }

        public void disableDeviceSelectionEvents(string clientId)
        {
            Core.Get(clientId).Enable("DeviceSelectionEvents", false);
        }

        /// <summary>The device of that name, added (with the line, if one is named) when new.</summary>
        private void Known(string deviceName, string lineId)
        {
            Listener.Device device;
            bool added = false, updated = false;
            if (!devices.TryGetValue(deviceName, out device))
            {
                device = new Listener.Device();
                device.deviceName = deviceName;
                device.deviceState = Listener.DeviceState.ON_HOOK;
                device.availability = Listener.DeviceAvailability.AVAILABLE;
                device.lineDescriptions = new Listener.LineDescription[0];
                devices.Add(deviceName, device);
                added = true;
            }
            if (lineId != null && !device.lineDescriptions.Any(l => l.lineId == lineId))
            {
                Listener.LineDescription line = new Listener.LineDescription();
                line.lineId = lineId;
                line.directoryNumber = lineId;
                line.buttonIndex = device.lineDescriptions.Length + 1;
                line.@default = device.lineDescriptions.Length == 0;
                device.lineDescriptions = device.lineDescriptions.Concat(new[] { line }).ToArray();
                updated = !added;
            }
            foreach (Session session in Core.Subscribed("Device"))
            {
                if (added)
                {
                    session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onDeviceAdded(sequenceNumber, session.ClientId, device));
                }
                else if (updated)
                {
                    session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onDeviceUpdated(sequenceNumber, session.ClientId, device));
                }
            }
        }

        private Listener.Device Find(string deviceName)
        {
            Listener.Device device;
            if (deviceName == null || !devices.TryGetValue(deviceName, out device))
            {
                throw new FaultException("No device " + deviceName + ".");
            }
            return device;
        }

        private void SendUpdated(string deviceName)
        {
            Listener.Device device;
            lock (sync)
            {
                device = Find(deviceName);
            }
            foreach (Session session in Core.Subscribed("Device"))
            {
                session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDeviceUpdated(sequenceNumber, session.ClientId, device));
            }
        }

        private void SendSnapshot(Session session)
        {
            lock (sync)
            {
                Listener.Device[] list = devices.Values.ToArray();
                Listener.PhoneMode mode = phoneMode;
                string phoneControl, softphone;
                selected.TryGetValue(Listener.PhoneMode.PHONE_CONTROL, out phoneControl);
                selected.TryGetValue(Listener.PhoneMode.SOFTPHONE, out softphone);
                Listener.DeviceCapability[] capabilities = { Listener.DeviceCapability.SELECT_DEVICE, Listener.DeviceCapability.SET_DEVICE_ALIAS, Listener.DeviceCapability.SET_PHONE_MODE, Listener.DeviceCapability.SET_LINE, Listener.DeviceCapability.SET_LINE_ALIAS };
                session.Callback<Listener.DeviceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDeviceSnapshot(sequenceNumber, session.ClientId, list, capabilities, mode, phoneControl, softphone));
            }
        }
    }
}
