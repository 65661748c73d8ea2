namespace Lorvomex.Common.DAL
{
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime;


    using Lorvomex.Common.Defs;

    /// <summary>
    /// Interface representing relationship criteria for join purpose
    /// </summary>
    /// <remarks></remarks>
    public interface IJoinCriteria
    {
        /// <summary>
        /// gets the relation / foreign key
        /// </summary>
        DataRelation Relation
        {
            // Relation the join follows; parent and child columns come from it.
            get;
        }

        /// <summary>
        /// Gets the columns of parent table to be used while join
        /// </summary>
        DataColumn[] ParentColumns
        {
            // Parent columns, in the same order as ChildColumns and paired one to one.
            get;
        }

        /// <summary>
        /// gets the columns of child table to be used while join
        /// </summary>
        DataColumn[] ChildColumns
        {
            // Child columns, in the same order as ParentColumns.
            get;
        }

        /// <summary>
        /// Gets parent table
        /// </summary>
        DataTable ParentTable
        {
            get;
        }

        /// <summary>
        /// Gets the child table
        /// </summary>
        DataTable ChildTable
        {
            get;
        }

        /// <summary>
        /// Gets the conditions used when joining the tables
        /// </summary>
        IEnumerable<ICondition> Conditions
        {
            // Extra conditions added to the join.
            get;
        }

        /// <summary>
        /// Gets the join type: left inner, left outer,
        /// right outer or cross
        /// </summary>
        SSJoinType JoinType
        {
            // The values are LeftInner, LeftOuter, RightOuter and Cross.
            get;
        }

        /// <summary>
        /// Logiczne powiÄ…zanie plikÃ³w od prawej do
        /// dotychczasowego wyniku paczki.
        /// Istotne dla innych struktur niÅ¼ gÅ‚Ã³wne,
        /// elementarne zaÅ‚oÅ¼enie: OR ( pomijanie operatorÃ³w)
        /// </summary>
        SSLogic JoinOnLogic
        {
            // Logical operator that ties this join to the result built so far.
            get;
        }
    }
}
