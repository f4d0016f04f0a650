namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Names of the device notifications. The name of each member is the key of its handler in
    /// the EventNotificationManager map.
    /// </summary>
    internal enum EventNotification
    {
        DEVICE_ERROR,
        DEVICE_SNAPSHOT,
        DEVICE_UPDATED,
        DEVICE_SELECTED,
        DEVICE_REMOVED,
        DEVICE_CAPABILITIES_UPDATED,
        DEVICE_PHONE_MODE_UPDATED,
        DEVICE_ADDED
    }
}
