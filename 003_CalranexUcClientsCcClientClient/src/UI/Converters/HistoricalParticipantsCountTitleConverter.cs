using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts a list of HistoricalParticipant objects to a localized title using a parameter specifying the naming convention.
    /// </summary>
    internal class HistoricalParticipantsCountTitleConverter : IValueConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// implementation of the convert method. Requires that a sample list of HistoricalParticipants objects is passed, 
        /// and requires that a localized property name is passed in as parameter, later to be replaced with actual counts.
        /// </summary>
        /// <param name="value">Input value, expecting an ArrayList instance that contains HistoricalParticipant objects.</param>
        /// <param name="targetType">(ignored)</param>
        /// <param name="parameter">Property, whose value is a localized string with according replacement keys, to be passed in.</param>
        /// <param name="culture">(ignored)</param>
        /// <returns>A string represeting the title, with counts of participants retrieved from the list.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any IList is accepted, not only ArrayList.
            IList participants = value as IList;
            if (participants == null)
            {
                // that can happen if the binding will retry during a dispose action for a
                // garbage collect of the binding or target.
                return null;
            }

            // The parameter must be a string holding the localized template with @PARTICIPATED@
            // and @INVITED@; a non-string throws an InvalidCastException.
            string localizedTitle = (string)parameter;
            int numJoined = 0;
            // Every list entry counts as invited, including null entries, e.g. 5 entries with 2
            // joined gives 2 and 5.
            int numInvited = participants.Count;
            // The foreach casts each entry, so a non-HistoricalParticipant item throws an
            // InvalidCastException.
            foreach (HistoricalParticipant participant in participants)
            {
                if (participant != null && participant.IsJoinedToIMGroupChat)
                {
                    numJoined++;
                }
            }

            // The counts are formatted with the current thread culture, not the converter's
            // culture argument.
            return ServiceLocator.Instance.Localization.GetStringWithReplace(
                localizedTitle,
                new string[2] { "@PARTICIPATED@", "@INVITED@" },
                new string[2]
                    {
                        System.Convert.ToString(numJoined),
                        System.Convert.ToString(numInvited)
                    });
        }

        /// <summary>
        /// Not implemented for this converter. Always throws exception.
        /// </summary>
        /// <param name="value">ignored</param>
        /// <param name="targetType">ignored</param>
        /// <param name="parameter">ignored</param>
        /// <param name="culture">ignored</param>
        /// <returns>always throws exception</returns>
        /// <exception cref="System.NotSupportedException">Always thrown since this method is unsupported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
