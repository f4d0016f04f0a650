using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Wraps a read-only observable collection of dependency objects and reports through one
    /// callback both the changes of the list (empty path, with the collection change) and the
    /// changes of the given property paths on its items (the path and the item, no collection
    /// change). Enumerating the wrapper enumerates the wrapped collection.
    /// </summary>
    public class DependencyObservableCollectionWrapper<T> : IEnumerable<T> where T : DependencyObject
    {
        private ReadOnlyObservableCollection<T> collection;
        private ClientTriggerFilteringLogicCallback callback;
        private List<RichDescriptor> descriptors = new List<RichDescriptor>();

        /// <summary>
        /// Empty paths are skipped; every item already in the collection is watched from the start.
        /// </summary>
        public DependencyObservableCollectionWrapper(ReadOnlyObservableCollection<T> collection, ClientTriggerFilteringLogicCallback callback, params string[] paths)
        {
            this.collection = collection;
            this.callback = callback;
            foreach (string path in paths)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    this.descriptors.Add(new RichDescriptor(new PropertyPath(path), this.OnItemPropertyChanged));
                }
            }
            foreach (T item in collection)
            {
                this.Register(item);
            }
            ((INotifyCollectionChanged)collection).CollectionChanged += this.OnCollectionChanged;
        }

        /// <summary>
        /// Stops watching the list and its items; the callback is not called after this.
        /// </summary>
        public void StopListeningForChanges()
        {
            ((INotifyCollectionChanged)this.collection).CollectionChanged -= this.OnCollectionChanged;
            foreach (RichDescriptor descriptor in this.descriptors)
            {
                descriptor.UnRegisterAll();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private void Register(T item)
        {
            foreach (RichDescriptor descriptor in this.descriptors)
            {
                descriptor.Register(item);
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (RichDescriptor descriptor in this.descriptors)
                {
                    descriptor.UnRegisterAll();
                }
                foreach (T item in this.collection)
                {
                    this.Register(item);
                }
            }
            else
            {
                if (args.OldItems != null)
                {
                    foreach (T oldItem in args.OldItems)
                    {
                        foreach (RichDescriptor descriptor in this.descriptors)
                        {
                            descriptor.UnRegister(oldItem);
                        }
                    }
                }
                if (args.NewItems != null)
                {
                    foreach (T newItem in args.NewItems)
                    {
                        this.Register(newItem);
                    }
                }
            }
            this.callback(string.Empty, sender, args);
        }

        private void OnItemPropertyChanged(DependencyObject dependencyObject, PropertyPath path)
        {
            this.callback(path.Path, dependencyObject, null);
        }
    }
}
