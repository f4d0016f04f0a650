namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Device status types
    /// </summary>
    public enum Status
    {
        /// <summary>State has not been set (Player only)</summary>
        Unknown,

        /// <summary>Player is initializing device graph</summary>
        PlayerInitializing,

        /// <summary>Player has finished initializing device graph and is ready for playback</summary>
        PlayerInitialized,

        /// <summary>Associated device is ready</summary>
        DeviceReady,

        /// <summary>Buffering Content (Player only)</summary>
        Buffering,
        
        /// <summary>Playback ready (Player only)</summary>
        PlaybackReady,

        /// <summary>Playback paused</summary>
        Paused,

        /// <summary>Playback Ended: due to end of media</summary>
        PlaybackEndedEndOfMedia,

        /// <summary>Playback Ended: due to user stopping (Player only)</summary>
        PlaybackEndedUserActionStop,

        /// <summary>Playback Ended: due to user pausing (Player only)</summary>
        PlaybackEndedUserActionPause,

        /// <summary>Playback Ended: due to user closing (Player only)</summary>
        PlaybackEndedUserActionClosed,

        /// <summary>Playback Ended: due to media engine being forced into a device ready state (Player only)</summary>
        PlaybackEndedDeviceClosed,

        /// <summary>Playback Ended: due to media engine being forced into a media closed state (Player only)</summary>
        PlaybackEndedSessionClosed,

        /// <summary>Playback Ended: due to error (Player only)</summary>
        PlaybackEndedError,

        /// <summary>Playing Content</summary>
        Playing,

        /// <summary>Device Stopped</summary>
        Stopped,

        /// <summary>Device Closed</summary>
        Closed,

        /// <summary>General device error</summary>
        Error,

        /// <summary>General device Created</summary>
        Created
    }
}
