/*
 * Maps conference text or conversation state to a Visibility, either as a single-value or as a
 * multi-value converter, with the branch chosen by the string ConverterParameter. Status shows
 * only while the text equals the localized waiting-to-start title. Duration hides for that title
 * and for "00:00:00". CallState shows only when the conversation has started or, in the
 * multi-value form, when a mix flag is true. Any input that no branch handles yields Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;


namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// This Converter is used to set the visibility of conferece Status and conference duration elements based on status 
    /// and duration and returns visibility property.
    /// </summary>
    class ConferenceStateVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// A non-empty string takes the Status or Duration branch. Any other non-null value takes
        /// the CallState branch, where it must be a ConversationState. An empty string, null, or an
        /// unmatched parameter returns Visible.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (!string.IsNullOrEmpty(text))
            {
                if (parameter.Equals("Status"))
                {
                    // string.Equals(object) is true only when the resource is a string with the
                    // same characters, so a missing resource never matches.
                    if (text.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.WaitingToStart.Title")))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else if (parameter.Equals("Duration"))
                {
                    // "00:00:00" is a zero duration and is hidden like the waiting title.
                    if (text.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.WaitingToStart.Title")) || text.Equals("00:00:00"))
                    {
                        return Visibility.Collapsed;
                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
            }
            else if (parameter.Equals("CallState") && value != null)
            {
                ConversationState state = (ConversationState)value;
                if (state == ConversationState.Started)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// values[0] is the ConversationState and values[1] an optional bool; a missing or non-bool
        /// values[1] counts as false. For example, a state other than Started is Visible with
        /// values[1] true and Collapsed with values[1] false. An unset or null state, or a
        /// parameter other than "CallState", returns Visible.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter.Equals("CallState"))
            {
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
                {
                    ConversationState state = (ConversationState)values[0];
                    bool mixStatus = false;
                    if (values[1] != null && values[1] != DependencyProperty.UnsetValue && values[1] is bool)
                    {
                        mixStatus = (bool)values[1];
                    }
                    if ((state == ConversationState.Started) || mixStatus)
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

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
