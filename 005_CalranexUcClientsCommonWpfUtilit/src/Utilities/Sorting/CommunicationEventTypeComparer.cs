using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used to compare CommunicationEvent based on the activity property (type of communication)
    public class CommunicationEventTypeComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByType;
        }

        //
        // Summary:
        //     Used to compare 2 CommunicationEvents based on the communication type (call, pendingIM, etc)
        // Parameters:
        //   x:
        //     Communication Event as object
        //
        //   y:
        //     Communication Event as object
        //
        // Returns:
        //     Comparison result as int: "<0", "0", ">0"
        public int Compare(object x, object y)
        {
            // Both items must be communication events.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            Assertion.Assert(communicationEvent != null, "CommunicationEvent object is null");
            Assertion.Assert(communicationEvent2 != null, "CommunicationEvent object is null");
            // Activity values are compared by their natural ordering, which groups events of the
            // same kind together.
            return communicationEvent.Activity.CompareTo(communicationEvent2.Activity);
        }
    }
}
