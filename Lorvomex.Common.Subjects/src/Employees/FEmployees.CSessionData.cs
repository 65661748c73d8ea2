/*
 * Holds per-session state for the employee module and counts employees that match filter
 * conditions. CSessionData keeps the employees dictionary reference, the initialization flags, the
 * security operation ids and the handler lists for add, modify, remove and selection-change
 * events. Both GetCountByCustom overloads run the same sequence: validate the conditions, run
 * FEmployees.Initialize, take the application state lock, build a join read over the Employees
 * table with a count aggregate, execute it and unbox the single value of the LastJoinRead table
 * into resultCount. They differ only in where the joins and the counted column come from.
 */
namespace Lorvomex.Common.Subjects.Employees
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.StructTree.Struct;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    partial class FEmployees
    {
        /// <summary>
        /// Holder of mutable per-session fields, all public and set inline. The handler lists start
        /// empty, so callers can add to them without null checks, while the identifier fields start
        /// null until they are assigned.
        /// </summary>
        class CSessionData
        {
            #region Pola
            /// <summary>
            /// Ref do słownika pracowników
            /// </summary>
            public IDict DictEmployees = null;

            /// <summary>
            /// Informacja czy podmiot jest w trakcie usuwania
            /// </summary>
            public IIdentifier JustRemovingPersonId = null;

            /// <summary>
            /// Czy podmiot jest już załadowany z bazy
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);

            /// <summary>
            /// Czy ta klasa już się inicjuje
            /// </summary>
            public BoolLock Initializying = new BoolLock(false);

            /// <summary>
            /// Id operacji dostępu - zwraca go metoda CheckSecurity.AddOperation
            /// </summary>
            public IIdentifier AccessOperationId = null;
            /// <summary>
            /// Id Uprawnienia odczytu danych poufnych
            /// </summary>
            public IIdentifier SecurePDOperationId = null;
            /// <summary>
            /// Id Uprawnienia Dostępu do Działy - Lista działań (Pracownik)
            /// </summary>
            public IIdentifier ActivityOperationId = null;

            /// <summary>
            /// Lista handlerów usuwania pracownika
            /// </summary>
            public List<EventHandler<CancelRemovingEmployeeEventArgs>> RemovingEmployeeHandlers =
                new List<EventHandler<CancelRemovingEmployeeEventArgs>>();

            /// <summary>
            /// Lista handlerów usunięcia pracownika
            /// </summary>
            public List<EventHandler<RemovedEmployeeEventArgs>> RemovedEmployeeHandlers =
            new List<EventHandler<RemovedEmployeeEventArgs>>();

            /// <summary>
            /// Lista handlerów dodawania pracownika
            /// </summary>
            public List<EventHandler<AddedEmployeeEventArgs>> AddedEmployeeHandlers =
                new List<EventHandler<AddedEmployeeEventArgs>>();

            /// <summary>
            /// Lista handlerów modyfikoawania pracownika
            /// </summary>
            public List<EventHandler<ModifiedEmployeeEventArgs>> ModifiedEmployeeHandlers =
               new List<EventHandler<ModifiedEmployeeEventArgs>>();

            /// <summary>
            /// Lista handlerów zmiany zaznaczenia dopiero po operacji
            /// </summary>
            public List<ResultEventHandler<EmployeeChangedEventArgs>> EmployeeChangedHandlers =
               new List<ResultEventHandler<EmployeeChangedEventArgs>>();

            /// <summary>
            /// Lista handlerów zmiany zaznaczenia przed operacją
            /// </summary>
            public List<EventHandler<CancelEmployeeChangingEventArgs>> EmployeeChangingHandlers =
               new List<EventHandler<CancelEmployeeChangingEventArgs>>();

            #endregion
        }

    }
}

namespace Lorvomex.Common.Subjects.Employees
{
    using Lorvomex.Common.Application;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    partial class FEmployees
    {
        /// <summary>
        /// Filtrowanie
        /// </summary>
        public static partial class Filter
        {

            /// <summary>
            /// Ilość wyników 
            /// </summary>
            /// <param name="conditions">Warunki filtra</param>
            /// <param name="resultCount">Wynik</param>
            /// <returns>Rezultat</returns>
            public static IResult GetCountByCustom(IEnumerable<ICondition> conditions, out Int32 resultCount)
            {
                // Set first so that every early return leaves -1, whether from failed validation,
                // failed initialization, a failed query or a caught exception. Callers can tell
                // this apart from a real count of zero or more.
                resultCount = -1;
                // Only conditions is validated. The CEnumerableParam flag is false for null, so a
                // null conditions returns a failed result here before any database work.
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilterCount,
                                                             new CParamValidator("conditions",
                                                                 new CEnumerableParam(conditions, conditions != null)));

                if (!result.Success)
                    return result;
                #region Inicjalizacja
                // The module must be initialized before querying; a failure from Initialize is
                // merged into result and returned with resultCount still -1.
                result.Check(FEmployees.Initialize());
                if (!result)
                    return result;
                #endregion

                try
                {
                    // The lock object is disposed when the using block ends, so it covers building
                    // and executing the request and reading the count.
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn, ApplicationState.FirmLoggedOn))
                    {
                        DSSubjects ds = new DSSubjects();
                        // An empty ordering array, since a count needs no ordering.
                        IOrderedCol[] cols = new IOrderedCol[] { };

                        // Persons is joined to Employees by person Guid, and addresses and bank
                        // accounts are joined to Persons by outer joins. Conditions may therefore
                        // name columns of any of these four tables, and employees without an
                        // address or account still take part in the join.
                        CJoinCriteria[] joinCrits = new CJoinCriteria[]
                        {
                            new CJoinCriteria(
                            ds.Persons.GuidColumn,
                            ds.Employees.PersonGuidColumn,
                            SSJoinType.LeftInner,
                            new CCondition[]{}
                            ),

                            new CJoinCriteria(
                            ds.Persons.ContactGuidColumn,
                            ds.PostOfficeAddresses.ContactGuidColumn,
                            SSJoinType.LeftOuter,
                            new CCondition[]{}
                            ),

                             new CJoinCriteria(
                            ds.Persons.BankingInfoGuidColumn,
                            ds.Accounts.BankingInfosGuidColumn,
                            SSJoinType.LeftOuter,
                            new CCondition[]{}
                            )
                        };

                        // The request reads from Employees with one result column, the employee
                        // Id, and a count aggregate on that same column. The conditions are copied
                        // into an array, so the caller's sequence is enumerated once here.
                        var writeResult =
                            (DALFExec.
                            ExecuteCmd(DALMaker.MakeJoinReadRequest( //wykonuje zapytanie
                                    ds.Employees,
                                    new IResultColumn[]
                                    {
                                        new CResultColumn(ds.Employees.IdColumn)
                                    },
                                    joinCrits,
                                    new List<ICondition>(conditions).ToArray(),
                                    cols,
                                    new IAggregate[]
                                    { new CAggregate(ds.Employees.IdColumn, AggregateType.count) }
                                )));

                        // Errors from executing the command are merged into result; on failure the
                        // method returns before touching the result data set.
                        result.Check(writeResult);

                        if (!result.Success)
                            return result;

                        var dt = writeResult.ResultDataSet.Tables["LastJoinRead"];
                        // The aggregate yields a single row with the count in its first column.
                        // The cast unboxes, so the value must come back as a boxed Int32; any
                        // other type throws an InvalidCastException that the catch below records.
                        resultCount = (Int32)dt.Rows[0].ItemArray[0];

                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are recorded in the result instead of propagating, so callers
                    // must check the returned result rather than rely on resultCount alone.
                    result.Add(ex);
                }
                return result;
            }

            /// <summary>
            /// Ilość wyników 
            /// </summary>
            /// <param name="resultColumns">Kolumny po których dokonujemy filtrowania</param>
            /// <param name="conditions">Warunki filtra</param>
            /// <param name="joins">Joiny do filtrowania</param>
            /// <param name="resultCount">Wynik</param>
            /// <returns>Rezultat</returns>
            public static IResult GetCountByCustom(IEnumerable<IResultColumn> resultColumns, IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, out Int32 resultCount)
            {
                // Same -1 sentinel as the first overload. Only conditions is validated;
                // resultColumns and joins are not.
                resultCount = -1;
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilterCount,
                                                             new CParamValidator("conditions",
                                                                 new CEnumerableParam(conditions, conditions != null)));

                if (!result.Success)
                    return result;
                #region Inicjalizacja
                result.Check(FEmployees.Initialize());
                if (!result)
                    return result;
                #endregion

                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn, ApplicationState.FirmLoggedOn))
                    {
                        DSSubjects ds = new DSSubjects();
                        IOrderedCol[] cols = new IOrderedCol[] { };

                        // The joins are counted first to size the array, then copied in a second
                        // pass through the CJoinCriteria copy constructor; for example, three
                        // joins give an array of length three filled at indices 0, 1 and 2.
                        Int32 count = 0;
                        foreach (IJoinCriteria join in joins)
                        {
                            count++;
                        }

                        CJoinCriteria[] joinCrits = new CJoinCriteria[count];

                        count = 0;
                        foreach (IJoinCriteria join in joins)
                        {
                            joinCrits[count] = new CJoinCriteria(join);
                            count++;
                        }

                        // Only the first result column is taken because the loop breaks after one
                        // item. That column is both the selected column and the target of the
                        // count aggregate.
                        DataColumn res = null;
                        foreach (IResultColumn resultColumn in resultColumns)
                        {
                            res = resultColumn.Column;
                            break;
                        }

                        // Unlike the first overload, the joins come entirely from the caller, so
                        // they must connect Employees to every table the conditions refer to.
                        var writeResult =
                            (DALFExec.
                            ExecuteCmd(DALMaker.MakeJoinReadRequest( //wykonuje zapytanie
                                    ds.Employees,
                                    new IResultColumn[]
                                    {
                                        new CResultColumn(res)
                                    },
                                    joinCrits,
                                    new List<ICondition>(conditions).ToArray(),
                                    cols,
                                    new IAggregate[]
                                    { new CAggregate(res, AggregateType.count) }
                                )));

                        result.Check(writeResult);

                        if (!result.Success)
                            return result;

                        // Same single-row unboxing as the first overload: the first cell must hold
                        // a boxed Int32.
                        var dt = writeResult.ResultDataSet.Tables["LastJoinRead"];
                        resultCount = (Int32)dt.Rows[0].ItemArray[0];

                    }
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }
        }
    }
}
