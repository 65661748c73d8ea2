/*
 * Keeps one shared WorkingContext alive for as long as at least one OperationContext instance is
 * undisposed, counting live instances in a static counter guarded by a single lock. Constructing
 * an instance increments the count and creates the context on the first one; disposing decrements
 * it and disposes and clears the context when the count returns to zero. While a context exists,
 * the static Resolve overloads build a text key from a name and up to ten parameters and pass it
 * with the factory to the context; otherwise they just call the factory.
 */
using System;
using System.Text;

namespace PrilaDex.Common.Application
{
    public class OperationContext : IDisposable
    {
        /// <summary>
        /// Shared by all instances and threads; null whenever no instance is live.
        /// </summary>
        private static WorkingContext cache_ = null;
        private static object lockObject_ = new object();
        /// <summary>
        /// Number of constructed instances not yet disposed.
        /// </summary>
        private static int counter_ = 0;

        public OperationContext()
        {
            Acquire();
        }
        
        /// <summary>
        /// A null or empty key skips the context, and Key returns null when no context exists.
        /// cache_ is tested again inside the lock because Release may clear it between the outer
        /// test and taking the lock.
        /// </summary>
        public static T Resolve<T>(string key, Func<T> factory) where T : class
        {
            if ((null != cache_) && (!string.IsNullOrEmpty(key)))
            {
                lock (lockObject_)
                {
                    if (null != cache_)
                    {
                        return cache_.Resolve<T>(key, factory);
                    }
                }   
            }

            // Reached with no context or no key; the factory runs on every such call and this
            // class keeps no copy of the result.
            return factory();
        }

        /// <summary>
        /// The overloads for one to ten parameters differ only in arity. Each builds its key with
        /// Key, so with no context the key is null and the factory is called directly.
        /// </summary>
        public static T Resolve<T>(string name, object p0, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, object p5, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4, p5), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, object p5, object p6, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4, p5, p6), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, object p5, object p6, object p7, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4, p5, p6, p7), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, object p5, object p6, object p7, object p8, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4, p5, p6, p7, p8), factory);
        }

        public static T Resolve<T>(string name, object p0, object p1, object p2, object p3, object p4, object p5, object p6, object p7, object p8, object p9, Func<T> factory) where T : class
        {
            return Resolve<T>(Key(name, p0, p1, p2, p3, p4, p5, p6, p7, p8, p9), factory);
        }

        /// <summary>
        /// Return proper key to be used in a cache.
        /// </summary>
        /// <param name="name">Name of caching key.</param>
        /// <param name="rest">Items appended to the key.</param>
        /// <returns>Key to cache item.</returns>
        public static string MakeKey(string name, params object[] rest)
        {
            string key = name;

            // With no extra items the key is the name alone, e.g. MakeKey("user") gives "user".
            if (rest.Length > 0)
            {
                StringBuilder st = new StringBuilder(key);
                foreach (object o in rest)
                {
                    // Each parameter is written with its length, and a null one as "-", so the
                    // position of nulls and any spaces inside values keep keys apart.
                    st.Append(" ");
                    if (null == o) { st.Append("-"); continue; }
                    string s = o.ToString() ?? string.Empty;
                    // E.g. MakeKey("user", 42, null, "a b") gives "user 2:42 - 3:a b".
                    st.Append(s.Length).Append(":").Append(s);
                }

                key = st.ToString();
            }

            return key;
        }

        public static string Key(string name, params object[] rest)
        {
            // Without a context no key string is built, and the null sends Resolve straight to the
            // factory.
            if (null == cache_)
                return null;

            return MakeKey(name, rest);
        }

        private static void Acquire()
        {
            lock (lockObject_)
            {
                // Only the step from zero to one creates the context; later instances share it.
                if (1 == ++counter_)
                {
                    cache_ = new WorkingContext();
                }
            }
        }

        private static void Release()
        {
            // The counter is decremented only while positive, so it never goes below zero, and
            // only the step to zero disposes the context.
            if (null != cache_)
            {
                lock (lockObject_)
                {
                    if ((0 < counter_) && (0 == --counter_))
                    {
                        cache_?.Dispose();
                        cache_ = null;
                    }
                }
            }
        }


        #region IDisposable Support

        /// <summary>
        /// Makes repeated Dispose calls on one instance give up its share of the count only once.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // When disposing is false the instance is marked disposed without decrementing the
                // shared count.
                if (disposing)
                {
                    Release();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
