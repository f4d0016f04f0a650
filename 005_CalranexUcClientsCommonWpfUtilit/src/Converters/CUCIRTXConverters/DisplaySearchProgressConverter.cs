/*
 * Decides whether the search progress indicator is shown, from three bound values: a
 * search-clicked flag, the selected number and an error-message flag.
 */
using System;
using System.Windows.Data;
using System.Xml.Serialization;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:DisplaySearchProgressConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:DisplaySearchProgressConverter")]    
    public class DisplaySearchProgressConverter : IMultiValueConverter
    {
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Assertion.Assert(values.Length == 3, "DisplaySearchProgressConverter must be supplied with two arguments");

            // An unset first value hides the indicator without reading the other two.
            if (values[0].Equals(DependencyProperty.UnsetValue))
                return false;
            else
            {
                bool searchBtnClicked = (bool)values[0];

                string selectedNumStr = values[1].ToString();

                bool displayErrorMsg = (bool)values[2];

                // True only when a number is present, the search button has not been clicked and
                // no error is shown; for example (false, "5551", false) gives true and (false, "",
                // false) gives false.
                return (selectedNumStr.Length > 0) && !searchBtnClicked && !displayErrorMsg;
            }
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
