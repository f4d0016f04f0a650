using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// MessagePlayEventsViewModel Duration and Time labels values converter.
    /// </summary>
    public class HistoryEventDurationConverter : IMultiValueConverter
    {
         /// <summary>
        /// Converts array of values bound as convert parameters to TextBox Text property value.
        /// </summary>
        /// <param name="values">Array of values bound as convert parameters. 
        /// First value = Event duration
        /// Second value = Previous event duration
        /// Third value = Message player state
        /// </param>
        /// <param name="targetType">Data type of the convert result. Actually not used.</param>
        /// <param name="parameter">Additional parameter for the convert algorithm. Actually not used.</param>
        /// <param name="culture">Culture used for formatting.</param>
        /// <returns>Formatted string</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan eventDurationValue = TimeSpan.Zero;
            TimeSpan previousEventDurationValue = TimeSpan.Zero;

            // Defaults to Closed, so a missing state always shows the event's own duration.
            VoiceMailEvent.MessagePlayerState currentState = VoiceMailEvent.MessagePlayerState.Closed;

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                eventDurationValue = (TimeSpan)values[0];
            }

            // values[2] is read only inside this check, which assumes it exists whenever values[1]
            // does; a two-element array would throw here.
            if (values.Length > 1)
            {
                if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    previousEventDurationValue = (TimeSpan)values[1];
                }

                if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                {
                    currentState = (VoiceMailEvent.MessagePlayerState)values[2];
                }
            }

            // While playback is in progress and a previous duration is known, that duration is
            // shown as a countdown, for example 42 s gives "-00:42".
            if (currentState != VoiceMailEvent.MessagePlayerState.Closed && 
                currentState != VoiceMailEvent.MessagePlayerState.Stopped && 
                previousEventDurationValue != TimeSpan.Zero)
            {
                return "-" + FormatTimeSpanToString(previousEventDurationValue, culture);
            }
            return FormatTimeSpanToString(eventDurationValue, culture);
        }

        /// <summary>
        /// Not implemented because it's not necessary for this binding.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetTypes">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Formats TimeSpan to string
        /// </summary>
        /// <param name="ts">Time span</param>
        /// <param name="culture">Culture</param>
        /// <returns>Formatted string</returns>
        public static string FormatTimeSpanToString(TimeSpan ts, CultureInfo culture)
        {
            // Days are not shown; a span of 1 day 2 h 3 min 4 s formats as "02:03:04", and one
            // under an hour formats as "mm:ss".
            if (ts.Hours > 0)
            {
                return (String.Format(culture, "{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds)).Trim();
            }
            return (String.Format(culture, "{0:00}:{1:00}", ts.Minutes, ts.Seconds)).Trim();
        }
    }
}
