using System;
using System.Windows;
using System.Windows.Threading;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;
using CallbackListeners = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
using ServiceClients = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// An item that can be displayed in conversation representing a connection status change.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class ConnectionStatusChangedMessage : ConversationMessage
    {
        /// <summary>
        /// The new connection status.
        /// </summary>
        public enum ConnectionStatus
        {
            Reconnecting,
            Connected
        }
        /// <summary>
        /// The parameterless constructor leaves NewConnectionStatus unset and is only for cases
        /// that need a default instance.
        /// </summary>
        public ConnectionStatusChangedMessage()
        {
        }

        /// <summary>
        /// The time stamp goes to the base class first, then the adaptor status is converted. An
        /// unknown status throws ArgumentException out of this constructor.
        /// </summary>
        public ConnectionStatusChangedMessage(DateTime timeStamp, CallbackListeners.InstantMessageService.ConnectionStatus status)
            : base(timeStamp)
        {
            NewConnectionStatus = ConvertConnectionStatus(status);
        }

        /// <summary>
        /// Convert the connection status to the WPF client version.
        /// </summary>
        /// <param name="status">Connection status to convert.</param>
        /// <returns>Converted connection status.</returns>
        private ConnectionStatus ConvertConnectionStatus(CallbackListeners.InstantMessageService.ConnectionStatus status)
        {
            // Only Reconnecting and Connected exist on the client side. Any other adaptor status
            // reaches default and throws, so a new adaptor value must be added to both this switch
            // and the ConnectionStatus enum.
            switch (status)
            {
                case CallbackListeners.InstantMessageService.ConnectionStatus.RECONNECTING:
                    return ConnectionStatus.Reconnecting;

                case CallbackListeners.InstantMessageService.ConnectionStatus.CONNECTED:
                    return ConnectionStatus.Connected;

                default:
                    throw new ArgumentException("Unexpected privacy setting");
            }
        }

        // The new connection status
        private static readonly DependencyPropertyKey NewConnectionStatusPropertyKey =
            DependencyProperty.RegisterReadOnly("NewConnectionStatus", typeof(ConnectionStatus), typeof(ConnectionStatusChangedMessage),
                new UIPropertyMetadata(ConnectionStatus.Reconnecting));

        /// <summary>
        /// Registration of ConnectionStatusChangedMessage.NewConnectionStatus
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty NewConnectionStatusProperty = NewConnectionStatusPropertyKey.DependencyProperty;

        /// <summary>
        /// Get new connection status.
        /// </summary>
        public ConnectionStatus NewConnectionStatus
        {
            get { return (ConnectionStatus)GetValue(NewConnectionStatusProperty); }
            private set { SetValue(NewConnectionStatusPropertyKey, value); }
        }
    }

}
