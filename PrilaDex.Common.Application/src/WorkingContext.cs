/*
 * Keeps two keyed stores under one shared lock. The first is a cache of lazily created objects
 * keyed by type name plus an optional name; the second is a free-form context map with string
 * keys. Resolve creates a cache entry once through its factory and then reuses it; Remove drops
 * cache entries and can dispose them; Set, Get and the indexer use the context map. Disposing the
 * instance disposes each IDisposable value in both stores and empties them.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Application
{
    public class WorkingContext : IDisposable
    {
        private bool disposedValue;

        private Dictionary<string, object> cache = new Dictionary<string, object>();
        private Dictionary<string, object> context = new Dictionary<string, object>();

        protected object lockObject = new object();

        public WorkingContext()
        {

        }

        public T Resolve<T>(Func<T> factory) where T : class
        {
            return this.Resolve(null, factory);
        }

        public T Resolve<T>(string name, Func<T> factory) where T : class
        {
            // Only the simple type name goes into the key, so types with the same Name in
            // different namespaces share one entry, and the as cast below then yields null for the
            // other type.
            string key = Key(typeof(T), name);
            object cachedItem;
            T returnedItem = null;

            lock (lockObject)
            {
                if (cache.TryGetValue(key, out cachedItem))
                {
                    returnedItem = cachedItem as T;
                }
                else
                {
                    // The factory runs inside the lock, so concurrent calls for one key create a
                    // single object. If the factory throws, nothing is cached; if it returns null,
                    // null is cached and returned later without calling the factory again.
                    var newT = factory();

                    cache.Add(key, newT);
                    returnedItem = newT;
                }
            }

            return returnedItem;
        }

        public bool Remove(Type type, bool dispose = false)
        {
            return Remove(type, null, dispose);
        }

        public bool Remove(Type type, string name, bool dispose = false)
        {
            if (type == null)
            {
                return false;
            }

            string key = Key(type, name);

            lock (lockObject)
            {
                // Without dispose the entry is only dropped. With dispose it is removed first and
                // then disposed if it implements IDisposable; both cases return false when the key
                // is absent.
                if (dispose)
                {
                    object cachedItem;
                    if (cache.TryGetValue(key, out cachedItem))
                    {
                        cache.Remove(key);

                        if (cachedItem is IDisposable)
                        {
                            ((IDisposable)cachedItem).Dispose();
                        }

                        return true;
                    }

                    return false;
                }

                return cache.Remove(key);
            }
        }

        /// <summary>
        /// For example, Key(typeof(Foo), "main") gives "main:Foo", while a null or empty name gives
        /// just "Foo".
        /// </summary>
        private string Key(Type type, string name = null)
        {
            if (!string.IsNullOrEmpty(name))
            {
                return name + ":" + type.Name;
            }

            return type.Name;
        }

        public void Set(string key, object value)
        {
            lock (lockObject)
            {
                context[key] = value;
            }
        }

        public void Remove(string key)
        {
            lock (lockObject)
            {
                context.Remove(key);
            }
        }

        public object Get(string key)
        {
            lock (lockObject)
            {
                object value;
                if (context.TryGetValue(key, out value))
                {
                    return value;
                }
            }

            return null;
        }

        public T Get<T>(string key)
        {
            lock (lockObject)
            {
                object value;
                // A missing key or a value of another type gives default(T), e.g. null for a class
                // or 0 for int.
                if (context.TryGetValue(key, out value) && (value is T))
                {
                    return (T)value;
                }
            }

            return default(T);
        }

        public object this[string key]
        {
            get
            {
                return Get(key);
            }

            set
            {
                Set(key, value);
            }
        }

        /// <summary>
        /// Values are disposed before the store is cleared, all under the lock.
        /// </summary>
        private void Cleanup(Dictionary<string, object> container)
        {
            lock (lockObject)
            {
                foreach (var obj in container)
                {
                    if (obj.Value is IDisposable)
                    {
                        ((IDisposable)obj.Value).Dispose();
                    }
                }
                container.Clear();
            }
        }




        #region IDisposable Support
        /// <summary>
        /// disposedValue makes repeated Dispose calls no-ops; only the disposing path empties the
        /// stores.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Cleanup(cache);
                    Cleanup(context);
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Nie zmieniaj tego kodu. Umieść powyżej kod czyszczenia w metodzie Dispose(bool disposing).
            Dispose(true);
        }
        #endregion
    }
}
