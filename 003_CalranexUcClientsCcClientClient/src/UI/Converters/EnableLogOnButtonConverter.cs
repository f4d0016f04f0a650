using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Multi-binding converter that enables the Log On button only when both credentials are
    /// present and no log-on or server work is in progress.
    /// </summary>
    public class EnableLogOnButtonConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gets a boolean representing whether or not the Log On button should be enabled.
        /// Enables the Log On button if:
        /// Username is NOT empty
        /// Password is NOT empty
        /// NOT logging on
        /// Server Manager is NOT busy
        /// </summary>
        /// <param name="values">array of values with the structure [string, string, bool, bool] to be converted</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>true or false indicating whether or not the Log On button should be enabled</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length == 4, "Values length should be equal to 4 : " + values.Length);

            // Any binding that has not resolved yet keeps the button disabled, and this check runs
            // before the type assertions so they never see the unset sentinel.
            if (values[0] == DependencyProperty.UnsetValue
                || values[1] == DependencyProperty.UnsetValue
                || values[2] == DependencyProperty.UnsetValue
                || values[3] == DependencyProperty.UnsetValue)
            {
                return false;
            }

            Assertion.Assert(values[0].GetType() == typeof(string), "values[0] is not a String");
            Assertion.Assert(values[1].GetType() == typeof(string), "values[1] is not a String");
            Assertion.Assert(values[2].GetType() == typeof(bool), "values[2] is not a bool");
            Assertion.Assert(values[3].GetType() == typeof(bool), "values[3] is not a bool");

            string username = (string)values[0];
            string password = (string)values[1];
            bool isLoggingOn = (bool)values[2];
            bool isServerManagerBusy = (bool)values[3];

            // Trimming means a username or password made only of spaces counts as empty, so "  "
            // keeps the button disabled.
            if ((username.Trim().Length < 1) || (password.Trim().Length < 1) || isLoggingOn || isServerManagerBusy)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is not supported so will always throw a NotSupportedexception;
        /// </summary>
        /// <param name="value">object to be converted (not supported)</param>
        /// <param name="targetTypes">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns></returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
