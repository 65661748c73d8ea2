/*
 * Keeps key-value pairs in a dictionary and, on a lookup miss, can fall back to an optional
 * delegate that produces the value. Get returns the cached value, the delegate's value when it
 * reports success, or the type's default.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MemoryCache<TKey, TValue>
    {
        protected Dictionary<TKey, TValue> cache;


        [ComVisible(false)]
        public delegate IResult GetValue(TKey key, out TValue value);
        protected GetValue getValueHandler;

        public MemoryCache(GetValue getValueHandler) : this()
        {
            this.getValueHandler = getValueHandler;
        }

        public MemoryCache()
        {
            cache = new Dictionary<TKey, TValue>();
        }

        public virtual void Add(TKey key, TValue value)
        {
            // Existing keys are overwritten so a duplicate never makes Dictionary.Add throw.
            if (cache.ContainsKey(key))
            {
                cache[key] = value;
                return;
            }
            cache.Add(key, value);
        }

        public virtual void Remove(TKey key)
        {
            cache.Remove(key);
        }

        public virtual TValue Get(TKey key)
        {
            TValue value = default(TValue);
            if (cache.ContainsKey(key))
            {
                value = cache[key];
            }
            else if (getValueHandler != null)
            {
                // A value fetched here is returned but not stored in the cache.
                IResult result = getValueHandler(key, out value);
                if (!result.Success)
                {
                    // A failed result discards whatever the handler wrote to the out value.
                    value = default(TValue);
                }
            }
            return value;
        }
    }
}
