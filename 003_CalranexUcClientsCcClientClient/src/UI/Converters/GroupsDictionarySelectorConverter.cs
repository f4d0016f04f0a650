namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converter to selecte contact group.
    /// </summary>
    public class GroupsDictionarySelectorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="values">The values produced by the binding source</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter</param>
        /// <returns>
        /// A converted value
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values must be present and the group must be a key in the dictionary; otherwise
            // the indexer throws.
            Dictionary<ContactGroup, CustomListCollectionView<ContactListItem>> dictionary = values[0]as Dictionary<ContactGroup, CustomListCollectionView<ContactListItem>>;
            ContactGroup group = values[1]as ContactGroup;
            if (dictionary != null && group != null)
            {
                return dictionary[group];
            }

            // A missing or wrong-typed value leaves the target unchanged.
            return Binding.DoNothing;
        }

        /// <summary>
        /// Not currently used.
        /// </summary>
        /// <param name="value">The value to return as binding.</param>
        /// <param name="targetTypes">The type of the source property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <returns>A converted value</returns>
        /// <exception cref="T:System.NotSupportedException">ConvertBack is not supported.</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
