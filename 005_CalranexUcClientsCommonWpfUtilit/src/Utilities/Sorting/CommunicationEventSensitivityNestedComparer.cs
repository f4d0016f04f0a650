using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    /// <summary>
    /// Sorts by read state, then encryption, then secure flag, then sensitivity, each later
    /// comparer breaking ties left by the earlier ones.
    /// </summary>
    internal class CommunicationEventSensitivityNestedComparer : IComparer<object>, ITypedComparer
    {
        private static NestedComparer<object> nestedStaticCommunicationComparer;


        //
        // Summary:
        //     The nested static communication comparer.
        private static IComparer<object> NestedStaticCommunicationComparer
        {
            get
            {
                // Built once and shared by all instances; the order of AddComparer calls sets the
                // priority of the keys.
                if (nestedStaticCommunicationComparer == null)
                {
                    nestedStaticCommunicationComparer = new NestedComparer<object>();
                    nestedStaticCommunicationComparer.AddComparer(new CommunicationEventReadComparer());
                    nestedStaticCommunicationComparer.AddComparer(new CommunicationEventEncryptedComparer());
                    nestedStaticCommunicationComparer.AddComparer(new CommunicationEventSecureComparer());
                    nestedStaticCommunicationComparer.AddComparer(new CommunicationEventSensitivityComparer());
                }

                return nestedStaticCommunicationComparer;
            }
        }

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
        //     Perform the comparison on two Events.
        //
        // Parameters:
        //   x:
        //     a communication event object.
        //
        //   y:
        //     a communication event object.
        //
        // Returns:
        //     Returns 0 if equal, >0 if x > y, <0 if x < y.
        public int Compare(object x, object y)
        {
            return NestedStaticCommunicationComparer.Compare(x, y);
        }
    }

}
