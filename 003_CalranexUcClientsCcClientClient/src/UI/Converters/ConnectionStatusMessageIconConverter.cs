namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Converts an instance of a <see cref="ConnectionStatusChangedMessage"/> into 
    /// the appropriate icon.
    /// </summary>
    public class ConnectionStatusMessageIconConverter : IValueConverter
    {
        #region Public methods

        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="value">The value produced by the binding source</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <returns>
        /// A converted value
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a ConnectionStatusChangedMessage; anything else or null makes the
            // next line throw.
            ConversationMessage message = value as ConversationMessage;
            ConnectionStatusChangedMessage lastConnectionStatusChangedMessage = message as ConnectionStatusChangedMessage;
            if (lastConnectionStatusChangedMessage.NewConnectionStatus == ConnectionStatusChangedMessage.ConnectionStatus.Reconnecting)
            {
                return ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Images.SelnetiaImages.AlertMinor");
            }

            // Disconnected gives an alert image, Connected the second image, and any other status
            // gives null, which shows no image.
            if (lastConnectionStatusChangedMessage.NewConnectionStatus == ConnectionStatusChangedMessage.ConnectionStatus.Connected)
            {
                return ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.CUPC.PrivacyAllowed");
            }

            return null;
        }

        /// <summary>
        /// Converts a value back.
        /// </summary>
        /// <param name="value">The value to return as binding.</param>
        /// <param name="targetType">The type of the source property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <exception cref="T:System.NotSupportedException">ConvertBack is not supported.</exception>
        /// <returns>
        /// A converted value
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
