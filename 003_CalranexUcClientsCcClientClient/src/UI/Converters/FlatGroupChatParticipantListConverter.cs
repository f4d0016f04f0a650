using System;
using System.Collections.Generic;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Sorts the bound participant collection in place and returns the same instance, so the UI
    /// binds to the sorted collection.
    /// </summary>
    public class FlatGroupChatParticipantListConverter : IValueConverter
    {
        /// <summary>
        /// Shared across all instances because the comparer holds no per-call state.
        /// </summary>
        private static IComparer<object> comparer = new ComparerWrapper<object>(new GroupChatParticipantListComparer());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var participants = value as SortableObservableCollection<HistoricalParticipant>;

            // sort here because by the time we are binding to the UI, it is too late for the databinding as a whole to set its own subscription.
            participants.Sort<object>((HistoricalParticipant participantToSort) => participantToSort, comparer);
            return participants;
        }

        /// <summary>
        /// GroupChatParticipantList do not need to be converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
