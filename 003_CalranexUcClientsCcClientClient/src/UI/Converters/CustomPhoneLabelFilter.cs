using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// This Converter provides the ability for custom phone number types to be added to the list of available phone labels
    /// and gets rid of phone labels that are not being used by the contact.
    /// </summary>
    public class CustomPhoneLabelFilter : IMultiValueConverter
    {
        /// <summary>
        /// Provides the ability for custom phone number types to be added to the list of available phone labels
        /// and gets rid of phone labels that are not being used by the contact.
        /// </summary>
        /// <param name="values">values passed in should only be the 3 CustomLabels, 6 StandardLabels, and a PhoneLabel that is currently selected, being careful not to modify original ObservableCollections</param>
        /// <param name="targetType">The target property</param>
        /// <param name="parameter">Any parameter</param>
        /// <param name="culture">The culture information</param>
        /// <returns>Returns the nifty converted list of strings, don't forget it</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // just have to check for any == DependencyProperty.UnsetValue which it seems is the default case
            if (values[2] == DependencyProperty.UnsetValue || values[2] == null)
            {
                // With no selected label there is nothing to filter against, so the custom labels
                // are passed through unchanged, the same collection that was bound.
                return values[0];
            }

            // if emptyList is true, we should immediately return the list of custom labels as the desired output
            if (values.Length >= 5 && (bool) values[4])
            {
                // The fifth value, when present, is a flag that also short-circuits to the
                // unfiltered custom labels; a non-bool there would throw on the cast.
                return values[0];
            }

            // Both lists are copied so the removals below never touch the bound
            // ObservableCollections; a null in either slot makes the copy throw before the
            // assertions run.
            var customList = CopyCollection(values[0] as ObservableCollection<String>);
            var standardList = CopyCollection(values[1] as ObservableCollection<String>);
            var currentLabel = values[2] as string;

            // just to make sure what is coming into this converter is correct (ItemsSource and standard mapping strings
            // are of type ObservableCollection as well)
            Assertion.Assert(
                values[0].GetType() == typeof(ObservableCollection<string>),
                "value passed in must be an observable collection of strings");
            Assertion.Assert(
                values[1].GetType() == typeof(ObservableCollection<string>),
                "value passed in must be an observable collection of strings");

            // get rid of existing standard labels that are already being used by the CustomLabels
            foreach (var item in standardList)
            {
                // The currently selected label is kept even when it is a standard label, so the
                // combobox can still show the selection. Example: selected "Mobile" stays, every
                // other standard label is removed from the custom copy.
                if (item != null && !item.Equals(currentLabel))
                {
                    customList.Remove(item);
                }
            }

            // check to see if the combobox's item source is already up-to-date.
            // If it is, we reuse this collection to cut down on the times the UI refreshes
            // (Be careful not to ever modify this collection)
            ItemCollection itemSource = null;
            ObservableCollection<string> itemSourceCollection = null;

            // A sixth value is read as the combobox's ItemCollection; if it is not one, the
            // SourceCollection access throws.
            if (values.Length == 6)
            {
                itemSource = values[5] as ItemCollection;
                itemSourceCollection = itemSource.SourceCollection as ObservableCollection<string>;

                // Reusing the existing source when its items match in the same order avoids
                // handing the combobox a new collection and refreshing it. The returned collection
                // must not be modified.
                if (itemSourceCollection != null && customList.Count == itemSourceCollection.Count)
                {
                    var areEqual = true;

                    for (var i = 0; i < customList.Count; i++)
                    {
                        if (itemSourceCollection[i] != customList[i])
                        {
                            areEqual = false;
                            break;
                        }
                    }

                    if (areEqual)
                    {
                        return itemSourceCollection;
                    }
                }
            }

            // if not, return a custom item source
            return customList;
        }

        /// <summary>
        /// Shallow copy: strings are immutable, so a new list of the same items is enough to keep
        /// edits local.
        /// </summary>
        private ObservableCollection<String> CopyCollection(ObservableCollection<String> toCopy)
        {
            var result = new ObservableCollection<String>();
            foreach (var item in toCopy)
            {
                result.Add(item);
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
