namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Device frame size values that constrains the device resolution behavior.
    /// <para />
    /// Default frame size is VGA.
    /// <para />
    /// When the device frame size is set to higher format, the camera is capable of displaying the lower format(s) of the higher frame size. For example, when the frame size is set to VGA, users are also able to view the video of lower frame size format such as QCIF and CIF.
    /// <para />
    /// The client application may set the frame size by invoking the <see cref="UserPreferenceService.SetSupportedFrameSizes"/> API.
    /// </summary>
    public enum FrameSize
    {
        /// <summary>
        /// Indicates that the device frame size has the QCIF format supported values.
        /// </summary>
        QCIF,

        /// <summary>
        /// Indicates that the device frame size has the CIF format supported values.
        /// </summary>
        CIF,

        /// <summary>
        /// Indicates that the device frame size has the VGA format supported values.
        /// </summary>
        VGA,

        /// <summary>
        /// Indicates that the device frame size has the 720P format supported values.
        /// </summary>
        _720P,
    }
}
