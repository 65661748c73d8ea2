/*
 * Runs filtered reads and counts of contractor records through DAL join-read requests and returns
 * the rows as data tables. Each public method checks its arguments, calls Initialize(), takes the
 * application state lock, and reports every failure inside the returned result instead of
 * throwing. The short ByCustom overloads fill in defaults and pass on to fuller ones: the typed
 * DContractors form calls the DataTable form with null result columns, and the column-picking form
 * calls the typed form and then copies only the requested columns. The file also declares a holder
 * for contractor, element and contact tables with their joins, and two private classes of
 * per-session state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System.Data.SqlTypes;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Subjects.Contacts;
using System.Linq;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Subjects.Contractors
{
   /// <summary>
   /// Kontrahenci
   /// </summary>
   public static partial class FContractors
   {
      #region Filters
      /// <summary>
      /// Obsolete - pobranie kontrahentow
      /// </summary>
      [Obsolete("Proszę używać metod z klasy FContracors")]
      [ObsoleteFrom("10.2.1.0")]
      public static class Filter
      {
         #region GetCountByCustom
         /// <summary>
         /// Pobranie ilości kontrahentów
         /// </summary>
         /// <param name="resultColumns"></param>      
         /// <param name="conditions">Warunki</param>
         /// <param name="joins">External joins</param>
         /// <param name="resultCount">Wynik - ilość</param>
         /// <returns>Rezultat</returns>
         [Obsolete("Używać GetContractorsCount(out int count, ICollection<IJoinCriteria> extJoins, ICollection<ICondition> extConditions)")]
         [ObsoleteFrom("10.2.1.0")]
         public static IResult GetCountByCustom(IEnumerable<IResultColumn> resultColumns, IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, out int resultCount)
         {
            // Set to -1 first, so a caller gets -1 whenever the method returns early on a
            // validation, initialization or query failure.
            resultCount = -1;
            // Only the conditions argument goes to the validator here.
            CResult result = EVRIVIKParamsValidator.Validate("Liczba Filtrowanych kontrahentow",
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (!result.Success) return result;
            // Initialize() must succeed before any query is built. Its result is folded into
            // result, and a failure returns at once.
            result.Check(Initialize());
            if (!result) return result;

            try
            {
               // The query runs inside the object returned by
               // AcquireStateLockIf(ApplicationState.Loaded), and that object is disposed when the
               // using block ends.
               using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
               {
                  // The data set supplies the ContractorsDataTable used as the base table of the
                  // count request.
                  DSSubjects ds = new DSSubjects();

                  List<ICondition> intConditions = new List<ICondition>();
                  List<ICondition> unionConditions = new List<ICondition>();
                  // A count needs no ordering, so an empty array is passed rather than null.
                  IOrderedCol[] orderedCols = new IOrderedCol[] { };

                  // The joins are walked twice: the first pass counts them to size the array, and
                  // the second wraps each one in a CJoinCriteria. For example, three joins give an
                  // array of length 3 filled at indices 0, 1 and 2.
                  int converts = 0;
                  foreach (IJoinCriteria join in joins)
                  {
                     converts++;
                  }
                  CJoinCriteria[] dJoins = new CJoinCriteria[converts];
                  converts = 0;
                  foreach (IJoinCriteria join in joins)
                  {
                     dJoins[converts] = new CJoinCriteria(join);
                     converts++;
                  }
                  // Only the first result column is used. It becomes both the single selected
                  // column and the column the count aggregate works on, and any further columns
                  // are ignored.
                  DataColumn resultColumn = null;
                  foreach (IResultColumn col in resultColumns)
                  {
                     resultColumn = col.Column;
                     break;
                  }

                  //Count the Contractors
                  DSSubjects.ContractorsDataTable ct = ds.Contractors;
                  IResultColumn[] resultColumnsLocal = new IResultColumn[] { new CResultColumn(resultColumn) };
                  // One join-read request holds the single column, the wrapped joins, the
                  // conditions copied into an array, no ordering and a count aggregate over that
                  // column.
                  IDALResult res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ct, resultColumnsLocal, dJoins, new List<ICondition>(conditions).ToArray(), orderedCols, new IAggregate[] { new CAggregate(resultColumn, AggregateType.count) }));
                  // The DAL outcome is merged into result, and a failure returns before the result
                  // table is read.
                  result.Check(res);
                  if (!result.Success) return result;
                  // The count is taken from the first cell of the first row of the "LastJoinRead"
                  // table. The cast to int succeeds only if that value is a boxed Int32.
                  DataTable dt = res.ResultDataSet.Tables["LastJoinRead"];
                  resultCount = (int)dt.Rows[0].ItemArray[0];
               }
            }
            catch (Exception ex)
            {
               // Any exception inside the try, including a failed cast, becomes part of the
               // result. resultCount keeps -1 unless the final assignment had already run.
               result.Add(ex);
            }
            return result;
         }
         #endregion
         #region ByCustom
         /// <summary>
         /// pobranie danych wg wskazanych kolumn, joins i warunkow
         /// </summary>
         /// <param name="resultColumns"></param>
         /// <param name="conditions"></param>
         /// <param name="joins"></param>
         /// <param name="orderedCols"></param>
         /// <param name="maxCount"></param>
         /// <param name="outTable">wynik</param>
         /// <returns></returns>
         [Obsolete("Używać GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
         [ObsoleteFrom("10.2.1.0")]
         public static IResult ByCustom(IEnumerable<IResultColumn> resultColumns, IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, IOrderedCol[] orderedCols, int maxCount, out DataTable outTable)
         {
            // outTable stays null unless the query succeeds and its rows are copied.
            outTable = null;
            // conditions must be non-null, and maxCount is handed to the validator together with
            // 0.
            CResult result = EVRIVIKParamsValidator.Validate("Filtrowanie kontrahentow",
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                new CParamValidator("maxCount", maxCount, 0));
            if (!result.Success) return result;
            result.Check(Initialize());
            if (!result) return result;

            try
            {
               using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
               {
                  // Fresh typed tables act as defaults. The two loops below swap them for table
                  // instances found in the caller's result columns or joins, so the default
                  // columns and joins refer to the same DataTable objects the caller's columns
                  // belong to.
                  DSSubjects.ContractorsDataTable ct = new DSSubjects.ContractorsDataTable();
                  DSSubjects.PostOfficeAddressesDataTable pt = new DSSubjects.PostOfficeAddressesDataTable();
                  DSSubjects.AccountsDataTable at = new DSSubjects.AccountsDataTable();
                  DSSubjects.DContractorsDataTable dt = new DSSubjects.DContractorsDataTable();

                  if (resultColumns != null)
                  {
                     foreach (IResultColumn resultColumn in resultColumns)
                     {
                        // Tables are matched by TableName and replaced only when the instance
                        // differs. The cast expects a table of that name to be the typed class;
                        // otherwise the InvalidCastException is caught below and ends up in the
                        // result.
                        if (resultColumn.Column.Table.TableName == ct.TableName  && !ReferenceEquals(resultColumn.Column.Table, ct))
                           ct = (DSSubjects.ContractorsDataTable)resultColumn.Column.Table;
                        if (resultColumn.Column.Table.TableName == pt.TableName && !ReferenceEquals(resultColumn.Column.Table, pt))
                           pt = (DSSubjects.PostOfficeAddressesDataTable)resultColumn.Column.Table;
                        if (resultColumn.Column.Table.TableName == at.TableName && !ReferenceEquals(resultColumn.Column.Table, at))
                           at = (DSSubjects.AccountsDataTable)resultColumn.Column.Table;
                     }
                  }
                  // Parent and child tables of every join are checked in order, so when several
                  // instances share a name the last one seen wins.
                  if (joins != null)
                  {
                     foreach (IJoinCriteria join in joins)
                     {
                        if (join.ParentTable != null)
                        {
                           // Unlike the column loop, there is no reference check here, and
                           // assigning the same instance again changes nothing.
                           if (join.ParentTable.TableName == ct.TableName)
                              ct = (DSSubjects.ContractorsDataTable)join.ParentTable;
                           if (join.ParentTable.TableName == pt.TableName)
                              pt = (DSSubjects.PostOfficeAddressesDataTable)join.ParentTable;
                           if (join.ParentTable.TableName == at.TableName)
                              at = (DSSubjects.AccountsDataTable)join.ParentTable;
                        }
                        if (join.ChildTable != null)
                        {
                           if (join.ChildTable.TableName == ct.TableName)
                              ct = (DSSubjects.ContractorsDataTable)join.ChildTable;
                           if (join.ChildTable.TableName == pt.TableName)
                              pt = (DSSubjects.PostOfficeAddressesDataTable)join.ChildTable;
                           if (join.ChildTable.TableName == at.TableName)
                              at = (DSSubjects.AccountsDataTable)join.ChildTable;
                        }
                     }
                  }

                  IResultColumn[] resultColumnsLocal = null;
                  // With no columns given, a default list of 31 columns is used: 15 contractor
                  // columns, 11 postal address columns, the banking info guid and 4 account
                  // columns. Each one is aliased to the matching DContractors column name, so the
                  // result rows fit DContractorsDataTable when they are merged later. dt is used
                  // only for those names.
                  if (resultColumns == null)
                  {
                     resultColumnsLocal = new IResultColumn[] {
                                     new CResultColumn(ct.IdColumn, dt.ContractorIdColumn.ColumnName)
                                    ,new CResultColumn(ct.GuidColumn, dt.ContractorGuidColumn.ColumnName)
                                    ,new CResultColumn(ct.ShortcutColumn, dt.ContractorShortcutColumn.ColumnName)
                                    ,new CResultColumn(ct.NameColumn, dt.ContractorNameColumn.ColumnName)
                                    ,new CResultColumn(ct.NIPColumn, dt.ContractorNIPColumn.ColumnName)
                                    ,new CResultColumn(ct.PESELColumn, dt.ContractorPESELColumn.ColumnName)
                                    ,new CResultColumn(ct.REGONColumn, dt.ContractorREGONColumn.ColumnName)
                                    ,new CResultColumn(ct.NoteColumn, dt.ContractorNoteColumn.ColumnName)
                                    ,new CResultColumn(ct.NIP_UEColumn, dt.ContractorNIP_UEColumn.ColumnName)
                                    ,new CResultColumn(ct.ContactGuidColumn, dt.ContractorContactGuidColumn.ColumnName)
                                    ,new CResultColumn(ct.LimitFlagColumn, dt.ContractorLimitFlagColumn.ColumnName)
                                    ,new CResultColumn(ct.LimitAmountColumn, dt.ContractorLimitAmountColumn.ColumnName)
                                    ,new CResultColumn(ct.LimitCurrencyColumn, dt.ContractorLimitCurrencyColumn.ColumnName)
                                    ,new CResultColumn(ct.VIESColumn, dt.ContractorVIESColumn.ColumnName)
                                    ,new CResultColumn(ct.NegotiationColumn, dt.ContractorNegotiationColumn.ColumnName)
                                    ,new CResultColumn(pt.IdColumn, dt.PostOfficeIdColumn.ColumnName)
                                    ,new CResultColumn(pt.GuidColumn, dt.PostOfficeGuidColumn.ColumnName)
                                    ,new CResultColumn(pt.StreetColumn, dt.PostOfficeStreetColumn.ColumnName)
                                    ,new CResultColumn(pt.CommuneColumn, dt.PostOfficeCommuneColumn.ColumnName)
                                    ,new CResultColumn(pt.DistrictColumn, dt.PostOfficeDistrictColumn.ColumnName)
                                    ,new CResultColumn(pt.PlaceColumn, dt.PostOfficePlaceColumn.ColumnName)
                                    ,new CResultColumn(pt.PostCodeColumn, dt.PostOfficePostCodeColumn.ColumnName)
                                    ,new CResultColumn(pt.PostOfficeColumn, dt.PostOfficePostOfficeColumn.ColumnName)
                                    ,new CResultColumn(pt.ApartmentNoColumn, dt.PostOfficeApartamentNoColumn.ColumnName)
                                    ,new CResultColumn(pt.HouseNoColumn, dt.PostOfficeHouseNoColumn.ColumnName)
                                    ,new CResultColumn(pt.ProvinceColumn, dt.PostOfficeProvinceColumn.ColumnName)
                                    ,new CResultColumn(ct.BankingInfoGuidColumn, dt.ContractorBankingInfoGuidColumn.ColumnName)
                                    ,new CResultColumn(at.IdColumn, dt.AccountIdColumn.ColumnName)
                                    ,new CResultColumn(at.GuidColumn, dt.AccountGuidColumn.ColumnName)
                                    ,new CResultColumn(at.AccountNoColumn, dt.AccountAccountNoColumn.ColumnName)
                                    ,new CResultColumn(at.BankNameColumn, dt.AccountBankNameColumn.ColumnName)
                                  };
                  }
                  else
                  {
                     // The caller's columns are copied into an array with the same count-then-fill
                     // double pass used for joins.
                     int converts = 0;
                     foreach (IResultColumn r in resultColumns)
                     {
                        converts++;
                     }

                     resultColumnsLocal = new IResultColumn[converts];
                     converts = 0;
                     foreach (IResultColumn r in resultColumns)
                     {
                        resultColumnsLocal[converts] = r;
                        converts++;
                     }
                  }
                  // A null ordering becomes an empty array, so the request always gets a non-null
                  // one.
                  if (orderedCols == null) orderedCols = new IOrderedCol[0];
                  CJoinCriteria[] dJoins;
                  // With no joins given, two left outer joins are used: contractor ContactGuid to
                  // postal address ContactGuid, and contractor BankingInfoGuid to account
                  // BankingInfosGuid. A contractor with no address or account still comes back,
                  // with nulls in those columns. The columns come from ct, pt and at, which may
                  // have been swapped above.
                  if (joins == null)
                  {
                     dJoins = new CJoinCriteria[] { new CJoinCriteria(new DataColumn[] { ct.ContactGuidColumn }, new DataColumn[] { pt.ContactGuidColumn }, SSJoinType.LeftOuter, new CCondition[] { }),
                                                    new CJoinCriteria(new DataColumn[] { ct.BankingInfoGuidColumn }, new DataColumn[] { at.BankingInfosGuidColumn }, SSJoinType.LeftOuter, new CCondition[] { }) };
                  }
                  else
                  {
                     // Given joins are copied by index through the List indexer, each one wrapped
                     // in a new CJoinCriteria.
                     dJoins = new CJoinCriteria[joins.Count];
                     for (int i = 0; i < joins.Count; ++i)
                     {
                        dJoins[i] = new CJoinCriteria(joins[i]);
                     }
                  }
                  // The conditions are copied into an array, and the request is built with no
                  // result set modifiers.
                  CDALRequest request = new CDALRequest(null, null, resultColumnsLocal, dJoins, new List<ICondition>(conditions).ToArray(), orderedCols, null, null, ResultSetModifiers.None);
                  // Only a positive maxCount sets RowsToRetrieve. For example, 50 asks for at most
                  // 50 rows, while 0 or the -1 passed by the shorter overloads leaves the
                  // request's default.
                  if (maxCount > 0)
                     request.RowsToRetrieve = maxCount;
                 IDALResult res = DALFExec.ExecuteCmd(request);
                  result.Check(res);
                  if (!result.Success) return result;
                  // By this point result.Check has already returned on failure, and rows are
                  // copied only when the DAL result also reports success.
                  if (res.Success)
                  {
                     DSSubjects.DContractorsDataTable dc = new DSSubjects.DContractorsDataTable();
                     // Merging into a new empty table with MissingSchemaAction.Add copies both
                     // schema and rows, so outTable is a separate table from the DAL result set.
                     outTable = new DataTable();
                     outTable.Merge(res.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Add);
                  }
               }
            }
            catch (Exception ex)
            {
               // Reset on exception so the caller never receives a partly filled table.
               outTable = null;
               result.Add(ex);
            }
            return result;
         }
         #endregion
         #region ByCustom
         /// <summary>
         /// Obsolete - pobranie danych
         /// </summary>
         /// <param name="conditions"></param>
         /// <param name="joins"></param>
         /// <param name="orderedCols"></param>
         /// <param name="maxCount"></param>
         /// <param name="dContractors"></param>
         /// <returns></returns>
         [Obsolete("Używać GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
         [ObsoleteFrom("10.2.1.0")]
         public static IResult ByCustom(IEnumerable<ICondition> conditions, List<IJoinCriteria> joins, IOrderedCol[] orderedCols, int maxCount, out DSSubjects.DContractorsDataTable dContractors)
         {
            // dContractors stays null unless the fetch and merge both succeed.
            dContractors = null;
            CResult result = EVRIVIKParamsValidator.Validate("Filtrowanie kontrahentow",
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                new CParamValidator("maxCount", maxCount, 0));
            if (!result.Success) return result;
            result.Check(Initialize());
            if (!result) return result;

            try
            {
               using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
               {
                  List<IResultColumn> resultColumns = new List<IResultColumn>();

                  DataTable dt = null;
                  // Null result columns make the DataTable overload use its 31 aliased default
                  // columns. Null joins there also select the default address and account joins.
                  // The outcome is added to result.
                  result.Add(ByCustom(null, conditions, joins, orderedCols, maxCount, out dt));
                  if (!result.Success) return result;

                  // BeginLoadData suspends notifications, index maintenance and constraints while
                  // rows load. Merge matches columns by name, so the aliased result columns land
                  // in the typed DContractors columns.
                  dContractors = new DSSubjects.DContractorsDataTable();
                  dContractors.BeginLoadData();
                  dContractors.Merge(dt);
               }
            }
            catch (Exception ex)
            {
               // Any exception leaves the caller with null rather than a partly merged table.
               dContractors = null;
               result.Add(ex);
            }
            return result;
         }
         /// <summary>
         /// Indeks kontrahentow dla podanych warunków i join-ów
         /// </summary>
         /// <param name="conditions">Warunki pobierania kontrahentów</param>      
         /// <param name="dContractors">Pobrane dane (jeżeli result.Success==true)</param>
         /// <returns>Rezultat</returns>
         [Obsolete("Używać GetContractors(out DREnumerable<CContractor> contractors, params ICondition[] extConditions)")]
         [ObsoleteFrom("10.2.1.0")]
         public static IResult ByCustom(IEnumerable<ICondition> conditions, out DSSubjects.DContractorsDataTable dContractors)
         {
            // dContractors is set to null before validation, so every early return leaves it null.
            dContractors = null;
            CResult result = EVRIVIKParamsValidator.Validate("Filtrowanie kontrahentow",
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (!result.Success) return result;
            result.Check(Initialize());
            if (!result) return result;
            try
            {
               // Passes on with null joins, null ordering and maxCount -1. That means default
               // joins, an empty ordering and no row limit, because only a positive count sets
               // RowsToRetrieve. Initialize() runs here and again in the called overload.
               result.Add(ByCustom(conditions, null, null, -1, out dContractors));               
            }
            catch (Exception ex)
            {
               dContractors = null;
               result.Add(ex);
            }
            return result;
         }
        #endregion

        #region ByCustom
        /// <summary>
        /// Optymalna wersja pobierania kontrahentów wyłącznie z wykorzystaniem requestu DAL
        /// </summary>
        /// <param name="resultColumns"></param>
        /// <param name="conditions"></param>
        /// <param name="maxCount"></param>
        /// <param name="dContractors"></param>
        /// <returns></returns>
        [Obsolete("Używać GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
        [ObsoleteFrom("10.2.1.0")]
        public static IResult ByCustom(IEnumerable<IResultColumn> resultColumns, IEnumerable<ICondition> conditions, int maxCount, out DataTable dContractors)
        {
            // Unlike the other overloads, this one validates resultColumns as well.
            dContractors = null;
            CResult result = EVRIVIKParamsValidator.Validate("Filtrowanie kontrahentow",
                 new CParamValidator("resultColumns", resultColumns),
                 new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)),
                 new CParamValidator("maxCount", maxCount, 0)
                 );
            if (!result.Success) return result;
            result.Check(Initialize());
            if (!result) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // 1 -  Utworzenie tabeli wynikowej i kolekcji do zachowania indeksów kolumn
                    // w tabeli źródłowej
                    dContractors = new DataTable();
                    // dt first serves as a schema template for looking up column names. The typed
                    // overload called below then replaces it with the fetched rows.
                    DSSubjects.DContractorsDataTable dt = new DSSubjects.DContractorsDataTable();
                    Dictionary<int, int> colIndexs = new Dictionary<int, int>();
                    // Each requested column must exist in DContractors under the same ColumnName
                    // and with the same DataType; otherwise an error naming the column and type is
                    // returned. The lookup uses only the name, so a column from any table with a
                    // matching name and type is accepted.
                    foreach (var resCol in resultColumns)
                    {
                        DataColumn col = dt.Columns[resCol.Column.ColumnName];
                        // 1.1 brak kolumny we wzorcu albo niedopasowany datatype:
                        if (col != null && resCol.Column.DataType != col.DataType)                         
                            col = null;                        
                        if (col == null) 
                        {
                            result.Add(new Exception(EVRIVIKUtility.FormatString(FContractorsResource.DContractorsBadColumn, resCol.Column.ColumnName, resCol.Column.DataType.ToString())));
                            return result;
                        }
                        // 2. mamy kolumnę - dodajemy ją do tabeli wynikowej; indeks źródłowy zachowujemy oddzielnie
                        int colIndex = dt.Columns.IndexOf(col);
                        // The output column copies only the name and type. Asking for the same
                        // name twice makes Columns.Add throw, and the catch below turns that into
                        // an error result.
                        dContractors.Columns.Add(new DataColumn(col.ColumnName, col.DataType));
                        // The key is the current dictionary count, so keys run 0, 1, 2 and so on
                        // in step with the output columns.
                        colIndexs.Add(colIndexs.Count, colIndex);
                    }
                 // All default columns are fetched with the default joins and maxCount passed
                 // through. Choosing the requested columns then happens in memory in the loop
                 // below.
                 result.Add(ByCustom(conditions, null, null, maxCount, out dt));                    
                    if (!result.Success) return result;
                    // 5 -  dodawanie wierszy do rezultatu:
                    for (int i = 0; i < dt.Count; ++i)
                    {
                        // 5.1 new row:
                        var newRow = dContractors.NewRow();
                        // Each output column copies one cell from its mapped source column of the
                        // same row.
                        for (int j = 0; j < dContractors.Columns.Count; ++j)
                        {
                            // 5.11 ustalenie zródłowej kolumny:
                            int sourceIndex = -1;
                            // Every output position got an entry when its column was added, so
                            // this lookup finds a source index for each j.
                            colIndexs.TryGetValue(j, out sourceIndex);
                            // 5.12 przekopiowanie wartości komórki wiersza do wiersza wynikowego:
                            newRow[j] = dt[i][sourceIndex];
                        }
                        // 5.13 dodanie wiersza:
                        dContractors.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // On exception the output is dropped so no half-copied table reaches the caller.
                dContractors = null;
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Obsolete - pobranie danych
        /// </summary>
        /// <param name="resultColumns"></param>
        /// <param name="conditions"></param>
        /// <param name="dContractors"></param>
        /// <returns></returns>
        [Obsolete("Używać GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
        [ObsoleteFrom("10.2.1.0")]
        public static IResult ByCustom(IEnumerable<IResultColumn> resultColumns, IEnumerable<ICondition> conditions, out DataTable dContractors)
        {
            // dContractors is set to null before validation, so every early return leaves it null.
            dContractors = null;
            CResult result = EVRIVIKParamsValidator.Validate("Filtrowanie kontrahentów",
                 new CParamValidator("resultColumns", resultColumns),
                 new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (!result.Success) return result;
            result.Check(Initialize());
            if (!result) return result;

            try
            {
                // maxCount -1 means no row limit, because only a positive count sets
                // RowsToRetrieve further down.
                result.Add(ByCustom(resultColumns, conditions, -1, out dContractors));

            }
            catch (Exception ex)
            {
                dContractors = null;
                result.Add(ex);
            }
            return result;
        }
       }
      #endregion

      #endregion

      #region ContractorDataTables - class for used in selecting

      /// <summary>
      /// ContractorDataTable - class for used in selecting.Return selected datatable
      /// </summary>
      public class ContractorDataTables
      {
         /// <summary>
         /// Data table for Contractors
         /// </summary>
         public DSSubjects.ContractorsDataTable Contractors = new DSSubjects.ContractorsDataTable();

         /// <summary>
         /// Data table for Element for GetContractorsElements
         /// </summary>
         public Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable Elements;

         /// <summary>
         /// Data table for Contact
         /// </summary>
         public FContacts.ContactDataTables Contact = new FContacts.ContactDataTables();

         /// <summary>
         /// External joins criteria
         /// </summary>
         public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

         /// <summary>
         /// Get Joins
         /// </summary>
         /// <returns></returns>
         public List<IJoinCriteria> GetJoins()
         {
            // The combined list holds this object's own joins first, then the joins from the
            // contact tables.
            List<IJoinCriteria> joins = new List<IJoinCriteria>();
            // SortedList.Values come out in key order, so these joins follow the string order of
            // their keys, not the order they were added.
            joins.AddRange(Joins.Values);
            // The contact joins go after the local ones in the returned list.
            joins.AddRange(Contact.GetJoins());
            return joins;
         }
      }

      #endregion

      #region CSessionData

      private partial class CSessionData
      {
         /// <summary>
         /// Both flags start false.
         /// </summary>
         public BoolLock Initialized = new BoolLock(false);

         public BoolLock Initializying = new BoolLock(false);

         /// <summary>
         /// Each contractor event kind keeps its own handler list, created empty with the session
         /// data.
         /// </summary>
         public List<EventHandler<CancelRemovingContractorEventArgs>> RemovingContractorHandlers = new List<EventHandler<CancelRemovingContractorEventArgs>>();

         public List<EventHandler<RemovedContractorEventArgs>> RemovedContractorHandlers = new List<EventHandler<RemovedContractorEventArgs>>();

         public List<EventHandler<CancelAddingContractorEventArgs>> AddingContractorHandlers = new List<EventHandler<CancelAddingContractorEventArgs>>();

         public List<EventHandler<AddedContractorEventArgs>> AddedContractorHandlers = new List<EventHandler<AddedContractorEventArgs>>();

         public List<EventHandler<ModifiedContractorEventArgs>> ModifiedContractorHandlers = new List<EventHandler<ModifiedContractorEventArgs>>();

         /// <summary>
         /// These handlers take the ResultEventHandler type, while the Synchronous list below holds
         /// plain EventHandler delegates with the same ContractorChangedEventArgs.
         /// </summary>
         public List<ResultEventHandler<ContractorChangedEventArgs>> ContractorChangedHandlers = new List<ResultEventHandler<ContractorChangedEventArgs>>();

         public List<EventHandler<ContractorChangedEventArgs>> Synchronous_ContractorChangedHandlers = new List<EventHandler<ContractorChangedEventArgs>>();

         public List<EventHandler<CancelContractorChangingEventArgs>> ContractorChangingHandlers = new List<EventHandler<CancelContractorChangingEventArgs>>();
      }
      #endregion

      #region CClasifSesionData

      /// <summary>
      /// Holds identifiers that all start as CIdentifier.Empty, plus three string-keyed identifier
      /// dictionaries.
      /// </summary>
      private class CClasifSessionData
      {
         public IIdentifier DimZnaczId = CIdentifier.Empty;

         public IIdentifier DimRodzId = CIdentifier.Empty;

         public IIdentifier DimKatId = CIdentifier.Empty;

         public IIdentifier ContractorsClasificationId = CIdentifier.Empty;

         public IIdentifier ZnacznikEkId = CIdentifier.Empty;

         public IIdentifier KatalogEkId = CIdentifier.Empty;

         public IIdentifier RodzajEkId = CIdentifier.Empty;

         /// <summary>
         /// The three dictionaries have no initializer, so they start null.
         /// </summary>
         public Dictionary<string, IIdentifier> CashedZnacznikElemIds;

         public Dictionary<string, IIdentifier> CashedRodzajElemIds;

         public Dictionary<string, IIdentifier> CashedKatalogElemIds;
      }
      #endregion
   }
}
