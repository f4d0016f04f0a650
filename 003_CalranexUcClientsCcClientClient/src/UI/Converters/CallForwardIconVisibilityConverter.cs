using System;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Provides methods for determining whether the call forward icon should be visible.
    /// </summary>
    public class CallForwardIconVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts the line and state into into the required visibility.
        /// </summary>
        /// <param name="values">An array containing the line and the call forward state.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The visibility of the call forward icon.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects exactly the line first and the call forward state second.
            Assertion.Assert((values.Length == 2), "Values length sould be equal to 2 : " + values.Length);
            // A value that is not a Line, such as an unset value, makes this cast throw.
            Line line = (Line)values[0];
            if (line == null)
            {
                return Visibility.Collapsed;
            }

            // Unboxing throws if the second binding produced null or UnsetValue.
            CallForwardState state = (CallForwardState)values[1];
            // Only the Disabled and Unknown states hide the icon; every forwarding state shows it.
            if (state == CallForwardState.Disabled || state == CallForwardState.Unknown)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Should not be called.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetTypes">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Nothing.</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
