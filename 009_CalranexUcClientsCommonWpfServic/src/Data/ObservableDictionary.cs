/*
 * Keeps key/value pairs in a KeyedCollection, so each key is unique and entries keep insertion
 * order with a stable index. CollectionChanged is raised after each change made through Add, the
 * indexer setter, Remove or Clear. The indexer setter goes through DoSetEntry, which either
 * replaces the entry in place or falls back to Add. Each of these changes therefore raises one
 * event, carrying KeyValuePair items and the affected index.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Dictionary that raises CollectionChanged when entries are added, replaced, removed or cleared.
    /// The changed items are KeyValuePair&lt;TKey, TValue&gt; objects. Entries are stored as
    /// DictionaryEntry objects in _keyedEntryCollection.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class ObservableDictionary<TKey, TValue> : INotifyCollectionChanged
    {
        /// <summary>
        /// Collection of the entries, keyed by the entry key.
        /// </summary>
        protected class KeyedDictionaryEntryCollection : KeyedCollection<TKey, DictionaryEntry>
        {
            protected override TKey GetKeyForItem(DictionaryEntry entry)
            {
                // The key is always stored as the TKey passed to Add or DoSetEntry, so this cast
                // back from object cannot fail.
                return (TKey)entry.Key;
            }
        }

        /// <summary>
        /// Keeps entries in insertion order next to a key lookup, so inserting a duplicate key
        /// throws ArgumentException and finding a key does not scan the list.
        /// </summary>
        protected KeyedDictionaryEntryCollection _keyedEntryCollection = new KeyedDictionaryEntryCollection();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public virtual TValue this[TKey key]
        {
            get
            {
                // A missing key throws KeyNotFoundException from the collection's indexer;
                // TryGetValue is the way to probe without an exception.
                return (TValue)_keyedEntryCollection[key].Value;
            }
            set
            {
                DoSetEntry(key, value);
            }
        }

        /// <summary>
        /// Adds an entry; a key that is already present throws ArgumentException.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            _keyedEntryCollection.Add(new DictionaryEntry(key, value));
            // Raised only after the insert succeeded; the new entry is appended, so its index is
            // Count - 1, e.g. 2 after adding a third entry.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                new KeyValuePair<TKey, TValue>(key, value), _keyedEntryCollection.Count - 1));
        }

        public bool ContainsKey(TKey key)
        {
            return _keyedEntryCollection.Contains(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            // Checks before reading, so a missing key yields false and default(TValue) instead of
            // an exception.
            if (_keyedEntryCollection.Contains(key))
            {
                value = (TValue)_keyedEntryCollection[key].Value;
                return true;
            }
            value = default(TValue);
            return false;
        }

        public bool Remove(TKey key)
        {
            if (!_keyedEntryCollection.Contains(key))
            {
                return false;
            }
            // The entry is fetched before removal so that its index and old value can still be
            // reported in the Remove event.
            DictionaryEntry entry = _keyedEntryCollection[key];
            int index = _keyedEntryCollection.IndexOf(entry);
            // Later entries move down by one index, e.g. removing index 1 of three makes the old
            // index 2 the new index 1.
            _keyedEntryCollection.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                new KeyValuePair<TKey, TValue>(key, (TValue)entry.Value), index));
            return true;
        }

        public void Clear()
        {
            _keyedEntryCollection.Clear();
            // Reset carries no items, so listeners must read the whole dictionary again.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Adds the entry, or replaces the value of an entry with the same key.
        /// </summary>
        protected void DoSetEntry(TKey key, TValue value)
        {
            if (_keyedEntryCollection.Contains(key))
            {
                DictionaryEntry oldEntry = _keyedEntryCollection[key];
                int index = _keyedEntryCollection.IndexOf(oldEntry);
                // Writing at the same index keeps the entry's position; e.g. setting key "a" from
                // 1 to 5 at index 0 raises Replace with new (a, 5), old (a, 1) and index 0.
                _keyedEntryCollection[index] = new DictionaryEntry(key, value);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                    new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, (TValue)oldEntry.Value), index));
            }
            else
            {
                // A new key raises Add, not Replace.
                Add(key, value);
            }
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed after the null check still leaves
            // a non-null delegate to invoke.
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
