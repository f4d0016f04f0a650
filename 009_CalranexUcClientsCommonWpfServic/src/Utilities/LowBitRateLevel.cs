namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Available values when configuring a Z camera's low bit rate settings.
    /// <para />
    /// Supported on highly constrained media devices to shift the focus from resolution to framerate during low bandwidth usage.
    /// <para />
    /// The client application may determine whether a particular device supports this configuration setting by verifying the list results of <see cref="EndpointService.DevicesByType(DeviceType.VideoCapture)"/>.
    /// </summary>
    public enum LowBitRateLevel
    {
        /// <summary>
        /// Indicates that low bit rate is at level 1.
        /// </summary>
        LOW_BITRATE_LEVEL_1,

        /// <summary>
        /// Indicates that low bit rate is at level 2.
        /// </summary>
        LOW_BITRATE_LEVEL_2,

        /// <summary>
        /// Indicates that low bit rate is at level 3.
        /// </summary>
        LOW_BITRATE_LEVEL_3,

        /// <summary>
        /// Indicates that low bit rate is at level 4.
        /// </summary>
        LOW_BITRATE_LEVEL_4,

        /// <summary>
        /// Indicates that low bit rate is at level 5.
        /// </summary>
        LOW_BITRATE_LEVEL_5,

        /// <summary>
        /// Indicates that low bit rate configuration is turned off.
        /// </summary>
        LOW_BITRATE_OFF
    }
}
