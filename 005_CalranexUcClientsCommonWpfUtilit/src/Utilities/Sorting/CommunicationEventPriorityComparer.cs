using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used to compare CommunicationEvent based on the priority (importance)
    public class CommunicationEventPriorityComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByPriority;
        }


        //
        // Summary:
        //     Used to compare 2 CommunicationEvents based on priority (importance)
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
            // Only voicemail events can be ranked here; any other event type fails the assertion.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            VoiceMailEvent voiceMailEvent = communicationEvent as VoiceMailEvent;
            VoiceMailEvent voiceMailEvent2 = communicationEvent2 as VoiceMailEvent;
            Assertion.Assert(voiceMailEvent != null, "VoiceMailEvent object is null");
            Assertion.Assert(voiceMailEvent2 != null, "VoiceMailEvent object is null");
            // Importance uses its own CompareTo, so the order follows that type's natural
            // ordering.
            return voiceMailEvent.Importance.CompareTo(voiceMailEvent2.Importance);
        }
    }
}
