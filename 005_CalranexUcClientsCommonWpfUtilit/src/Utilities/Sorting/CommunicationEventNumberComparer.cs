using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used to compare CommunicationEvent based on the number
    public class CommunicationEventNumberComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByNumber;
        }

        //
        // Summary:
        //     Used to compare 2 CommunicationEvent based on the number
        //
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
            // Both arguments must be communication events with at least one remote participant,
            // and that participant needs at least one media entry.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            Assertion.Assert(communicationEvent != null, "CommunicationEvent object is null");
            Assertion.Assert(communicationEvent2 != null, "CommunicationEvent object is null");
            // Business phones are compared only when both events have a contact; otherwise the
            // first media address of each is used.
            if (communicationEvent.RemoteParticipants[0].Contact != null && communicationEvent2.RemoteParticipants[0].Contact != null)
            {
                return string.Compare(communicationEvent.RemoteParticipants[0].Contact.BusinessPhone, communicationEvent2.RemoteParticipants[0].Contact.BusinessPhone);
            }

            return communicationEvent.RemoteParticipants[0].Media[0].Address.CompareTo(communicationEvent2.RemoteParticipants[0].Media[0].Address);
       }
    }
}
