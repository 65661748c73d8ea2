/*
 * Loads element rows that match caller-supplied filter conditions, and declares a holder for
 * element tables and join criteria plus delegates for element events. The filter first validates
 * its inputs and then creates an empty elements table. Each condition's column is rebound onto
 * that table before a distinct select runs through the data access layer. Rows from the returned
 * "LastJoinRead" table are merged into the elements table, and every failure is gathered into the
 * returned result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FElements
    {
        public static partial class Filter
        {
            /// <summary>
            /// Pobiera elementy na podstawie filtra (użytkownika)
            /// </summary>
            /// <param name="conditions">Warunki</param>
            /// <param name="elements">Elementy</param>
            /// <returns></returns>
            private static IResult ByCustom(
                IEnumerable<ICondition> conditions,
                out DataSetStruct.ElementsDataTable elements)
            {
                // Passes an empty aggregate array rather than null, so the aggregates check in the
                // main overload passes.
                return ByCustom(conditions, new IAggregate[0], out elements);
            }

            /// <summary>
            /// On a failed validation the result comes back at once and elements stays null.
            /// </summary>
            private static IResult ByCustom(
                IEnumerable<ICondition> conditions,
                IEnumerable<IAggregate> aggregates,
                out DataSetStruct.ElementsDataTable elements)
            {
                //Defaults
                elements = null;

                //Validation
                CResult result = EVRIVIKParamsValidator.Validate(
                    Resources.GettingElementsByFilter,
                    new CParamValidator(
                        "conditions",
                        new CEnumerableParam(conditions, conditions != null)
                    ),
                    new CParamValidator(
                        "aggregates",
                        new CEnumerableParam(aggregates, aggregates != null)
                    )
                );

                if (!result.Success)
                    return result;

                //Request
                try
                {
                    DataSetStruct.ElementsDataTable tElement = new DataSetStruct.ElementsDataTable();
                    DataSet elementsDataSet = new DataSet();

                    elementsDataSet.Tables.Add(tElement);
                    // Elements is assigned before the query runs, so the caller receives this same
                    // table once rows are merged into it.
                    elements = tElement;

                    List<ICondition> criteria = new List<ICondition>();
                    List<IAggregate> aggregateList = new List<IAggregate>();

                    foreach (ICondition condition in conditions)
                    {
                        CCondition c = new CCondition(condition);
                        if (c.Column != null)
                        {
                            // Tables are matched by TableName only, so a column from a different
                            // table instance with the same name is accepted.
                            if (c.Column.Table.TableName != tElement.TableName)
                            {
                                throw new ElementKindException("Kolumna nie pochodzi z tabeli elementu");
                            }
                            else
                            {
                                // The caller's column is swapped for the same-named column of the
                                // new table, so the criteria refer to the table being queried.
                                // Conditions with no column are added unchanged.
                                c.Column = elements.Columns[condition.Column.ColumnName];
                            }
                        }

                        if (c == null)
                        {
                            throw new ElementException(CIdentifier.Empty, "Kolumny tabel nie zgadzaja się");
                        }
                        else
                        {
                            criteria.Add(c);
                        }
                    }

                    //Executing
                    IDALResult dRez =
                        DALFExec.ExecuteCmd(
                            new CDALRequest(
                                tElement,
                                null,
                                DALMaker.MakeSelectItems(
                                    new DataTable[] { tElement }
                                ),
                                new IJoinCriteria[0],
                                criteria,
                                null,
                                null,
                                null,
                                ResultSetModifiers.Distinct
                            )
                        );
                    // The data access outcome is folded into the returned result. The later merge
                    // keeps existing changes (preserveChanges true) and, because of
                    // MissingSchemaAction.Ignore, silently drops result columns that the elements
                    // schema lacks.
                    result.Add(dRez);

                    //Processing
                    if (dRez.Success)
                        elements.Merge(dRez.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Ignore);
                }
                catch (Exception ex)
                {
                    // On any exception the caller gets a null table, and the exception is recorded
                    // in the result instead of being thrown.
                    elements = null;
                    result.Add(ex);
                }

                return result;
            }

        }

        /// <summary>
        /// Groups an elements table and an element kinds table with join criteria keyed by string.
        /// </summary>
        public class ElementDataTables
        {
            public DataSetStruct.ElementsDataTable Elements = new DataSetStruct.ElementsDataTable();
            public DataSetStruct.ElementKindsDataTable ElementKinds = new DataSetStruct.ElementKindsDataTable();
            /// <summary>
            /// SortedList.Add throws on a duplicate key, while the indexer overwrites the existing
            /// entry.
            /// </summary>
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            /// <summary>
            /// Returns a new list in key order, so changes to that list leave Joins untouched.
            /// </summary>
            public List<IJoinCriteria> GetJoins() => new List<IJoinCriteria>(Joins.Values);
        }

        #region Delegates

        public delegate IResult AllElementsOfKindWithBaseHandler(ref CDALRequest DALRequest);
        /// <summary>
        /// The handler reports back through resultMessage and can stop the change by setting cancel
        /// to true.
        /// </summary>
        public delegate void ElementChangeEventHandler(IElement element, DataChangeType changeType, out string resultMessage, ref bool cancel);
        private delegate void NotifyRemoteServiceOnChangedElementsDelegate(ElementChangedEventArgs args);

        #endregion
    }
}
