namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// ParticipantCountToVisibilityConverter is the Converter class for switching Visibility.
    /// </summary>
    public class ParticipantCountToVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Convert value to Visibility
        /// </summary>
        /// <param name="value">The count of participant</param>
        /// <param name="targetType">Not in Use</param>
        /// <param name="parameter">Specify the name of participant list. Normally, it is "Conference", "Roster" or "Participant"</param>
        /// <param name="culture">Not in Use</param>
        /// <returns>Return Visibility Enumeration</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A count that is not a boxed int, or an unknown parameter, gives Visible. The
            // multi-value form gives Collapsed in the same case.
            if (value is int)
            {                
                // "Conference" and "Roster" show from two participants up, while "Participant"
                // shows for zero or one, so the two sides are opposite. For example, a count of 1
                // gives Collapsed for Roster and Visible for Participant.
                if (object.Equals(parameter, "Conference") || object.Equals(parameter, "Roster"))
                {
                    if ((int)value > 1)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else if (object.Equals(parameter, "Participant"))
                {
                    if ((int)value <= 1)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="value">Not in Use</param>
        /// <param name="targetType">Not in Use</param>
        /// <param name="parameter">Not in Use</param>
        /// <param name="culture">Not in Use</param>
        /// <returns>Do nothing</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Convert values to Visibility
        /// </summary>
        /// <param name="values">Array of values:Count of participant</param>
        /// <param name="parameter">Specify the name of participant list. Normally, it is "Conference", "Roster" or participant</param>
        /// <param name="culture">Not in Use</param>
        /// <param name="targetType">Not in Use</param>
        /// <returns>Return Visibility Enumeration</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[3] is optional. When it is a Conversation, voice participants not yet
            // activated count toward the conference view even when the count is at most one.
            Conversation conversation = null;

            if (values.Length > 3 && values[3] is Conversation)
            {
                conversation = values[3] as Conversation;
            }

            if (values[0] is int)
            {
                if (object.Equals(parameter, "Conference") || object.Equals(parameter, "Roster"))
                {
                    // With a count of 1 and pending voice participants, Conference and Roster
                    // become visible.
                    if ((int)values[0] > 1)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        // Falls through to Collapsed at the end when there is no pending
                        // participant.
                        if (null != conversation)
                        {
                            if (conversation.ContainsNonActivatedVoiceParticipants())
                            {
                                return Visibility.Visible;
                            }
                        }
                    }
                }
                else if (object.Equals(parameter, "Participant"))
                {
                    // Stays the exact opposite of the Conference branch, so the two views never
                    // show at the same time for the same inputs.
                    if ((int)values[0] <= 1 && (null == conversation || !conversation.ContainsNonActivatedVoiceParticipants()))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
            }

            // Unlike the single-value form, a non-int count or an unknown parameter collapses
            // here.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="value">Not in Use</param>
        /// <param name="targetTypes">Not in Use</param>
        /// <param name="parameter">Not in Use</param>
        /// <param name="culture">Not in Use</param>
        /// <returns>Do nothing</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
