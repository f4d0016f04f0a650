namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Class for comparing communication events by duration.
    /// </summary>
    /// <seealso cref="System.Collections.IComparer"/>
    public class CommunicationEventDurationComparer : IComparer<object>, ITypedComparer
    {
        /// <summary>
        /// Gets the comperar sort type.
        /// </summary>
        /// <returns>SortType enum value.</returns>
        public SortType GetComparerSortType()
        {
            return SortType.SortByDuration;
        }

        /// <summary>
        /// Implements <see cref="IComparer.Compare"/>.  This method compares two communication events by their duration.
        /// </summary>
        /// <param name="x">First CommunicationEvent.</param>
        /// <param name="y">Second CommunicationEvent.</param>
        public int Compare(object x, object y)
        {
            CommunicationEvent xCommunication = x as CommunicationEvent;
            CommunicationEvent yCommunication = y as CommunicationEvent;

            Assertion.Assert(xCommunication != null, "CommunicationEvent object is null");
            Assertion.Assert(yCommunication != null, "CommunicationEvent object is null");

            // Events are ordered by ascending Duration, shortest first. Items that are not a
            // CommunicationEvent become null through the "as" cast and fail the asserts.
            return xCommunication.Duration.CompareTo(yCommunication.Duration);
        }
    }
}
