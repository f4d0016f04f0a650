namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System;
    using System.Collections.Generic;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// MeetingInfoComparer compares 2 MeetingInfo instances.
    /// </summary>
    internal class MeetingInfoComparer : IComparer<MeetingInfo>
    {
        /// <summary>
        /// Compares two MeetingInfo objects.
        /// </summary>
        /// <param name="meetingX">the first MeetingInfo instance</param>
        /// <param name="meetingY">the second MeetingInfo instance</param>
        /// <returns>Indicator Value</returns>
        public int Compare(MeetingInfo meetingX, MeetingInfo meetingY)
        {
            if (meetingX == null || meetingY == null)
            {
                return 0;
            }

            // Titles are compared with current-culture rules, so the order can differ between
            // locales.
            return string.Compare(meetingX.MeetingTitle, meetingY.MeetingTitle, StringComparison.CurrentCulture);
        }
    }
}
