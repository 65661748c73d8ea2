using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public delegate IResult DeleteDelegate(IIdentifier objId);
    /// <summary>
    /// The object is returned through the out parameter; the IResult carries success or failure.
    /// </summary>
    public delegate IResult GetDelegate(IIdentifier objId, out object obj);
    public delegate string DescribeTDelegate(object obj, Exception exc);
    /// <summary>
    /// The comparison outcome comes back in equal, separately from the IResult of the comparison
    /// itself.
    /// </summary>
    public delegate IResult CompareDelegate(object objMaster, object objSlave, out bool equal);
    /// <summary>
    /// The resolved object is returned through objectResult; the two inputs are the master and
    /// slave versions.
    /// </summary>
    public delegate IResult ConflictResolverDelegate(object objectFromMaster, object objectFromSlave, out object objectResult);
    public delegate IResult GetTableColumnNameForObjectFieldDelegate(string fieldName, out string columnName);

    public interface IAggregate
    {
        AggregateType AgType { get; }
        bool Distinct { get; }
        DataColumn AggregatedColumn { get; }
        DataTable Table { get; }
    }

    /// <summary>
    /// Warunek tablicowy zbudowany w oparciu o obiekty DataColumn
    /// </summary>
    public interface ICondition
    {
        /// <summary>
        /// Operacja, która spełnia warunek do ostatniego
        /// </summary>
        SSLogic LogicalOperator { get; }
        /// <summary>
        /// Kolumna, stanowiąca LHS przy porównywaniu
        /// </summary>
        DataColumn Column { get; }
        /// <summary>
        /// Operator porównania
        /// </summary>
        SSOperationType Comparision { get; }
        /// <summary>
        /// Wartość RHS przy porównaniu
        /// </summary>
        Object Value { get; }
        /// <summary>
        /// Wyrażenie ESCAPE w which SQL
        /// </summary>
        string Escape { get; set; }
        /// <summary>
        /// A condition can hold nested conditions, so a tree of conditions can be built from one
        /// root.
        /// </summary>
        List<ICondition> Conditions { get; }
        IExpression Expression { get; }
        /// <summary>
        /// Tworzy nowy warunek podobny do tego, ale przypisany do nowej tabeli
        /// </summary>
        ICondition CloneWithAnotherTable(DataTable table);
    }
}
