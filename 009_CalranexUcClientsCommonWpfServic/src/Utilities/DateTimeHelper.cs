using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class DateTimeHelper
    {
        //Helper method to convert millisecond epoch timestamps into ticks so they can be created into dates
        public static Int64 ConvertMillisecondTimestampToTicks(Int64 millisecondTimestamp)
        {
            // The timestamp counts milliseconds since 1970-01-01, e.g. 1000 gives the epoch ticks
            // plus 10,000,000.
            return EPOCH.AddMilliseconds(millisecondTimestamp).Ticks;
        }

        //Helper method to convert DateTime.Ticks into milliscond timestamps.
        public static Int64 ConvertTicksTimestampToMilliseconds(Int64 tickTimestamp)
        {
            // Integer division truncates toward zero, so any sub-millisecond remainder is dropped.
            return (tickTimestamp - EPOCH.Ticks)/TimeSpan.TicksPerMillisecond;
        }
        /// <summary>
        /// The epoch has DateTimeKind.Unspecified, so conversions do not shift for the local time
        /// zone.
        /// </summary>
        private static DateTime EPOCH = new DateTime(1970,1,1,0,0,0);
    }
}
