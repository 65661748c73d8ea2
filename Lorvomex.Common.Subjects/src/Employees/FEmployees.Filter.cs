/*
 * Reads employees joined with their persons, post-office addresses and bank accounts through the
 * DAL, and returns the rows either as a typed DEmployees table or as a plain DataTable. Every
 * ByCustom overload takes the same steps in order: validate parameters, call Initialize, take the
 * application state lock when the firm is logged on, then build or forward a join read request.
 * Exceptions are caught and added to the returned IResult instead of propagating, and validation,
 * initialization or exception failures leave the out table null. The conditions-only overload
 * forwards to the first overload, and the two overloads taking a join list forward to the most
 * general one, which supplies default columns and joins when given null. EmployeeDataTables groups
 * the typed tables and join criteria of one employee and its person.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.Subjects.Persons;

namespace Lorvomex.Common.Subjects.Employees
{
    public static partial class FEmployees
    {
        #region ' DATABASE FILTER FUNCTIONALITY '

        public static partial class Filter
        {
            #region ' By full columns returns join'

            /// <summary>
            /// by full columns returns join
            /// </summary>
            public static IResult ByCustom(IEnumerable<ICondition> conditions, IOrderedCol[] orderedCols, int maxCount, out DSSubjects.DEmployeesDataTable dEmployees)
            {
                //default
                dEmployees = null;
                // Validation runs before anything else, and its failure is returned as is. The
                // conditions validator gets both the sequence and whether it is null, which
                // matters because new List<ICondition>(conditions) further down would throw on a
                // null sequence. maxCount is checked against 0.
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilter,
                                                        new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                                                        new CParamValidator("maxCount", maxCount, 0));
                // A failed validation returns before Initialize or the state lock, with dEmployees
                // still null.
                if (result.Success == false)
                {
                    return result;
                }
                // Initialize runs only after the parameters pass, and its outcome is merged into
                // the same result, so the caller gets one IResult for either kind of failure.
                result.Check(Initialize());
                if (result == false)
                {
                    return result;
                }
                try
                {
                    // The lock is taken only on the FirmLoggedOn condition given here. The using
                    // block releases it on every exit, including the early return after a failed
                    // command.
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        // Tables, joins and result columns all come from this one DSSubjects
                        // instance, so they refer to the same table objects. The joins link
                        // persons to employees by person guid (LeftInner), and persons to
                        // addresses by contact guid and to accounts by banking-info guid (both
                        // LeftOuter).
                        DSSubjects ds = new DSSubjects();

                         //full
                        CJoinCriteria[] joins =
                            new[]
                            {
                                new CJoinCriteria(new[] {ds.Persons.GuidColumn}, new[] {ds.Employees.PersonGuidColumn}, SSJoinType.LeftInner),
                                new CJoinCriteria(  //contacts
                                    new[] {ds.Persons.ContactGuidColumn },
                                    new[] {ds.PostOfficeAddresses.ContactGuidColumn },
                                    SSJoinType.LeftOuter
                                ),
                                new CJoinCriteria(  //banking info
                                    new[] {ds.Persons.BankingInfoGuidColumn  },
                                    new[] {ds.Accounts.BankingInfosGuidColumn  },
                                    SSJoinType.LeftOuter
                                )
                            };

                        // Each CResultColumn pairs a source column with the DEmployees column name
                        // it is read into. This set has no PersonBankingInfoGuid or
                        // AccountBankingInfoGuid entry, unlike the default set of the general
                        // overload below.
                        CResultColumn[] resultColumns =
                        {
                            new CResultColumn(ds.Employees.IdColumn, ds.DEmployees.EmpIdColumn.ColumnName),
                            new CResultColumn(ds.Employees.GuidColumn, ds.DEmployees.EmpGuidColumn.ColumnName),
                            new CResultColumn(ds.Employees.NoteColumn, ds.DEmployees.EmpNoteColumn.ColumnName),
                            new CResultColumn(ds.Persons.BirthDateColumn, ds.DEmployees.EmpBirthDateColumn.ColumnName),
                            new CResultColumn(ds.Employees.EmployeeStringIdentColumn, ds.DEmployees.EmpStringIdentColumn.ColumnName),

                            new CResultColumn(ds.Persons.IdColumn, ds.DEmployees.PersonIdColumn.ColumnName),
                            new CResultColumn(ds.Persons.FirstnameColumn, ds.DEmployees.PersonFirstnameColumn.ColumnName),
                            new CResultColumn(ds.Persons.SecondNameColumn, ds.DEmployees.PersonSecondNameColumn.ColumnName),
                            new CResultColumn(ds.Persons.SurnameColumn, ds.DEmployees.PersonSurnameColumn.ColumnName),
                            new CResultColumn(ds.Persons.GuidColumn, ds.DEmployees.PersonGuidColumn.ColumnName),
                            new CResultColumn(ds.Persons.StringIdentColumn, ds.DEmployees.PersonStringIdentColumn.ColumnName),
                            new CResultColumn(ds.Persons.DualStringIdent1Column, ds.DEmployees.PersonDualStringIdent1Column.ColumnName),
                            new CResultColumn(ds.Persons.DualStringIdent2Column, ds.DEmployees.PersonDualStringIdent2Column.ColumnName),
                            new CResultColumn(ds.Persons.NoteColumn, ds.DEmployees.PersonNoteColumn.ColumnName),

                            new CResultColumn(ds.PostOfficeAddresses.IdColumn, ds.DEmployees.AddrIdColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.AddressNameColumn, ds.DEmployees.AddrNameColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.ProvinceColumn, ds.DEmployees.AddrProvinceColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.ContactGuidColumn, ds.DEmployees.AddrContactGuidColumn.ColumnName),

                            new CResultColumn(ds.PostOfficeAddresses.HouseNoColumn, ds.DEmployees.AddrHouseNoColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.ApartmentNoColumn, ds.DEmployees.AddrApartmentNoColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.PostCodeColumn, ds.DEmployees.AddrPostCodeColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.PostOfficeColumn, ds.DEmployees.AddrPostOfficeColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.PlaceColumn, ds.DEmployees.AddrPlaceColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.DistrictColumn, ds.DEmployees.AddrDistrictColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.CommuneColumn, ds.DEmployees.AddrCommuneColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.StreetColumn, ds.DEmployees.AddrStreetColumn.ColumnName),
                            new CResultColumn(ds.PostOfficeAddresses.GuidColumn, ds.DEmployees.AddrGuidColumn.ColumnName),
                            new CResultColumn(ds.Accounts.IdColumn, ds.DEmployees.AccountIdColumn.ColumnName),
                            new CResultColumn(ds.Accounts.GuidColumn, ds.DEmployees.AccountGuidColumn.ColumnName),
                            new CResultColumn(ds.Accounts.AccountNoColumn, ds.DEmployees.AcccountAccountNoColumn.ColumnName),
                            new CResultColumn(ds.Accounts.BankNameColumn, ds.DEmployees.AccountBankNameColumn.ColumnName),
                        };

                        CDALRequest request = null;
                        // A null ordering becomes an empty array, so the request is always given
                        // an array.
                        if (orderedCols == null)
                        {
                            orderedCols = new IOrderedCol[] { };
                        }
                        // The request is built through DALMaker with ds.DEmployees as its table.
                        // The conditions are copied into an array here, so the sequence is
                        // enumerated once.
                        request = DALMaker.MakeJoinReadRequest(ds.DEmployees,
                                                               resultColumns,
                                                               joins,
                                                               new List<ICondition>(conditions).ToArray(),
                                                               orderedCols,
                                                               null);
                        //set maxCount
                        if (maxCount > 0)
                        {
                            // Only a positive maxCount sets a row limit; for example, maxCount 50
                            // reads at most 50 rows. With 0, RowsToRetrieve keeps the value the
                            // request was built with.
                            request.RowsToRetrieve = maxCount;
                        }

                        // The DAL response is merged into result. If that makes result fail, the
                        // method returns with dEmployees still null.
                        IDALResult response = DALFExec.ExecuteCmd(request);
                        result.Check(response);
                        if (result.Success == false)
                        {
                            return result;
                        }
                        // The table is filled only when the response itself succeeded; otherwise
                        // dEmployees stays null.
                        if (response.Success)
                        {
                            dEmployees = new DSSubjects.DEmployeesDataTable();
                            // Merge copies the LastJoinRead rows with preserveChanges true and
                            // MissingSchemaAction.Ignore. Only columns whose names exist in
                            // DEmployeesDataTable are kept, and any other column in the response
                            // is dropped.
                            dEmployees.Merge(response.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Ignore);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception clears dEmployees, so a partly merged table is not handed
                    // back. The exception is recorded in result rather than rethrown.
                    dEmployees = null;
                    result.Add(exception);
                }

                // result holds the validation, initialization, DAL and exception entries gathered
                // above.
                return result;
            }


            #endregion


            #region ' By custom conditions, returns full columns '
            /// <summary>
            /// Reads the default column set with no ordering by forwarding to the first overload.
            /// Validation and Initialize run here and again inside the called overload.
            /// </summary>
            public static IResult ByCustom(IEnumerable<ICondition> conditions, out DSSubjects.DEmployeesDataTable dEmployees)
            {
                //default
                dEmployees = null;

                // Only conditions is validated here, since maxCount is fixed by this method.
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilter,
                                                             new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
                if (result.Success == false)
                {
                    return result;
                }
                result.Check(Initialize());
                if (result == false)
                {
                    return result;
                }
                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        // The call runs inside this method's state lock and takes the lock again
                        // itself. Null ordering becomes an empty array there. maxCount is -1, so
                        // once past the called overload's validation its maxCount > 0 test leaves
                        // RowsToRetrieve unset. dEmployees is assigned directly by the call.
                        result.Add(ByCustom(conditions, null, -1, out dEmployees));
                    }
                }
                catch (Exception exception)
                {
                    dEmployees = null;
                    result.Add(exception);
                }

                return result;
            }
            #endregion


            #region ' By conditions, joins, orderedCols, maxCount '

            /// <summary>
            /// Returns an untyped DataTable with the default column set, read over the caller's
            /// joins, or over the default joins when joins is null. Because no result columns are
            /// passed, the default columns are bound to the tables the general overload finds in
            /// those joins.
            /// </summary>
            public static IResult ByCustom(IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, IOrderedCol[] orderedCols, int maxCount, out DataTable dEmployees)
            {
                dEmployees = null;

                // Validation and Initialize run here and again in the general overload.
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilter,
                                                             new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                                                             new CParamValidator("maxCount", maxCount, 0));
                if (result.Success == false)
                {
                    return result;
                }
                result.Check(Initialize());
                if (result == false)
                {
                    return result;
                }
                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        dEmployees = new DataTable();
                        // Null result columns are passed here, so the general overload selects the
                        // default set and the caller cannot choose columns through this overload.
                        result.Add(ByCustom(null, conditions, joins, orderedCols, maxCount, out dEmployees));
                    }
                }
                catch (Exception exception)
                {
                    dEmployees = null;
                    result.Add(exception);
                }

                return result;
            }

            /// <summary>
            /// Reads through the general overload with the default columns, then copies the untyped
            /// result into a typed DEmployeesDataTable.
            /// </summary>
            public static IResult ByCustom(IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, IOrderedCol[] orderedCols, int maxCount, out DSSubjects.DEmployeesDataTable dEmployees)
            {
                dEmployees = null;

                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilter,
                                                             new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                                                             new CParamValidator("maxCount", maxCount, 0));
                if (result.Success == false)
                {
                    return result;
                }
                result.Check(Initialize());
                if (result == false)
                {
                    return result;
                }


                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        // dEmployees is created before the call. If the general overload fails
                        // without an exception, the early return below hands back this empty
                        // table, not null.
                        dEmployees = new DSSubjects.DEmployeesDataTable();
                        List<IResultColumn> outColumns = new List<IResultColumn>();

                        DataTable outTable = null;
                        // The general overload's outcome is added to result, and its outTable is
                        // null unless its response succeeded.
                        result.Add(ByCustom(null, conditions, joins, orderedCols, maxCount, out outTable));
                        // A failure returns before the merge. The merge itself uses
                        // DataTable.Merge(DataTable), whose defaults are preserveChanges false and
                        // MissingSchemaAction.Add, so a column in outTable that
                        // DEmployeesDataTable lacks is added to the typed table instead of being
                        // dropped.
                        if (result.Success == false)
                        {
                            return result;
                        }

                        //elements table
                        dEmployees.Merge(outTable);
                    }
                }
                catch (Exception exception)
                {
                    dEmployees = null;
                    result.Add(exception);
                }

                return result;
            }

            /// <summary>
            /// This is the most general read. Null resultColumns selects the default employee,
            /// person, address and account columns, and null joins selects the three default joins.
            /// Null orderedCols means no ordering. The rows come back in a plain DataTable whose
            /// columns follow the response.
            /// </summary>
            public static IResult ByCustom(IEnumerable<IResultColumn> resultColumns,
                                            IEnumerable<ICondition> conditions, IEnumerable<IJoinCriteria> joins, IOrderedCol[] orderedCols, int maxCount, out DataTable outTable)
            {
                outTable = null;

                // resultColumns and joins are not validated here, because null in either selects a
                // default below.
                CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.EmployeesFilter,
                                                             new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                                                             new CParamValidator("maxCount", maxCount, 0));
                if (result.Success == false)
                {
                    return result;
                }
                result.Check(Initialize());
                if (result == false)
                {
                    return result;
                }

                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        // These fresh typed tables are the fallback owners of the default columns
                        // and joins, and tDEmployees only supplies target column names.
                        DSSubjects.EmployeesDataTable tEmployees = new DSSubjects.EmployeesDataTable();
                        DSSubjects.PersonsDataTable tPersons = new DSSubjects.PersonsDataTable();
                        DSSubjects.PostOfficeAddressesDataTable tPostOfficeAddresses = new DSSubjects.PostOfficeAddressesDataTable();
                        DSSubjects.AccountsDataTable tAccounts = new DSSubjects.AccountsDataTable();
                        DSSubjects.DEmployeesDataTable tDEmployees = new DSSubjects.DEmployeesDataTable();

                        // A caller column whose table has the same TableName as one of the fresh
                        // tables makes that caller table the one used from here on. The default
                        // joins are then built on the same table instances as the caller's
                        // columns; for example, a column from the caller's Persons table makes
                        // tPersons that table. A matching name on a table of another type fails
                        // the cast and ends in the catch.
                        if (resultColumns != null)
                        {
                            foreach (IResultColumn resultColumn in resultColumns)
                            {
                                if (resultColumn.Column.Table.TableName == tEmployees.TableName && ReferenceEquals(resultColumn.Column.Table, tEmployees) == false)
                                {
                                    tEmployees = (DSSubjects.EmployeesDataTable)resultColumn.Column.Table;
                                }
                                if (resultColumn.Column.Table.TableName == tPersons.TableName && ReferenceEquals(resultColumn.Column.Table, tPersons) == false)
                                {
                                    tPersons = (DSSubjects.PersonsDataTable)resultColumn.Column.Table;
                                }
                                if (resultColumn.Column.Table.TableName == tPostOfficeAddresses.TableName && ReferenceEquals(resultColumn.Column.Table, tPostOfficeAddresses) == false)
                                {
                                    tPostOfficeAddresses = (DSSubjects.PostOfficeAddressesDataTable)resultColumn.Column.Table;
                                }
                                if (resultColumn.Column.Table.TableName == tAccounts.TableName && ReferenceEquals(resultColumn.Column.Table, tAccounts) == false)
                                {
                                    tAccounts = (DSSubjects.AccountsDataTable)resultColumn.Column.Table;
                                }
                            }
                        }

                        // Join tables are adopted after column tables, so a table named in joins
                        // overrides one taken from resultColumns. A later join overrides an
                        // earlier one, and both parent and child sides are checked. With
                        // resultColumns null, this binds the default columns to the caller's join
                        // tables.
                        if (joins != null)
                        {
                            foreach (IJoinCriteria join in joins)
                            {
                                if (join.ParentTable != null && join.ParentTable.TableName == tEmployees.TableName)
                                {
                                    tEmployees = (DSSubjects.EmployeesDataTable)join.ParentTable;
                                }
                                if (join.ParentTable != null && join.ParentTable.TableName == tPersons.TableName)
                                {
                                    tPersons = (DSSubjects.PersonsDataTable)join.ParentTable;
                                }
                                if (join.ParentTable != null && join.ParentTable.TableName == tPostOfficeAddresses.TableName)
                                {
                                    tPostOfficeAddresses = (DSSubjects.PostOfficeAddressesDataTable)join.ParentTable;
                                }
                                if (join.ParentTable != null && join.ParentTable.TableName == tAccounts.TableName)
                                {
                                    tAccounts = (DSSubjects.AccountsDataTable)join.ParentTable;
                                }
                                if (join.ChildTable != null && join.ChildTable.TableName == tEmployees.TableName)
                                {
                                    tEmployees = (DSSubjects.EmployeesDataTable)join.ChildTable;
                                }
                                if (join.ChildTable != null && join.ChildTable.TableName == tPersons.TableName)
                                {
                                    tPersons = (DSSubjects.PersonsDataTable)join.ChildTable;
                                }
                                if (join.ChildTable != null && join.ChildTable.TableName == tPostOfficeAddresses.TableName)
                                {
                                    tPostOfficeAddresses = (DSSubjects.PostOfficeAddressesDataTable)join.ChildTable;
                                }
                                if (join.ChildTable != null && join.ChildTable.TableName == tAccounts.TableName)
                                {
                                    tAccounts = (DSSubjects.AccountsDataTable)join.ChildTable;
                                }
                            }
                        }

                        IResultColumn[] iResultColumns = null;
                        // In the default column set each source column is read into a DEmployees
                        // column name. Compared with the first overload, it also reads
                        // PersonBankingInfoGuid and AccountBankingInfoGuid.
                        if (resultColumns == null)
                        {
                            //full
                            iResultColumns = new IResultColumn[]
                             {
                                new CResultColumn(tEmployees.IdColumn, tDEmployees.EmpIdColumn.ColumnName),
                                new CResultColumn(tEmployees.GuidColumn, tDEmployees.EmpGuidColumn.ColumnName),
                                new CResultColumn(tEmployees.NoteColumn, tDEmployees.EmpNoteColumn.ColumnName),
                                new CResultColumn(tPersons.BirthDateColumn, tDEmployees.EmpBirthDateColumn.ColumnName),
                                new CResultColumn(tEmployees.EmployeeStringIdentColumn, tDEmployees.EmpStringIdentColumn.ColumnName),

                                new CResultColumn(tPersons.IdColumn, tDEmployees.PersonIdColumn.ColumnName),
                                new CResultColumn(tPersons.FirstnameColumn, tDEmployees.PersonFirstnameColumn.ColumnName),
                                new CResultColumn(tPersons.SecondNameColumn, tDEmployees.PersonSecondNameColumn.ColumnName),
                                new CResultColumn(tPersons.SurnameColumn, tDEmployees.PersonSurnameColumn.ColumnName),
                                new CResultColumn(tPersons.GuidColumn, tDEmployees.PersonGuidColumn.ColumnName),
                                new CResultColumn(tPersons.StringIdentColumn, tDEmployees.PersonStringIdentColumn.ColumnName),
                                new CResultColumn(tPersons.DualStringIdent1Column, tDEmployees.PersonDualStringIdent1Column.ColumnName),
                                new CResultColumn(tPersons.DualStringIdent2Column, tDEmployees.PersonDualStringIdent2Column.ColumnName),
                                new CResultColumn(tPersons.NoteColumn, tDEmployees.PersonNoteColumn.ColumnName),
                                new CResultColumn(tPersons.BankingInfoGuidColumn, tDEmployees.PersonBankingInfoGuidColumn.ColumnName),

                                new CResultColumn(tPostOfficeAddresses.IdColumn, tDEmployees.AddrIdColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.AddressNameColumn, tDEmployees.AddrNameColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.ProvinceColumn, tDEmployees.AddrProvinceColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.ContactGuidColumn, tDEmployees.AddrContactGuidColumn.ColumnName),

                                new CResultColumn(tPostOfficeAddresses.HouseNoColumn, tDEmployees.AddrHouseNoColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.ApartmentNoColumn, tDEmployees.AddrApartmentNoColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.PostCodeColumn, tDEmployees.AddrPostCodeColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.PostOfficeColumn, tDEmployees.AddrPostOfficeColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.PlaceColumn, tDEmployees.AddrPlaceColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.DistrictColumn, tDEmployees.AddrDistrictColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.CommuneColumn, tDEmployees.AddrCommuneColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.StreetColumn, tDEmployees.AddrStreetColumn.ColumnName),
                                new CResultColumn(tPostOfficeAddresses.GuidColumn, tDEmployees.AddrGuidColumn.ColumnName),
                                new CResultColumn(tAccounts.IdColumn, tDEmployees.AccountIdColumn.ColumnName),
                                new CResultColumn(tAccounts.GuidColumn, tDEmployees.AccountGuidColumn.ColumnName),
                                new CResultColumn(tAccounts.AccountNoColumn, tDEmployees.AcccountAccountNoColumn.ColumnName),
                                new CResultColumn(tAccounts.BankNameColumn, tDEmployees.AccountBankNameColumn.ColumnName),
                                new CResultColumn(tAccounts.BankingInfosGuidColumn, tDEmployees.AccountBankingInfoGuidColumn.ColumnName),
                             };
                        }
                        else
                        {
                            //conversion to IResultColumn
                            int i = 0;
                            // resultColumns is enumerated once to count and once to copy, after
                            // the adoption loop above, so it has to yield the same items each
                            // time. For example, three columns give an array of length 3 filled in
                            // the same order. A sequence that yields more items on the second pass
                            // overruns the array and ends in the catch.
                            foreach (IResultColumn p in resultColumns)
                            {
                                i++;
                            }
                            iResultColumns = new IResultColumn[i];
                            i = 0;
                            foreach (IResultColumn p in resultColumns)
                            {
                                iResultColumns[i] = p;
                                i++;
                            }
                        }

                        // A null ordering becomes an empty array before it goes into the request.
                        if (orderedCols == null)
                        {
                            orderedCols = new IOrderedCol[] { };
                        }

                        CJoinCriteria[] iJoins = null;
                        // The default joins are built over the tables as possibly replaced above:
                        // persons to employees by person guid, persons to addresses by contact
                        // guid, and persons to accounts by banking-info guid.
                        if (joins == null)
                        {
                            //Full
                            iJoins = new[]
                            {
                                new CJoinCriteria(new[] {tPersons.GuidColumn}, new[] {tEmployees.PersonGuidColumn}, SSJoinType.LeftInner),
                                new CJoinCriteria(  //contacts
                                    new[] {tPersons.ContactGuidColumn },
                                    new[] {tPostOfficeAddresses.ContactGuidColumn },
                                    SSJoinType.LeftOuter
                                ),
                                new CJoinCriteria(  //banking info
                                    new[] {tPersons.BankingInfoGuidColumn  },
                                    new[] {tAccounts.BankingInfosGuidColumn  },
                                    SSJoinType.LeftOuter
                                )
                            };
                        }
                        else
                        {
                            //conversion to CJoinCriteria[]
                            int i = 0;
                            // Caller joins are counted, then each one is wrapped in a new
                            // CJoinCriteria built from it, because the request takes a
                            // CJoinCriteria array. The sequence is enumerated twice here, as with
                            // the columns.
                            foreach (IJoinCriteria p in joins)
                            {
                                i++;
                            }
                            iJoins = new CJoinCriteria[i];
                            i = 0;
                            foreach (IJoinCriteria p in joins)
                            {
                                iJoins[i] = new CJoinCriteria(p);
                                i++;
                            }
                        }

                        // Unlike the first overload, the request is constructed directly with its
                        // two leading arguments null instead of through DALMaker with a target
                        // table. The conditions are copied into an array once.
                        CDALRequest request = new CDALRequest(null, null, iResultColumns, iJoins,
                                                              new List<ICondition>(conditions).ToArray(), orderedCols, null);
                        //set maxCount
                        if (maxCount > 0)
                        {
                            // As in the first overload, only a positive maxCount sets
                            // RowsToRetrieve.
                            request.RowsToRetrieve = maxCount;
                        }

                        // A failed command returns with outTable still null.
                        IDALResult response = DALFExec.ExecuteCmd(request);
                        result.Check(response);
                        if (result.Success == false)
                        {
                            return result;

                        }

                        // outTable is created only when the response itself succeeded.
                        if (response.Success)
                        {
                            outTable = new DataTable();
                            // Merging into an empty DataTable with MissingSchemaAction.Add copies
                            // the LastJoinRead schema along with the rows. The output therefore
                            // carries whatever columns the request returned, including
                            // caller-chosen ones that DEmployees does not define.
                            outTable.Merge(response.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Add);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception clears outTable and is recorded in result instead of being
                    // rethrown.
                    outTable = null;
                    result.Add(exception);
                }

                return result;
            }

            #endregion
        }


        #endregion

        /// <summary>
        /// Groups the typed tables of one employee: the Employees table, the person's tables in
        /// Person, an Elements table that starts null, and named join criteria. GetJoins gathers
        /// the joins from both levels.
        /// </summary>
        public class EmployeeDataTables
        {
            /// <summary>
            /// Elements
            /// </summary>
            public Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable Elements;

            /// <summary>
            /// Gets all joins
            /// </summary>
            public List<IJoinCriteria> GetJoins()
            {
                // The own joins come first, in the key order of the SortedList, followed by
                // whatever Person.GetJoins returns. A new list is built on each call, and its type
                // matches the joins parameter of the third and fourth ByCustom overloads.
                List<IJoinCriteria> outColl = new List<IJoinCriteria>();
                outColl.AddRange(Joins.Values);
                outColl.AddRange(Person.GetJoins());
                return outColl;
            }



            #region ' INUPDATE '
            /// <summary>
            /// Employees
            /// </summary>
            public DSSubjects.EmployeesDataTable Employees = new DSSubjects.EmployeesDataTable();

            /// <summary>
            /// Person is created along with the object, so GetJoins can call Person.GetJoins unless
            /// the field is later set to null.
            /// </summary>
            public FPersons.PersonDataTables Person = new FPersons.PersonDataTables();

            /// <summary>
            /// Joins
            /// </summary>
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();


            #endregion

        }

    }
}
