using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    //
    // Summary:
    //     Used as a secondary level sorter. It has more details about instance of the CommunicationEvent
    //     "IM from group chat" is different with "OneToOne IM"
    public class CommunicationEventTypeIMComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     The sort type for this comparer.
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByTypeIM;
        }

        //
        // Summary:
        //     Get the detailed value for IM event. Used for compare
        // Parameters:
        //   e:
        //      CommunicationEvent
        //
        // Returns:
        //     the value of type as int : IM GC(1), IM OneTOOne(0), InPresence(3)
        private int GetValueForIMEvent(CommunicationEvent e)
        {
            //way to detect IncomingPresenceSubscription
            if (e.GetType().IsAssignableFrom(typeof(IncomingPresenceSubscriptionEvent)))
                return 3;

            // Anything that is not a presence subscription must be a conversation history entry
            // that is an IM event.
            ConversationHistoryEvent cce = e as ConversationHistoryEvent;
            Assertion.Assert(cce != null, "Only 3 types of events are possible within IM history");
            Assertion.Assert(cce.IsIMEvent(), "Only 3 types of events are possible within IM history");

            //1-n chat is it's a chatroom
            if (cce.IsGroupChat)
                return 1;

            //1-1 chat is it' not
            return 0;
        }

        //
        // Summary:
        //     Get the comparison result.
        // Parameters:
        //   a:
        //     Value of the object to be compared
        //
        //   b:
        //     Value of the object to be compared
        //
        // Returns:
        //    the comparison result as int: -1, 0 or 1
        private int getComparisonResult(int a, int b)
        {
            // Maps the ordering of the two ranks to exactly -1, 0 or 1.
            if (a >= b)
            {
                if (a == b)
                {
                    return 0;
                }
                return 1;
            }
            else
            {
                return -1;
            }
        }

        //
        // Summary:
        //     Used to compare 2 CommunicationEvents
        //
        // Parameters:
        //   a:
        //     Communication Event as object
        //
        //   b:
        //     Communication Event as object
        //
        // Returns:
        //     Comparison result as int: "<0", "0", ">0"
        public int Compare(object a, object b)
        {
            // Null or non-event arguments are not checked here before their type is read.
            int aType = GetValueForIMEvent(a as CommunicationEvent);
            int bType = GetValueForIMEvent(b as CommunicationEvent);

            return getComparisonResult(aType, bType);
        }
    }

}
