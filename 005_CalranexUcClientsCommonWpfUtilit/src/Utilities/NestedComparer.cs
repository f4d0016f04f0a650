/*
 * Chains comparers in the order they were added, so each later comparer only breaks ties left by
 * earlier ones; Compare returns the first nonzero result.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    using System.Collections;
    using System.Collections.Generic;

    public class NestedComparer<T> : IComparer<T>
    {
        // List of IComparers
        private List<IComparer<T>> comparers = new List<IComparer<T>>();

        public NestedComparer()
        {
        }

        public void AddComparer(IComparer<T> comparer)
        {
            comparers.Add(comparer);
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            foreach (IComparer<T> comparer in comparers)
            {
                int result = comparer.Compare(x, y);
                // Zero means a tie, so move on to the next comparer.
                if (result != 0)
                {
                    return result;
                }
            }

            // Reached when every comparer ties, or when none were added.
            return 0;
        }

        #endregion
    }
}
