using System;
using System.Xml.Serialization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:ContactPresenceIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:ContactPresenceIconConverter")]
    public class ContactPresenceIconConverter : IMultiValueConverter
    {
        private const string BLOCKED_IMAGE = @"pack://application:,,,/Calranex.Uc.Clients.Common.WpfResourceLibrary;component/Resources/Images/CUCIRTXImages/privacy_blocked.png";
        public const string SECOND_PARAMETER_IS_BLOCKED_STATUS = "SecondParameterIsBlockedStatus";

        /// <summary>
        /// Always returns null, so no presence icon is drawn whatever the inputs; ContactIsBlocked
        /// is not called here.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // no image should be displayed for contact presence
            return null;

        }

        /// <summary>
        /// method to determine first if it's a blocked contact and if
        /// it has been blocked.  the second parameter will either be the blocked status
        /// or the icon for the presence.  the second parameter must be explained in the
        /// xaml in order to be set properly
        /// 
        /// returns TRUE if blocked, FALSE otherwise
        /// </summary>
        private bool ContactIsBlocked(Object[] values, Object parameter)
        {            
            // check if we received a blocked boolean value for the blocked status
            if (SECOND_PARAMETER_IS_BLOCKED_STATUS.Equals(parameter) && values[1] is bool)
            {
                // contact was blocked
                if ((bool)values[1])
                {
                    // values[1] counts as the blocked flag only when the parameter names it so;
                    // otherwise it is taken to be the presence icon.
                    return true;
                }
            }

            // A fourth bool value can mark the contact blocked whatever the parameter is.
            if (values.Length >= 4 && values[3] is bool)
            {
                // contact was blocked
                if ((bool)values[3])
                {
                    return true;
                }
            }

            return false;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
