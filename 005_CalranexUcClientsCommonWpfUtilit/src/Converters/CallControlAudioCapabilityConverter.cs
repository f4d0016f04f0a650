/*
 * Decides whether the call's mute and hold audio controls are enabled from three bound values:
 * mute capability, hold capability and the current phone mode. A "true" parameter enables them
 * outright, the two bridge modes disable them, and otherwise they are enabled when either
 * capability is true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System.Reflection;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    using log4net;

    public class CallControlAudioCapabilityConverter : IMultiValueConverter
    {
        #region private fields

        private ILog log = LogManager.GetLogger(Assembly.GetCallingAssembly(), typeof(TwoValueBooleanOrConverter));
        #endregion

        #region public fields

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter != null && parameter.Equals("true"))
            {
                return true;
            }
            bool muteAudio = false;
            bool holdAudio = false;
            // Starts as BridgeDesktop, so a missing or non-PhoneMode third value disables the
            // control even when mute and hold are both unset.
            PhoneMode phoneMode = WpfServicesClient.Utilities.PhoneMode.BridgeDesktop;
            try
            {
                if (values[0] != DependencyProperty.UnsetValue)
                {
                    muteAudio = (bool)values[0];
                }
                else
                {
                    // Default to enable the Mute
                    muteAudio = true;
                }

                if (values[1] != DependencyProperty.UnsetValue)
                {
                    holdAudio = (bool)values[1];
                }
                else
                {
                    // Default to enable the Hold
                    holdAudio = true;
                }

                // The is check keeps a wrong-typed third value from throwing; it just leaves the
                // BridgeDesktop default in place.
                if (values[2] != DependencyProperty.UnsetValue && values[2] != null && values[2] is WpfServicesClient.Utilities.PhoneMode)
                {
                    phoneMode = (PhoneMode)values[2];
                }

                // when phone mode is BriDesktop or Bridge, disable the mute and hold
                if (phoneMode == PhoneMode.BridgeDesktop || phoneMode == PhoneMode.Bridge)
                {
                    return false;
                }

            }
            catch (InvalidCastException e)
            {
                // A wrong-typed mute or hold value enables the control rather than disabling it.
                log.Debug("CallControlAudioCapabilityConverter - Unable to Convert to Boolean", e);
                return true;
            }
            // Same as muteAudio || holdAudio; for example, mute false and hold true gives true.
            return muteAudio ? true : holdAudio;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
