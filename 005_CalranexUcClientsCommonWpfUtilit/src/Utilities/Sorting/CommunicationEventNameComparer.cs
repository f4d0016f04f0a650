/*
 * Orders communication events by their first remote participant and reports SortByName as its sort
 * type. Compare casts both items and chooses a path. If either participant's contact display name
 * is null, it compares the display names of the first media entries. Otherwise
 * SortByContactDisplayName compares the contact names, and an empty name is replaced by the first
 * media address, or by the contact type text when that media entry is null.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Class for comparing communication events by name.
    /// </summary>
    /// <seealso cref="System.Collections.IComparer"/>
    public class CommunicationEventNameComparer : IComparer<object>, ITypedComparer
    {
        /// <summary>
        /// Gets the comperar sort type.
        /// </summary>
        /// <returns>SortType enum value.</returns>
        public SortType GetComparerSortType()
        {
            return SortType.SortByName;
        }

        /// <summary>
        /// Implements <see cref="IComparer.Compare"/>.  This method compares two communication events by the name of their first remote participant.
        /// </summary>
        /// <param name="x">First CommunicationEvent.</param>
        /// <param name="y">Second CommunicationEvent.</param>
        public int Compare(object x, object y)
        {
            CommunicationEvent xCommunication = x as CommunicationEvent;
            CommunicationEvent yCommunication = y as CommunicationEvent;

            Assertion.Assert(xCommunication != null, "CommunicationEvent object is null");
            Assertion.Assert(yCommunication != null, "CommunicationEvent object is null");
            // Only the first remote participant and its first media entry are used, so both lists
            // need at least one item. A null name on either side sends both sides down the media
            // path, so the two keys compared are always of the same kind.
            if (xCommunication.RemoteParticipants[0].Contact.DisplayName == null || yCommunication.RemoteParticipants[0].Contact.DisplayName == null)
            {
                return this.SortByMediaDisplayName(xCommunication.RemoteParticipants[0].Media[0], yCommunication.RemoteParticipants[0].Media[0]);
            }

            return this.SortByContactDisplayName(xCommunication.RemoteParticipants[0], yCommunication.RemoteParticipants[0]);
        }

        public int SortByContactDisplayName(HistoricalParticipant participant1, HistoricalParticipant participant2)
        {
            // For example, an empty name with first media address "a@x" against a contact named
            // "Bob" compares "a@x" with "Bob".
            if (participant1.Contact.DisplayName == string.Empty)
            {
                string participantAddress1 = participant1.Media[0] != null ? participant1.Media[0].Address : participant1.Contact.Type.ToString();
                if (participant2.Contact.DisplayName == string.Empty)
                {
                    string participantAddress2 = participant2.Media[0] != null ? participant2.Media[0].Address : participant2.Contact.Type.ToString();
                    // String.CompareTo is culture-sensitive and not ordinal, so the order follows
                    // the current culture.
                    return participantAddress1.CompareTo(participantAddress2);
                }

                return participantAddress1.CompareTo(participant2.Contact.DisplayName);
            }
            else
            {
                // Here participant1 has a non-empty name, and only participant2 may need its
                // address or type text instead.
                if (participant2.Contact.DisplayName == string.Empty)
                {
                    string participantAddress2 = participant2.Media[0] != null ? participant2.Media[0].Address : participant2.Contact.Type.ToString();
                    if (participant1.Contact.DisplayName == string.Empty)
                    {
                        string participantAddress1 = participant1.Media[0] != null ? participant1.Media[0].Address : participant1.Contact.Type.ToString();
                        return participantAddress1.CompareTo(participantAddress2);
                    }

                    return participant1.Contact.DisplayName.CompareTo(participantAddress2);
                }

                return participant1.Contact.DisplayName.CompareTo(participant2.Contact.DisplayName);
            }
        }

        public int SortByMediaDisplayName(HistoricalMedia media1, HistoricalMedia media2)
        {
            // media1.DisplayName must not be null. A null media2.DisplayName sorts first, because
            // String.CompareTo places null before any string.
            return media1.DisplayName.CompareTo(media2.DisplayName);
        }
    }
}
