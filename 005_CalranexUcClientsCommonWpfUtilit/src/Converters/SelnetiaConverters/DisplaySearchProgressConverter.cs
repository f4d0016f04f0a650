/*
 * Returns true, which shows search progress, only when the search text is non-empty and neither of
 * two bool flags is set, from a multi-binding of three values.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using System.Windows.Controls;
using System.Windows.Media.Effects;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DisplaySearchPro" +
    "gressConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DisplaySearchPro" +
    "gressConverter")]
    public class DisplaySearchProgressConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Assertion.Assert(values.Length == 3, "DisplaySearchProgressConverter must be supplied with two arguments");
            // An unset first value returns false before the casts; the bool casts below expect
            // boxed bools in positions 0 and 2.
            if (values[0].Equals(DependencyProperty.UnsetValue))
            {
                return false;
            }
            bool visibility = (bool)values[0];
            string displayStr = values[1].ToString();
            bool searchFromjID = (bool)values[2];

            // For example, (false, "abc", false) gives true, while empty text or either flag set
            // to true gives false.
            return displayStr.Length > 0 && !visibility && !searchFromjID;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
