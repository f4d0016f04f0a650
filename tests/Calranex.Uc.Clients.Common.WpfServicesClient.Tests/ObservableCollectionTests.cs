/*
 * Checks the collections that lists bind to. The read-only wrapper must pass on the sorted inner
 * collection's Add notifications. The filtered view must track its parent through replace and
 * clear, and stop reacting to items that have left the parent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Tests
{
    /// <summary>
    /// The sorted and filtered collections that the history, chat and contact lists bind to.
    /// </summary>
    [TestFixture]
    public class ObservableCollectionTests
    {
        /// <summary>
        /// Visible raises PropertyChanged on every set, even an unchanged value, which lets the
        /// view re-run its filter for that item.
        /// </summary>
        private class Item : INotifyPropertyChanged
        {
            private bool visible;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool Visible
            {
                get { return visible; }
                set
                {
                    visible = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Visible"));
                    }
                }
            }
        }

        [Test]
        public void AddSortedTellsBoundViewsOfTheNewItem()
        {
            var collection = new SortableObservableCollection<int>();
            // The wrapper is observed, not the inner collection, so the test proves the events are
            // forwarded.
            var wrapper = new ReadOnlySortableObservableCollection<int>(collection);
            var added = new List<NotifyCollectionChangedEventArgs>();
            ((INotifyCollectionChanged)wrapper).CollectionChanged += (sender, e) => added.Add(e);

            collection.AddSorted(Comparer<int>.Default, 3);
            collection.AddSorted(Comparer<int>.Default, 1);
            // Inserts land at index 0 (3), index 0 (1), then index 1 (2), which gives the expected
            // starting indices 0, 0, 1.
            collection.AddSorted(Comparer<int>.Default, 2);

            CollectionAssert.AreEqual(new[] { 1, 2, 3 }, wrapper);
            CollectionAssert.AreEqual(new[] { 0, 0, 1 }, added.Select(e => e.NewStartingIndex));
            Assert.That(added.All(e => e.Action == NotifyCollectionChangedAction.Add));
        }

        [Test]
        public void ViewFollowsParentClearAndReplace()
        {
            Item first = new Item { Visible = true };
            Item second = new Item { Visible = true };
            Item hidden = new Item { Visible = false };
            var parent = new ObservableCollection<Item> { first, second, hidden };
            var view = new ViewObservableCollection<Item>(parent);
            // Only the item is used; the event and the in-view flag are ignored by this filter.
            view.Filter = (item, e, inView) => item.Visible;
            // Refresh applies the filter to the items already in the parent, leaving the hidden
            // one out.
            view.Refresh();

            Item replacement = new Item { Visible = true };
            // The replace removes the old first item and adds the visible replacement;
            // AreEquivalent is used so the order is not checked.
            parent[0] = replacement;
            CollectionAssert.AreEquivalent(new[] { second, replacement }, view);

            parent.Clear();
            CollectionAssert.IsEmpty(view);

            // Items that left the parent stay out of the view when they change later.
            hidden.Visible = true;
            first.Visible = false;
            // Toggling first off and on would add it back if the view still listened to it after
            // Clear.
            first.Visible = true;
            CollectionAssert.IsEmpty(view);
        }
    }
}
