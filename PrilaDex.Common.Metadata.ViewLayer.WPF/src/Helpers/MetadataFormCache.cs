/*
 * Keeps objects in a named in-memory cache, and each entry expires after one hour without access.
 * The cache and its policy are created on first use. Logging off drops the cache reference, so the
 * next call starts with a new, empty cache. Every read, write and clear locks on the cache
 * instance.
 */
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class MetadataFormCache : IFormCache
    {
        private MemoryCache _cache;
        private MemoryCache Cache
        {
            get
            {
               // Lazy creation also runs again after log-off has set the field to null.
               if (_cache == null)
                {
                    _cache = new MemoryCache("MetadataFormCache");
                }
               return _cache;
            }
        }

        private CacheItemPolicy _cacheItemPolicy;
        private CacheItemPolicy CacheItemPolicy
        {
            get
            {
                if (_cacheItemPolicy == null)
                {
                    // One policy object is shared by all entries, and the sliding window restarts
                    // on each read.
                    _cacheItemPolicy = new CacheItemPolicy()
                    {
                        SlidingExpiration = new TimeSpan(1, 0, 0)
                    };
                }
                return _cacheItemPolicy;
            }
        }

        public MetadataFormCache(ILoginService loginService)
        {
            // After log-off, entries from the previous session can no longer be reached, because
            // later calls go through a newly created cache.
            loginService.UserLoggedOff += delegate
            {
                this._cache = null;
            };
        }

        public bool TryGetCacheValue<T>(string key, out T val) where T : class
        {
            lock (Cache)
            {
                // The "as T" cast makes an entry of another type count as a miss, the same as an
                // absent key.
                val = Cache.Get(key) as T;
                return val != null;
            }
        }

        public void AddCacheValue<T>(string key, T val) where T : class
        {
            lock (Cache)
            {
                // Storing null removes the key, so null never sits in the cache and a later get
                // reports a miss.
                if (val != null)
                {
                    Cache.Set(key, val, CacheItemPolicy);
                }
                else
                {
                    Cache.Remove(key);
                }
            }
        }

        public void ClearCache(string key = null)
        {
            lock (Cache)
            {
                if (string.IsNullOrEmpty(key))
                {
                    // A null or empty key clears everything. The keys are copied to an array
                    // first, so entries are removed only after enumeration is done.
                    var cacheKeys = this.Cache.Select(x => x.Key).ToArray();

                    foreach (var cacheKey in cacheKeys)
                    {
                        this.Cache.Remove(cacheKey);
                    }
                }
                else
                {
                    Cache.Remove(key);
                }
            }
        }
    }
}
