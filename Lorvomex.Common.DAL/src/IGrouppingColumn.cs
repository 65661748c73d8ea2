using System.Data;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Structure that holds information about
    /// table and column that should be used in
    /// grouping by ...
    /// </summary>
    public interface IGrouppingColumn
    {

        /// <summary>
        /// Table the grouping column comes from.
        /// </summary>
        DataTable Table { get; }

        /// <summary>
        /// Column to group by.
        /// </summary>
        DataColumn Column { get; }

    }
}
