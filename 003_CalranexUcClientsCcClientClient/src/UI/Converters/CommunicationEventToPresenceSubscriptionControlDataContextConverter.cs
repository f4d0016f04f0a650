using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter for getting presence subsription request viewmodel based on the communication event associated with the presence subsription request.
    /// </summary>
    public class CommunicationEventToPresenceSubscriptionControlDataContextConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Builds a request view model from the first remote participant only.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IncomingPresenceSubscriptionEvent presenceEvent = value as IncomingPresenceSubscriptionEvent;

            PresenceSubscriptionRequestControlViewModel viewModel = null;

            // Create presence viewmodel based on communication event associated with the presence subsription request.
            if (presenceEvent != null && presenceEvent.RemoteParticipants.Count > 0 && presenceEvent.RemoteParticipants[0].Contact != null)
            {
                viewModel = new PresenceSubscriptionRequestControlViewModel(presenceEvent.RemoteParticipants[0].Contact, null);
            }

            return viewModel;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
