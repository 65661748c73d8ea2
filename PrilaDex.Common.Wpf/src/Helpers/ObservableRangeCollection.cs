using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace PrilaDex.Common.Wpf.Helpers
{
    /// <summary>
    /// ObservableCollection that also changes many items at once. A change of many items is
    /// announced once, as Reset (WPF views take no multi-item Add or Remove); a change of a single
    /// item raises the usual Add, Remove or Replace.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Adds the items; nothing is raised for an empty list.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            var items = collection.ToList();
            if (items.Count == 0)
                return;

            CheckReentrancy();
            foreach (var item in items)
            {
                Items.Add(item);
            }
            RaiseReset();
        }

        /// <summary>
        /// Removes the items that are in the collection; nothing is raised when none was.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection)
        {
            var items = collection.ToList();
            CheckReentrancy();
            bool removed = false;
            foreach (var item in items)
            {
                removed |= Items.Remove(item);
            }
            if (removed)
                RaiseReset();
        }

        /// <summary>
        /// Removes every item matching the predicate; nothing is raised when none matches.
        /// </summary>
        public void RemoveWhere(Func<T, bool> predicate)
        {
            RemoveRange(Items.Where(predicate).ToList());
        }

        /// <summary>
        /// Replaces the whole content with the items.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            var items = collection.ToList();
            CheckReentrancy();
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(item);
            }
            RaiseReset();
        }

        /// <summary>
        /// Replaces the whole content with the single item.
        /// </summary>
        public void Replace(T item)
        {
            ReplaceRange(new[] { item });
        }

        /// <summary>
        /// Puts the item in place of the first item matching the predicate, or adds it when none
        /// matches.
        /// </summary>
        public void ReplaceFirstOrAdd(T item, Func<T, bool> predicate)
        {
            for (int i = 0; i < Count; i++)
            {
                if (predicate(this[i]))
                {
                    this[i] = item;
                    return;
                }
            }
            Add(item);
        }

        /// <summary>
        /// A copy of the present content, untouched by later changes of the collection.
        /// </summary>
        public IReadOnlyList<T> Freeze()
        {
            return new List<T>(Items);
        }

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
