/*
 * Builds the data context for the group chat invite control from a bound communication event. A
 * ConversationHistoryEvent becomes a new GroupChatInviteControlViewModel; any other value,
 * including null, yields null. Whether the view model's invite fields get filled is decided by its
 * history-event constructor. Conversion runs one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter for getting chat invite viewmodel based on the communication event associated with the group chat.
    /// </summary>
    public class CommunicationEventToGroupChatInviteControlDataContextConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ConversationHistoryEvent historyEvent = value as ConversationHistoryEvent;

            GroupChatInviteControlViewModel viewModel = null;

            if (historyEvent != null)
            {
                // A fresh view model is made on every conversion, and each one asks the event to
                // refresh room availability.
                viewModel = new GroupChatInviteControlViewModel(historyEvent);
            }

            return viewModel;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
