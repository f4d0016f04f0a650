/*
 * Presents a SortableObservableCollection as read-only while still letting holders reorder it.
 * Each Sort overload forwards to the wrapped collection. The base wrapper views that same
 * collection, so the new order reaches this view's observers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class ReadOnlySortableObservableCollection<T> : ReadOnlyObservableCollection<T>
    {
        /// <summary>
        /// This is the same instance the base class wraps, kept so sorting can reach it. Items
        /// still can't be added or removed through this view.
        /// </summary>
        private SortableObservableCollection<T> collection;
        public ReadOnlySortableObservableCollection(SortableObservableCollection<T> collection) : base(collection) 
        {
            this.collection = collection;
        }

        public virtual void Sort<TKey>(Func<T, TKey> keySelector, ListSortDirection direction)
        {
            collection.Sort<TKey>(keySelector, direction);
        }

        /// <summary>
        /// Orders by the first key and breaks ties with the second, each using its own comparer.
        /// </summary>
        public virtual void Sort<TKey1, TKey2>(Func<T, TKey1> keySelector1, IComparer<TKey1> comparer1, Func<T, TKey2> keySelector2, IComparer<TKey2> comparer2)
        {
            collection.Sort<TKey1, TKey2>(keySelector1, comparer1, keySelector2, comparer2);
        }

        public virtual void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            collection.Sort<TKey>(keySelector, comparer);
        }

        public virtual void Sort<TKey>(Func<T, TKey> keySelector)
        {
            collection.Sort<TKey>(keySelector);
        }
    }
}
