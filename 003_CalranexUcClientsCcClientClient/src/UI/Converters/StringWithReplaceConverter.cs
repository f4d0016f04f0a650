namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// accepts a resource string defining a string with replaceable fields. Then,
    /// for pairs of 'replaceable' token and replacement values (which must be
    /// strings), replaces the fields with the values.
    /// </summary>
    public class StringWithReplaceConverter : IMultiValueConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// Reverse conversion is not supported by this converter.
        /// </summary>
        /// <param name="value">
        /// Not used.</param>
        /// <param name="targetTypes">
        /// Not used.</param>
        /// <param name="parameter">
        /// Not used.</param>
        /// <param name="culture">
        /// Not used.</param>
        /// <returns>
        /// Never returns.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// <see cref="StringWithReplaceConverter"/> does not reverse-convert.
        /// </exception>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Use this method to convert a localized string resource
        /// value including replaceable tokens and the pairs of token and
        /// value to be used to replace tokens in the resource string.
        /// </summary>
        /// <param name="values">
        /// The input values from the converter. This array
        /// must be odd length since an odd number of input value
        /// comprise repeating pairs of replacement tokens and
        /// replacement values, and the resource string lookup
        /// key is always first in the array.
        /// </param>
        /// <param name="targetType">
        /// (not used)
        /// </param>
        /// <param name="parameter">
        /// (not used)
        /// </param>
        /// <param name="culture">
        /// (not used)
        /// </param>
        /// <returns>
        /// Converted output.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This is for internal use, no need for a null check.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "This is for internal use, no need for a null check.")]
        [SuppressMessage("DevelopIQ", "DIQ006:MethodReturnValueCouldBeAProperty", Justification = "This is a converter, not a getter!")]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // We expect an odd number of objects, so assert if the array size is even
            Assertion.Assert((values.Length % 2) == 1, "There should be an odd number of parameters.");

            // Extract the replaceable strings and replacement strings from the values array
            string[] replaceableStrings;
            // values layout is [resource key, token1, value1, token2, value2, ...]; for example
            // five entries give two token/value pairs.
            string[] replacementStrings;
            // Every token and value is cast to string, so a non-string binding value throws an
            // InvalidCastException during conversion.
            StringWithReplaceConverter.GetKeysAndValuesFromArray(
                values,
                out replaceableStrings,
                out replacementStrings);

            // Note, the base resource string is first in the array.
            return ServiceLocator.Instance.Localization.GetStringWithReplace((string)values[0], replaceableStrings, replacementStrings);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get an array of replacement tokens and their corresponding replacement
        /// values from this converter's input values array. The input values array
        /// data pattern is "lookup string, replacement token, replacement value, [repl
        /// token, repl value, [...]]". Consequently, the input values array size is
        /// assumed to be odd.
        /// </summary>
        /// <param name="values">
        /// The entire input value array.
        /// </param>
        /// <param name="keys">
        /// OUT the replacement tokens for resource lookup.
        /// </param>
        /// <param name="valuesForKeys">
        /// OUT the replacement values corresponding with each replacement token.
        /// </param>
        private static void GetKeysAndValuesFromArray(
            object[] values,
            out string[] keys,
            out string[] valuesForKeys)
        {
            // Calculate the size of the string arrays. Half the size of the values array, rounded down.
            int tokensAndValuesArraySizes = values.Length / 2;
            // Integer division drops the last entry of an even-length array, so a token without
            // its value is silently ignored, e.g. length 4 gives 1 pair.
            keys = new string[tokensAndValuesArraySizes];
            valuesForKeys = new string[tokensAndValuesArraySizes];

            // Here's how we move the individual tokens and values into separate arrays.
            for (int i = 0; i < tokensAndValuesArraySizes; i++)
            {
                // This is important to get right...odd index contain the token string
                keys[i] = (string)values[(i * 2) + 1];

                // ...and even index contain the replacement value
                valuesForKeys[i] = (string)values[(i * 2) + 2];
            }
        }
        #endregion
    }
}
