namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converts isSelected and isActive values into a selection state string
    /// </summary>
    public class ItemIsSelectedConverter : IMultiValueConverter
    {
        /// <summary>
        /// selected state string
        /// </summary>
        public const string SELECTED_STATE = "Selected";

        /// <summary>
        /// SelectedButInactive state string
        /// </summary>
        public const string SELECTED_BUT_INACTIVE_STATE = "SelectedButInactive";

        /// <summary>
        /// NotSelected state string
        /// </summary>
        public const string NOT_SELECTED_STATE = "NotSelected";

        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="values">The values produced by the binding source</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <returns>
        /// A converted value
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The assertion only reports; fewer than two values still fail when indexed.
            Utilities.Assertion.Assert(values.Length == 2, "ItemIsSelectedConverter requires 2 parameters");

            // A value that is not a bool, or is unset, is treated as not selected.
            Nullable<bool> isSelected = values[0] as Nullable<bool>;
            if (isSelected.HasValue)
            {
                if (isSelected.Value == false)
                {
                    // this item is not selected
                    return NOT_SELECTED_STATE;
                }

                // A selected item whose active flag is missing or not a bool falls through to not
                // selected.
                Nullable<bool> isActive = values[1] as Nullable<bool>;
                if (isActive.HasValue)
                {
                    if (isActive.Value == false)
                    {
                        // this item is selected, but not active
                        return SELECTED_BUT_INACTIVE_STATE;
                    }

                    // the item is active and selected
                    return SELECTED_STATE;
                }
            }

            return NOT_SELECTED_STATE;
        }

        /// <summary>
        /// Not currently used.
        /// </summary>
        /// <param name="value">The value to return as binding.</param>
        /// <param name="targetTypes">The type of the source property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <exception cref="T:System.NotSupportedException">ConvertBack is not supported.</exception>
        /// <returns>
        /// A converted value
        /// </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
