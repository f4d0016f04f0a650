/*
 * Picks the header DataTemplate for one history list column. values[0] holds the current
 * HistorySortCriteria, values[1] holds the HistoryListControl whose resources supply the
 * templates, and the parameter names the column. A column sorted ascending or descending gets an
 * up or down arrow template. Other columns get the default template, except Priority, which gets
 * UnsetValue. A missing control or an unmatched column name also gives UnsetValue.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class HistoryEventListColumnHeaderTemplateConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //get the available template string from the resource
            String templateAvailableArrowUp = "StringHeaderTemplateArrowUp";
            String templateAvailableArrowDown = "StringHeaderTemplateArrowDown";
            // These are resource keys resolved through listControl.TryFindResource, not display
            // text. A missing key, or a resource that is not a DataTemplate, makes the "as
            // DataTemplate" casts return null.
            String templateDefault = "StringHeaderTemplateDefault";

            //get the selected template string from the resource
            String templateSelectedArrowUp = "ImageHeaderTemplateArrowUp";
            // Only the Priority column uses these two keys. Every other column uses the three keys
            // above.
            String templateSelectedArrowDown = "ImageHeaderTemplateArrowDown";

            HistorySortCriteria selectedSortCriteria;
            try
            {
                // If values[0] has another type, the catch below falls back to Unknown. Unknown
                // matches no case, so each column except Priority then shows its default template.
                selectedSortCriteria = (HistorySortCriteria)values[0];
            }
            catch (InvalidCastException)
            {
                selectedSortCriteria = HistorySortCriteria.Unknown;
            }

            // This is null when values[1] is not a HistoryListControl, and that skips the switch
            // and returns UnsetValue.
            HistoryListControl listControl = values[1] as HistoryListControl;

            string columnSelected = parameter as string;
            //check that the list control and the column are valid
            if (listControl != null && !String.IsNullOrEmpty(columnSelected))
            {
                // Column names match exactly and case-sensitively. For example, the parameter
                // "Name" with NameDescending resolves StringHeaderTemplateArrowDown, while "Type"
                // with NameDescending resolves StringHeaderTemplateDefault.
                switch (columnSelected)
                {
                    case "Priority":
                        if (selectedSortCriteria == HistorySortCriteria.PriorityAscending)
                        {
                            return listControl.TryFindResource(templateSelectedArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.PriorityDescending)
                        {
                            return listControl.TryFindResource(templateSelectedArrowDown) as DataTemplate;
                        }
                        // Priority has no default template. When the list is not sorted by
                        // priority, UnsetValue makes the binding use its fallback value or the
                        // property default.
                        return DependencyProperty.UnsetValue;
                    case "Type":
                        if (selectedSortCriteria == HistorySortCriteria.TypeAscending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.TypeDescending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowDown) as DataTemplate;
                        }
                        return listControl.TryFindResource(templateDefault) as DataTemplate;
                    case "Name":
                        if (selectedSortCriteria == HistorySortCriteria.NameAscending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.NameDescending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowDown) as DataTemplate;
                        }
                        return listControl.TryFindResource(templateDefault) as DataTemplate;
                    case "Subject":
                        if (selectedSortCriteria == HistorySortCriteria.SubjectAscending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.SubjectDescending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowDown) as DataTemplate;
                        }
                        return listControl.TryFindResource(templateDefault) as DataTemplate;
                    case "Date":
                        if (selectedSortCriteria == HistorySortCriteria.DateAscending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.DateDescending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowDown) as DataTemplate;
                        }
                        return listControl.TryFindResource(templateDefault) as DataTemplate;
                    case "Duration":
                        if (selectedSortCriteria == HistorySortCriteria.DurationAscending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowUp) as DataTemplate;
                        }
                        if (selectedSortCriteria == HistorySortCriteria.DurationDescending)
                        {
                            return listControl.TryFindResource(templateAvailableArrowDown) as DataTemplate;
                        }
                        return listControl.TryFindResource(templateDefault) as DataTemplate;
                    default:
                        break;
                }
            }
            // This is reached for a null or empty parameter, a column name not listed above, or a
            // missing list control.
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// The header template binding is one-way, so converting back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
