using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
	public class PresenceOptionInAscendingOrderConverter : IValueConverter
	{
		/// <summary>
		/// Sets up the presence option collection from the given list
		/// </summary>
		/// <param name="value">IList collection</param>
		/// <param name="targetType">Target Type</param>
		/// <param name="parameter">parameter</param>
		/// <param name="culture">CultureInfo</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding source must be a non-generic IList; any other type fails the assertion.
			var oldList = value as IList;
			Utilities.Assertion.Assert(null != oldList, "Collection is null");

			// A new collection is returned from the helper for display, so this converter works
			// only one way.
			return ConverterHelper.SetupPresenceOptionCollection(oldList);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Presence options are display-only, so converting back is not supported.
			throw new NotSupportedException();
		}
	}
}
