/*
 * Returns a boolean that is true only when the bound search text is non-empty and the first bound
 * flag is false. The converter expects exactly two values, a boolean flag followed by the search
 * text, and checks the count with an assertion.
 */
using System;
using System.Windows.Data;
using System.Xml.Serialization;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    /// <summary>
    /// Note that for now, all this converter does is support the creation of the non predictive search progress bar
    /// for the search in my phone.
    /// </summary>
    [XmlRootAttribute( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DisplayNonPredictiveSearchProgressConverter" )]
    [XmlType( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DisplayNonPredictiveSearchProgressConverter" )]
    class DisplayNonPredictiveSearchProgressConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert( object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            Assertion.Assert( values.Length == 2, "DisplaySearchProgressConverter must be supplied with two arguments" );

            // An unset flag returns false before the unboxing below could fail.
            if( values[0].Equals(System.Windows.DependencyProperty.UnsetValue) )
            {
                return false;
            }

            bool isNonPredictive = (bool)values[0];
            // ToString lets any bound object supply the text. For example, a flag of false with
            // text "ab" gives true, and empty text gives false.
            string searchText = values[1].ToString();

            return searchText.Length > 0 && !isNonPredictive;
        }

        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
