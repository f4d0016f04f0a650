using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter to determine the item template of IM message.
    /// If the IM message has a delivery error then that particular message gets rendered with different template.
    /// </summary>
    public class IMMessageRenderConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Returns the message only when the error dictionary is present; otherwise null, whatever
        /// the message.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object msg;

            // Get possible send errors (if there are any)
            Dictionary<Contact, Style> errorDict = values[1] as Dictionary<Contact, Style>;

            // Check to see if the message has any errors
            if (errorDict != null && (msg = values[0] as GroupedInstantMessage) != null)
            {
                return msg as GroupedInstantMessage;
            }

            return null;
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
