using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Boolean AND Converter
    /// </summary>
    public class TwoValueBooleanAndConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts two Boolean values by performing a logical AND operation.
        /// 
        /// The converter returns <c>False</c> if any of the two parameters is <c>False</c>.
        /// Returns <c>True</c> in any other case.
        /// </summary>
        /// <param name="values">Array of values bound as convert parameters. Expected is an array of two booleans.</param>
        /// <param name="targetType">Data type of the convert result. Actually not not used, because only boolean type is used.</param>
        /// <param name="parameter">Additional parameter for the convert algorithm. Actually not used.</param>
        /// <param name="culture">Actually not used.</param>
        /// <returns><c>True</c> or <c>False</c>.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool firstValue = false;
            bool secondValue = false;

            try
            {
                // An unset binding value leaves its flag false, so the result is false without
                // throwing.
                if (values[0] != DependencyProperty.UnsetValue && values[0] != null)
                {
                    firstValue = (bool)values[0];
                }
                if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
                {
                    secondValue = (bool)values[1];
                }
            }
            catch (InvalidCastException ex)
            {
                // The logger is created only on this failure path, so successful conversions never
                // touch log4net.
                ILog log = LogManager.GetLogger(Assembly.GetCallingAssembly(), typeof(TwoValueBooleanOrConverter));
                log.Debug("Unable to Convert to Boolean", ex);

                // A value of the wrong type yields true, which leaves the bound target enabled or
                // visible rather than hiding it on a bad binding.
                return true;
            }

            // This is a plain AND: true only when both flags are true.
            return firstValue ? secondValue : false;
        }

        /// <summary>
        /// Not implemented because it's not necessary for this binding.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetTypes">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
