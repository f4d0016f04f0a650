namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Class for comparing communication events by read.
    /// </summary>
    /// <seealso cref="System.Collections.IComparer"/>
    public class CommunicationEventReadComparer : IComparer<object>, ITypedComparer
    {
        /// <summary>
        /// Gets the comperar sort type.
        /// </summary>
        /// <returns>SortType enum value.</returns>
        public SortType GetComparerSortType()
        {
            return SortType.SortByRead;
        }

        /// <summary>
        /// Implements <see cref="IComparer.Compare"/>.  This method compares two communication events by their read flag.
        /// </summary>
        /// <param name="x">First CommunicationEvent.</param>
        /// <param name="y">Second CommunicationEvent.</param>
        public int Compare(object x, object y)
        {
            CommunicationEvent xCommunication = x as CommunicationEvent;
            CommunicationEvent yCommunication = y as CommunicationEvent;

            Assertion.Assert(xCommunication != null, "CommunicationEvent object is null");
            Assertion.Assert(yCommunication != null, "CommunicationEvent object is null");

            // On a bool comparison, false sorts before true, so events with Read false come first
            // in ascending order.
            return xCommunication.Read.CompareTo(yCommunication.Read);
        }
    }
}
