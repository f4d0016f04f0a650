using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converts display name if is not null, if is null than display calld number, otherwise display string empty.
    /// </summary>
    public class DisplayNameTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts displayName and calledNumber values depending on values priority to display it in UI.
        /// </summary>
        /// <param name="values">Array of values bound as convert parameters. 
        /// The second one is the called number, the third one is the contact and the fourth one is the participant count or the call state if was set.</param>
        /// <param name="targetType">Data type of the convert result. Actually not used.</param>
        /// <param name="parameter">Additional parameter for the convert algorithm. Actually not used.</param>
        /// <param name="culture">Actually not used.</param>
        /// <returns>The display name if it is not null.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string res = null;
            
            // With four values and an int count above 1, the conference title replaces any name.
            if (values.Length == 4 && values[3] is int && (int)values[3] > 1)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Conference.Title") as string;
            }
            if (values[2] is Contact)
            {
                // When the contact gives no name, the called number in values[1] is used instead.
                res = ContactDisplayNameSelector.GetDisplayName((Contact)values[2], false);
                if (res == null)
                {
                    res = values[1] as string;
                }
            }
            else if (values[1] is string)
            {
                res = (values[1] as string);
            }
            if (!String.IsNullOrEmpty(res))
            {
                // Double quotes are stripped before trimming, so "\"Alice\" " shows as Alice.
                return res.Replace("\"", "").Trim();
            }
            // Both branches of this check return an empty string, so the result is the same
            // whether or not the call state matches.
            if (values.Length > 3 && values[3] != null && values[3] != DependencyProperty.UnsetValue && values[3] is string)
            {
                string callState = (string)values[3];
                if (callState.Trim().Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.RemoteOriginationVoiceCallState")))
                {
                    return string.Empty;
                }
            }
            return string.Empty;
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
