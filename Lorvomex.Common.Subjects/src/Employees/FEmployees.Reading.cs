/*
 * Reads employee records with the related person, main element, banking info, contact, post office
 * address and tele-IT contact data, through one joined DAL request. The public methods check their
 * parameters, call Initialize and take the application state lock with
 * AcquireStateLockIf(ApplicationState.Loaded). They then hand off to the underscore-prefixed
 * private methods, which build and run the request. Exceptions are caught and added to the
 * returned result instead of propagating. Row reads return a DALDataReader wrapped in a
 * DREnumerable of CEmployee, which callers must dispose. The count and per-person paths reuse the
 * same joins and condition merging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Essets;

using System.Transactions;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// <b>F</b>unctional <b>layer</b> zawierajacy metody
    /// dostepu do danych zwiazanch z obsługa Pracownikó.
    /// Klasa F_Employees jest klasa statyczna
    /// udostepniajaca statyczne elementy oraz metody dostepu 
    /// do danych pracowników za posrednictwem obiektów typu CEmployee.
    /// 
    /// </summary>
    public static partial class FEmployees
    {
        /// <summary>
        /// Builds and runs the joined employee query and hands back the open reader through
        /// dataReader; the caller owns it and must dispose it. The returned result carries any
        /// error. dataReader stays null if an exception is thrown before the command completes.
        /// </summary>
        private static IResult _GetEmployeesReader( DSSubjects extDataSet, out DALDataReader dataReader , int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols,IEnumerable<IAggregate> extAggregates,IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
        {
            dataReader = null;
            var result = new CResult(FEmployeesResource.GetEmployeesReader);

            try
            {
                // Without a caller dataset, a new DSSubjects supplies the table and column
                // metadata for the request.
                var relData = extDataSet == null ? new DSSubjects() : extDataSet;

                // Result columns come from all seven tables, so every joined column is selected
                // unless the merge below changes the list.
                var resultColumns = CDALRequest.GetResCols(relData.Employees, relData.Elements, relData.Persons, relData.BankingInfos, relData.Contacts, relData.PostOfficeAddresses, relData.TeleItContacts);
                // Each alias encodes the join path so that columns sharing a name in different
                // tables stay distinct. For example, with a Contacts column named C the alias
                // becomes "<Persons table>_<Contacts table>_C". An address column A becomes
                // "<Persons table>_<Contacts table>_<PostOfficeAddresses table>_A". Employee
                // columns keep their bare names.
                foreach (var rCol in resultColumns) 
                {
                    if (rCol.Table.TableName == relData.Employees.TableName)
                    {
                        rCol.Alias = rCol.Column.ColumnName;
                    }
                    else if (rCol.Table.TableName == relData.Contacts.TableName || rCol.Table.TableName == relData.BankingInfos.TableName) 
                    {
                        rCol.Alias = relData.Persons.TableName + "_" + rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }
                    else if (rCol.Table.TableName == relData.PostOfficeAddresses.TableName || rCol.Table.TableName == relData.TeleItContacts.TableName) 
                    {
                        rCol.Alias = relData.Persons.TableName + "_" + relData.Contacts.TableName + "_" + rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }
                    else
                    {
                        rCol.Alias = rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }

                }

                // The joins reference relData's own DataColumn objects, so they match the result
                // columns built above.
                var joins = FEmployees.GetEmployeesJoins(relData);

                
                // Empty lists that MergeRequestParameters fills with the caller's extra
                // conditions, ordering, aggregates and grouping.
                var extConditionsList = new List<ICondition>();
                var extOrderedColsList = new List<IOrderedCol>();
                var extAggregatesList = new List<IAggregate>();
                var extGrouppingList = new List<IGrouppingColumn>();

                // The dataset argument is relData only when relData was created locally; when the
                // caller supplied a dataset, null is passed.
                DALMaker.MergeRequestParameters(extDataSet == null ? relData : null, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping,
                    resultColumns, joins, extConditionsList, extOrderedColsList, extAggregatesList, extGrouppingList);

                // Text-search conditions from filterItems are appended to extConditionsList, with
                // GetColumnNameForTextSearchField mapping filter fields to columns in
                // resultColumns.
                DALMaker.AppendTextSearchParameters(filterItems, GetColumnNameForTextSearchField, resultColumns, extConditionsList);

                var request = new CDALRequest(null, null, resultColumns, joins, extConditionsList, extOrderedColsList, extAggregatesList, extGrouppingList, null, ResultSetModifiers.None);
                // A value of zero or less, such as the -1 used by the shorthand overloads, leaves
                // RowsToRetrieve unset.
                if(maxRowsCount>0) request.RowsToRetrieve = maxRowsCount;

                IDALResult findResult = DALFExec.ExecuteCmd(request);

                // The command's outcome is recorded in result before the reader is taken from
                // findResult.
                result.Check(findResult);
                dataReader = findResult.DataReader;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Zwraca liste złaczen dla rozszerzonego dataset'u
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
            public static List<IJoinCriteria> GetEmployeesJoins( DSSubjects ds) 
        {

            List<IJoinCriteria> joins = new List<IJoinCriteria>();
            // The person and main element links use LeftInner. The banking, contact, address and
            // tele-IT links use LeftOuter. The last two chain through Contacts, whose join is
            // listed before them.
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Employees.PersonGuidColumn }, new DataColumn[] { ds.Persons.GuidColumn }, SSJoinType.LeftInner));
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Employees.MainElementColumn }, new DataColumn[] { ds.Elements.GuidColumn }, SSJoinType.LeftInner));
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Persons.BankingInfoGuidColumn }, new DataColumn[] { ds.BankingInfos.GuidColumn }, SSJoinType.LeftOuter));
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Persons.ContactGuidColumn }, new DataColumn[] { ds.Contacts.GuidColumn }, SSJoinType.LeftOuter));
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Contacts.MainPostOfficeAddressColumn }, new DataColumn[] { ds.PostOfficeAddresses.GuidColumn }, SSJoinType.LeftOuter));
            joins.Add(new CJoinCriteria(new DataColumn[] { ds.Contacts.MainTeleITContactColumn }, new DataColumn[] { ds.TeleItContacts.GuidColumn }, SSJoinType.LeftOuter));


            return joins;

        }
        /// <summary>
        /// Convenience overload with no caller dataset and no text-search filter.
        /// </summary>
        public static IResult GetEmployeesCount( out int count , IEnumerable<IJoinCriteria> extJoins , IEnumerable<ICondition> extConditions)
        {
            return GetEmployeesCount(null, out count, extJoins, extConditions, null);
        }
        public static IResult GetEmployeesCount(DSSubjects extDataSet, out int count, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, FilterItems filterItems)
        {
            // Stays -1 unless a row is actually read, so -1 also signals a failed validation, a
            // failed initialization or an exception.
            count = -1;
            CResult result = EVRIVIKParamsValidator.Validate("FEmployees.GetEmployeesCount");
            // Because of short-circuit evaluation, Initialize runs only when validation succeeded.
            if (!result || !result.Check(Initialize()))
            {
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    result.Check(_GetEmployeesCount(extDataSet,out count, extJoins, extConditions, filterItems));
                }    
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }



        /// <summary>
        /// Counts employees matching the merged joins and conditions with a COUNT aggregate over
        /// the employee Id column, instead of streaming rows.
        /// </summary>
        private static IResult _GetEmployeesCount(DSSubjects extDataSet, out int count, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, FilterItems filterItems) 
        {

            count = -1;
            CResult result = EVRIVIKParamsValidator.Validate("FEmployees.GetEmployeesCount");
            try
            {
                var relData = extDataSet == null ? new DSSubjects() : extDataSet;

                // The same aliased columns as in the reader path are built, but here they serve
                // only as the lookup set for text-search condition mapping.
                var resultColumns = CDALRequest.GetResCols(relData.Employees, relData.Elements, relData.Persons, relData.BankingInfos, relData.Contacts, relData.PostOfficeAddresses, relData.TeleItContacts);

                foreach (var rCol in resultColumns)
                {
                    if (rCol.Table.TableName == relData.Employees.TableName)
                    {
                        rCol.Alias = rCol.Column.ColumnName;
                    }
                    else if (rCol.Table.TableName == relData.Contacts.TableName || rCol.Table.TableName == relData.BankingInfos.TableName)
                    {
                        rCol.Alias = relData.Persons.TableName + "_" + rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }
                    else if (rCol.Table.TableName == relData.PostOfficeAddresses.TableName || rCol.Table.TableName == relData.TeleItContacts.TableName)
                    {
                        rCol.Alias = relData.Persons.TableName + "_" + relData.Contacts.TableName + "_" + rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }
                    else
                    {
                        rCol.Alias = rCol.Table.TableName + "_" + rCol.Column.ColumnName;
                    }

                }

                var joins = FEmployees.GetEmployeesJoins(relData);
               
                var extConditionsList = new List<ICondition>();



                // Only joins and conditions are merged. Result columns, ordering, aggregates and
                // grouping are passed as null because the count request supplies its own.
                DALMaker.MergeRequestParameters(extDataSet == null ? relData : null, null, extJoins, extConditions, null, null, null,
                   null, joins, extConditionsList, null, null,null);

                DALMaker.AppendTextSearchParameters(filterItems, GetColumnNameForTextSearchField, resultColumns, extConditionsList);

                // After the search conditions are built, the full column list is discarded; the
                // request selects only the Id column.
                resultColumns = null;

                
                var idColumn = relData.Employees.IdColumn;
                var countAggregate = new IAggregate[] { new CAggregate(idColumn, AggregateType.count) };



                // A single Id column with a count aggregate should return one row whose first
                // field is the count as an Int32.
                var findResult = DALFExec.ExecuteCmd(new CDALRequest(null, null, new IResultColumn[] { new CResultColumn(idColumn) }, joins, extConditionsList, null, countAggregate, null, ResultSetModifiers.None));
                if (!result.Check(findResult))
                {
                    return result;
                }

                // The reader is disposed here, unlike in the row-reading path where ownership
                // passes to the caller.
                using (DALDataReader dataReader = findResult.DataReader)
                {
                    if (dataReader.Read())
                    {
                        count = dataReader.GetInt32(0);
                    }
                    else 
                    {
                        // An empty result is an error; count keeps -1.
                        result.Add(new EmployeesGeneralException("Błąd odczytu ilosci pracowników"));
                    }
                }

            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
        /// <summary>
        /// Shorthand for a condition-only query with no row limit, extra columns, ordering,
        /// aggregates, grouping or text filter.
        /// </summary>
        private static IResult _GetEmployees(out DREnumerable<CEmployee> employees, IEnumerable<ICondition> extConditions)
        {
            return _GetEmployees(out employees, -1, null, null, extConditions, null, null,null,null);
        }
       
        private static IResult _GetEmployees(out DREnumerable<CEmployee> employees, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems )
        {

            employees = null;

            DALDataReader dataReader = null;


            // A null dataset is always passed, so the reader is built over a fresh DSSubjects.
            IResult result = _GetEmployeesReader(null, out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols,extAggregates,extGroupping, filterItems);


            // The enumerable wraps the reader only on success; on failure employees stays null.
            // Whoever receives the enumerable is responsible for disposing it and the reader with
            // it.
            if (result.Success)
            {
                employees = new DREnumerable<CEmployee>(dataReader);
            }
            return result;
        }

        public static IResult GetEmployees(out DREnumerable<CEmployee> employees, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)
        {

            // Forwards with no extra result columns, aggregates, grouping or text filter.
            return GetEmployees(out employees, maxCount, null, extJoins, extConditions, extOrderedCols, null, null, null);

        }

        public static IResult GetEmployees(out DREnumerable<CEmployee> employees, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, FilterItems filterItems)
        {
            // Same as the previous overload, but also passes the text-search filter.
            return GetEmployees(out employees, maxCount, null, extJoins, extConditions, extOrderedCols, null, null, filterItems);
        }

        /// <summary>
        /// Zwraca liste pracowników
        /// </summary>
        /// <param name="employees">zwracany enumerable pracowników</param>
        /// <param name="maxRowsCount">maksymalna ilość zwracanych wierszy. -1 - bez limitu</param>
        /// <param name="extResultColumns">dodatkowe zwracane kolumny</param>
        /// <param name="extJoins">dodatkowe joiny</param>
        /// <param name="extConditions">dodatkowe warunki where</param>
        /// <param name="extOrderedCols">sortowanie</param>
        /// <param name="extAggregates">aggregaty</param>
        /// <param name="extGroupping">group by</param>
        /// <returns></returns>
        public static IResult GetEmployees(out DREnumerable<CEmployee> employees, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
        {
            employees = null;
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployees);


            // Validation failure returns before Initialize is called; an Initialize failure
            // returns before any query runs.
            if (!result.Success) return result;
            result.Add(Initialize());
            if (!result.Success) return result;

            
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // The state lock is held only while the reader is opened; iterating the
                    // returned enumerable happens after the lock is released.
                    result.Append(_GetEmployees(out employees, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols,extAggregates,extGroupping, filterItems));
                }

            }
            catch (Exception e)
            {

                result.Add(e);
            }
            return result;

        }

        [Obsolete]
        [ObsoleteFrom("10.2.4.0")]
        public static IResult GetAllEmployees(out DREnumerable<CEmployee> employees, params ICondition[] extConditions)
        {
            // Forwards all conditions with no row limit, no extra joins and no ordering.
            return GetEmployees(out employees, -1, null, extConditions, null);
        }
        private static IResult _GetEmployee(IIdentifier employeeId, out IEmployee employee)
        {
            employee = null;

            CResult result = new CResult(FEmployeesResource.GetEmployee);
            DSSubjects relData = new DSSubjects();
            
            var extConditions = new List<ICondition>();

            // The identifier condition is built against both the Id and Guid columns, so an
            // identifier carrying either value can match.
            extConditions.Add(DALMaker.MakeIdentifierCondition(employeeId, relData.Employees.IdColumn, relData.Employees.GuidColumn));

            try
            {
                DREnumerable<CEmployee> allEmps=null;

                result.CheckAndVerify(_GetEmployees(out allEmps, extConditions));
                using (allEmps){
                    
                    // Only the first matching row is taken; the loop breaks and the enumerable is
                    // disposed with any remaining rows unread.
                    foreach (CEmployee emp in allEmps)
                    {
                        employee = emp;
                        break;
                    }

                    // When nothing matches, an ObjectNotFoundWarning and an info entry with the
                    // same formatted message are both added. The message shows the identifier's
                    // int and Guid parts, and employee stays null.
                    if (employee == null)
                    {
                        result.Add(new ObjectNotFoundWarning(
                        EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeWithIdNotFound, employeeId.IntId.ToString(), employeeId.GuidId.ToString())));

                        result.AddInfo(EVRIVIKUtility.FormatString(FEmployeesResource.EmployeeWithIdNotFound, employeeId.IntId.ToString(), employeeId.GuidId.ToString()));

                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Reads only the raw employee row into a typed EmployeesDataTable with a plain read
        /// request, without the person, contact and other joins.
        /// </summary>
        private static IResult _GetEmployee(IIdentifier employeeId, out DSSubjects.EmployeesRow empRow)
        {
            empRow = null;
            
            CResult result = new CResult(FEmployeesResource.GetEmployee);
            DSSubjects.EmployeesDataTable empDataTable = new DSSubjects.EmployeesDataTable();

            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(empDataTable, DALMaker.MakeIdentifierCondition(employeeId, empDataTable.IdColumn, empDataTable.GuidColumn))));

            // The first row is returned only if the command succeeded and at least one row came
            // back. Otherwise empRow stays null and no warning is added.
            if(result.Success&&empDataTable.Rows.Count>0)empRow = empDataTable.Rows[0] as DSSubjects.EmployeesRow;

            return result;

        }


        public static IResult GetEmployee(IIdentifier employeeId, out IEmployee employee)
        {




            employee = null;
            // employeeId is validated against null and CIdentifier.Empty before any database work.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployee,
                new CParamValidator("employeeId", employeeId, null, CIdentifier.Empty));
            if (!result) return result;

            result.Check(Initialize());
            if (!result) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    result.Append(_GetEmployee(employeeId, out employee));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;

        }


        /// <summary>
        /// Same lookup, typed as IIdentifiable.
        /// </summary>
        public static IResult GetEmployee(IIdentifier employeeId, out IIdentifiable employee)
        {

            employee = null;
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployee,
                new CParamValidator("employeeId", employeeId, null, CIdentifier.Empty));
            if (!result) return result;

            result.Check(Initialize());
            if (!result) return result;

            try
            {
                
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // C# out parameters are not variant, so an out IIdentifiable cannot receive an
                    // IEmployee directly. The value goes through a local of the exact type first.
                    IEmployee tempEmployee;
                    result.Append(_GetEmployee(employeeId, out tempEmployee));
                    employee = tempEmployee;

                }

                
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;

           


        }

        private static IResult _GetPersonEmployeesList(IIdentifier personId, out List<IEmployee> employeesList)
        {
            // The list is created before any check, so the caller always receives a non-null list,
            // even on an early return.
            employeesList = new List<IEmployee>();

            CResult result = new CResult(FEmployeesResource.GetPersonEmployeesList);
            
            IPerson person;
            result.Add(FPersons.GetPerson(personId, out person));
            if (!result.Success)
            {
                return result;
            }

            // A successful call can still yield no person, so both null and equality with
            // CIdentifier.Empty are treated as not found.
            if (person == null || person.Equals(CIdentifier.Empty))
            {
                result.Add(new PersonNotFoundException());
                return result;
            }

            DREnumerable<CEmployee> emps;
            DSSubjects.EmployeesDataTable empsTable = new DSSubjects.EmployeesDataTable();

            var extConditions = new List<ICondition>();

            // Filters by the resolved person's Guid rather than by personId itself. An identifier
            // given only by its int value therefore still matches the PersonGuid column.
            extConditions.Add(new CCondition(empsTable.PersonGuidColumn, person.Id.GuidId));

            // All matching rows are copied into the list, and the enumerable, with its reader, is
            // disposed once the copy finishes.
            result.Add(FEmployees._GetEmployees(out emps, extConditions));
            using (emps)
            {
                foreach (CEmployee emp in emps)
                {
                    employeesList.Add(emp);
                }
            }                
            
            
            return result;
        }

        public static IResult GetPersonEmployeesList(IIdentifier personId, out List<IEmployee> employeesList)
        {
            // On success this placeholder is replaced by the list built in the private method.
            employeesList = new List<IEmployee>();

            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetPersonEmployeesList,
                new CParamValidator("personId", personId, null, CIdentifier.Empty));

            if (!result) return result;

            result.Check(Initialize());
            if (!result) return result;

            
               

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // The person lookup and the employee query both run inside this lock scope.
                    result.Append(_GetPersonEmployeesList(personId, out employeesList));
                    
                }
                
            }
            catch (Exception e)
            {

                result.Add(e);
            }
            
            return result;

            
        }



        public static IResult SetExAttribsValuesForManyEmployees(String ExAttrName, String ExAttrValue, Boolean AppReferencedOnly, IEnumerable<IIdentifier> employeesIds, params ICondition[] conditions)
        {

            // ExAttrName is checked against null and the empty string, while ExAttrValue is
            // checked only against null, so an empty value is accepted.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.SetExAttribsValuesForManyEmployees,
                new CParamValidator("ExAttrName", ExAttrName, null, string.Empty),
                new CParamValidator("ExAttrValue", ExAttrValue, null));

            // Stops only on errors. Warnings from validation or Initialize are kept and do not
            // block the update.
            if (result.Error) return result;

            result.Check(Initialize());
            if (result.Error) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {

                    if (employeesIds != null)
                    {
                        foreach (var employeeId in employeesIds)
                        {

                            // Identifiers that carry no Guid get one supplied before the update.
                            if (employeeId.GuidId.Equals(Guid.Empty))
                            {
                                result.Check(_SupplyEmployeeGuid(employeeId, true));
                                // The first error or EmployeeNotFoundWarning stops the method
                                // before _SetExAttribsValuesForManyEmployees runs, so no attribute
                                // values are written for any of the identifiers.
                                if (result.Error || result.HasWarnings(false, typeof(EmployeeNotFoundWarning))) return result;
                            }
                        }
                    }
                    // Runs even when employeesIds is null; the extra conditions are passed through
                    // unchanged.
                    result.Check(_SetExAttribsValuesForManyEmployees(ExAttrName, ExAttrValue, AppReferencedOnly, employeesIds, conditions));
                }

            }
            catch (Exception e)
            {

                result.Add(e);
                // Besides the exception itself, an info message naming the operation that could
                // not be executed is added.
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FEmployeesResource.SetExAttribsValuesForManyEmployees));
            }


            return result;
        }
    }
}
