namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Signals that a phone device and line error has occurred
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The <see cref="Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneDeviceAndLineErrorEventArgs"/> instance containing the event data.</param>
    public delegate void PhoneDeviceAndLineErrorEventHandler(object sender, PhoneDeviceAndLineErrorEventArgs e);
}
