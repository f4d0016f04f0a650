/*
 * Decides whether the call's video control is enabled from three bound values: two capability
 * flags and a new-UI flag. A "true" parameter enables it outright. Otherwise it is enabled only
 * when the new-UI flag is true and at least one capability flag is true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System.Reflection;

    using log4net;

    class CallControlVideoCapabilityConverter : IMultiValueConverter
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
            // Unlike the two capability flags, this stays false when unset, which keeps the
            // control disabled.
            bool newUI = false;
            try
            {
                if (values[0] != DependencyProperty.UnsetValue)
                {
                    muteAudio = (bool)values[0];
                }
                else
                {
                    // Defualt to enable the Mute Video in the CWI
                    muteAudio = true;
                }
                if (values[1] != DependencyProperty.UnsetValue)
                {
                    holdAudio = (bool) values[1];
                }
                else
                {
                    // Default to enable the Hold
                    holdAudio = true;
                }
                if (values[2] != DependencyProperty.UnsetValue)
                {
                    newUI = (bool)values[2];
                }
                
            }
            catch (InvalidCastException e)
            {
                // Any wrong-typed value enables the control, even when the new-UI flag would have
                // disabled it.
                log.Debug("CallControlVideoCapabilityConverter - Unable to Convert to Boolean", e);
                return true;
            }
            // For example, both flags unset with new UI true gives true, while an unset new-UI
            // value gives false whatever the flags hold.
            return (muteAudio || holdAudio) ? newUI : false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
