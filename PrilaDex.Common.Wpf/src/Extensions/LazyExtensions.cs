using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PrilaDex.Common.Wpf.Extensions
{
    /// <summary>
    /// Work on the value of a Lazy only when it was created, so cleanup does not create it.
    /// </summary>
    public static class LazyExtensions
    {
        public static void TryInvoke<T>(this Lazy<T> lazy, Action<T> action)
        {
            if (lazy != null && lazy.IsValueCreated)
            {
                action(lazy.Value);
            }
        }

        public static void TryRemoveHandler<T>(this Lazy<T> lazy, NotifyCollectionChangedEventHandler handler)
            where T : INotifyCollectionChanged
        {
            lazy.TryInvoke(x => x.CollectionChanged -= handler);
        }

        public static void TryRemoveHandler<T>(this Lazy<T> lazy, PropertyChangedEventHandler handler)
            where T : INotifyPropertyChanged
        {
            lazy.TryInvoke(x => x.PropertyChanged -= handler);
        }
    }
}
