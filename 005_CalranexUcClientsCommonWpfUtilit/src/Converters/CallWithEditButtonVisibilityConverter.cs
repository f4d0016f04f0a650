namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Convert from a bool value to a Visibility for the call with edit button.
    // The button is visible when the value is true (false when the converter
    // parameter is "Reverse") and call with edit is enabled.
    // </summary>
    public class CallWithEditButtonVisibilityConverter : System.Windows.Data.IValueConverter
    {
        // <summary>
        // Convert a bool value into a Visibility
        // </summary>
        // <param name="value">Property value</param>
        // <param name="targetType">The target type</param>
        // <param name="parameter">The converter parameter to use</param>
        // <param name="culture">The current culture</param>
        // <returns>A converted value</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unset or non-bool input leaves isActive false, which counts as inactive.
            bool isActive = false;
            bool returnReverseString = false;

            if (value != System.Windows.DependencyProperty.UnsetValue && value != null)
            {
                try
                {
                    isActive = (bool)value;

                    // "Reverse" flips the required state so the button shows when the value is
                    // false; a non-string parameter makes the as-cast null and the Equals call
                    // throws a NullReferenceException, which the catch below does not handle.
                    if (parameter != System.Windows.DependencyProperty.UnsetValue && parameter != null && (parameter as string).Equals("Reverse").Equals(true))
                    {
                        returnReverseString = true;
                    }
                }
                catch (System.InvalidCastException)
                {
                }
            }

            // Visible only when the value matches the wanted state and the registry setting allows
            // call with edit; every other case collapses the button.
            if (isActive == (!returnReverseString))
            {
                if (Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryLookupUtils.IsEnabledCallwithEdit.Equals(true))
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }

            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Property value.</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
