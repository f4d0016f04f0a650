using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// ObservableCollection that reorders in place with Move, so bound views receive move
    /// notifications instead of a reset.
    /// </summary>
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public void Sort<TKey>(Func<T, TKey> keySelector)
        {
            Sort(keySelector, ListSortDirection.Ascending);
        }
        public void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            // Any direction other than Ascending or Descending leaves the order unchanged.
            switch (direction)
            {
                case ListSortDirection.Ascending:
                    InternalSort(this.Items.OrderBy(keySelector));
                    break;

                case ListSortDirection.Descending:
                    InternalSort(this.Items.OrderByDescending(keySelector));
                    break;
            }
        }
        public void Sort<TKey1, TKey2>(Func<T, TKey1> keySelector1, IComparer<TKey1> comparer1, Func<T, TKey2> keySelector2, IComparer<TKey2> comparer2)
        {
            InternalSort(this.Items.OrderBy(keySelector1, comparer1).ThenBy(keySelector2, comparer2));
        }

        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            InternalSort(this.Items.OrderBy(keySelector, comparer));
        }

        /// <summary>
        /// Each item is moved to its final index in sorted order, so earlier positions are already
        /// settled when later items move. IndexOf finds the first equal item, so duplicates or
        /// items with equal values may not end up in the same order as sortedItems.
        /// </summary>
        private void InternalSort(IEnumerable<T> sortedItems)
        {
            var sortedItemsList = sortedItems.ToList();

            foreach (var item in sortedItemsList)
            {
                Move(base.IndexOf(item), sortedItemsList.IndexOf(item));
            }
        }

        /// <summary>
        /// Takes in an Icomparer for the collection so that can insert an item to the correct position.
        /// </summary>
        /// <param name="comparer"></param>
        /// <param name="itemToAdd"></param>
        public void AddSorted(IComparer<T> comparer, T itemToAdd)
        {
            // Adds through the collection, so adding a sorted item raises a CollectionChanged
            // notification. The collection must already be ordered by the same comparer for the
            // binary search to be meaningful.
            if (this.Items.Count == 0)
            {
                this.Add(itemToAdd);
                return;
            }
            // The cast relies on Items being a List<T>. A negative result is the bitwise
            // complement of the insertion point, for example ~3 = -4, which gives back 3.
            int index = ((List<T>)this.Items).BinarySearch(itemToAdd, comparer);
            if (index < 0)
                index = ~index;
            this.Insert(index, itemToAdd);
        }
    }
}
