using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// ListView width converter.
    /// </summary>
    public class ListViewWidthConverter : IValueConverter
    {
        /// <summary>
        /// Calculates ListView width
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">List view widh in int or percentage in double</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Retured value to target.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == DependencyProperty.UnsetValue || value == null)
            {
                // NaN leaves the width unset, so layout sizes the view automatically.
                return double.NaN;
            }

            ListView targetListView = value as ListView;
            return CalculateWidth(targetListView, parameter);
        }

        /// <summary>
        /// ConvertBack method, currently not implemented.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>If implemented, value what will be returned to source object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calculates ListView width
        /// </summary>
        /// <param name="listView">ListView</param>
        /// <param name="parameter">List view widh as int or in percentage as double</param>
        /// <returns></returns>
        public static double CalculateWidth(ListView listView, object parameter)
        {        
            // A View that is not a GridView makes thisView null, and the fixed-width branch would
            // then throw.
            GridView thisView = listView.View as GridView;
            int parameterInt = 0;
            bool isPercentage = false;
            // Any parameter that is not an int is treated as a percentage string with one trailing
            // character, such as "0.5%".
            if (parameter != null)
                isPercentage = !Int32.TryParse(parameter.ToString(), out parameterInt);
            
            if (isPercentage)
            {
                string percentText = parameter.ToString();
                // The number is used as a fraction, not as a percent: "0.5%" on a 400-wide view
                // gives 200, while "50%" would give 20000.
                double fraction = double.Parse(percentText.Substring(0, percentText.Length -1), System.Globalization.CultureInfo.InvariantCulture);
                
                return listView.ActualWidth * fraction;
            }
            else
            {
                
                double fixedWidth = 0;
                // All columns except the last are summed; the last column receives the remaining
                // width.
                for (int i = 0; i < thisView.Columns.Count - 1; i++)
                {
                    fixedWidth += thisView.Columns[i].ActualWidth;
                }

                // Example: a 500-wide view with fixed columns of 300 leaves 200, which is returned
                // if it exceeds the parameter; otherwise the parameter acts as the minimum width.
                double test = (listView.ActualWidth - fixedWidth);
                
                if (test > parameterInt)
                {
                    return test;
                }
                return parameterInt;
            }
        }
    }
}
