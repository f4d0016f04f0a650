using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// MessagePlayEventsViewModel PlayButton Buffer and WaveVisibility values converter.
    /// </summary>
    public class HistoryEventFeatureVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts array of two values bound as convert parameters to Visibility property value.
        /// </summary>
        /// <param name="values">Array of values bound as convert parameters. 
        /// First value = Current event MessagePlayerState
        /// Second value = IsDownloaded flag
        /// </param>
        /// <param name="targetType">Data type of the convert result. Actually not used.</param>
        /// <param name="parameter">Additional parameter for the convert algorithm - string whith check keyword.</param>
        /// <param name="culture">Actually not used.</param>
        /// <returns>Visibility state</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter names which control is asking: Play, Pause, Buffer or Error. Each call
            // answers for exactly one control.
            string check = string.Empty;
            if (parameter != null)
            {
                check = parameter as string;
            }

            // With no state, only the Play control is visible.
            if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                if ("Play".Equals(check))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }

            bool IsDownloaded = false;
            // A null IsDownloaded would throw on the unboxing cast; only UnsetValue is guarded
            // against.
            if (values[1] != DependencyProperty.UnsetValue)
            {
                IsDownloaded = (bool)values[1];
            }

            VoiceMailEvent.MessagePlayerState currentState = (VoiceMailEvent.MessagePlayerState)values[0];

            if (currentState == VoiceMailEvent.MessagePlayerState.Playing)
            {
                if ("Pause".Equals(check))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            if (currentState == VoiceMailEvent.MessagePlayerState.Initializing || currentState == VoiceMailEvent.MessagePlayerState.Buffering)
            {
                if ("Buffer".Equals(check))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            // In the Error state both Play and Error are visible together.
            if (currentState == VoiceMailEvent.MessagePlayerState.Error)
            {
                if ("Play".Equals(check))
                {
                    return Visibility.Visible;
                }
                if ("Error".Equals(check))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }

            // The Readed state shows Pause only when the message is downloaded; otherwise it falls
            // through to the Play default.
            if (currentState == VoiceMailEvent.MessagePlayerState.Readed)
            {
                if (IsDownloaded)
                {
                    if ("Pause".Equals(check))
                    {
                        return Visibility.Visible;
                    }
                    return Visibility.Collapsed;
                }
            }

            // Any other state, or Readed without a download, shows only Play.
            if ("Play".Equals(check))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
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
    }
}
