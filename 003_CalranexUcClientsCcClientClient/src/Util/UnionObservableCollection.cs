using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Represents a collection that is the union of multiple observable collections of some necessary parent type.
    /// </summary>
    /// <typeparam name="T">The objects type contained in this collection</typeparam>
    public class UnionObservableCollection<T> : ReadOnlyObservableCollection<T>
    {
        /// <summary>
        /// Delegate type for the chained Clear calls of every contained writable collection, so one
        /// call empties them all.
        /// </summary>
        private delegate void DoClear();
        /// <summary>
        /// Starts as an empty delegate so invoking it is never a null call, even before any
        /// collection is added.
        /// </summary>
        private DoClear clearHandlers = delegate() { };

        /// <summary>
        /// Counts read-only collections added; they cannot be cleared from here, so a clear must
        /// re-add their items afterwards.
        /// </summary>
        private int readOnlyCollectionCount = 0;

        /// <summary>
        /// The inner writable collection is handed to the read-only base, which exposes it through
        /// Items; this class keeps the only writable path.
        /// </summary>
        public UnionObservableCollection() : base(new NonReadOnlyUnionObservableCollection<T>())
        {
        }

        /// <summary>
        /// Synchronized accessors serialize changes to the clear chain.
        /// </summary>
        private event DoClear doClear
        {
            [MethodImpl(MethodImplOptions.Synchronized)] 
            add { clearHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] 
            remove { clearHandlers -= value; } 
        }

        /// <summary>
        /// Items is always the NonReadOnlyUnionObservableCollection passed to the base constructor,
        /// so this cast cannot fail.
        /// </summary>
        private NonReadOnlyUnionObservableCollection<T> UnionCollection
        {
            get { return (NonReadOnlyUnionObservableCollection<T>) Items; }
        }

        /// <summary>
        /// Cannot go any higher w/o the risk of going too high up in the object hierarchy chain 
        /// hence the where type T... it's type U bound to where the type cannot be above the type 
        /// parameter U on the above defined UnionObservableCollection
        /// </summary>
        /// <typeparam name="TCollection">Type of this Observable collection, derived from the Union collections generic type T</typeparam>
        /// <param name="collection">Collection to be "watched" by this union collection and added</param>
        public void AddCollection<TCollection>(ObservableCollection<TCollection> collection) where TCollection : T
        {
            // Clearing the union will also clear this source collection.
            clearHandlers += collection.Clear;
            // Its current items are copied in now, and later changes are followed through
            // CollectionChanged.
            UnionCollection.AddCollection(collection);
        }

        /// <summary>
        /// "Unwatches" the Observable collection provided, and removes it from the UnionObservableCollection
        /// </summary>
        /// <typeparam name="TCollection">Type of this Observable collection, derived from the Union collections generic type T</typeparam>
        /// <param name="collection">Collection to be removed from this instance of union collection</param>
        public void RemoveCollection<TCollection>(ObservableCollection<TCollection> collection) where TCollection : T
        {
            clearHandlers -= collection.Clear;
            UnionCollection.RemoveCollection(collection);
        }

        /// <summary>
        /// Cannot go any higher w/o the risk of going too high up in the object hierarchy chain 
        /// hence the where type T... it's type T (this instance's generic type) bound to where the type cannot be above the type 
        /// parameter T on the above defined UnionObservableCollection
        /// </summary>
        /// <typeparam name="TCollection">Type of ReadOnly collection being added to the union collection</typeparam>
        /// <param name="readOnlyCollection">The readonly collection to add to the union collection in a readonly way</param>
        public void AddCollection<TCollection>(ReadOnlyObservableCollection<TCollection> readOnlyCollection) where TCollection : T
        {
            // Read-only sources are not added to the clear chain because they expose no Clear; the
            // count marks that items must be restored after a clear.
            readOnlyCollectionCount++;
            UnionCollection.AddCollection(readOnlyCollection);
        }

        /// <summary>
        /// Removes a collection previously added as a read only collection from the union collection
        /// They only way for the collection to get removed is if you called AddCollection with the read only collection type.
        /// This is an issue (and the only reason there these methods) because the Collections property is inherited so you 
        /// can't very well hide it, so calling RemoveCollection(_readonlycollectioninstance) would just return the base class's
        /// (UnionCollection) RemoveCollection and you'd never get the collection removed from the union collection.  Unless
        /// you call this method.
        /// </summary>
        /// <typeparam name="TCollection"></typeparam>
        /// <param name="readOnlyCollection"></param>
        public void RemoveCollection<TCollection>(ReadOnlyObservableCollection<TCollection> readOnlyCollection) where TCollection : T
        {
            // Keeps the count in step with AddCollection; removing a collection that was never
            // added leaves it off by one.
            readOnlyCollectionCount--;
            UnionCollection.RemoveCollection(readOnlyCollection);
        }

        /// <summary>
        /// Removes all collections and all items from the Union Collection and doesn't even listen to items for events anymore and 
        /// won't even re-add if they're re-added into a contained collection
        /// </summary>
        public void RemoveAll()
        {
            // Sources stay subscribed until StopListeningForChanges below, so the flag makes their
            // change events be ignored meanwhile.
            UnionCollection.ClearInProgress = true;

            // Only writable sources were added to the chain; removing a delegate that is not there
            // leaves the chain as it was.
            foreach (IList collection in UnionCollection.Collections)
            {
                clearHandlers -= collection.Clear;
            }

            // Unsubscribes before the list of sources is emptied, because unsubscribing walks that
            // list.
            UnionCollection.StopListeningForChanges();
            UnionCollection.Collections.Clear();
            // The flag is dropped before Clear because Clear here acts on the union itself and
            // raises no source events.
            UnionCollection.ClearInProgress = false;
            UnionCollection.Clear();
        }

        /// <summary>
        /// Empties every writable source and the union; items of read-only sources are put back
        /// because those sources still hold them.
        /// </summary>
        public void ClearCollection()
        {
            // Each source Clear raises a Reset that would rebuild the union from all sources; the
            // flag suppresses that storm.
            UnionCollection.ClearInProgress = true;
            // Invokes Clear on every writable source in the chain.
            clearHandlers();
            UnionCollection.ClearInProgress = false;
            // The union is emptied in one step after all sources are empty.
            UnionCollection.Clear();

            if (IsReadOnlyCollectionIncluded())
            {
                // Read-only sources were not cleared, so their items are re-added to keep the
                // union equal to its sources.
                UnionCollection.ReAddAll();
            }
        }

        private bool IsReadOnlyCollectionIncluded()
        {
            return readOnlyCollectionCount > 0;
        }

        /// <summary>
        /// Detaches from all sources but keeps their items and the source list; later source
        /// changes are no longer mirrored.
        /// </summary>
        public void StopListeningForChanges()
        {
            foreach (IList collection in UnionCollection.Collections)
            {
                clearHandlers -= collection.Clear;
            }

            UnionCollection.StopListeningForChanges();
        }

        /// <summary>
        /// This is necessary because since this class derives from the ReadOnlyObservableCollection the
        /// public addcollection method is not exposed, we still need to be able to modify the collection
        /// hence the need to cast.
        /// </summary>
        /// <typeparam name="U"></typeparam>
        private class NonReadOnlyUnionObservableCollection<U> : ObservableCollection<U>
        {
            /// <summary>
            /// Source lists in the order added; ReAddAll and ResetCollection rebuild the union in
            /// this order.
            /// </summary>
            private Collection<IList> collections;

            public Collection<IList> Collections
            {
                get
                {
                    // Created on first use so Collections never returns null.
                    if (collections == null)
                    {
                        collections = new Collection<IList>();
                    }

                    return collections;
                }
            }

            /// <summary>
            /// Only the outer class sets this; it is read here to skip mirroring during a bulk
            /// clear.
            /// </summary>
            public bool ClearInProgress { private get; set; }

            public NonReadOnlyUnionObservableCollection()
                : base(new List<U>())
            {
                
            }
            /// <summary>
            /// The source must implement both IList and INotifyCollectionChanged, as
            /// ObservableCollection and ReadOnlyObservableCollection do; otherwise a cast throws.
            /// </summary>
            public void AddCollection<W>(IList<W> collection) where W : U
            {
                // Stored as non-generic IList so sources of different element types can share one
                // list.
                IList castCollection = (IList)collection;
                Collections.Add(castCollection);

                // Existing items are copied before subscribing, so each is added once.
                AddAll(castCollection);
                ((INotifyCollectionChanged)collection).CollectionChanged += OnCollectionChanged;
            }

            /// <summary>
            /// Removing a source also removes one instance of each of its items from the union.
            /// </summary>
            public void RemoveCollection<W>(IList<W> collection) where W : U
            {
                IList castCollection = (IList)collection;
                // Reads the field directly; before any AddCollection it is still null.
                Assertion.Assert(collections.Contains(castCollection), 
                    "Removed collection must already have been added to the union collection");

                Collections.Remove(castCollection);

                RemoveAll(castCollection);
                ((INotifyCollectionChanged)collection).CollectionChanged -= OnCollectionChanged;
            }

            /// <summary>
            /// Mirrors a source change into the union; ignored while a bulk clear runs.
            /// </summary>
            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (ClearInProgress)
                {
                    return;
                }

                switch (e.Action)
                {
                    // Move, and any action not listed below, leaves the union unchanged because
                    // the set of items stays the same.
                    default: return;
                    case NotifyCollectionChangedAction.Add:
                        AddAll(e.NewItems);
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        RemoveAll(e.OldItems);
                        break;
                    // New items are added before old ones are removed, so a replaced item that is
                    // equal to its replacement stays once in the union.
                    case NotifyCollectionChangedAction.Replace:
                        AddAll(e.NewItems);
                        RemoveAll(e.OldItems);
                        break;
                    // A Reset carries no item lists, so the union is rebuilt from all current
                    // sources.
                    case NotifyCollectionChangedAction.Reset:
                        ResetCollection();
                        break;
                }

            }

            /// <summary>
            /// Adds every item of every source without clearing first; call it on an empty union or
            /// items are doubled.
            /// </summary>
            public void ReAddAll()
            {
                foreach (IList collection in Collections)
                {
                    AddAll(collection);
                }
            }

            /// <summary>
            /// Each item is cast to U; the type constraints on AddCollection ensure this holds.
            /// </summary>
            private void AddAll(IList toAdd)
            {
                foreach (object item in toAdd)
                {
                    Add((U)item);
                }
            }

            /// <summary>
            /// Remove drops the first equal item, so an item present in two sources stays once
            /// after one source drops it.
            /// </summary>
            private void RemoveAll(IList toRemove)
            {
                foreach (object item in toRemove)
                {
                    Remove((U)item);
                }
            }

            /// <summary>
            /// Rebuilds the whole union; it costs a full pass over all sources for each Reset.
            /// </summary>
            private void ResetCollection()
            {
                Clear();

                foreach (IList list in collections)
                {
                    foreach (object item in list)
                    {
                        Add((U)item);
                    }
                }
            }

            /// <summary>
            /// Reads the field directly; before any AddCollection it is null and the loop throws.
            /// </summary>
            internal void StopListeningForChanges()
            {
                foreach (IList collection in collections)
                {
                    ((INotifyCollectionChanged)collection).CollectionChanged -= OnCollectionChanged;
                }
            }

        }
    }
}
