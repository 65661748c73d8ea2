/*
 * Saves employee records together with the person they belong to, the linked tree element and the
 * list of additional elements, and validates an employee before it is saved. Adding and modifying
 * each run inside one TransScope. The person is saved first, then the employee row, the element
 * link and the additional-element link rows. Only after all of that succeeds is the scope
 * completed and the employee and person change notifications raised. Additional-element links are
 * kept in a separate table: adding writes one row per element, while modifying compares the
 * object's list with the rows read back from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using System.Transactions;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Metody i funkcje wykonujące operacje na pracownikach.
    /// </summary>
    public static partial class FEmployees
    {
        #region Methodical part

        #region _ModifyEmployee - modyfikacja pracownika

        /// <summary>
        /// Updates an existing employee. The person and the employee row are saved, the element's
        /// shortcut and title are synchronised, and the additional elements are reconciled.
        /// Failures are collected in the returned result rather than thrown.
        /// </summary>
        private static IResult _ModifyEmployee(IEmployee ip)
        {
            CResult result = new CResult(FEmployeesResource.UpdateEmployee);
            // Captured before the person save, because ip.Person is replaced by the saved CPerson
            // further down.
            IIdentifier earlierPersonId = CIdentifier.Empty;
            
            if (ip.Person != null)
                earlierPersonId = ip.Person.Id;

            // Stays null when no employee row is found, so the person-change check below is
            // skipped in that case.
            IIdentifier laterPersonId = null;

            try
            {
                // Complete is called only when every step has succeeded. Each early return leaves
                // the scope without calling it.
                using (TransScope transaction = new TransScope())
                {
                    // The person's unique code always mirrors the employee's string ident, and it
                    // is set before the person is saved.
                    ip.Person.UniqueCode = ip.StringIdent;
                    CPerson person = new CPerson(ip.Person);
                    result.Check(FPersons.SavePerson(person));

                    if (!result.Success)
                        return result;

                    // The saved instance replaces the caller's person so that its Id is what gets
                    // written into the employee row.
                    ip.Person = person;

                    // Fallback ident uses the guid's default format with dashes, unlike the add
                    // path, which strips them.
                    if (string.IsNullOrEmpty(ip.StringIdent))
                        ip.StringIdent = ip.Id.GuidId.ToString();

                    // Zapis do bazy
                    DSSubjects.EmployeesDataTable empsTable = new DSSubjects.EmployeesDataTable();
                    
                    // Reads the stored employee rows whose id or guid matches ip.Id, so that they
                    // can be edited in place and saved back.
                    result.Check(
                        DALFExec.ExecuteCmd(
                            DALMaker.MakeReadRequest(
                                empsTable,
                                DALMaker.MakeIdentifierCondition(
                                    ip.Id,
                                    empsTable.IdColumn,
                                    empsTable.GuidColumn))));

                    if (!result.Success)
                        return result;

                    // When nothing matches, no employee row is written, but the element and
                    // additional elements are still processed.
                    if (empsTable.Rows.Count > 0)
                    {
                        foreach (DSSubjects.EmployeesRow row in empsTable)
                        {
                            // Holds the person guid stored in the row before the assignments below
                            // overwrite it.
                            laterPersonId = new CIdentifier(row.PersonGuid);

                            EVRIVIKUtility.SetDataRowValue(row, empsTable.NoteColumn, ip.Note);
                            EVRIVIKUtility.SetDataRowValue(row, empsTable.PersonGuidColumn, ip.Person.Id.GuidId);
                            EVRIVIKUtility.SetDataRowValue(row, empsTable.EmployeeStringIdentColumn, ip.StringIdent);
                            EVRIVIKUtility.SetDataRowValue(row, empsTable.EvidenceNoColumn, ip.EvidenceNo);
                        }

                        // A single save request writes every edited row of the table.
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", empsTable)));

                        if (result.Error)
                            return result;
                    }

                    // Modyfikowanie dowiązania do elementu
                    if (result.Success)
                    {
                        CElement el = ip.Element as CElement;

                        // Raised for the duration of the element save and reset in finally, so
                        // that it is cleared even if SaveElement throws.
                        m_InternalCall = true;

                        try
                        {
                            // The element's shortcut and title follow the employee's string ident,
                            // so changing the ident also renames the element.
                            el.Shortcut = ip.StringIdent;
                            el.Title = ip.StringIdent;
                            result.Add(FElements.SaveElement(el));
                        }
                        finally
                        {
                            m_InternalCall = false;
                        }
                    }

                    if (result.Error)
                        return result;

                    // Modyfikowanie zasobów dodatkowych
                    result.Check(_ModifyEmployeeAdditionalElements(ip));

                    // When the person stored in the row differs from the person now assigned, the
                    // classification of the previously stored person is repaired. For example,
                    // stored A and new B repairs A and later reports A as modified.
                    bool changed = false;
                    if (!CIdentifier.IsNullOrEmpty(earlierPersonId) && !CIdentifier.IsNullOrEmpty(laterPersonId) && laterPersonId.GuidId != earlierPersonId.GuidId)
                    {
                        result.Check(FPersons._RepairPersonKindClasif(laterPersonId));
                        changed = true;
                    }

                    // The change notifications are raised only after Complete, and only when the
                    // result holds.
                    if (result)
                    {
                        transaction.Complete();

                        InvokeEmployeeChanged(new EmployeeChangedEventArgs(ip.Id, DataChangeType.Modify));

                        if (changed)
                            FPersons.OnModifiedPerson(laterPersonId);
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions, including those from inside the transaction scope, are added to the
                // result instead of being rethrown.
                result.Add(x);
            }

            return result;
        }

        #endregion

        #region _AddEmployee - dodawanie pracownika

        /// <summary>
        /// Inserts a new employee. It chooses the employee guid and element guid, saves the person,
        /// writes the element link and the employee row (or registers a conflict), then adds the
        /// additional elements and classifies the person.
        /// </summary>
        private static IResult _AddEmployee(IEmployee employee)
        {
            CResult result = new CResult(FEmployeesResource.AddEmployee);

            try
            {
                using (TransScope transaction = new TransScope())
                {
                    //se ctworze guid obiektu Employee
                    Guid empGuid = employee.Id == null || employee.Id.GuidId == Guid.Empty ? Guid.NewGuid() : employee.Id.GuidId;

                    //gdy unikalny kod nieokreslony - tworze go z guida
                    if (string.IsNullOrEmpty(employee.StringIdent)) employee.StringIdent = empGuid.ToString().Replace("-", "");

                    // At this point StringIdent is either the caller's value or the guid with its
                    // dashes removed, which is 32 hex characters instead of 36.
                    employee.Person.UniqueCode = employee.StringIdent;
                    CPerson person = new CPerson(employee.Person);
                    result.Check(FPersons.SavePerson(person));

                    if (!result.Success)
                        return result;

                    employee.Person = person;

                    // Records whether the caller supplied an Element object. Only then can a newly
                    // generated guid be written back to it.
                    bool developingElement = employee.Element != null;
                    Guid elGuid;

                    //jezeli przekazano obiekt Element bez guida to przypisuje mu nowy
                    if (!developingElement
                        || CIdentifier.IsNullOrEmpty(employee.Element.Id)
                        || (((int)employee.Element.Id.Kind & 2) != 2))
                    {
                        // A new element guid is generated when there is no element, when its Id is
                        // empty, or when bit 2 of its Kind is not set.
                        elGuid = Guid.NewGuid();

                        if (developingElement)
                            employee.Element.Id = new CIdentifier(elGuid);
                    }
                    else
                        elGuid = employee.Element.Id.GuidId;

                    if (string.IsNullOrEmpty(employee.StringIdent))
                        employee.StringIdent = empGuid.ToString();

                    DSSubjects.EmployeesDataTable empTable = new DSSubjects.EmployeesDataTable();
                    DSSubjects.EmployeesRow empRow = empTable.NewEmployeesRow();

                    // The row is only built in memory here. It is either saved or registered as a
                    // conflict further down.
                    empRow.Guid = empGuid;
                    empRow.MainElement = elGuid;
                    EVRIVIKUtility.SetDataRowValue(empRow, empTable.NoteColumn, employee.Note);
                    EVRIVIKUtility.SetDataRowValue(empRow, empTable.PersonGuidColumn, employee.PersonId.GuidId);
                    EVRIVIKUtility.SetDataRowValue(empRow, empTable.EmployeeStringIdentColumn, employee.StringIdent);
                    EVRIVIKUtility.SetDataRowValue(empRow, empTable.EvidenceNoColumn, employee.EvidenceNo);
                    empTable.AddEmployeesRow(empRow);

                    //zapis wiązania do EVRIVIKElement - dodanie rekordu do tablicy ITable
                    if (!result.Add(_AddEmployeeElement(employee, developingElement)).Success)
                        return result;

                    // In a conflict scope the row is handed to the conflict registry instead of
                    // the save command, and AfterAddedEmployee is not called.
                    if (ObjectWriteScope.IsConflictAction)
                    {
                        if (!result.Add(FConflicts.RegisterConflictInScope(empRow, empTable.IdColumn, empTable.GuidColumn)).Success)
                            return result;
                    }
                    else
                    {
                        result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", empTable)));

                        if (!result.Success)
                            return result;

                        // Set from the saved row so that AfterAddedEmployee receives the
                        // identifier produced by the save.
                        employee.Id = new CIdentifier(empRow.Id, empRow.Guid);

                        if (!result.Check(AfterAddedEmployee(employee.Id)).Success)
                            return result;
                    }

                    // Assigned in both branches, so in the conflict branch the Id is taken from
                    // the row as it was registered.
                    employee.Id = new CIdentifier(empRow.Id, empRow.Guid);
                    
                    if (!result.Success)
                        return result;

                    // Must follow the Id assignment, because each link row takes its employee guid
                    // from ic.Id.
                    result.Check(_AddAdditionalElements(employee));

                    // A single dimension, keyed by FPersons.dim_EP_id with the value true, is
                    // passed when classifying the person into the person-kind classification.
                    Dictionary<IIdentifier, object> dims = new Dictionary<IIdentifier, object>();
                    dims.Add(FPersons.dim_EP_id, true);
                    result.Check(FClasifications.ClasifyRecord(FPersons.PersonKindClasificationId, employee.Person.Id, dims));

                    // Nothing is committed unless the additional elements and the classification
                    // also succeeded.
                    if (result.Success)
                        transaction.Complete();

                    if (result.Success)
                    {
                        InvokeEmployeeChanged(new EmployeeChangedEventArgs(employee.Id, DataChangeType.Add));
                        FPersons.OnModifiedPerson(employee.Person.Id);
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception ends the add with the error recorded in the result.
                result.Add(x);
            }
            return result;
        }

        #endregion

        #region _AddAdditionalElements - dodawanie zasobów dodatkowych

        /// <summary>
        /// Saves each additional element whose DataState is Modified and builds one link row per
        /// element, then writes all the link rows in one save. It returns at the first failing
        /// element save, before any link row is written. An empty list still executes a save with
        /// an empty table.
        /// </summary>
        private static IResult _AddAdditionalElements(IEmployee ic)
        {
            DSSubjects.EmployeesElementsDataTable empElsTable = new DSSubjects.EmployeesElementsDataTable();
            foreach (IElement el in ic.AdditionalElements)
            {
                if (el.DataState == DataState.Modified)
                {
                    IResult chres = FElements.SaveElement(el);

                    if (chres.Error)
                        return chres;
                }
                // Every link row gets a fresh guid, so an element that appears twice in the list
                // produces two link rows.
                DSSubjects.EmployeesElementsRow row = empElsTable.NewEmployeesElementsRow();
                row.Guid = Guid.NewGuid();
                row.EmployeeGuid = ic.Id.GuidId;
                row.ElementGuid = el.Id.GuidId;

                empElsTable.AddEmployeesElementsRow(row);
            }

            return DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", empElsTable);
        }

        #endregion

        #region _ModifyEmployeeAdditionalElements - modyfikowanie zasobów dodatkowych

        /// <summary>
        /// Brings the stored link rows into line with ic.AdditionalElements. It first saves
        /// modified elements, then reads the current rows, inserts rows for elements that are
        /// missing and deletes rows for elements that are no longer listed. For example, stored {A,
        /// B} and object {B, C} adds C and deletes A. All of the changes go through one save
        /// request.
        /// </summary>
        private static IResult _ModifyEmployeeAdditionalElements(IEmployee ic)
        {
            CResult result = new CResult("_ModifyEmployeeAdditionalElements");

            // Wykonuj stan zapisu dla zmodyfikowanych zasobów dodatkowych.
            foreach (IElement el in ic.AdditionalElements)
                if (el.DataState == DataState.Modified)
                    if (result.Check(FElements.SaveElement(el)).Error)
                        return result;

            // Wykonaj algorytm uzgodnienia z bazą danych.
            var empElsTable = new DSSubjects.EmployeesElementsDataTable();

            // The out parameter replaces the empty table created just above with the rows read for
            // this employee.
            if (result.Check(_GetEmployeeAdditionalElements(ic.Id, out empElsTable)).Error)
                return result;

            // Dodaj do bazy zasoby dodatkowe, które są w obiektach, a ich nie ma w bazie.
            var addedElements =
                from contrEls in ic.AdditionalElements
                join tableEls in empElsTable on contrEls.Id.GuidId equals tableEls.ElementGuid into gj
                from sub in gj.DefaultIfEmpty()
                where sub == null
                select contrEls.Id.GuidId;

            // Usuń z bazy te zasoby dodatkowe, które nie występują w obiektach.
            var deletedElements =
                from tableEls in empElsTable
                join contrEls in ic.AdditionalElements on tableEls.ElementGuid equals contrEls.Id.GuidId into gj
                from sub in gj.DefaultIfEmpty()
                where sub == null
                select tableEls;

            // ToList takes a snapshot first, because the query enumerates empElsTable and adding
            // rows to a DataTable while it is being enumerated throws.
            foreach (var elId in addedElements.ToList())
            {
                DSSubjects.EmployeesElementsRow row = empElsTable.NewEmployeesElementsRow();
                row.Guid = Guid.NewGuid();
                row.EmployeeGuid = ic.Id.GuidId;
                row.ElementGuid = elId;

                empElsTable.AddEmployeesElementsRow(row);
            }
            
            // Delete marks the rows rather than removing them, so the save request still receives
            // them and can delete them in the database. The snapshot again avoids changing the
            // table while the query enumerates it.
            foreach (var el in deletedElements.ToList())
                el.Delete();

            // Inserted and deleted rows are written together in one request.
            return DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", empElsTable);
        }

        #endregion

        #region _GetEmployeeAdditionalElements - pobranie zasobów do tablicy

        /// <summary>
        /// Loads the employee-element link rows for one employee by joining the link table with
        /// Elements and Employees and filtering on the employee id or guid. An empty or null
        /// identifier returns an empty table with a successful result and performs no database
        /// call.
        /// </summary>
        private static IResult _GetEmployeeAdditionalElements(IIdentifier employeeId, out DSSubjects.EmployeesElementsDataTable empElsTable)
        {
            CResult result = new CResult("_GetEmployeeAdditionalElements");
            empElsTable = new DSSubjects.EmployeesElementsDataTable();

            if (!CIdentifier.IsNullOrEmpty(employeeId))
            {
                DSSubjects ds = new DSSubjects();

                IDALResult readElems = DALFExec.ExecuteCmd(
                    new CDALRequest(
                        ds.EmployeesElements,
                        null,
                        DALMaker.MakeSelectItems(new DataTable[] { ds.EmployeesElements }, new DataColumn[0]),
                        new IJoinCriteria[] 
                        { 
                            new CJoinCriteria(ds.Elements.GuidColumn, ds.EmployeesElements.ElementGuidColumn, SSJoinType.LeftInner), 
                            new CJoinCriteria(ds.EmployeesElements.EmployeeGuidColumn, ds.Employees.GuidColumn, SSJoinType.LeftInner)
                        },
                        new ICondition[]
                        {
                            new CCondition(
                                DALMaker.MakeIdentifierCondition(
                                    employeeId,
                                    ds.Employees.IdColumn,
                                    ds.Employees.GuidColumn,
                                    SSOperationType.Equal))
                        },
                        null,
                        null,
                        null,
                        ResultSetModifiers.None));

                result.Check(readElems);

                if (result.Error)
                    return result;

                // Only the result table named LastJoinRead is merged into the typed link table.
                empElsTable.Merge(readElems.ResultDataSet.Tables["LastJoinRead"]);
            }

            return result;
        }

        #endregion

        #region _RemoveEmployeesElements - usuwanie zasobów dodatkowych bez dodatkowej akcji

        /// <summary>
        /// Deletes every link row that belongs to the given employee, matched through the join on
        /// the employee's id or guid. The linked elements themselves are not touched. An empty
        /// identifier is a successful no-op.
        /// </summary>
        private static IResult _RemoveEmployeesElements(IIdentifier empId)
        {
            CResult result = new CResult("_RemoveEmployeesElements");

            if (CIdentifier.IsNullOrEmpty(empId))
                return result;

            DSSubjects ds = new DSSubjects();

            CDALDeleteRequest req = new CDALDeleteRequest(
                   ds.EmployeesElements,
                   new IJoinCriteria[] 
                        { 
                            new CJoinCriteria(ds.EmployeesElements.EmployeeGuidColumn, ds.Employees.GuidColumn, SSJoinType.LeftInner)
                        },
                   new ICondition[]
                        {
                            new CCondition(
                                DALMaker.MakeIdentifierCondition(
                                empId,
                                ds.Employees.IdColumn,
                                ds.Employees.GuidColumn,
                                SSOperationType.Equal))
                        });

            result.Check(DALFExec.ExecuteCmd(req));

            return result;
        }
        #endregion

        #endregion

        #region Methodical part - ValidateEmployee

        /// <summary>
        /// Operacja sprawdza poprawność wypelnienia obiektu
        /// </summary>
        /// <param name="ip">obiekt interfejsu IEmployee</param>
        /// <param name="correct">True jeżeli nie wystąpił błąd</param>
        /// <returns></returns>
        public static IResult ValidateEmployee(IEmployee ip, out bool correct)
        {
            // Runs the full validation and then moves the ObjectValidationException errors out of
            // the result into the flag. For example, a duplicate ident alone yields correct =
            // false and a result without that error. Errors of any other type stay in the result.
            correct = true;
            CResult rt = new CResult(ValidateEmployee(ip));

            Exception[] errs = rt.GetErrors(true, new Type[] { typeof(ObjectValidationException) });
            if (errs.Length > 0) correct = false;

            rt.RemoveError(errs);

            return rt;
        }

        /// <summary> 
        /// Operacja sprawdza poprawność wypełnienia interfejsu
        /// </summary>
        /// <param name="ip">Obiekt, ktory ma zostac sprawdzony</param>
        public static IResult ValidateEmployee(IEmployee ip)
        {
            // Parameter validation and Initialize are both checked before the object is examined,
            // and either failure ends the method early.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.ValidateEmployee);

            if (!result.Success)
                return result;

            result.Check(Initialize());

            if (!result.Success)
                return result;

            // Przed sprawdzeniem obiektu nie był wywoływany _AcquireLock.
            if (ip == null)
            {
                result.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IEmployee"));
                return result;
            }

            try
            {
                // The lock is held only while the application is in the FirmLoggedOn state, and it
                // is released when the block ends.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Supplies the column MaxLength limits and also serves as the target of the
                    // uniqueness read.
                    DSSubjects.EmployeesDataTable empsTable = new DSSubjects.EmployeesDataTable();

                    // Exactly one ident check runs: empty, too long, or uniqueness. The database
                    // is queried only when the ident is present and fits the column.
                    if (string.IsNullOrEmpty(ip.StringIdent))
                    {
                        result.Add(new ObjectValidationException("Numer ewidencyjny pracownika nie może być pusty", "StringIdent"));
                    }
                    else if (ip.StringIdent.Length > empsTable.EmployeeStringIdentColumn.MaxLength)
                    {
                        result.Add(new ObjectValidationException(
                            string.Format("Długość numeru ewidencyjnego pracownika nie może przekraczać {0} znaków", empsTable.EmployeeStringIdentColumn.MaxLength), "StringIdent"));
                    }
                    else
                    {
                        List<ICondition> conds = new List<ICondition>();
                        conds.Add(new CCondition(empsTable.EmployeeStringIdentColumn, ip.StringIdent));

                        // For an existing employee, its own record is excluded. Modifying employee
                        // 5 while keeping ident E1 does not collide with itself, but a new
                        // employee with E1 would.
                        if (!CIdentifier.IsNullOrEmpty(ip.Id))
                            conds.Add(DALMaker.MakeIdentifierCondition(ip.Id, empsTable.IdColumn, empsTable.GuidColumn, SSOperationType.NotEqual));

                        result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(empsTable, conds.ToArray())));

                        if (empsTable.Count > 0)
                            result.Add(new ObjectValidationException("Numer ewidencyjny pracownika musi być unikalny. Istnieje pracownik, który na ten sam numer ewidencyjny pracownika", "StringIdent"));
                    }

                    // EvidenceNo may be null. Only its length is limited.
                    if (ip.EvidenceNo != null && ip.EvidenceNo.Length > empsTable.EvidenceNoColumn.MaxLength)
                        result.Add(new ObjectValidationException(
                            string.Format("Długość numeru ewidencyjnego nie może przekraczać {0} znaków", empsTable.EvidenceNoColumn.MaxLength), "EvidenceNo"));

                    if (ip.Person != null)
                    {
                        // All of the person's validation messages are copied in, and an extra
                        // Person-level error is added when any of them is an
                        // ObjectValidationException.
                        CResult rt2 = new CResult(FPersons.ValidatePerson(ip.Person));
                        result.Add(rt2);

                        if (rt2.GetErrors(true, new Type[] { typeof(ObjectValidationException) }).Length > 0)
                        {
                            result.Add(new ObjectValidationException("Osoba pracownika ma nieprawidłowe dane", "Person"));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions, for example from the lock or the uniqueness read, are added to the
                // result rather than thrown.
                result.Add(x);
            }
            return result;
        }

        #endregion
    }
}
