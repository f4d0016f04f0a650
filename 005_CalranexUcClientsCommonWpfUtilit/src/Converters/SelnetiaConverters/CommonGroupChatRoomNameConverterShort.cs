/*
 * Builds a short group chat room name from a room name string and an optional participant count,
 * leaving the wording to GroupChatRoomNameHelper.GetRoomName.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommonGroupChatRoomNameConverterShort")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommonGroupChatRoomNameConverterShort")]
    public class CommonGroupChatRoomNameConverterShort : IMultiValueConverter
    {
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Assertion.Assert(values[0] is String, "RoomName value passed into GroupChatRoomNameConverterShort must be a string");
            int totalParticipants = -1;
            // The count stays -1 when a second value is missing or is not a boxed int.
            if (values.Length > 1 && values[1] is int)
                totalParticipants = (int)values[1];

            // The room name must be non-null here, since ToString is called on it directly.
            return GroupChatRoomNameHelper.GetRoomName(values[0].ToString(), totalParticipants);
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
