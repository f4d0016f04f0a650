namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections.Generic;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// MeetingListComparer compares the 2 MeetingSummary instances.
    /// </summary>
    public class MeetingListComparer : IComparer<MeetingSummary>
    {
        /// <summary>
        /// Compares two MeetingSummary objects by start time.
        /// </summary>
        /// <param name="x">meetingX the first MeetingSummary instance</param>
        /// <param name="y">meetingY the second MeetingSummary instance</param>
        /// <returns>Indicator Value</returns>
        public int Compare(MeetingSummary x, MeetingSummary y)
        {
            // A null meeting compares as equal to anything, so nulls have no fixed position.
            if (x == null || y == null)
            {
                return 0;
            }

            // Earlier start times sort first.
            return System.DateTime.Compare(x.StartDateTime, y.StartDateTime);
        }
    }
}
