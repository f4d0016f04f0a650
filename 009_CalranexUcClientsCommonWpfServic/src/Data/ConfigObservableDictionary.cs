using System.Windows;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Implementation of ObservableDictionary for the configuration objects.
    /// Instances of ConfigItem objects are stored in _keyedEntryCollection,
    /// not value. This subclass extracts and returns value.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    internal class ConfigObservableDictionary<TKey, TValue> : ObservableDictionary<TKey,TValue>
    {
        public override TValue this[TKey key]
        {
            get
            {
                // The stored entry is a wrapper, so its Value is unpacked and cast; a key that is
                // absent fails here rather than returning a default.
                return (TValue)_keyedEntryCollection[key].Value;
            }
            set
            {
                // Writes through the indexer are wrapped in a local update step, unlike
                // UnrestrainedSetValue, which stores the value directly.
                ServicesClient.Instance.RunLocalUpdate(() =>
                {
                    DoSetEntry(key, value);
                });
            }
        }

        /// <summary>
        /// This method is used to set the value of config item without any updates to the configservice.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void UnrestrainedSetValue(TKey key, TValue value)
        {
            // Skips the local update wrapper, so use this only where the change must not be
            // treated as a user edit.
            DoSetEntry(key, value);           
        }
    }
}
