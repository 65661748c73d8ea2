using System.Linq;

namespace PrilaDex.App.Interfaces.QuerySources
{
    /// <summary>
    /// Interface for source specificatio which provides IQueryable object.
    /// </summary>
    public interface IQueryableSourceWrapper
    {
        /// <summary>
        /// Queryable data source.
        /// </summary>
        IQueryable Source { get; }
    }
}
