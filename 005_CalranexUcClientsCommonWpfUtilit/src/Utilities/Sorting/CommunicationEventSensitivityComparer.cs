using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{

    //
    // Summary:
    //     Used to compare CommunicationEvent based on the sensitivity property of VoicemailEvent
    public class CommunicationEventSensitivityComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortBySensitivity;
        }

        //
        // Summary:
        //     Used to compare 2 VoiceMail events based on sensitivity property
        //
        // Parameters:
        //   x:
        //     Communication Event as object
        //
        //   y:
        //     Communication Event as object
        //
        // Returns:
        //    Comparison result as int: "<0", "0", ">0"
        public int Compare(object x, object y)
        {
            // Both items must be voicemail events; other communication events fail the assertion.
            CommunicationEvent communicationEvent = x as CommunicationEvent;
            CommunicationEvent communicationEvent2 = y as CommunicationEvent;
            VoiceMailEvent voiceMailEvent = communicationEvent as VoiceMailEvent;
            VoiceMailEvent voiceMailEvent2 = communicationEvent2 as VoiceMailEvent;
            Assertion.Assert(voiceMailEvent != null, "CommunicationEvent object is null");
            Assertion.Assert(voiceMailEvent2 != null, "CommunicationEvent object is null");
            // Sensitivity uses its own CompareTo, so the order follows that type's natural
            // ordering.
            return voiceMailEvent.Sensitivity.CompareTo(voiceMailEvent2.Sensitivity);
        }
    }
}
