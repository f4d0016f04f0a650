/*
 * Keeps an ObservableCollection in step with a parent sequence, holding the parent items that the
 * current Filter accepts. The constructor subscribes to the parent's CollectionChanged when the
 * parent offers it, and to PropertyChanged on each parent item that raises it. OnParentChanged and
 * OnEventPropertyChanged then add or remove single items, while Refresh rebuilds the whole view in
 * parent order. The subscriptions stay until DisposeNotifiers removes them. Items accepted later
 * are appended, so the view's order can drift from the parent's.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Observable view of a parent collection. Items of the parent collection are included in the view
    /// when they pass the current filter; added/removed parent items and item property changes re-evaluate the filter.
    /// </summary>
    public class ViewObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// ViewObservableCollection logging
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Decides whether an item belongs in the view. e is null on add, replace or Refresh, and
        /// holds the changed property on an update. currentlyInCollection is true only for items
        /// already shown, which lets a filter keep items it would not admit.
        /// </summary>
        public delegate bool ViewObservableCollectionFilterDelegate(T collectionEntry, PropertyChangedEventArgs e, bool currentlyInCollection);

        protected IEnumerable<T> ParentCollection;
        private NotifyCollectionChangedEventHandler ParentChangedEventHandler;
        private ViewObservableCollectionFilterDelegate filter;
        private PropertyChangedEventHandler propertyChangedEventHandler;

        public ViewObservableCollectionFilterDelegate Filter
        {
            get
            {
                return filter;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Setting the filter re-evaluates nothing; callers follow it with Refresh, as
                // SetFilterType in the history view does.
                filter = value;
            }
        }

        /// <summary>
        /// Constructor requires a parent collection; all parent items are included until a filter is set.
        /// <param name="ParentCollection">The source of the collection</param>
        /// </summary>
        public ViewObservableCollection(IEnumerable<T> ParentCollection)
        {
            this.ParentCollection = ParentCollection;
            ParentChangedEventHandler = new NotifyCollectionChangedEventHandler(OnParentChanged);
            if (this.ParentCollection is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)this.ParentCollection).CollectionChanged += ParentChangedEventHandler;
            }

            propertyChangedEventHandler = new PropertyChangedEventHandler(OnEventPropertyChanged);
            // The default filter accepts everything, so the view holds every parent item until a
            // derived class sets Filter and refreshes again.
            Filter = defaultFilter;

            // Item handlers are attached before Refresh, so that items the filter rejects now can
            // still join the view later when one of their properties changes.
            foreach (T item in ParentCollection)
            {
                if (item is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged += propertyChangedEventHandler;
                }
            }
            Refresh();
        }

        ~ViewObservableCollection()
        {
            foreach (T item in ParentCollection)
            {
                if (item is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= propertyChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Unhooks from the parent collection and its items.
        /// </summary>
        public void DisposeNotifiers()
        {
            // Suppressing finalization stops the finalizer from unhooking the items a second time;
            // after this call the view no longer follows its parent.
            GC.SuppressFinalize(this);
            if (ParentCollection is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)ParentCollection).CollectionChanged -= ParentChangedEventHandler;
            }
            foreach (T item in ParentCollection)
            {
                if (item is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= propertyChangedEventHandler;
                }
            }
        }

        protected void OnParentChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Move is ignored, since the view order does not follow parent position.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each new item is judged with null args and currentlyInCollection false, and
                    // if accepted it is appended at the end of the view rather than at its parent
                    // index.
                    foreach (T added in e.NewItems)
                    {
                        if (added is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)added).PropertyChanged += propertyChangedEventHandler;
                        }
                        if (Filter(added, null, false))
                        {
                            base.Add(added);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (T removed in e.OldItems)
                    {
                        if (removed is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)removed).PropertyChanged -= propertyChangedEventHandler;
                        }
                        // The item is unhooked whether or not it was shown, and it is removed from
                        // the view only when present.
                        if (base.Contains(removed))
                        {
                            base.Remove(removed);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Replace is handled as removal of every old item followed by the add path for
                    // every new one, so a replacement lands at the end of the view.
                    foreach (T removed in e.OldItems)
                    {
                        if (removed is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)removed).PropertyChanged -= propertyChangedEventHandler;
                        }
                        if (base.Contains(removed))
                        {
                            base.Remove(removed);
                        }
                    }
                    foreach (T added in e.NewItems)
                    {
                        if (added is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)added).PropertyChanged += propertyChangedEventHandler;
                        }
                        if (Filter(added, null, false))
                        {
                            base.Add(added);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Handlers are detached from each item now in the view, since the reset parent
                    // may no longer contain it.
                    foreach (T item in this)
                    {
                        if (item is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)item).PropertyChanged -= propertyChangedEventHandler;
                        }
                    }
                    // Removing a handler before adding it means an item that stays in the parent
                    // ends up with a single subscription, not two.
                    foreach (T item in ParentCollection)
                    {
                        if (item is INotifyPropertyChanged)
                        {
                            ((INotifyPropertyChanged)item).PropertyChanged -= propertyChangedEventHandler;
                            ((INotifyPropertyChanged)item).PropertyChanged += propertyChangedEventHandler;
                        }
                    }
                    Refresh();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the view collection from the parent collection using the current filter.
        /// </summary>
        public void Refresh()
        {
            if (Filter == null)
            {
                Filter = defaultFilter;
            }
            // Clear raises one Reset notification, and each accepted item then raises its own Add,
            // so bound views see the list rebuilt in parent enumeration order.
            this.Clear();
            foreach (T item in ParentCollection)
            {
                if (Filter(item, null, false))
                {
                    base.Add(item);
                }
            }
        }

        protected bool defaultFilter(T collectionEntry, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return true;
        }

        private void OnEventPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only items of type T are ever hooked, so this cast holds for every event that
            // arrives here.
            T item = (T)sender;
            if (base.Contains(item))
            {
                // A shown item is re-judged with currentlyInCollection true. For example, the
                // history view's ReadFilter then checks only deletion, so a read item that turns
                // unread stays in the view until the next Refresh.
                if (!Filter(item, e, true))
                {
                    base.Remove(item);
                }
            }
            else if (Filter(item, e, false))
            {
                // An item that left the parent through a Reset may still be hooked.
                if (ParentCollection.Contains(item))
                {
                    base.Add(item);
                }
                else
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= propertyChangedEventHandler;
                }
            }
        }
    }
}
