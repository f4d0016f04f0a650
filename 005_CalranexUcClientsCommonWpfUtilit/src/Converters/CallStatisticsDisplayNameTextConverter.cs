using System;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// A value converter that builds the call statistics title text from the display name
    /// and the participants count of the active call.
    /// </summary>
    class CallStatisticsDisplayNameTextConverter : IMultiValueConverter
    {
        #region public methods

        /// <summary>
        /// Convert the display name and participants count value to the title text
        /// </summary>
        /// <param name="value">Array of values coming from the binding include participants count value.</param>
        /// <param name="targetType">Not used as it does not matter which type it is converted into.</param>
        /// <param name="parameter">Not used as no form of parameter is required to convert the items.</param>
        /// <param name="culture">The culture information. Not used.</param>
        /// <returns>The title text</returns>
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Application app = Application.Current;
            try
            {
                // The participants count value is always the second element in the array.
                if (value[1] != DependencyProperty.UnsetValue && (int)value[1] > 1)
                {
                    return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.ActiveCall") as string).Trim() + " " + (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.Conference") as string).Trim();
                }
                else if (value[1] != DependencyProperty.UnsetValue && (int)value[1] == 1)
                {
                    // Only one participant so we have to use the value of the first item in the array.
                    string voiceDisplayName = null;
                    // Both this value and the participant's voice-media name are used only when
                    // their text is non-empty.
                    if (value[0] != DependencyProperty.UnsetValue)
                    {
                        voiceDisplayName = value[0] as string;
                    }
                    if (String.IsNullOrEmpty(voiceDisplayName))
                    {
                        // If no display name has been provided, then use the voice media display name instead.
                        Participant participant = (Participant)value[2];
                        voiceDisplayName = participant.GetVoiceMedia().DisplayName;
                    }
                    // Time to do our special prefix case
                    if (String.IsNullOrEmpty(voiceDisplayName) || String.IsNullOrEmpty(voiceDisplayName.Trim()))
                    {
                        return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.ActiveCall") as string).Trim() + " " + (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.UnknownContactName") as string).Trim();
                    }
                    else
                    {
                        // Quote marks are removed from the name. Example: "\"Ann\" " becomes
                        // "Ann".
                        return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.ActiveCall") as string).Trim() + " " + voiceDisplayName.Replace("\"", "").Trim();
                    }
                }
                else
                {
                    // A count of zero or less, or an unset count, shows "no active call".
                    return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStatisticsWindow.AudioStatistic.NoActiveCall") as string).Trim();
                }
            }
            catch (InvalidCastException)
            {
                return "";
            }
        }

        /// <summary>
        /// Convert the text back. Not supported.
        /// </summary>
        /// <param name="value">Not used. Not implemented.</param>
        /// <param name="targetTypes">Not used. Not implemented.</param>
        /// <param name="parameter">Not used. Not implemented.</param>
        /// <param name="culture">Not used. Not implemented.</param>
        /// <returns>Currently not implemented.</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
