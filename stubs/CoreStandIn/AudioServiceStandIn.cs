/*
 * Keeps volumes, mute state and four audio-processing setting containers as fields of one shared
 * instance, changed under a single lock. Each volume setter and the mute pair first look up the
 * caller's session with Core.Get. They store the value under the lock, then queue a callback to
 * every session subscribed to "Audio", each carrying that session's own client id. Subscribing
 * registers a delegate that copies the values under the lock and sends them as a snapshot, with
 * Mute and Unmute as the capabilities and empty device arrays. Device setters always throw a
 * FaultException, device getters return null, and the rolloff, low-bandwidth and statistics calls
 * throw through Reply.NotServed.
 */
namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;

    /// <summary>
    /// The audio service: volumes, mute and the audio processing settings, kept in memory. The
    /// stand-in has no audio hardware, so its device lists are empty and it plays no audio file.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class AudioServiceStandIn : AudioService
    {
        private const string ListenerName = "AudioCallbackListener";
        private readonly object sync = new object();
        private int currentInputVolume, defaultInputVolume, currentOutputVolume, defaultOutputVolume, ringerVolume;
        private bool muted;
        private readonly AutomaticGainControlParmContainer gainControl = new AutomaticGainControlParmContainer();
        private readonly EchoCancellationParmContainer echoCancellation = new EchoCancellationParmContainer();
        private readonly NoiseSuppressionParmContainer noiseSuppression = new NoiseSuppressionParmContainer();
        private readonly VoiceActivityDetectionParmContainer voiceActivityDetection = new VoiceActivityDetectionParmContainer();

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Audio", delegate
            {
                Listener.AudioSettings settings = new Listener.AudioSettings();
                lock (sync)
                {
                    settings.currentInputVolume = currentInputVolume;
                    settings.defaultInputVolume = defaultInputVolume;
                    settings.currentOutputVolume = currentOutputVolume;
                    settings.defaultOutputVolume = defaultOutputVolume;
                    settings.ringerVolume = ringerVolume;
                    settings.muted = muted;
                }
                Listener.AudioCapability[] capabilities = { Listener.AudioCapability.Mute, Listener.AudioCapability.Unmute };
                session.Callback<Listener.AudioCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onAudioSnapshot(sequenceNumber, session.ClientId, settings, capabilities, new Listener.AudioDevice[0], new Listener.AudioDevice[0]));
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Audio");
        }

        public void setCurrentInputVolume(string clientId, int volumeLevel)
        {
            Set(clientId, ref currentInputVolume, volumeLevel, (client, sequenceNumber, id) => client.onCurrentInputVolumeUpdated(sequenceNumber, id, volumeLevel));
        }

        public int getCurrentInputVolume(string clientId)
        {
            Core.Get(clientId);
            return currentInputVolume;
        }

        public void setDefaultInputVolume(string clientId, int volumeLevel)
        {
            Set(clientId, ref defaultInputVolume, volumeLevel, (client, sequenceNumber, id) => client.onDefaultInputVolumeUpdated(sequenceNumber, id, volumeLevel));
        }

        public int getDefaultInputVolume(string clientId)
        {
            Core.Get(clientId);
            return defaultInputVolume;
        }

        public void setCurrentOutputVolume(string clientId, int volumeLevel)
        {
            Set(clientId, ref currentOutputVolume, volumeLevel, (client, sequenceNumber, id) => client.onCurrentOutputVolumeUpdated(sequenceNumber, id, volumeLevel));
        }

        public int getCurrentOutputVolume(string clientId)
        {
            Core.Get(clientId);
            return currentOutputVolume;
        }

        public void setDefaultOutputVolume(string clientId, int volumeLevel)
        {
            Set(clientId, ref defaultOutputVolume, volumeLevel, (client, sequenceNumber, id) => client.onDefaultOutputVolumeUpdated(sequenceNumber, id, volumeLevel));
        }

        public int getDefaultOutputVolume(string clientId)
        {
            Core.Get(clientId);
            return defaultOutputVolume;
        }

        public void setRingerVolume(string clientId, int volumeLevel)
        {
            Set(clientId, ref ringerVolume, volumeLevel, (client, sequenceNumber, id) => client.onRingerVolumeUpdated(sequenceNumber, id, volumeLevel));
        }

        public int getRingerVolume(string clientId)
        {
            Core.Get(clientId);
            return ringerVolume;
        }

        public void mute(string clientId)
        {
            SetMuted(clientId, true);
        }

        public void unmute(string clientId)
        {
            SetMuted(clientId, false);
        }

        public getAudioInputDevicesResponse getAudioInputDevices(getAudioInputDevicesRequest request)
        {
            Core.Get(request.clientId);
            return new getAudioInputDevicesResponse(new AudioDevice[0]);
        }

        public getAudioOutputDevicesResponse getAudioOutputDevices(getAudioOutputDevicesRequest request)
        {
            Core.Get(request.clientId);
            return new getAudioOutputDevicesResponse(new AudioDevice[0]);
        }

        public void setAudioInputDevice(string clientId, string deviceName)
        {
            throw NoDevice(clientId, deviceName);
        }

        public void setAudioOutputDevice(string clientId, string deviceName)
        {
            throw NoDevice(clientId, deviceName);
        }

        public void setRingerDevice(string clientId, string deviceName)
        {
            throw NoDevice(clientId, deviceName);
        }

        public AudioDevice getAudioInputDevice(string clientId)
        {
            Core.Get(clientId);
            return null;
        }

        public AudioDevice getAudioOutputDevice(string clientId)
        {
            Core.Get(clientId);
            return null;
        }

        public AudioDevice getRingerDevice(string clientId)
        {
            Core.Get(clientId);
            return null;
        }

        public void setAutomaticGainControlParameters(string clientId, bool enable, AutomaticGainControlModes mode)
        {
            Core.Get(clientId);
            lock (sync)
            {
                gainControl.status = enable;
                gainControl.mode = mode;
            }
        }

        public AutomaticGainControlParmContainer getAutomaticGainControlParameters(string clientId)
        {
            Core.Get(clientId);
            return gainControl;
        }

        public void setEchoCancellationParameters(string clientId, bool enable, EchoCancellationECModes ecMode, EchoCancellationAESModes aesMode, int aesAttentuation)
        {
            Core.Get(clientId);
            lock (sync)
            {
                echoCancellation.status = enable;
                echoCancellation.ecMode = ecMode;
                echoCancellation.aesMode = aesMode;
                echoCancellation.aesAttentuation = aesAttentuation;
            }
        }

        public EchoCancellationParmContainer getEchoCancellationParameters(string clientId)
        {
            Core.Get(clientId);
            return echoCancellation;
        }

        public void setNoiseSuppressionParameters(string clientId, bool enable, NoiseSuppressionModes mode)
        {
            Core.Get(clientId);
            lock (sync)
            {
                noiseSuppression.status = enable;
                noiseSuppression.mode = mode;
            }
        }

        public NoiseSuppressionParmContainer getNoiseSuppressionParameters(string clientId)
        {
            Core.Get(clientId);
            return noiseSuppression;
        }

        public void setVoiceActivityDetectionParameters(string clientId, bool enable, VoiceActivityDetectionModes mode)
        {
            Core.Get(clientId);
            lock (sync)
            {
                voiceActivityDetection.status = enable;
                voiceActivityDetection.mode = mode;
            }
        }

        public VoiceActivityDetectionParmContainer getVoiceActivityDetectionParameters(string clientId)
        {
            Core.Get(clientId);
            return voiceActivityDetection;
        }

        public void setInputLowFreqRolloff(string clientId, int rolloff)
        {
            throw Reply.NotServed("setInputLowFreqRolloff");
        }

        public void setOutputLowFreqRolloff(string clientId, int rolloff)
        {
            throw Reply.NotServed("setOutputLowFreqRolloff");
        }

        public void setLowBandwidthMode(string clientId, bool enable)
        {
            throw Reply.NotServed("setLowBandwidthMode");
        }

        public AudioStatistics getAudioStatisticsForConversation(string clientId, string conversationId)
        {
            throw Reply.NotServed("getAudioStatisticsForConversation");
        }

        /// <summary>Accepted, as a tone is: the stand-in plays nothing, so no file is needed.</summary>
        public void playAudioFile(string clientId, string absolutePathToAudioFile)
        {
            Core.Get(clientId);
        }

        private void Set(string clientId, ref int field, int value, Action<Listener.AudioCallbackListenerClient, int, string> update)
        {
            Core.Get(clientId);
            lock (sync)
            {
                field = value;
            }
            foreach (Session session in Core.Subscribed("Audio"))
            {
                string id = session.ClientId;
                session.Callback<Listener.AudioCallbackListenerClient>(ListenerName, (client, sequenceNumber) => update(client, sequenceNumber, id));
            }
        }

        private void SetMuted(string clientId, bool isMuted)
        {
            Core.Get(clientId);
            lock (sync)
            {
                muted = isMuted;
            }
            foreach (Session session in Core.Subscribed("Audio"))
            {
                session.Callback<Listener.AudioCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onMuteStateUpdated(sequenceNumber, session.ClientId, isMuted));
            }
        }

        private static FaultException NoDevice(string clientId, string deviceName)
        {
            Core.Get(clientId);
            return new FaultException("No audio device named " + deviceName + ": the core stand-in has no audio devices.");
        }
    }
}
