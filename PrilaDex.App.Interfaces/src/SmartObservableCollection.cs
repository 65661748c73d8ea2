using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// An observable collection for the item lists of PrilaDex.Common.Metadata.ViewLayer.WPF's metadata form items (buttons, columns,
    /// filters, sub-items): it takes many items at once with one Reset notification instead of one
    /// per item, can hold its notifications back while it is rebuilt (one Reset when they are let
    /// through again), and disposes the items it holds when it is disposed.
    /// </summary>
    public class SmartObservableCollection<T> : ObservableCollection<T>, IDisposable
    {
        private bool suppressNotifications;
        private bool changedWhileSuppressed;

        public SmartObservableCollection()
        {
        }

        public SmartObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public bool SuppressNotifications
        {
            get { return suppressNotifications; }
            set
            {
                if (suppressNotifications == value)
                    return;

                suppressNotifications = value;
                if (!suppressNotifications && changedWhileSuppressed)
                {
                    changedWhileSuppressed = false;
                    RaiseReset();
                }
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                return;

            CheckReentrancy();
            foreach (var item in items)
            {
                Items.Add(item);
            }

            RaiseReset();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suppressNotifications)
            {
                changedWhileSuppressed = true;
                return;
            }

            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (suppressNotifications)
                return;

            base.OnPropertyChanged(e);
        }

        private void RaiseReset()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Dispose()
        {
            var disposables = Items.OfType<IDisposable>().ToList();
            Clear();
            foreach (var item in disposables)
            {
                item.Dispose();
            }
        }
    }
}
