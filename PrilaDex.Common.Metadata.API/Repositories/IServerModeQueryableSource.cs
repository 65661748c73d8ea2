using System;
using System.Collections;
using System.Linq;
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// A named source of related rows read on demand (server mode) for the drop-downs of metadata
    /// forms; modules register one per DataSource name (DataSource Type "Query"). The form gives it
    /// its working context, whether it may cache, and the relation it serves; the drop-downs set
    /// filter parameters and read the rows.
    /// </summary>
    public interface IServerModeQueryableSource
    {
        /// <summary>Raised when the cached rows are no longer current.</summary>
        event EventHandler CacheUpdated;

        /// <summary>The form's PrilaDex.Common.Application.WorkingContext.</summary>
        object WorkingContext { get; set; }

        bool CacheQueryables { get; set; }

        DataRelation DataRelation { get; set; }

        IQueryable GetQueryable();

        IList GetCachedCollection(bool async);

        /// <summary>Drops the cached rows.</summary>
        void ClearCache();

        /// <summary>Brings the row of the given id into the cache; true when it was not there.</summary>
        bool UpdateCache(int id, bool refresh = false);

        /// <summary>Brings the rows of the given ids into the cache; true when any was not there.</summary>
        bool UpdateCache(System.Collections.Generic.IEnumerable<int> ids, bool refresh = false);

        /// <summary>Whether the cache holds the row of the given id.</summary>
        bool Contains(int id);

        T GetFilterParameter<T>(string xPath, object defaultValue);

        void SetFilterParameter(string xPath, object value, bool refresh);

        /// <summary>Sets the values of several filter fields (by xPath) at once.</summary>
        void SetFilterParameter(System.Collections.Generic.IDictionary<string, object> parameters, bool refresh);
    }
}
