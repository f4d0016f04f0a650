using System;
using System.Xml.Serialization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommonGroupChatRoomNameConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommonGroupChatRoomNameConverter")]
    [ValueConversion(typeof(string), typeof(string))]
    public class CommonGroupChatRoomNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Reads up to five inputs; values[0] and values[1] are indexed without a length check, so
        /// at least two are required.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            bool isUnnamed = false;
            // values.Length > 0 && values[0] is bool should always be true... but just in case there is a bug
            bool? bisUnnamed = values[0] as bool?;
            if (bisUnnamed.HasValue)
                isUnnamed = bisUnnamed.Value;

            // Five inputs:
            // The first is a flag for the room being "unnamed" or user-less, the text is determined by this flag.
            // The second is the readableUri - if this is missing, no roomDisplayName will show
            // The third is the roomDisplayName - this will override and show this text if it exists and readableUri exists.
            // The fourth is the flag that signals an added room DisplayName was finalized
            // The fifth is the number of remote participants, -1 by default
            string roomName = values[1] as string;
            string roomDisplayName = null;
            bool isFinalized = false;
            int totalParticipants = -1;
            // Display name, finalized flag and count are read only when a readable uri is present;
            // otherwise they stay null, false and -1.
            if (roomName != null)
            {
                // There is a readable uri in the converter, so pass on the displayName if it exists with it 
                roomDisplayName = values[2] as string;
                // values[2] and values[3] are indexed without a length check, so once a uri string
                // is bound, at least four inputs must be bound.
                bool? bisFininalized = values[3] as bool?;
                if (bisFininalized.HasValue)
                    isFinalized = (bool)bisFininalized.Value;
                if (values.Length > 4 && values[4] is int)
                    totalParticipants = (int)values[4];
            }

            // new room chat header control name 
            return GroupChatRoomNameHelper.GetRoomDisplayNameFromRoomName(isUnnamed, roomName, roomDisplayName,
                                                                          isFinalized, totalParticipants);
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            // No support for converting back 
            throw new NotSupportedException();
        }
    }
}
