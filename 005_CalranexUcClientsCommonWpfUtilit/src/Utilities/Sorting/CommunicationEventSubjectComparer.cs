using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used to compare CommunicationEvent based on the subject property
    public class CommunicationEventSubjectComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortBySubject;
        }

        //
        // Summary:
        //     Used to compare 2 Communication events based on their subjects
        //
        // Parameters:
        //   x:
        //     Communication Event as object
        //
        //   y:
        //     Communication Event as object
        //
        // Returns:
        //      Comparison result as int: "<0", "0", ">0"
        public int Compare(object x, object y)
        {
            // Both items must be communication events.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            Assertion.Assert(communicationEvent != null, "CommunicationEvent object is null");
            Assertion.Assert(communicationEvent2 != null, "CommunicationEvent object is null");
            // A null Subject on the first item throws; the comparison follows String.CompareTo,
            // which is culture sensitive.
            return communicationEvent.Subject.CompareTo(communicationEvent2.Subject);
        }
    }
}
