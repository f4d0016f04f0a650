using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used to compare CommunicationEvent based on the contact name (displayable name). Contact may be voicemail contact or UC contact
    public class CommunicationEventVoiceMailNameComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByNameVoicemail;
        }

        //
        // Summary:
        //     Used to compare 2 Communication events based on the contact displayable name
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
            // Both items must be communication events with at least one remote participant and one
            // media entry.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            Assertion.Assert(communicationEvent != null, "CommunicationEvent object is null");
            Assertion.Assert(communicationEvent2 != null, "CommunicationEvent object is null");
            // Contact display names are used only when both events have a contact; otherwise the
            // first media display name of each is compared.
            if (communicationEvent.RemoteParticipants[0].Contact != null && communicationEvent2.RemoteParticipants[0].Contact != null)
            {
                return communicationEvent.RemoteParticipants[0].Contact.DisplayName.CompareTo(communicationEvent2.RemoteParticipants[0].Contact.DisplayName);
            }

            return communicationEvent.RemoteParticipants[0].Media[0].DisplayName.CompareTo(communicationEvent2.RemoteParticipants[0].Media[0].DisplayName);
        }
    }

}
