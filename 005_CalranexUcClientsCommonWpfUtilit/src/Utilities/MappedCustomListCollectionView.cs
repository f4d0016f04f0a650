using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// This class is similar to CustomListCollectionView. However, instead of using a converter to
    /// map between the backing collection and the UI element it uses a mapping.
    /// </summary>
    /// <typeparam name="TypeView">The target view type</typeparam>
    /// <typeparam name="TypeData">The source view type</typeparam>
    public class MappedCustomListCollectionView<TypeView, TypeData> : ReadOnlySortableObservableCollection<TypeView> where TypeView : DependencyObject
                                                                                                              where TypeData : DependencyObject
    {
        #region Private fields

        /// <summary>
        /// The wrapper calls BaseCollectionOrDependencyPropertyChanged both for changes to the base
        /// list and for changes to any of the given property paths on its items.
        /// </summary>
        private DependencyObservableCollectionWrapper<TypeData> wrappedBaseCollection;
        private ReadOnlyObservableCollection<TypeData> baseCollection; // Of type TypeData
        
        /// <summary>
        /// A delete in this collection would previously have been caused by outside influences. However, as the delay has increased with sorting, 
        /// we need to prebuild the internal collection for performance.
        /// </summary>
        private Dictionary<TypeData, TypeView> dataToViewMapping = new Dictionary<TypeData, TypeView>();
        private ClientFilteringLogicCallback filteringLogic = null;
        private CreateMappingCallback mappingLogic;
        private TidyUpMappingCallback tidyUpMappingLogic;
        #endregion Private fields

        #region Ctors

        /// <summary>
        /// No filter and no comparer, so items appear in arrival order and none are hidden.
        /// </summary>
        public MappedCustomListCollectionView(ReadOnlyObservableCollection<TypeData> baseCollection, CreateMappingCallback mappingLogic, TidyUpMappingCallback tidyUpMappingLogic)
            : this(baseCollection, mappingLogic, tidyUpMappingLogic, null, null, ListSortDirection.Ascending, "")
        {

        }

        public MappedCustomListCollectionView(ReadOnlyObservableCollection<TypeData> baseCollection, CreateMappingCallback mappingLogic, TidyUpMappingCallback tidyUpMappingLogic, IComparer<TypeView> sortBy, ListSortDirection sortDirection, params string[] paths)
            : this(baseCollection, mappingLogic, tidyUpMappingLogic, null, sortBy, sortDirection, paths)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseCollection">The collection to base the view collection on.</param>
        /// <param name="mappingLogic">The custom function that is used to map a data item to its view item.</param>
        /// <param name="tidyUpMappingLogic">The custom function that is used to clean up a mapping that is no longer used.</param>
        /// <param name="filteringLogic">The custom function that is to be used when a filter occurs.</param>
        /// <param name="sortBy">The sorting strategy for the data. One of the fields on CommunicationEvent</param>
        /// <param name="sortDirection">The direction to sort the data. Ascending or Descending</param>
        /// <param name="paths">A list of field names, all they all dot separated, where we are interested in listening to changes.</param>
        public MappedCustomListCollectionView(ReadOnlyObservableCollection<TypeData> baseCollection, CreateMappingCallback mappingLogic, TidyUpMappingCallback tidyUpMappingLogic, ClientFilteringLogicCallback filteringLogic, IComparer<TypeView> sortBy, ListSortDirection sortDirection, params string[] paths)
            : base(new SortableObservableCollection<TypeView>())
        {
            // wrap the input collection
            wrappedBaseCollection = new DependencyObservableCollectionWrapper<TypeData>(baseCollection, BaseCollectionOrDependencyPropertyChanged, paths);
            // mappingLogic is checked only after the wrapper has started listening. The initial
            // load below runs the mapping and filter on every existing item.
            this.baseCollection = baseCollection;
            directionAwareComparer.SortByComparer = sortBy;
            directionAwareComparer.SortDirection = sortDirection;
            this.filteringLogic = filteringLogic;
            
            Assertion.Assert(mappingLogic != null, "Mapping logic cannot be null");
            this.mappingLogic = mappingLogic;
            this.tidyUpMappingLogic = tidyUpMappingLogic;
            // set up the array that we keep internally
            foreach (TypeData data in baseCollection)
            {
                // Raises an Add event for each item that passes the filter, even during
                // construction.
                AddItem(data);
            }
        }

        #endregion Ctors

        /// <summary>
        /// This field's initializer runs before the constructor body, so it is already set when the
        /// constructor assigns to it.
        /// </summary>
        private DirectionAwareComparer<TypeView> directionAwareComparer = new DirectionAwareComparer<TypeView>();

        #region Public properties
        public ListSortDirection SortDirection { get { return directionAwareComparer.SortDirection; } }

        public IComparer<TypeView> SortByComparer { get { return directionAwareComparer.SortByComparer; } }
        #endregion Public properties

        #region Internal operations

        private bool IsExcludedByFilter(TypeData t)
        {
            if (filteringLogic == null)
            {
                return false;
            }
            return filteringLogic(t);
        }


        /// <summary>
        /// Resorts the data with the new parameters
        /// </summary>
        /// <param name="sortBy">Defines the field to sort on</param>
        /// <param name="direction">The sort direction</param>
        public void Resort(IComparer<TypeView> sortBy, ListSortDirection direction)
        {
            directionAwareComparer.SortByComparer = sortBy;
            directionAwareComparer.SortDirection = direction;
            // resort the existing collection
            if (directionAwareComparer.SortByComparer != null)
            {
                // The base sort moves items one at a time. The OnCollectionChanged override
                // records each real move while the flag is set, and the moves are then raised in
                // the same order they happened, so listeners can replay them step by step.
                sortQueue.Clear();
                monitoredSortInProgress = true;
                base.Sort(f => f, directionAwareComparer);
                monitoredSortInProgress = false;

                //Send appropriate Move events
                foreach (SortQueueElement element in sortQueue)
                {
                    base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, element.objectToMove, element.newIndex, element.oldIndex));
                }
                sortQueue.Clear();
            }
        }

        /// <summary>
        /// Refilters the data in this collection based on the filter callback.
        /// </summary>
        public void Refilter()
        {
            foreach (TypeData convEvent in wrappedBaseCollection)
            {
                TypeView mappedValue = dataToViewMapping[convEvent];
                bool excludedFromFilter = IsExcludedByFilter(convEvent);
                // Contains is a linear search, so Refilter costs O(n²) over the base collection.
                bool containsItem = this.Items.Contains(mappedValue);
                if (!excludedFromFilter && !containsItem)
                {
                    FilterInItem(mappedValue);
                }
                else if (excludedFromFilter)
                {
                    if (containsItem)
                    {
                        FilterOutItem(mappedValue);
                    }
                }
            }
        }

        #endregion Internal operations

        #region Events
        private bool BaseCollectionOrDependencyPropertyChanged(string path, object sender, NotifyCollectionChangedEventArgs args)
        {
            TypeData eventObject = sender as TypeData;
            // A non-empty path means one item's watched property changed. The item is then
            // re-placed by filter and sort order: removed if now excluded, moved if still
            // included, or added if newly included.
            if (!string.IsNullOrEmpty(path))
            {
                TypeView mappedObject = dataToViewMapping[eventObject];
                bool containsObject = this.Contains(mappedObject);
                if (IsExcludedByFilter(eventObject))
                {
                    if (containsObject)
                    {
                        // remove this item if we are filtering
                        FilterOutItem(mappedObject);
                    }
                }
                else
                {
                    if (containsObject)
                    {
                        MoveItem(mappedObject);
                    }
                    else
                    {
                        FilterInItem(mappedObject);
                    }
                }
            }

            // Check what the event was
            if (args != null)
            {
                // A single callback can carry both a property change and a list change.
                BaseCollectionChanged(args);
            }

            // Return false remove the call from the collection
            return false;
        }

        private bool monitoredSortInProgress = false;
        private List<SortQueueElement> sortQueue = new List<SortQueueElement>();

        private void BaseCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                // On Reset, every existing mapping is tidied up and dropped, and all views are
                // rebuilt from the current base collection through mappingLogic.
                this.ClearCollection();
                // We need to loop through the items as adding a removal in the middle of a foreach will throw an exception
                foreach (TypeData data in wrappedBaseCollection)
                {
                    this.AddItem(data);
                }
            }
            else
            {
                // Remove each old item
                if (args.OldItems != null)
                {
                    foreach (TypeData oldItem in args.OldItems)
                    {
                        // Items are removed before added, so a Replace or Move in the base list
                        // becomes a remove followed by a re-add in sorted position.
                        RemoveItem(oldItem);
                    }
                }

                // Add each new item
                if (args.NewItems != null)
                {
                    foreach (TypeData newItem in args.NewItems)
                    {
                        AddItem(newItem);
                    }
                }
            }
        }
        #endregion Events

        #region Private methods
        private void ClearCollection()
        {
            // Clearing Items raises nothing by itself, because OnCollectionChanged is overridden,
            // so the Reset is raised explicitly.
            this.Items.Clear();
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            if (this.tidyUpMappingLogic != null)
            {
                foreach (TypeData data in this.dataToViewMapping.Keys)
                {
                    this.tidyUpMappingLogic(data, this.dataToViewMapping[data]);
                }
            }
            this.dataToViewMapping.Clear();
        }

        private void MoveItem(TypeView view)
        {
            if (directionAwareComparer.SortByComparer == null)
            {
                return;
            }
            Int32 oldIndex = this.IndexOf(view);
            Assertion.Assert(oldIndex > -1, "Attempting to move a item that was not found in the collection");
            // The item is taken out and put back in at its sorted position. The Move is raised
            // only when its index actually changed.
            this.Items.Remove(view);
            Int32 newIndex = DoAddItem(view);

            if (newIndex != oldIndex)
            {
                base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, view, newIndex, oldIndex));
            }
        }

        private void RemoveItem(TypeData data)
        {
            if (this.dataToViewMapping.ContainsKey(data))
            {
                TypeView view = this.dataToViewMapping[data];
                this.dataToViewMapping.Remove(data);
                if (this.Contains(view))
                {
                    int index = this.IndexOf(view);
                    // The event carries the index read before removal, which is what listeners
                    // need to locate the item.
                    this.Items.Remove(view);
                    base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, view, index));
                }
                //In order to avoid memory leaks we need to make sure that the view are not referenced in any logic that
                //have attached itself as eventhandler to some of the events the views subscribe to.
                //Do this to make sure that we don't have any references to views that are no longer used.
                if (tidyUpMappingLogic != null)
                {
                    tidyUpMappingLogic(data, view);
                }
            }
        }

        private void FilterOutItem(TypeView view)
        {
            if (this.Contains(view))
            {
                int index = this.IndexOf(view);
                this.Items.Remove(view);
                base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, view, index));
            }
        }

        private void AddItem(TypeData t)
        {
            TypeView mapped = mappingLogic(t);
            // The indexer overwrites an existing entry. If the same data is added twice, the old
            // view is dropped without being tidied.
            dataToViewMapping[t] = mapped;
            
            if (!IsExcludedByFilter(t))
            {
                DoAddItemAndSendEvent(mapped);
            }
        }

        private void FilterInItem(TypeView view)
        {
            DoAddItemAndSendEvent(view);
        }

        private void DoAddItemAndSendEvent(TypeView view)
        {
            int index = DoAddItem(view);
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, view, index));
        }

        private int DoAddItem(TypeView view)
        {
            if (directionAwareComparer.SortByComparer == null)
            {
                Items.Add(view);
            }
            else
            {
                ((SortableObservableCollection<TypeView>)Items).AddSorted(directionAwareComparer, view);   
            }
            // IndexOf returns the first equal match. If two entries are equal, the reported index
            // may point to the other one.
            return IndexOf(view);
        }

        #endregion Private methods

        /// <summary>
        /// Only records the moves made while a monitored sort is in progress; the events of this collection are raised explicitly.
        /// </summary>
        /// <param name="e">The collection changed event arguments.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Every event from the base class is swallowed. Only moves during Resort are kept, and
            // those are raised after the sort. No-op moves with equal indices are dropped.
            if (monitoredSortInProgress && e.Action == NotifyCollectionChangedAction.Move && e.NewStartingIndex != e.OldStartingIndex)
            {
                sortQueue.Add(new SortQueueElement(e.NewItems[0], e.OldStartingIndex, e.NewStartingIndex));
            }
        }

        /// <summary>
        /// Delegate for the logic to be used when filtering.
        /// </summary>
        /// <param name="t">The event object</param>
        /// <returns>True if to be filtered, false if not</returns>
        public delegate bool ClientFilteringLogicCallback(TypeData t);
        
        /// <summary>
        /// Delegate used to convert from one to another
        /// </summary>
        /// <param name="v">The object to convert</param>
        /// <returns></returns>
        public delegate TypeView CreateMappingCallback(TypeData v);

        /// <summary>
        /// Delegate used to clean up any references to the view that might have been added to other event logic.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="view"></param>
        public delegate void TidyUpMappingCallback(TypeData data, TypeView view);

        public TypeView GetMappedValue(TypeData data)
        {
            return this.dataToViewMapping[data];
        }

        /// <summary>
        /// Outside sorting would break the order kept by AddSorted and the index tracking, so only
        /// Resort is allowed to reorder.
        /// </summary>
        public override void Sort<TKey>(Func<TypeView, TKey> keySelector)
        {
            throw new NotSupportedException();
        }

        public override void Sort<TKey>(Func<TypeView, TKey> keySelector, IComparer<TKey> comparer)
        {
            throw new NotSupportedException();
        }

        public override void Sort<TKey>(Func<TypeView, TKey> keySelector, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public override void Sort<TKey1, TKey2>(Func<TypeView, TKey1> keySelector1, IComparer<TKey1> comparer1, Func<TypeView, TKey2> keySelector2, IComparer<TKey2> comparer2)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Call this before discarding the view, so the wrapper stops calling into it.
        /// </summary>
        public void StopListeningForChanges()
        {
            this.wrappedBaseCollection.StopListeningForChanges();
        }
    }

    /// <summary>
    /// Records one move made during Resort, in the order it happened.
    /// </summary>
    struct SortQueueElement
    {
        public SortQueueElement(object obj, int oldIndex, int newIndex)
        {
            this.objectToMove = obj;
            this.oldIndex = oldIndex;
            this.newIndex = newIndex;
        }

        public Object objectToMove;

        public int oldIndex;

        public int newIndex;
    }

    class DirectionAwareComparer<T> : IComparer<T>
    {
        public DirectionAwareComparer()
        {
            SortDirection = ListSortDirection.Ascending;
        }

        public IComparer<T> SortByComparer { get; set; }
        public ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// SortByComparer must not be null here. Callers only sort through this class when a
        /// comparer is set.
        /// </summary>
        public int Compare(T x, T y)
        {
            if (SortDirection == ListSortDirection.Ascending)
            {
                return SortByComparer.Compare(x, y);
            }
            return SortByComparer.Compare(y, x);
        }
    }
}
