/*
 * Keeps one lazily fetched reference to a queryable source's cached collection and drops it
 * whenever the source raises CacheUpdated, so the next GetCollection fetches again. Both methods
 * lock on the source object.
 */
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using System;
using System.Collections;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers
{
    public class ServerModePreloadedSource
    {
        private readonly IServerModeQueryableSource queryableSource;
        private IList cachedList;

        public ServerModePreloadedSource(IServerModeQueryableSource queryableSource)
        {
            this.queryableSource = queryableSource;

            queryableSource.CacheUpdated += QueryableSource_CacheUpdated;
        }

        private void QueryableSource_CacheUpdated(object sender, EventArgs e)
        {
            ClearCache();
        }

        public void ClearCache()
        {
            lock (queryableSource)
            {
                if (cachedList != null)
                {
                    // Clear empties the very list that earlier GetCollection callers received.
                    cachedList.Clear();
                    cachedList = null;
                }
            }
        }

        public IEnumerable GetCollection(bool async = false)
        {
            lock (queryableSource)
            {
                // The async flag only affects the fetch after a clear; while cached, the same list
                // comes back whatever flag is passed.
                if (cachedList == null)
                {
                    cachedList = queryableSource.GetCachedCollection(async);
                }
                return cachedList;
            }
        }
    }
}
