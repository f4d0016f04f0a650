/*
 * Combines two bound booleans: by default their OR, and with the parameter "Reverse" true only
 * when both are false. The parameter "true" short-circuits to true without reading the values, and
 * a value that cannot be unboxed as bool is logged at debug level and also yields true.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class TwoValueBooleanOrConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Compared as an ordinal string, so a boxed bool true or "True" does not trigger this
            // shortcut.
            if ((parameter != null) && ("true".Equals(parameter)))
            {
                return true;
            }

            bool invertValues = false;
            if (parameter is string && (string)parameter == "Reverse")
            {
                invertValues = true;
            }

            bool bValue0 = false;
            bool bValue1 = false;
            try
            {
                // An unset input counts as false instead of failing the conversion.
                if (values[0] != DependencyProperty.UnsetValue)
                {
                    // A null entry throws NullReferenceException on unboxing and any non-bool
                    // throws InvalidCastException; both are caught below.
                    bValue0 = (bool)values[0];
                }
                if (values[1] != DependencyProperty.UnsetValue)
                {
                    bValue1 = (bool)values[1];
                }
            }
            catch (Exception ice) when (ice is InvalidCastException || ice is NullReferenceException)
            {
                ILog log = LogManager.GetLogger(Assembly.GetCallingAssembly(), typeof(TwoValueBooleanOrConverter));
                log.Debug("Unable to Convert to Boolean", ice);

                return true;
            }
            // Example: false and true give true; with "Reverse" the same inputs give false, and
            // only false and false give true.
            return !invertValues ? (bValue0 || bValue1) : (!bValue0 && !bValue1);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
