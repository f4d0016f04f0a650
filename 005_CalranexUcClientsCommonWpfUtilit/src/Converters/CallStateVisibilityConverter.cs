using System;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
	/// <summary>
	/// A converter to set the visibility of the call duration based upon the value of the localCallState.
	/// Return Visibility.Collapsed for the CallState parameter when value is ConnectedVoiceCallState, HeldVoiceCallState or Muted.
    /// Return Visibility.Collapsed for the Duration parameter when value is none of these, otherwise Visibility.Visible.
	/// </summary>
    class CallStateVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

            /// <summary>
            /// Converts the state to visibility enum value
            /// </summary>
            /// <param name="value">localCallstate</param>
            /// <param name="targetType">target type</param>
            /// <param name="parameter">can be used to pass more than one parameters</param>
            /// <param name="culture">cuurent culture</param>
            /// <returns>returns visibility value</returns>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The state is compared with the localized state texts, so the result depends on
                // the current language resources.
                string state = value as string;
                bool connected = false;
                if (!String.IsNullOrEmpty(state))
                {
                    if (state.
                        Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.ConnectedVoiceCallState")) ||
                        state.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.HeldVoiceCallState") )||
                        state.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.Muted")))
                    {
                        connected = true;
                    }
                }
                // The parameter must be non-null. Any parameter other than "CallState" or
                // "Duration" always gives Visible.
                if (connected && parameter.Equals("CallState"))
                {
                    return Visibility.Collapsed;
                }
                else if (!connected && parameter.Equals("Duration"))
                {
                    return Visibility.Collapsed;
                }
                
                return Visibility.Visible;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
	    #endregion
    }
}
