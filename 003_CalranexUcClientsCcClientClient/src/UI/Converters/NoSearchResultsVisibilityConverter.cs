/*
 * Decides whether a no-search-results message is visible from four or five bound values. It is
 * shown only when showBlocked and filtering are true, hasContacts is false, and either the
 * converter parameter is not "True" or showOffline is true. An optional fifth value of false hides
 * it outright.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class NoSearchResultsVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length == 4 || values.Length == 5, "Values length should be equal to 4 or 5 : " + values.Length);

            // An unresolved first binding hides the message before any cast is tried.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return Visibility.Collapsed;
            }

            // The fifth value counts only when it is present and is a bool. A false value there
            // forces Collapsed whatever the others say.
            if (values.Length == 5 && values[4] is bool && !(bool)values[4])
            {
                return Visibility.Collapsed;
            }

            bool hasContacts = (bool)values[0];
            bool filtering = (bool)values[1];
            bool showOffline = (bool)values[2];
            bool showBlocked = (bool)values[3];

            // maximum matches allowed for each category
            bool maxMatchesReached = parameter.Equals(bool.TrueString);

            // Example: filtering and showBlocked true, hasContacts false, parameter "True" and
            // showOffline false give Collapsed. Setting showOffline to true gives Visible.
            if (showBlocked && filtering && (!maxMatchesReached || showOffline) && !hasContacts)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// This is not supported so will alyways throw a NotSupportedException.
        /// </summary>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
