/*
 * Decides whether each of two option lines is shown, from three bound Visibility values and a
 * ConverterParameter that names the line. "Line1" is shown only while neither line value is
 * Collapsed. "Line2" is hidden when the overlay value is Collapsed or when both line values are.
 * Any other parameter is logged as a warning and collapses the target.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class OptionsLineVisibilityConvertor : IMultiValueConverter
    {
        #region Data

        /// <summary>
        /// Used only to record an unexpected ConverterParameter.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(OptionsLineVisibilityConvertor));

        #endregion

        #region IMultiValueConverter

        /// <summary>
        /// Convert line visibility to the value of properties, for example Visibility
        /// </summary>
        /// <param name="values">values[0]: LineVisibility value
        ///                      values[1]: AlternateLineVisibility value
        ///                      values[2]: OverlayLinesVisibility
        /// </param>
        /// <param name="parameter">"Line1" or "Line2"</param>
        /// <returns>Visibility of the line</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Each of the three values must be a boxed Visibility, or the cast throws. Only
            // Collapsed counts as hidden, so Hidden leaves a flag false.
            bool isLine1HideFlag = (System.Windows.Visibility)values[0] == System.Windows.Visibility.Collapsed;
            bool isLine2HideFlag = (System.Windows.Visibility)values[1] == System.Windows.Visibility.Collapsed;
            bool isOverlayLineHideFlag = (System.Windows.Visibility)values[2] == System.Windows.Visibility.Collapsed;

            if ("Line1".Equals(parameter))
            {
                if (isLine1HideFlag || isLine2HideFlag)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
             // The "Line1" block returns in both branches, so this test only sees other
             // parameters. Example: Line1 Collapsed, Line2 Visible and overlay Visible give
             // "Line2" Visible, while "Line1" gets Collapsed.
             if ("Line2".Equals(parameter))
            {
                if (isOverlayLineHideFlag)
                {
                     return Visibility.Collapsed;
                }
                else if (isLine1HideFlag)
                {
                    if (isLine2HideFlag)
                    {
                        return Visibility.Collapsed;
                    }
                }
                
                return Visibility.Visible;
            }
            else
            {
                log.Warn("Unexpected parameter has been passed in. [Parameter = " + (parameter != null ? parameter.ToString() : "null") + "]");
                return Visibility.Collapsed;
            }
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

}
