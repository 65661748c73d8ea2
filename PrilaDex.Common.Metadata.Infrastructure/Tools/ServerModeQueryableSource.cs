using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.Application;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Tools
{
    /// <summary>
    /// Base of the server-mode sources of the metadata forms' drop-downs (registered under their DataSource name): the
    /// subclass builds the query over its Entity Framework context (CreateQueryable); the base gives it the context, keeps
    /// the query while CacheQueryables allows, the rows read from it, the ids the form asked to hold and the filter
    /// parameters the drop-downs set.
    /// </summary>
    public abstract class ServerModeQueryableSource<TDbContext, TEntity> : IServerModeQueryableSource, IDisposable
        where TDbContext : DbContext, new()
        where TEntity : class
    {
        private readonly object lockObject = new object();
        private readonly Dictionary<string, object> filterParameters = new Dictionary<string, object>();
        private readonly HashSet<int> cachedIds = new HashSet<int>();
        private IQueryable queryable;
        private IList cachedCollection;
        private TDbContext ownDbContext;

        public event EventHandler CacheUpdated;

        /// <summary>The form's WorkingContext: while it is set, the context is the one the form shares.</summary>
        public object WorkingContext { get; set; }

        public bool CacheQueryables { get; set; }

        public DataRelation DataRelation { get; set; }

        /// <summary>Builds the query of the source's rows (null when there is no context).</summary>
        protected abstract IQueryable CreateQueryable();

        /// <summary>
        /// The Entity Framework context: one per working context of the form (made on first use), or, without one, the
        /// source's own.
        /// </summary>
        protected TDbContext GetDbContext()
        {
            var workingContext = WorkingContext as WorkingContext;
            if (workingContext != null)
            {
                return workingContext.Resolve(() => new TDbContext());
            }

            lock (lockObject)
            {
                return ownDbContext ?? (ownDbContext = new TDbContext());
            }
        }

        /// <summary>The query; built anew on each call unless CacheQueryables lets it be kept until the cache is dropped.</summary>
        public IQueryable GetQueryable()
        {
            lock (lockObject)
            {
                if (!CacheQueryables || queryable == null)
                {
                    queryable = CreateQueryable();
                }
                return queryable;
            }
        }

        /// <summary>The rows of the query, read once until the cache is dropped (read at once whether async or not).</summary>
        public IList GetCachedCollection(bool async)
        {
            lock (lockObject)
            {
                if (cachedCollection == null)
                {
                    var query = GetQueryable();
                    cachedCollection = query == null ? new List<TEntity>() : query.Cast<TEntity>().ToList();
                }
                return cachedCollection;
            }
        }

        public void ClearCache()
        {
            lock (lockObject)
            {
                queryable = null;
                cachedCollection = null;
                cachedIds.Clear();
            }
        }

        /// <summary>
        /// Notes the id of a row the form shows; true when it was not held yet. With refresh a new id drops the query
        /// and the rows read, so the next read brings it in.
        /// </summary>
        public bool UpdateCache(int id, bool refresh = false)
        {
            lock (lockObject)
            {
                if (!cachedIds.Add(id))
                {
                    return false;
                }

                if (refresh)
                {
                    queryable = null;
                    cachedCollection = null;
                }
                return true;
            }
        }

        /// <summary>Notes the ids of rows the form shows (as UpdateCache of each); true when any was not held yet.</summary>
        public bool UpdateCache(IEnumerable<int> ids, bool refresh = false)
        {
            bool added = false;
            foreach (var id in ids ?? Enumerable.Empty<int>())
            {
                added |= UpdateCache(id, refresh);
            }
            return added;
        }

        /// <summary>Whether the id of the row is held (noted by UpdateCache since the cache was last dropped).</summary>
        public bool Contains(int id)
        {
            lock (lockObject)
            {
                return cachedIds.Contains(id);
            }
        }

        /// <summary>The value set for the filter field at xPath, else defaultValue.</summary>
        public T GetFilterParameter<T>(string xPath, object defaultValue)
        {
            object value;
            lock (lockObject)
            {
                if (!filterParameters.TryGetValue(xPath, out value))
                {
                    value = defaultValue;
                }
            }
            return value is T ? (T)value : default(T);
        }

        /// <summary>Sets the value of the filter field at xPath; with refresh the cache is dropped and its users told.</summary>
        public void SetFilterParameter(string xPath, object value, bool refresh)
        {
            lock (lockObject)
            {
                filterParameters[xPath] = value;
            }

            if (refresh)
            {
                ClearCache();
                CacheUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the values of several filter fields (by xPath); with refresh the cache is dropped and its users told once.</summary>
        public void SetFilterParameter(IDictionary<string, object> parameters, bool refresh)
        {
            lock (lockObject)
            {
                foreach (var parameter in parameters)
                {
                    filterParameters[parameter.Key] = parameter.Value;
                }
            }

            if (refresh)
            {
                ClearCache();
                CacheUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            lock (lockObject)
            {
                ownDbContext?.Dispose();
                ownDbContext = null;
            }
        }
    }
}
