namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converts a System.Windows.Controls.Dock field to the corresponding localised string
    /// </summary>
    [ValueConversion(typeof(Dock), typeof(string))]
    public class DockToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the System.Windows.Controls.Dock filed to a localised string
        /// Supports left and bottom alignment
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>localised string, which should appear in UI</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed Dock passes the "is Dock?" test, since a nullable and its underlying type
            // box the same way.
            Assertion.Assert(value is Dock?, "Invalid input to DockToStringConverter");
            Assertion.Assert((Dock?)value != Dock.Right, "Right is currently not supported by DockToStringConverter");
            Assertion.Assert((Dock?)value != Dock.Top, "Top is currently not supported by DockToStringConverter");

            string returnValue;

            // Any value that is not Left, including Right or Top once the assertions are passed,
            // is shown as Bottom.
            if ((Dock?)value == Dock.Left)
            {
                returnValue = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ChatsOptionsControl.Left");
            }
            else
            {
                returnValue = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ChatsOptionsControl.Bottom");
            }

            // The localized text comes from a resource lookup by key; this asserts that the key
            // resolved.
            Assertion.Assert(returnValue != null, "Unable to locate localisation string");
            return returnValue;
        }

        /// <summary>
        /// Converts back from a string, not supported by this converter
        /// </summary>
        /// <param name="value">value to convert back</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>throws not supported exception</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
