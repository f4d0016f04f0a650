/*
 * Each setting request goes through Set. Set checks the client with Core.Get, applies its change
 * to the shared settings under their lock, then queues the matching change callback to every
 * session subscribed to "Video". subscribe instead hands session.Subscribe a delegate that sends
 * that one session a snapshot of the settings and devices. Settings and devices have separate
 * locks, and the device list is read only through Devices, which maps each device through
 * Copy.Clone under that lock.
 */
namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

    /// <summary>
    /// The video service: the video settings and the video devices named to it, kept in memory.
    /// A device first named in a selection is added to the list. The stand-in has no camera, so
    /// it records and plays no stream; renderVideo shows the local stream (0) while video is
    /// enabled and a device is selected, the settings dialog opens while a device is selected, and
    /// neither draws anything.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class VideoServiceStandIn : VideoService
    {
        private const string ListenerName = "VideoCallbackListener";
        private readonly Listener.VideoSettings settings = new Listener.VideoSettings();
        private readonly List<Listener.VideoDevice> devices = new List<Listener.VideoDevice>();

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("Video", delegate
            {
                Listener.VideoSettings snapshot;
                lock (settings)
                {
                    snapshot = Copy.Clone(settings);
                }
                Listener.VideoDevice[] list = Devices();
                Listener.VideoCapability[] capabilities = { Listener.VideoCapability.SET_MUTE_VIDEO_PREFERENCES, Listener.VideoCapability.MUTE_VIDEO, Listener.VideoCapability.UNMUTE_VIDEO, Listener.VideoCapability.PAUSE_VIDEO, Listener.VideoCapability.RESUME_VIDEO };
                session.Callback<Listener.VideoCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onVideoSnapshot(sequenceNumber, session.ClientId, snapshot, capabilities, list));
            });
            return new subscribeResponse();
        }

        public unsubscribeResponse unsubscribe(unsubscribeRequest request)
        {
            Core.Get(request.clientId).Unsubscribe("Video");
            return new unsubscribeResponse();
        }

        public initializeResponse initialize(initializeRequest request)
        {
            Core.Get(request.clientId);
            return new initializeResponse();
        }

        public getVideoDeviceListResponse getVideoDeviceList(getVideoDeviceListRequest request)
        {
            Core.Get(request.clientId);
            return new getVideoDeviceListResponse(Copy.To<VideoDevice[]>(Devices()));
        }

        /// <summary>Selects the device of that id, added to the list when new (it has no name or vendor).</summary>
        public setVideoDeviceResponse setVideoDevice(setVideoDeviceRequest request)
        {
            Core.Get(request.clientId);
            int deviceId = request.deviceId;
            Listener.VideoDevice added = null;
            lock (devices)
            {
                if (!devices.Any(d => d.deviceId == deviceId))
                {
                    Listener.VideoDevice device = new Listener.VideoDevice();
                    device.deviceId = deviceId;
                    devices.Add(device);
                    added = device;
                }
                foreach (Listener.VideoDevice device in devices)
                {
                    device.selected = device.deviceId == deviceId;
                }
                added = Copy.Clone(added);
            }
            foreach (Session session in Core.Subscribed("Video"))
            {
                string id = session.ClientId;
                if (added != null)
                {
                    session.Callback<Listener.VideoCallbackListenerClient>(ListenerName, (client, sequenceNumber) => client.onVideoDeviceAdded(sequenceNumber, id, added));
                }
                session.Callback<Listener.VideoCallbackListenerClient>(ListenerName, (client, sequenceNumber) => client.onVideoDeviceSelected(sequenceNumber, id, deviceId));
            }
            return new setVideoDeviceResponse();
        }

        public disableVideoResponse disableVideo(disableVideoRequest request)
        {
            bool value = request.disable;
            Set(request.clientId, s => s.videoDisabled = value, (client, sequenceNumber, id) => client.onVideoDisableStateChanged(sequenceNumber, id, value));
            return new disableVideoResponse();
        }

        public muteVideoOnAudioMuteResponse muteVideoOnAudioMute(muteVideoOnAudioMuteRequest request)
        {
            bool value = request.muteVideoOnAudioMute;
            Set(request.clientId, s => s.muteVideoOnAudioMute = value, (client, sequenceNumber, id) => client.onMuteVideoOnAudioMuteChanged(sequenceNumber, id, value));
            return new muteVideoOnAudioMuteResponse();
        }

        public muteVideoOnAllNewCallsResponse muteVideoOnAllNewCalls(muteVideoOnAllNewCallsRequest request)
        {
            bool value = request.muteVideoOnAllNewCalls;
            Set(request.clientId, s => s.muteVideoOnAllNewCalls = value, (client, sequenceNumber, id) => client.onMuteVideoOnAllNewCallsChanged(sequenceNumber, id, value));
            return new muteVideoOnAllNewCallsResponse();
        }

        public muteVideoOnEscalationResponse muteVideoOnEscalation(muteVideoOnEscalationRequest request)
        {
            bool value = request.muteVideoOnEscalation;
            Set(request.clientId, s => s.muteVideoOnEscalation = value, (client, sequenceNumber, id) => client.onMuteVideoOnEscalationChanged(sequenceNumber, id, value));
            return new muteVideoOnEscalationResponse();
        }

        public muteVideoOnAllResumedCallsResponse muteVideoOnAllResumedCalls(muteVideoOnAllResumedCallsRequest request)
        {
            bool value = request.muteVideoOnAllResumedCalls;
            Set(request.clientId, s => s.muteVideoOnAllResumedCalls = value, (client, sequenceNumber, id) => client.onMuteVideoOnAllResumedCallsChanged(sequenceNumber, id, value));
            return new muteVideoOnAllResumedCallsResponse();
        }

        public attemptVideoWithHandsetCallsResponse attemptVideoWithHandsetCalls(attemptVideoWithHandsetCallsRequest request)
        {
            bool value = request.attemptVideoWithHandsetCalls;
            Set(request.clientId, s => s.attemptVideoWithHandsetCalls = value, (client, sequenceNumber, id) => client.onAttemptVideoWithHandsetCallsChanged(sequenceNumber, id, value));
            return new attemptVideoWithHandsetCallsResponse();
        }

        /// <summary>Pausing is no setting of the snapshot: only its change is sent.</summary>
        public pauseVideoResponse pauseVideo(pauseVideoRequest request)
        {
            bool value = request.pause;
            Set(request.clientId, s => { }, (client, sequenceNumber, id) => client.onPauseVideoStateChanged(sequenceNumber, id, value));
            return new pauseVideoResponse();
        }

        public setLowBitRateLevelResponse setLowBitRateLevel(setLowBitRateLevelRequest request)
        {
            Listener.LowBitRateLevel value = Copy.To<Listener.LowBitRateLevel>(request.lowBitRateLevel);
            Set(request.clientId, s => s.lowBitRateLevel = value, (client, sequenceNumber, id) => client.onLowBitRateLevelChanged(sequenceNumber, id, value));
            return new setLowBitRateLevelResponse();
        }

        public enableStaticThrottlingResponse enableStaticThrottling(enableStaticThrottlingRequest request)
        {
            bool value = request.staticThrottlingEnabled;
            Set(request.clientId, s => s.staticThrottlingEnabled = value, (client, sequenceNumber, id) => client.onStaticThrottlingEnabledChanged(sequenceNumber, id, value));
            return new enableStaticThrottlingResponse();
        }

        public enableDynamicThrottlingResponse enableDynamicThrottling(enableDynamicThrottlingRequest request)
        {
            bool value = request.dynamicThrottlingEnabled;
            Set(request.clientId, s => s.dynamicThrottlingEnabled = value, (client, sequenceNumber, id) => client.onDynamicThrottlingEnabledChanged(sequenceNumber, id, value));
            return new enableDynamicThrottlingResponse();
        }

        public setThrottleEncodeCapResponse setThrottleEncodeCap(setThrottleEncodeCapRequest request)
        {
            Listener.ProfileLevel value = Copy.To<Listener.ProfileLevel>(request.profileLevel);
            Set(request.clientId, s => s.throttleEncodeCap = value, (client, sequenceNumber, id) => client.onThrottleEncodeCapChanged(sequenceNumber, id, value));
            return new setThrottleEncodeCapResponse();
        }

        public setThrottleDecodeCapResponse setThrottleDecodeCap(setThrottleDecodeCapRequest request)
        {
            Listener.ProfileLevel value = Copy.To<Listener.ProfileLevel>(request.profileLevel);
            Set(request.clientId, s => s.throttleDecodeCap = value, (client, sequenceNumber, id) => client.onThrottleDecodeCapChanged(sequenceNumber, id, value));
            return new setThrottleDecodeCapResponse();
        }

        public renderVideoResponse renderVideo(renderVideoRequest request)
        {
            Core.Get(request.clientId);
            if (request.videoStreamHandle != 0)
            {
                throw new FaultException("No video stream " + request.videoStreamHandle + ": the core stand-in has only the local stream 0.");
            }
            if (request.showCommand == ShowCommand.SHOW)
            {
                lock (settings)
                {
                    if (settings.videoDisabled)
                    {
                        throw new FaultException("Video is disabled.");
                    }
                }
                RequireSelectedDevice();
            }
            return new renderVideoResponse();
        }

        /// <summary>Accepted while a video device is selected; the stand-in draws no dialog.</summary>
        public showVideoSettingsDialogResponse showVideoSettingsDialog(showVideoSettingsDialogRequest request)
        {
            Core.Get(request.clientId);
            RequireSelectedDevice();
            return new showVideoSettingsDialogResponse();
        }

        public cloneStreamResponse cloneStream(cloneStreamRequest request) { throw Reply.NotServed("cloneStream"); }
        public renderVideoFullscreenResponse renderVideoFullscreen(renderVideoFullscreenRequest request) { throw Reply.NotServed("renderVideoFullscreen"); }
        public setVideoEncodeParametersResponse setVideoEncodeParameters(setVideoEncodeParametersRequest request) { throw Reply.NotServed("setVideoEncodeParameters"); }
        public getStreamInfoResponse getStreamInfo(getStreamInfoRequest request) { throw Reply.NotServed("getStreamInfo"); }
        public recordVideoFromStreamResponse recordVideoFromStream(recordVideoFromStreamRequest request) { throw Reply.NotServed("recordVideoFromStream"); }
        public playVideoAsStreamResponse playVideoAsStream(playVideoAsStreamRequest request) { throw Reply.NotServed("playVideoAsStream"); }

        private void RequireSelectedDevice()
        {
            lock (devices)
            {
                if (!devices.Any(d => d.selected))
                {
                    throw new FaultException("No video device is selected.");
                }
            }
        }

        private Listener.VideoDevice[] Devices()
        {
            lock (devices)
            {
                return devices.Select(d => Copy.Clone(d)).ToArray();
            }
        }

        private void Set(string clientId, Action<Listener.VideoSettings> change, Action<Listener.VideoCallbackListenerClient, int, string> update)
        {
            Core.Get(clientId);
            lock (settings)
            {
                change(settings);
            }
            foreach (Session session in Core.Subscribed("Video"))
            {
                string id = session.ClientId;
                session.Callback<Listener.VideoCallbackListenerClient>(ListenerName, (client, sequenceNumber) => update(client, sequenceNumber, id));
            }
        }
    }
}
