using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
	/// <summary>
	/// Hold button check utility
	/// </summary>
	internal class HoldButtonIsEnabledConverter : IMultiValueConverter
	{
	    /// <summary>
	    /// Returns the OR of two flags, so the hold button is enabled if either flag is true.
	    /// </summary>
	    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			bool firstValue = false;
			bool secondValue = false;

			try
			{
				// Unset values stay false.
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
				// On a cast failure the converter logs and returns true, leaving the button
				// enabled.
				ILog log = LogManager.GetLogger(Assembly.GetCallingAssembly(), typeof(TwoValueBooleanOrConverter));
				log.Debug("Unable to Convert to Boolean", ex);
				
				return true;
			}
            return firstValue || secondValue;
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
