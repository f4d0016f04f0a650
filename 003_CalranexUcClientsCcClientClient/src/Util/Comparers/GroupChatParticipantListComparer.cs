namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares the participant list items
    /// </summary>
    internal class GroupChatParticipantListComparer : IComparer
    {
        /// <summary>
        /// Returns a value indicating whether two objects are equal
        /// </summary>
        /// <param name="x">first participant</param>
        /// <param name="y">second participant</param>
        /// <returns>result of comparison of contact list items</returns>
        public int Compare(object x, object y)
        {
            // Mixed or unknown types fall through and return 0.
            if (x is Participant && y is Participant)
            {
                return CompareParticipants((Participant)x, (Participant)y);
            }

            if (x is HistoricalParticipant && y is HistoricalParticipant)
            {
                return CompareHistoricalParticipants((HistoricalParticipant)x, (HistoricalParticipant)y);
            }

            // The assertion condition is the constant true, so reaching this point never triggers
            // it.
            Assertion.Assert(true, "GroupChatParticipantComparer requires two valid participants");
            return 0;
        }

        /// <summary>
        /// Returns comparison value of two participants
        /// </summary>
        /// <param name="p1">first participant</param>
        /// <param name="p2">second participant</param>
        /// <returns>The comparison value of two participants</returns>
        private static int CompareParticipants(Participant p1, Participant p2)
        {
            // Joined participants sort before those who are not joined; within the same joined
            // state they sort by display name.
            if (p1.IsJoinedToIMGroupChat == p2.IsJoinedToIMGroupChat)
            {
                return new ContactDisplayNameComparer().Compare(p1.Contact, p2.Contact);
            }

            if (!p1.IsJoinedToIMGroupChat)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Returns comparison value of two participants
        /// </summary>
        /// <param name="p1">first participant</param>
        /// <param name="p2">second participant</param>
        /// <returns>The comparison value of two participants</returns>
        private static int CompareHistoricalParticipants(HistoricalParticipant p1, HistoricalParticipant p2)
        {
            // Two historical participants with no contact count as equal. If only one contact is
            // null, that participant sorts after the other within the same joined state.
            if (p1.Contact == null && p2.Contact == null)
            {
                return 0;
            }

            if (p1.IsJoinedToIMGroupChat == p2.IsJoinedToIMGroupChat)
            {
                if (p1.Contact == null || p2.Contact == null)
                {
                    return p1.Contact == null ? 1 : -1;
                }

                return new ContactDisplayNameComparer().Compare(p1.Contact, p2.Contact);
            }

            if (!p1.IsJoinedToIMGroupChat)
            {
                return 1;
            }

            return -1;
        }
    }
}
