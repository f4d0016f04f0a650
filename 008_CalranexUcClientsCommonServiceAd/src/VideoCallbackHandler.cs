/*
 * Receives the video callbacks of VideoCallbackListener, logs each one and relays its arguments
 * unchanged to a public event of matching shape. Snapshot, capability, disable and mute changes
 * log at info level, while device, pause, handset, fullscreen and error callbacks log at debug
 * level. No callback stores settings or devices, so a subscriber must keep its own copy. The only
 * state a callback changes is clientId, which onError sets. Each event fires only when it has a
 * subscriber, and getClientId supplies numbers from a locked counter.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;
using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors
{
    public class VideoCallbackHandler : VideoCallbackListener
    {
        private const string kClassName = "VideoCallbackHandler";
        private readonly ILog logger = LogManager.GetLogger(kClassName);
        /// <summary>
        /// Held only around the clientIdTracker increment in getClientId.
        /// </summary>
        private readonly object lockObject = new object();
        private uint clientIdTracker;
        private string clientId;
        /// <summary>
        /// No callback in this class sets either flag; they change only through their property
        /// setters.
        /// </summary>
        private bool registrationResponseReceived;
        private bool systemSnapshotReceived;

        /// <summary>
        /// Unlike the system handler's snapshot callback, this one stores neither the client id nor
        /// any flag. The settings, capabilities and device list go straight to subscribers.
        /// </summary>
        public void onVideoSnapshot(int sequenceNumber, string clientId, VideoSettings videoSettings,
            VideoCapability[] capabilities, VideoDevice[] videoDeviceList)
        {
            if (logger.IsInfoEnabled)
                logger.InfoFormat("{0}, clientId: {1}", "onVideoSnapshot", clientId);

            // With no subscriber, the snapshot is logged and then dropped.
            if (OnVideoSnapshotReceived != null)
            {
                OnVideoSnapshotReceived(sequenceNumber, clientId, videoSettings, capabilities, videoDeviceList);
            }
        }

        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, VideoCapability[] capabilities)
        {
            if (logger.IsInfoEnabled)
                logger.InfoFormat("{0}", "onCapabilitiesUpdated()");

            if (OnCapabilitiesUpdated != null)
            {
                OnCapabilitiesUpdated(sequenceNumber, clientId, capabilities);
            }
        }

        /// <summary>
        /// The disabled value goes only to the log and the event; VideoSettings objects that
        /// subscribers hold are not updated here.
        /// </summary>
        public void onVideoDisableStateChanged(int sequenceNumber, string clientId, bool disabled)
        {
            if (logger.IsInfoEnabled)
                logger.InfoFormat("{0} Disabled = {1}", "onVideoDisableStateChanged()", disabled);

            if (OnVideoDisableStateChanged != null)
            {
                OnVideoDisableStateChanged(sequenceNumber, clientId, disabled);
            }
        }

        public void onMuteVideoOnAudioMuteChanged(int sequenceNumber, string clientId, bool muteVideoOnAudioMute)
        {
            if (logger.IsInfoEnabled)
                logger.InfoFormat("{0} muteVideoOnAudioMute = {1}", "onMuteVideoOnAudioMuteChanged()",
                    muteVideoOnAudioMute);

            if (OnMuteVideoOnAudioMuteChanged != null)
            {
                OnMuteVideoOnAudioMuteChanged(sequenceNumber, clientId, muteVideoOnAudioMute);
            }
        }

        /// <summary>
        /// pause is relayed as received, with no comparison to an earlier state, so a repeated
        /// value reaches subscribers again.
        /// </summary>
        public void onPauseVideoStateChanged(int sequenceNumber, string clientId, bool pause)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - pause: {1}", "onPauseVideoStateChanged()", pause);

            if (OnPauseVideoStateChanged != null)
            {
                OnPauseVideoStateChanged(sequenceNumber, clientId, pause);
            }
        }

        /// <summary>
        /// Only the device id is sent, so a subscriber needs its own device list, such as the one
        /// from the snapshot, to find the VideoDevice with that deviceId.
        /// </summary>
        public void onVideoDeviceSelected(int sequenceNumber, string clientId, int videoDeviceId)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ID: {1}", "onVideoDeviceSelected()", videoDeviceId);

            if (OnVideoDeviceSelected != null)
            {
                OnVideoDeviceSelected(sequenceNumber, clientId, videoDeviceId);
            }
        }

        public void onVideoDeviceAdded(int sequenceNumber, string clientId, VideoDevice videoDevice)
        {
            // videoDevice.deviceId is read only when debug logging is on, so a null device throws
            // only in that case.
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ID: {1}", "onVideoDeviceAdded()", videoDevice.deviceId);

            if (OnVideoDeviceAdded != null)
            {
                OnVideoDeviceAdded(sequenceNumber, clientId, videoDevice);
            }
        }

        /// <summary>
        /// The id is relayed without any check against a device list, even if no snapshot or added
        /// device carried it.
        /// </summary>
        public void onVideoDeviceRemoved(int sequenceNumber, string clientId, int videoDeviceId)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ID: {1}", "onVideoDeviceRemoved()", videoDeviceId);

            if (OnVideoDeviceRemoved != null)
            {
                OnVideoDeviceRemoved(sequenceNumber, clientId, videoDeviceId);
            }
        }

        public void onVideoDeviceInUse(int sequenceNumber, string clientId, int videoDeviceId)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ID: {1}", "onVideoDeviceInUse()", videoDeviceId);

            if (OnVideoDeviceInUse != null)
            {
                OnVideoDeviceInUse(sequenceNumber, clientId, videoDeviceId);
            }
        }

        public void onAttemptVideoWithHandsetCallsChanged(int sequenceNumber, string clientId,
            bool attemptVideoWithHandsetCalls)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - value: {1}", "onAttemptVideoWithHandsetCallsChanged()",
                    attemptVideoWithHandsetCalls);

            if (OnAttemptVideoWithHandsetCallsChanged != null)
            {
                OnAttemptVideoWithHandsetCallsChanged(sequenceNumber, clientId, attemptVideoWithHandsetCalls);
            }
        }

        /// <summary>
        /// streamId is logged but localStream is not; both reach subscribers.
        /// </summary>
        public void onRenderVideoFullscreenExited(int sequenceNumber, string clientId, int streamId, bool localStream)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - streamId: {1}", "onRenderVideoFullscreenExited()", streamId);

            if (OnRenderVideoFullscreenExited != null)
            {
                OnRenderVideoFullscreenExited(sequenceNumber, clientId, streamId, localStream);
            }
        }

        public void onError(int sequenceNumber, string clientId, Error error)
        {
            // As in onVideoDeviceAdded, error.code is read only with debug logging on, so a null
            // error throws only then.
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ErrorCode: {1}", "Event onError()", error.code);

            // Stored before the event fires, so a handler can read the new ClientId; it overwrites
            // any earlier value.
            this.clientId = clientId;
            if (OnError != null)
            {
                OnError(sequenceNumber, clientId, error);
            }
        }

        public uint getClientId()
        {
            uint idCopy;
            lock (lockObject)
            {
                // Returns the value from before the increment: 0, then 1, then 2. The counter
                // belongs to this instance, so it is separate from the system handler's counter.
                // Unless overflow checking is on, it wraps to 0 after 4294967295.
                idCopy = clientIdTracker++;
            }
            return (idCopy);
        }

        /// <summary>
        /// indicator on the registration response is received or not
        /// </summary>
        public bool RegistrationResponseReceived
        {
            get { return registrationResponseReceived; }
            // value != false is just value, so the setter stores what it is given.
            set { registrationResponseReceived = value != false; }
        }

        /// <summary>
        /// indicator on the system snapshot is received or not
        /// </summary>
        public bool SystemSnapshotReceived
        {
            get { return systemSnapshotReceived; }
            set { this.systemSnapshotReceived = value != false; }
        }

        /// <summary>
        /// indicator on the client id
        /// </summary>
        public string ClientId
        {
            get { return clientId; }
            set { this.clientId = value; }
        }

        #region Delegates

        public delegate void ErrorDelegate(int sequenceNumber, string clientId, Error error);

        public delegate void VideoSnapshotReceivedDelegate(int sequenceNumber, string clientId,
            VideoSettings videoSettings, VideoCapability[] capabilities, VideoDevice[] videoDeviceList);

        public delegate void CapabilitiesUpdatedDelegate(int sequenceNumber, string clientId,
            VideoCapability[] capabilities);

        public delegate void VideoDisableStateChangedDelegate(int sequenceNumber, string clientId, bool disabled);

        public delegate void MuteVideoOnAudioMuteChangedDelegate(int sequenceNumber, string clientId,
            bool muteVideoOnAudioMute);

        public delegate void PauseVideoStateChangedDelegate(int sequenceNumber, string clientId, bool pause);

        public delegate void VideoDeviceSelectedDelegate(int sequenceNumber, string clientId, int videoDeviceId);

        public delegate void VideoDeviceAddedDelegate(int sequenceNumber, string clientId, VideoDevice videoDevice);

        public delegate void VideoDeviceRemovedDelegate(int sequenceNumber, string clientId, int videoDeviceId);

        public delegate void VideoDeviceInUseDelegate(int sequenceNumber, string clientId, int videoDeviceId);

        public delegate void AttemptVideoWithHandsetCallsChangedDelegate(int sequenceNumber, string clientId,
            bool attemptVideoWithHandsetCalls);

        public delegate void RenderVideoFullscreenExitedDelegate(int sequenceNumber, string clientId, int streamId,
            bool localStream);

        #endregion Delegates

        #region Events
        /// <summary>
        /// Each event uses the delegate type of the same name, whose parameters copy the
        /// callback's. Adding a parameter to a callback therefore means changing both the delegate
        /// and the raising call.
        /// </summary>
        public event VideoSnapshotReceivedDelegate OnVideoSnapshotReceived;
        public event CapabilitiesUpdatedDelegate OnCapabilitiesUpdated;
        public event VideoDisableStateChangedDelegate OnVideoDisableStateChanged;
        public event MuteVideoOnAudioMuteChangedDelegate OnMuteVideoOnAudioMuteChanged;
        public event PauseVideoStateChangedDelegate OnPauseVideoStateChanged;
        public event VideoDeviceSelectedDelegate OnVideoDeviceSelected;
        public event VideoDeviceAddedDelegate OnVideoDeviceAdded;
        public event VideoDeviceRemovedDelegate OnVideoDeviceRemoved;
        public event VideoDeviceInUseDelegate OnVideoDeviceInUse;
        public event AttemptVideoWithHandsetCallsChangedDelegate OnAttemptVideoWithHandsetCallsChanged;
        public event RenderVideoFullscreenExitedDelegate OnRenderVideoFullscreenExited;
        public event ErrorDelegate OnError;

        #endregion Events
    }
}
