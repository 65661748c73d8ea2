/*
 * Keeps one PropertyChanged subscription on each distinct non-null item. It does this by checking
 * a set of subscribed items against the current items whenever the collection changes. Item
 * notifications are forwarded to the same handler list that the collection's own notifications
 * use. Both the public new event and the interface event write to that one delegate, so listeners
 * reach it whichever way they subscribe.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace PrilaDex.Common.Wpf.Helpers
{
    /// <summary>
    /// ObservableRangeCollection whose PropertyChanged also passes on the property changes of its
    /// items, with the item as sender; the collection's own notifications keep the collection as
    /// sender.
    /// </summary>
    public class ObservableItemCollection<T> : ObservableRangeCollection<T>, INotifyPropertyChanged
        where T : INotifyPropertyChanged
    {
        private readonly HashSet<T> subscribed = new HashSet<T>();
        private PropertyChangedEventHandler propertyChanged;

        public ObservableItemCollection()
        {
        }

        public ObservableItemCollection(IEnumerable<T> collection)
            : base(collection)
        {
            // Subscribes to the initial items, which the base constructor adds.
            SyncItemSubscriptions();
        }

        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            propertyChanged?.Invoke(this, e);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Subscriptions are updated before listeners hear of the change, so a handler that
            // edits an added item already has that item's changes forwarded.
            SyncItemSubscriptions();
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Listens to the items in the collection and to no others.
        /// </summary>
        private void SyncItemSubscriptions()
        {
            // This is a set, so an item present twice is subscribed once, and removing one copy
            // keeps the subscription while the other copy remains.
            var current = new HashSet<T>(Items.Where(x => x != null));

            // Copied with ToList because the loop removes from the set it filters.
            foreach (var item in subscribed.Where(x => !current.Contains(x)).ToList())
            {
                item.PropertyChanged -= Item_PropertyChanged;
                subscribed.Remove(item);
            }

            foreach (var item in current.Where(x => !subscribed.Contains(x)).ToList())
            {
                item.PropertyChanged += Item_PropertyChanged;
                subscribed.Add(item);
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            propertyChanged?.Invoke(sender, e);
        }
    }
}
