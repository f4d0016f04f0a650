using System;
using System.Text.RegularExpressions;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Collections;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts and Swaps the 'swap value' for the @KEY@ in a resource string. 
    /// </summary>
    public class SingleParameterResourceStringConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string stringValue = value as string;
            // The parameter must be a string resource key; any other type throws on this cast.
            string resourceKey = (string)parameter;

            // Null, empty or blank input gives null so no half-filled sentence is shown.
            if (stringValue == null || stringValue.Trim().Length == 0)
            {
                return null;
            }

            // get the string
            string resourceString = ServiceLocator.Instance.Localization.GetString(resourceKey);

            // find the first @KEY@ in the string
            string firstKey = getKeyFromResourceString(resourceString);

            // replace the first @KEY@ with the string value
            return resourceString.Replace(firstKey, stringValue);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public String getKeyFromResourceString(String resourceString)
        {
            // create an enumerator of the strings within the @'s
            Regex r = new Regex("@[A-Z_]+@");
            MatchCollection matches = r.Matches(resourceString);
            IEnumerator en = matches.GetEnumerator();
            // When there is no token, Current throws, so every key used here must contain one.
            en.MoveNext();

            // return the first key found
            return en.Current.ToString();
        }

        #endregion
    }
}
