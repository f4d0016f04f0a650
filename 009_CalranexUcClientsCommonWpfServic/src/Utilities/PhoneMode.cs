namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// List of supported phone modes applicable on connected physical phones. 
    /// </summary>
    public enum PhoneMode
    {
        /// <summary>
        /// Indicates the SoftPhone phone mode such as that of Unified Client.
        /// <para />
        /// When a desk phone supporting SoftPhone mode is plugged in, SoftPhone will be the active phone mode.
        /// </summary>
        SoftPhone,

        /// <summary>
        /// Indicates the PhoneControl phone mode such as that of Phone Control connected phones.
        /// <para />
        /// When a desk phone not supporting SoftPhone mode is plugged in, <see cref="PhoneMode.PhoneControl"/> will be the active phone mode.
        /// </summary>
        PhoneControl,

        /// <summary>
        /// Indicates that the phone mode is unknown.
        /// </summary>
        Unknown,

        // No mode 009 converts from the device service means these; nothing sets them. Bridge and
        // BridgeDesktop are tested by CallControlAudioCapabilityConverter, Video by
        // CallStatisticsWindow, Webex by the options window's DVO save.
        Bridge,
        BridgeDesktop,
        Video,
        Webex
    }
}
