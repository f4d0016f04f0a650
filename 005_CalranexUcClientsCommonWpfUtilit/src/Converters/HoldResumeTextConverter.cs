/*
 * Picks the localized hold or resume label for a call control. When the call is on hold it offers
 * the resume text, otherwise the hold text, and the parameter "Tooltip" selects the tooltip form
 * of each. The strings come from application resources, so a key that cannot be found yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// HoldResumeText converter.
    /// </summary>
    public class HoldResumeTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool isCallOnHold = false;
            bool isAsTooltip = false;

            // The cast on index 0 runs first, so a non-boolean there throws before index 1 and the
            // parameter are read. The caught exception then leaves both flags false, which gives
            // the plain hold menu text.
            try
            {
                if (values[0] != DependencyProperty.UnsetValue)
                {
                    bool isGroupCallOnHold = (bool)values[0];
                }
                if (values[1] != DependencyProperty.UnsetValue)
                {
                    isCallOnHold = (bool)values[1];
                }
                // The parameter is compared through object.Equals, so only a value equal to the
                // string "Tooltip" selects the tooltip text. Any other value, or none, gives the
                // menu header text.
                if (parameter != null && parameter.Equals("Tooltip"))
                {
                    isAsTooltip = true;
                }
            }
            catch (InvalidCastException)
            {
            }

            // On hold, for example with index 1 true and parameter "Tooltip", the resume tooltip
            // resource is returned.
            if (isCallOnHold)
            {
                if (isAsTooltip)
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallControl.Resume.Tooltip") as string;
                }
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.ResumeCall") as string;
            }
            
            if (isAsTooltip)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallControl.Hold.Tooltip") as string;
            }
            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.HoldCall") as string;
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
            // Labels cannot be mapped back to hold state, so the binding must stay one-way.
            throw new NotImplementedException();
        }
    }
}
