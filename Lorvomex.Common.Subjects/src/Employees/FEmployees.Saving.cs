/*
 * Creates, saves and reads employee records through static entry points that validate parameters,
 * call Initialize and do their work while holding the lock from
 * FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn), collecting errors in a CResult
 * instead of throwing. SaveEmployee first rejects an employee whose element and person element
 * share a Guid, then hands off to _SaveEmployee. _SaveEmployee opens change permissions for
 * persons and elements and an object write scope. It then works out one or more write actions,
 * from criteria or from whether a row with the same identifier already exists, and dispatches each
 * action to add, modify, conflict registration or element-only saving.
 * DalSaveExceptionsInterpreter turns DAL unique-constraint failures into info messages and a list
 * of conflicting employee identifiers, wrapped in an ObjectConflictException. The
 * GetEmployeesReader overloads each forward to the full overload, which calls _GetEmployeesReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Employees
{
    public static partial class FEmployees
	{
        /// <summary>
        /// Creates a new employee instance (not persistentent)
        /// </summary>
        /// <param name="employee">New Employee instance</param>
        /// <returns>Result object</returns>
        public static IResult NewEmployee(out IEmployee employee)
        {
            // The out value is cleared first, so callers get null whenever validation, Initialize
            // or construction fails.
            employee = null;
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.NewEmployee);
            if (!result.Success)
            {
                return result;
            }

            // Initialize's outcome is merged into the same result; the early return below stops
            // before any lock is taken.
            result.Check(Initialize());
            if (!result.Success)
            {
                return result;
            }
            try
            {
                // The instance is created while the conditional state lock is held, and any
                // exception is caught below rather than propagated to the caller.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    employee = new CEmployee();
                }                
            }
            catch (Exception ex)
            {
                // If the constructor throws, employee remains null and the exception becomes an
                // error in the returned result.
                result.Add(ex);
            }

            return result;
        }
        /// <summary>
		/// Interpretacja wyjatków zwroconych przez DAL
		/// </summary>
		/// <param name="result"></param>
		/// <param name="employee"></param>
		/// <param name="conflictedIds"></param>
		/// <returns></returns>
		static CResult DalSaveExceptionsInterpreter(CResult result, IEmployee employee, out IList<IIdentifier> conflictedIds)
        {
            // The list is always created, so callers never get null; it stays empty when the
            // incoming result was successful.
            conflictedIds = new List<IIdentifier>();
            // The incoming result is wrapped in a new CResult, which collects the added info and
            // conflict and is what gets returned.
            CResult interExceptions = new CResult(result);
            Exception[] dalExceptions = null;

            // Only a failed save is examined; for a successful one dalExceptions stays null, so
            // the final check adds no conflict.
            if (!interExceptions.Success)
            {
                // Lookups of the conflicting rows run inside a TransScope created with
                // TransactionScopeOption.RequiresNew.
                using (TransScope transScope = new TransScope(TransactionScopeOption.RequiresNew))
                {
                    // This DSSubjects instance supplies table and column names for the comparisons
                    // and the query conditions below.
                    DSSubjects ds = new DSSubjects();
                    // Only DALSaveUQConstraintException errors are taken; the foreach below casts
                    // each element to that type.
                    dalExceptions = interExceptions.GetErrors(false, typeof(DALSaveUQConstraintException));

                    foreach (DALSaveUQConstraintException constrExc in dalExceptions)
                    {
                        // For a constraint on the Employees table, the first column that matches
                        // string ident or Guid is handled, and break ends the column scan, so at
                        // most one of the two is reported per exception.
                        if (constrExc.TableName == ds.Employees.TableName)
                        {
                            foreach (String column in constrExc.ColumnsNames)
                            {
                                if (column == ds.Employees.EmployeeStringIdentColumn.ColumnName)
                                {
                                    // An info message names the duplicated string identifier, then
                                    // employees with the same StringIdent are read so their ids
                                    // can be listed as conflicts.
                                    interExceptions.AddInfo(EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeStringIdentExists, employee.StringIdent));

                                    List<ICondition> conds = new List<ICondition>();
                                    conds.Add(new CCondition(ds.Employees.EmployeeStringIdentColumn, employee.StringIdent));
                                    DREnumerable<CEmployee> dr;
                                    IResult res = _GetEmployees(out dr, conds);
                                    // A failed lookup adds its errors and returns at once, so no
                                    // ObjectConflictException is attached in that case.
                                    if (res.Error)
                                    {
                                        interExceptions.Add(res);
                                        return interExceptions;
                                    }

                                    // The reader is disposed as soon as the ids have been copied
                                    // out.
                                    using (dr)
                                    {
                                        foreach (CEmployee em in dr)
                                        {
                                            conflictedIds.Add(em.Id);
                                        }
                                    }
                                    break;
                                }
                                else if (column == ds.Employees.GuidColumn.ColumnName)
                                {
                                    // Same handling as above, keyed on the employee's Guid instead
                                    // of its string identifier.
                                    interExceptions.AddInfo(EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeGuidExists, employee.Id.GuidId.ToString()));

                                    List<ICondition> conds = new List<ICondition>();
                                    conds.Add(new CCondition(ds.Employees.GuidColumn, employee.Id.GuidId));
                                    DREnumerable<CEmployee> dr;
                                    IResult res = _GetEmployees(out dr, conds);
                                    if (res.Error)
                                    {
                                        interExceptions.Add(res);
                                        return interExceptions;
                                    }

                                    using (dr)
                                    {
                                        foreach (CEmployee em in dr)
                                        {
                                            conflictedIds.Add(em.Id);
                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        // This test runs independently of the table check, so one exception can
                        // produce both a column conflict and an account-number conflict, and ids
                        // may appear twice in conflictedIds.
                        if (constrExc.UQConstraintName == "UC_Elements_Position_ElementKindId")
                        {
                            // An account-number clash is resolved by reading employees whose
                            // element has the same AccountNo, through the Elements.AccountNoColumn
                            // condition.
                            interExceptions.AddInfo(EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeElementAccountNoExists, employee.Element.AccountNo));

                            List<ICondition> conds = new List<ICondition>();
                            conds.Add(new CCondition(ds.Elements.AccountNoColumn, employee.Element.AccountNo));
                            DREnumerable<CEmployee> dr;
                            IResult res = _GetEmployees(out dr, conds);
                            if (res.Error)
                            {
                                interExceptions.Add(res);
                                return interExceptions;
                            }

                            using (dr)
                            {
                                foreach (CEmployee em in dr)
                                {
                                    conflictedIds.Add(em.Id);
                                }
                            }
                        }
                    }
                }
            }

            // A conflict is added when any ids were found or when at least one unique-constraint
            // error was present. A unique-constraint error on another table that matches no branch
            // still yields a conflict, with an empty id list.
            if ((conflictedIds.Count > 0) ||
                (dalExceptions != null && dalExceptions.Length > 0))
            {
                // The conflict carries the employee being saved, every collected id and the status
                // UnDecided.
                ObjectConflictException conflictException = new ObjectConflictException(employee, conflictedIds, ConflictStatus.UnDecided);
                interExceptions.Add(conflictException);
            }

            return interExceptions;
        }

        /// <summary>
        /// Called by SaveEmployee inside its state lock. It decides the write actions for ip and
        /// performs them, adding every outcome to one result.
        /// </summary>
        static IResult _SaveEmployee(IEmployee ip)
        {
            // Errors from criteria checks, reads, writes and replication lookups all accumulate in
            // this single result.
            CResult Result = new CResult(FEmployeesResource.SaveEmployee);
            CompliedCriteria compliedCriteria;

            // Both change scopes are nested so that adding and modifying persons and elements stay
            // permitted through the whole save, including the FElements.SaveElement calls in the
            // Supplement case.
            using (new CanChangeScope(typeof(Lorvomex.Common.Subjects.Persons.FPersons), DataChangeType.Add, DataChangeType.Modify))
            {
                using (new CanChangeScope(typeof(Lorvomex.Common.StructTree.Struct.FElements), DataChangeType.Add, DataChangeType.Modify))
                {
                    // The write scope for ip exposes ParentAction, the action of an enclosing
                    // save, and is None when this save is top-level.
                    using (new ObjectWriteScope(ip))
                    {
                        // For a top-level save, or one nested under New or Update, the action is
                        // decided here; any other parent action is passed on unchanged in the else
                        // branch.
                        if ((ObjectWriteScope.ParentAction == WriteAction.None) ||
                            (ObjectWriteScope.ParentAction == WriteAction.New) ||
                            (ObjectWriteScope.ParentAction == WriteAction.Update))
                        {
                            if (ObjectWriteScope.ParentAction == WriteAction.None)
                            {
                                // Only a top-level save evaluates criteria; if the check reports
                                // false, Result is returned before anything is written.
                                if (!(bool)Result.Check(FCriteria.CheckCriteria(ip, false, out compliedCriteria)))
                                {
                                    return Result;
                                }
                            }
                            else
                            {
                                // A save nested under New or Update starts with empty criteria,
                                // which sends it to the existence check below.
                                compliedCriteria = new CompliedCriteria();
                            }

                            // With no criteria defined, or none met, the action falls back to a
                            // database check. For example, 3 defined criteria with 0 met gives
                            // Count 0, so a row with the same id leads to Update and otherwise to
                            // New.
                            if ((compliedCriteria.DefinedCriteriaCount == 0) || (compliedCriteria.Count == 0))
                            {
                                DSSubjects.EmployeesDataTable emplTB = new DSSubjects.EmployeesDataTable();
                                // A null or empty id skips the read, so emplTB stays empty and the
                                // action becomes New.
                                if (ip.Id != null && !ip.Id.Equals(CIdentifier.Empty)) // dla pozytywnych decyzji - sprawdzamy czy juz takowego obiektu nie mamy w bazie
                                {
                                    // The identifier condition is built from both IdColumn and
                                    // GuidColumn; a read failure returns before any write.
                                    Result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(emplTB, DALMaker.MakeIdentifierCondition(ip.Id, emplTB.IdColumn, emplTB.GuidColumn))));
                                    if (!Result.Success)
                                    {
                                        return Result;
                                    }
                                }

                                if (emplTB.Rows.Count > 0)
                                {
                                    // The Update criterion carries ip's id and ip itself as the
                                    // matched object.
                                    compliedCriteria.Add(new CompliedCriterion(WriteAction.Update, new IIdentifier[] { ip.Id }, new IIdentifiable[] { ip }));  //dane już istnieją w bazie
                                }
                                else
                                {
                                    compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null)); // nowy obiekt
                                }
                            }
                        }
                        else
                        {
                            // Any other parent action becomes the only criterion, so the nested
                            // save mirrors its parent.
                            compliedCriteria = new CompliedCriteria();
                            compliedCriteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
                        }

                        // During replication the element kind is replaced by the one whose Guid
                        // matches the employees' dictionary id. If none is found, an
                        // ObjectNotFoundException and info are added, and the loop below still
                        // runs.
                        if (ReplicationScope.ReplicationInProgress)
                        {
                            IIdentifier id = null;
                            Result.Check(GetEmployeesDictId(out id));

                            IElementKind elementKind = null;
                            Result.Check(FElementKind.GetElementKindByGuid(id.GuidId, out elementKind));

                            if (elementKind == null)
                            {
                                Result.Add(new ObjectNotFoundException(FEmployeesResource.EmployeesEKNotFound));
                                Result.AddInfo(FEmployeesResource.EmployeesEKNotFound);
                            }
                            else
                            {
                                ip.Element.ElementKind = elementKind.Id;
                            }
                        }

                        // Each criterion sets ObjectWriteScope.Action before dispatch, so code
                        // running inside the write scope sees the action currently applied.
                        foreach (CompliedCriterion criterion in compliedCriteria)
                        {
                            ObjectWriteScope.Action = criterion.Action;

                            switch (criterion.Action)
                            {
                                case WriteAction.New:
                                    Result.Check(_AddEmployee(ip));
                                    break;
                                case WriteAction.Update:
                                    Result.Check(_ModifyEmployee(ip));
                                    break;
                                // Both duplicate actions register the criterion's ids as conflicts
                                // on the scope, then still add ip as a new employee.
                                case WriteAction.PendingDuplicate:
                                case WriteAction.ApprovedDuplicate:
                                    ObjectWriteScope.SetConflicts(ip, criterion, criterion.Ids);
                                    Result.Check(_AddEmployee(ip));
                                    break;
                                // Reject adds an error and NoChange adds a warning; neither writes
                                // anything.
                                case WriteAction.Reject:
                                    Result.Add(new ObjectSaveRejectedException());
                                    break;
                                case WriteAction.NoChange:
                                    Result.Add(new ObjectSaveIgnoredWarning());
                                    break;
                                // A Supplement saves only the element records, the employee's
                                // own and the person's, not the employee row.
                                case WriteAction.Supplement:
                                    Result.Check(FElements.SaveElement(ip.Element));
                                    if (ip.Person != null)
                                    {
                                        // The person's element is saved only when a person is
                                        // attached; ip.Element is saved in either case.
                                        Result.Check(FElements.SaveElement(ip.Person.Element));
                                    }
                                    break;
                                // AddReference performs no write.
                                case WriteAction.AddReference:
                                    break;
                            }
                        }
                    }
                }
            }

            // The summary info is added once, after all criteria, if any step left an error.
            if (Result.Error)
            {
                Result.AddInfo(FEmployeesResource.SaveEmployeeError);
            }

            return Result;
        }
        /// <summary>
        /// Save new Employee instance
        /// </summary>
        /// <param name="ip">Employee instance to save</param>
        /// <returns>Result object</returns>
        public static IResult SaveEmployee(IEmployee ip)
        {
            // The validation passes no parameter validators, so ip itself is not checked here.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.SaveEmployee);
            if (!result.Success)
            {
                return result;
            }

            result.Check(Initialize());
            // Here the result is tested through its own conversion to bool rather than through
            // Success.
            if (!result)
            {
                return result;
            }

            // Saving is refused when the employee's element and the person's element share the
            // same non-empty Guid. For example, if both carry Guid G, an EmployeesGeneralException
            // is returned and nothing is written; a person element with an empty Guid passes.
            if (ip.Person != null && ip.Person.Element != null && ip.Person.Element.Id != null &&
                ip.Person.Element.Id.GuidId != Guid.Empty &&
                ip.Element.Id != null && ip.Element.Id.GuidId == ip.Person.Element.Id.GuidId)
            {
                result.Add(new EmployeesGeneralException(FEmployeesResource.FEmployees_TheSameGuids));
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // CompleteRead is set on ip before the save starts.
                    ip.CompleteRead = true;
                    result.Check(_SaveEmployee(ip));

                    CEmployee em = ip as CEmployee;
                    if (em != null)
                    {
                        // DimAttrsReaded is reset after the save, whatever its outcome, and only
                        // for CEmployee instances; other IEmployee implementations are left as
                        // they are.
                        em.DimAttrsReaded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded together with a CannotExe info message naming the save
                // operation.
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FEmployeesResource.SaveEmployee));
            }

            return result;
        }
        /// <summary>
        /// Generates valid (not duplicated) Employee AccountNo
        /// </summary>
        /// <param name="ip">Employee instance</param>
        /// <returns>Result object</returns>
        public static IResult GenerateValidAccountNo(IEmployee ip)
        {
            // ip, its Element and Element.Id are validated together, and any failure returns
            // before Initialize.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.SaveEmployee,
                new CParamValidator("ip", ip),
                new CParamValidator("Element", ip.Element),
                new CParamValidator("Element.Id", ip.Element.Id));
            if (!result.Success)
            {
                return result;
            }

            result.Check(Initialize());
            if (!result.Success)
            {
                return result;
            }

            // accNo starts empty and is copied to the element only if the whole result succeeds.
            String accNo = String.Empty;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Only Modify on elements is permitted for the duration of the generation
                    // call.
                    using (new CanChangeScope(typeof(Lorvomex.Common.StructTree.Struct.FElements), DataChangeType.Modify))
                    {
                        // The static m_InternalCall flag is true only around the FElements call,
                        // and the finally block clears it even if that call throws.
                        m_InternalCall = true;
                        try
                        {
                            // The element's number is generated from its id, and the out value is
                            // copied to the element below.
                            result.Add(FElements.GenerateValidAccountNo(ip.Element.Id, out accNo));
                        }
                        finally
                        {
                            m_InternalCall = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            // On any failure, including an exception caught above, the element keeps its previous
            // AccountNo.
            if (result.Success)
            {
                ip.Element.AccountNo = accNo;
            }

            return result;
        }

        /// <summary>
        /// Ustala guida pracownika na podstawie Ident
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="bEmployeeNotFoundException"></param>
        /// <returns></returns>
        static IResult _SupplyEmployeeGuid(IIdentifier employeeId, bool bEmployeeNotFoundException)
        {
            // The validation is labelled with the RemoveEmployee resource and checks no
            // parameters.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.RemoveEmployee);

            // An identifier that already has a non-empty Guid is returned untouched; only
            // identifiers without a Guid are looked up.
            if (!employeeId.GuidId.Equals(Guid.Empty))
            {
                return result;
            }

            DSSubjects.EmployeesRow emRow = null;
            result.Check(_GetEmployee(employeeId, out emRow));
            if (result.Error)
            {
                return result;
            }
            // A missing row gives an exception or only a warning depending on
            // bEmployeeNotFoundException, and adds the not-found info message in both cases.
            if (emRow == null)
            {
                if (bEmployeeNotFoundException)
                {
                    result.Add(new EmployeeNotFoundException(employeeId));
                }
                else
                {
                    result.Add(new EmployeeNotFoundWarning(employeeId));
                }

                result.AddInfo(EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeNotFound, employeeId));
                return result;
            }

            // The caller's identifier is changed in place, taking both the integer id and the Guid
            // from the row.
            employeeId.IntId = emRow.Id;
            employeeId.GuidId = emRow.Guid;

            return result;
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveEmployeesReferences(IEnumerable<IIdentifier> employeesIds)
        {
            // Validates only that employeesIds is given and returns that result; nothing is read
            // or written.
            return EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_RemoveEmployeesReferences,
                new CParamValidator("employeesIds", employeesIds)
                );
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveEmployeeReference(IIdentifier employeeId)
        {
            // Forwards a single application name, taken from FDALTableReference.GetApp().
            return RemoveEmployeeReferences(employeeId, new string[] { FDALTableReference.GetApp() });
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveEmployeeReferences(IIdentifier employeeId, ICollection<string> apps)
        {
            // The identifier must be non-empty and have the Global kind flag, and apps must be
            // given; only the validation result is returned.
            return EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_RemoveEmployeeReference,
                new CParamValidator("employeeId", employeeId,
                    !CIdentifier.IsNullOrEmpty(employeeId) &&
                    (employeeId.Kind & IdentifierKind.Global) != 0),
                new CParamValidator("apps", apps)
                );
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddEmployeeReference(IIdentifier employeeId)
        {
            // Forwards a single application name, taken from FDALTableReference.GetApp().
            return AddEmployeeReferences(employeeId, new string[] { FDALTableReference.GetApp() });
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddEmployeeReferences(IIdentifier employeeId, ICollection<string> apps)
        {
            // Applies the same non-empty Global identifier check as RemoveEmployeeReferences and
            // returns only the validation result.
            return EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_AddEmployeeReference,
                new CParamValidator("employeeId", employeeId,
                    !CIdentifier.IsNullOrEmpty(employeeId) &&
                    (employeeId.Kind & IdentifierKind.Global) != 0),
                new CParamValidator("apps", apps)
                );
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult GetEmployeeReferencedApps(Guid empGuid, out List<string> refApps)
        {
            // refApps is always null, and the returned result is created afresh with only the
            // method name.
            refApps = null;
            return new CResult(nameof(GetEmployeeReferencedApps));
        }

        #region GetEmployeesReader

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="employeesReader">Data reader containg Employees data</param>
        /// <param name="maxRowsCount">Maximum number of rows to return (possibly less)</param>
        /// <param name="orderedCols">Orderings of the data</param>
        /// <returns>Result object</returns>
        [Obsolete("Używaj metody IResult GetEmployeesReader(out DALDataReader employeesReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
        [ObsoleteFrom("10.2.4.0")]
        public static IResult GetEmployeesReader(out DALDataReader employeesReader, int maxRowsCount,
            IOrderedCol[] orderedCols, IEnumerable<IJoinCriteria> extJoins, params ICondition[] extConditions)
        {
            // Passes orderedCols into the ordering slot of the full overload, with no data set,
            // extra result columns, aggregates, grouping or filter items.
            return GetEmployeesReader(null, out employeesReader, maxRowsCount, null,
                extJoins, extConditions, orderedCols, null, null, null);
        }

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="employeesReader">Data reader containg Employees data</param>
        /// <returns>Result object</returns>
        [Obsolete("Używaj metody IResult GetEmployeesReader(out DALDataReader employeesReader, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions)")]
        [ObsoleteFrom("10.2.4.0")]
        public static IResult GetEmployeesReader(out DALDataReader employeesReader,
            IEnumerable<IJoinCriteria> extJoins, params ICondition[] extConditions)
        {
            // Passes -1 as maxRowsCount, as the other overloads without a row-count parameter do.
            return GetEmployeesReader(null, out employeesReader, -1, null,
                extJoins, extConditions, null, null, null, null);
        }

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="employeesReader">Data reader containg Employees data</param>
        /// <returns>Result object</returns>
        public static IResult GetEmployeesReader(out DALDataReader employeesReader,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions)
        {
            return GetEmployeesReader(null, out employeesReader, -1, null,
                extJoins, extConditions, null, null, null, null);
        }

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="employeesReader">Data reader containg Employees data</param>
        /// <returns>Result object</returns>
        public static IResult GetEmployeesReader(out DALDataReader employeesReader,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, FilterItems filterItems)
        {
            // The only short overload that forwards filterItems.
            return GetEmployeesReader(null, out employeesReader, -1, null,
                extJoins, extConditions, null, null, null, filterItems);
        }

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="employeesReader">Data reader containg Employees data</param>
        /// <param name="maxRowsCount">Maximum number of rows to return (possibly less)</param>
        /// <param name="extResultColumns">Extra result columns</param>
        /// <param name="extOrderedCols">Orderings of the data</param>
        /// <returns>Result object</returns>
        public static IResult GetEmployeesReader(out DALDataReader employeesReader, int maxRowsCount,
            IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions,
            IEnumerable<IOrderedCol> extOrderedCols)
        {
            // Forwards its arguments to the full overload and leaves the data set, aggregates,
            // grouping and filter items null.
            return GetEmployeesReader(null, out employeesReader, maxRowsCount, extResultColumns,
                extJoins, extConditions, extOrderedCols, null, null, null);
        }

        /// <summary>
        /// Dostarcza czytnik danych tabeli Employees 
        /// Do DataReadera zostanie dodana kolumna : Employees.Guid - GUID Pracownika
        /// </summary>
        /// <param name="extDataSet">Optional DAL DataSet</param>
        /// <param name="dataReader">Data reader containg Employees data</param>
        /// <param name="maxRowsCount">Maximum number of rows to return (possibly less)</param>
        /// <param name="extResultColumns">Extra result columns</param>
        /// <param name="extOrderedCols">Orderings of the data</param>
        /// <returns>Result object</returns>
        public static IResult GetEmployeesReader(DSSubjects extDataSet, out DALDataReader dataReader, int maxRowsCount,
            IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions,
            IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping,
            FilterItems filterItems)
        {
            // The reader is cleared first, so it stays null unless _GetEmployeesReader assigns
            // one.
            dataReader = null;

            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployeesReader);

            // Unlike the other entry points, a failed validation or Initialize does not return
            // early here; the read below still runs and its outcome is merged into the same
            // result.
            result.Check(Initialize());

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The read runs while the conditional state lock is held, and every optional
                    // argument is passed through unchanged.
                    result.Check(_GetEmployeesReader(extDataSet, out dataReader, maxRowsCount, extResultColumns,
                        extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, filterItems));
                }

            }
            catch (Exception ex)
            {
                // Any exception from the read becomes an error in the result, and dataReader keeps
                // whatever value it had when the exception occurred.
                result.Add(ex);
            }

            return result;
        }

        #endregion
    }
}
