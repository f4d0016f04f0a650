namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Configuration setting for auto-selecting a specific audio device based on the arrival of a new device.
    /// </summary>
    /// <remarks>
    /// The descriptions listed below are used for clarification. It should not be confused with the actual device type.
    /// </remarks>
    public enum AutoSelectionMode
    {
        /// <summary>
        /// Indicates that auto-selection will only be based on a selection set by the last configuration.
        ///<para />
        ///<example>
        /// For example:
        /// <code>
        /// <para> AutoSelectionMode AudioMode = AutoSelectionMode.None</para>
        /// <para> <see cref="EndpointService.SetDefaultAudioDevice"/>(BluetoothHeadset) // Audio uses Bluetooth Hand set</para>
        /// <para> If a USB Headset connected (New device arrival), then default audio will not switch and still use the Bluetooth handset.</para>
        /// </code>
        /// </example>
        /// </summary>
        None,
        
        /// <summary>
        /// Indicates that auto-selection will work only when a currently selected device is removed or unplugged - the alternate device in use will be the one last plugged in.
        /// <para />
        ///<example>
        /// For example:
        /// <code>
        /// <para> AutoSelectionMode AudioMode = AutoSelectionMode.NotNull</para>
        /// <para> <see cref="EndpointService.SetDefaultAudioDevice"/>(BluetoothHeadset) // Audio uses Bluetooth Hand set</para>
        /// <para> If a USB Headset connected (New device arrival), then default audio will not switch and still use the Bluetooth handset.</para>
        /// Also:
        /// <para> If BluetoothHeadset removed, then computer audio will switch to the USBHeadset, which is the only alternate device connected</para>
        /// </code>
        /// </example>
        /// </summary>
        NotNull,
        
        /// <summary>
        /// Indicates that auto-selection will be based on the last device connected, regardless of whether they are the same audio device type.
        /// <para />
        ///<example>
        /// For example:
        /// <code>
        /// <para> AutoSelectionMode AudioMode = AutoSelectionMode.LastPluggedIn</para>
        /// <para> <see cref="EndpointService.SetDefaultAudioDevice"/>(BluetoothHeadset) // Audio uses Bluetooth Hand set</para>
        /// <para> If a USB Headset connected (New device arrival), then audio will switch to the newly connected USBHeadset.</para>
        /// </code>
        /// </example>
        /// </summary>
        LastPluggedIn,
        /// <summary>
        /// Indicates that the device selected by the operating system is used; the client does not fall back to a device of its own.
        /// No defined mode means this; ConversationManager tests it, and nothing sets it.
        /// </summary>
        OsDefault
    }
}
