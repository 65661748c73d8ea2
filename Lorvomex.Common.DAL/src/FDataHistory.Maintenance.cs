using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Resources;
using System.Security.Cryptography.X509Certificates;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        #region PROTECTED_INTERFACE

        internal static IResult OnUpgradedClientTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "FDataHistory.OnUpgradedClientTable",
                new CParamValidator("dataTable", dataTable));
            
            try
            {
                var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, DALStrings.ExtendedAttribute);
                
                if (dalAttr != null 
                    && dalAttr.DalManaged 
                    && dalAttr.Persistent 
                    && !dalAttr.HistoryTable)
                {
                    result.CheckAndVerify(RemoveTableFromCache(dataTable));

                    DataTable historyTableSchema;
                    result.CheckAndVerify(GetHistoryTableSchema(dataTable, out historyTableSchema));

                    bool historyTableIsInstalled;
                    result.CheckAndVerify(IsTableInstalled(historyTableSchema, out historyTableIsInstalled));

                    bool tableProvidesHistory = TableProvidesHistory(dataTable);

                    if (historyTableIsInstalled)
                    {
                        // na serwerze dla tabeli z historią jest to najpierw na wszelki wypadek usuwane, żeby uniknąć zapętlenia
                        // po wykonaniu aktualizacji tabeli i utworzeniu dla niej triggerów wszystko wróci na miejsce
                        if (!SessionData.ProcessingOnClientSide)
                        {
                            result.CheckAndVerify(DropHistoryTriggersOnClientTable(dataTable));
                        }

                        if (tableProvidesHistory)
                        {
                            result.CheckAndVerify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandUpgradeTable", historyTableSchema));
                        }
                        else
                        {
                            // tabela z historią nie jest już potrzebna
                            result.CheckAndVerify(DropHistoryTable(historyTableSchema));
                            result.CheckAndVerify(UnregisterTableFromDAL(historyTableSchema));
                        }
                    }
                    else if (tableProvidesHistory)
                    {
                        // tabela historii musi być utworzona jako trigger do niej zapisuje dane
                        result.CheckAndVerify(CreateHistoryTable(historyTableSchema));
                    }

                    if (tableProvidesHistory && !SessionData.ProcessingOnClientSide && result.Success)
                    {
                        result.CheckAndVerify(CreateHistoryTriggersOnClientTable(dataTable));
                    }
                }
            }
            catch(Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Tworzenie triggerów rejestrujących zdarzenia w tabeli z dostarczoną historią.
        /// </summary>
        private static IResult CreateHistoryTriggersOnClientTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "CreateHistoryTriggersOnClientTable",
                new CParamValidator("dataTable", dataTable));

            if (result.Error) { return result; }

            result.Check(
                DALFRegistration.AddCommand(
                    dataTable.TableName,
                    FReservedCommandNames.FCreateHistoryTriggersNames.INSERT_TRIGGER_PROC_NAME));

            result.Check(DALFExec.ExecuteCmd(
                FReservedCommandNames.FCreateHistoryTriggersNames.INSERT_TRIGGER_PROC_NAME,
                dataTable));

            result.Check(
                DALFRegistration.AddCommand(
                    dataTable.TableName,
                    FReservedCommandNames.FCreateHistoryTriggersNames.UPDATE_TRIGGER_PROC_NAME));

            result.Check(DALFExec.ExecuteCmd(
                FReservedCommandNames.FCreateHistoryTriggersNames.UPDATE_TRIGGER_PROC_NAME,
                dataTable));

            result.Check(
                DALFRegistration.AddCommand(
                    dataTable.TableName,
                    FReservedCommandNames.FCreateHistoryTriggersNames.DELETE_TRIGGER_PROC_NAME));

            result.Check(DALFExec.ExecuteCmd(
                FReservedCommandNames.FCreateHistoryTriggersNames.DELETE_TRIGGER_PROC_NAME,
                dataTable));

            return result;
        }

        private static IResult DropHistoryTriggersOnClientTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "DropHistoryTriggersOnClientTable",
                new CParamValidator("dataTable", dataTable));

            if (result.Error) { return result; }

            result.Check(
                DALFRegistration.AddCommand(
                    dataTable.TableName,
                    FReservedCommandNames.FDropHistoryTriggersNames.DROP_TRIGGER_PROC_NAME));

            result.Check(DALFExec.ExecuteCmd(
                FReservedCommandNames.FDropHistoryTriggersNames.DROP_TRIGGER_PROC_NAME,
                dataTable));

            return result;
        }

        internal static IResult InstallTriggersOnTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "InstallTriggersOnTable",
                new CParamValidator("dataTable", dataTable));

            if (result.Error) { return result; }

            try
            {
                var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, DALStrings.ExtendedAttribute);

                if (dalAttr != null
                    && dalAttr.DalManaged
                    && dalAttr.Persistent
                    && TableProvidesHistory(dataTable))
                {
                    result.Add(DropHistoryTriggersOnClientTable(dataTable));
                    result.Add(CreateHistoryTriggersOnClientTable(dataTable));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        internal static IResult UninstallTriggersOnTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "UninstallTriggersOnTable",
                new CParamValidator("dataTable", dataTable));

            if (result.Error) { return result; }

            try
            {
                var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, DALStrings.ExtendedAttribute);

                if (dalAttr != null
                    && dalAttr.DalManaged
                    && dalAttr.Persistent)
                {
                    result.Add(DropHistoryTriggersOnClientTable(dataTable));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }


        internal static IResult OnInstalledClientTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.OnInstalledClientTable,
                new CParamValidator("dataTable", dataTable));
            
            try
            {
                var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, DALStrings.ExtendedAttribute);
                
                if (dalAttr != null 
                    && dalAttr.DalManaged 
                    && dalAttr.Persistent 
                    && TableProvidesHistory(dataTable))
                {
                    DataTable historyTableSchema;
                    EVRIVIKUtility.Verify(GetHistoryTableSchema(dataTable, out historyTableSchema));
                    
                    bool historyTableIsInstalled;
                    EVRIVIKUtility.Verify(IsTableInstalled(historyTableSchema, out historyTableIsInstalled));

                    if (!historyTableIsInstalled)
                    {
                        // trzeba utworzyć zgodnie z bieżącą definicją tabeli
                        EVRIVIKUtility.Verify(CreateHistoryTable(historyTableSchema));
                    }
                    
                    if (!SessionData.ProcessingOnClientSide && result == true)
                    {   
                        result.Check(DropHistoryTriggersOnClientTable(dataTable));
                        result.Check(CreateHistoryTriggersOnClientTable(dataTable));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        internal static IResult OnUninstalledClientTable(System.Data.DataTable dataTable)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                DALResource.OnUninstalledClientTable,
                new CParamValidator("dataTable", dataTable));
            
            try
            {
                var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, DALStrings.ExtendedAttribute);
                
                if (dalAttr != null 
                    && dalAttr.DalManaged 
                    && dalAttr.Persistent 
                    && TableProvidesHistory(dataTable))
                {
                    DataTable historyTableSchema;
                    EVRIVIKUtility.Verify(GetHistoryTableSchema(dataTable, out historyTableSchema));

                    bool historyTableIsInstalled;
                    EVRIVIKUtility.Verify(IsTableInstalled(historyTableSchema, out historyTableIsInstalled));

                    if (historyTableIsInstalled)
                    {
                        if (!SessionData.ProcessingOnClientSide)
                        {
                            EVRIVIKUtility.Verify(DropHistoryTriggersOnClientTable(dataTable));
                        }

                        // tabela z historią nie jest już potrzebna
                        EVRIVIKUtility.Verify(DropHistoryTable(historyTableSchema));
                        EVRIVIKUtility.Verify(UnregisterTableFromDAL(historyTableSchema));
                    }

                    result.CheckAndVerify(RemoveTableFromCache(dataTable));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #endregion

        #region PUBLIC_INTERFACE

        /// <summary>
        /// Kompaktuje tabelę wycinając powtarzające się w następujących po sobie wierszach dane.
        /// Dotyczy to przypadku gdy w kolejnych rekordach nie zmieniły się jedynie wartości pól sekwencyjnych
        /// w kolejnych modyfikacjach tego samego wiersza, które są nieznaczące. W takim przypadku z historii
        /// zostaje jedynie ostatnie ze zdarzeń (kasowanie wcześniejszych).
        /// Problem nie dotyczy pas ani pasrep.
        /// </summary>
        /// <param name="table">Tabela, które ma być kompaktowana.</param>
        /// <param name="dateFrom">A data od, która ma być uwzględniona przy kompaktowaniu (domyślnie całość).</param>
        /// <param name="dateTo">Data do, która ma być uwzględniona przy kompaktowaniu (domyślnie całość).</param>
        /// <returns>Informację o tym ile rekordów uległo skompaktowaniu.</returns>
        public static IResult Compact(System.Data.DataTable table, DateTime dateFrom, DateTime dateTo)
        {
            // Fails validation when dateFrom is not strictly earlier than dateTo, so an equal pair
            // such as the same instant twice is rejected. Even so, _Compact is still called and
            // any exception is added to the same result.
            CResult result = EVRIVIKParamsValidator.Validate(
                "Compact",
                new CParamValidator("dateValidity", dateFrom, dateFrom < dateTo));

            try
            {
                long processed, compacted;
                // Compaction runs page by page inside one new transaction. "processed" counts the
                // rows read and "compacted" counts the rows deleted. Both stay 0 when the table
                // keeps no history.
                _Compact(table, dateFrom, dateTo, out processed, out compacted);
                result.Add("processed", processed);
                result.Add("compacted", compacted);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Kompaktuje tabelę wycinając powtarzające się w następujących po sobie wierszach dane.
        /// Dotyczy to przypadku gdy w kolejnych rekordach nie zmieniły się jedynie wartości pól sekwencyjnych
        /// w kolejnych modyfikacjach tego samego wiersza, które są nieznaczące. W takim przypadku z historii
        /// zostaje jedynie ostatnie ze zdarzeń (kasowanie wcześniejszych).
        /// Problem nie dotyczy pas ani pasrep.
        /// </summary>
        /// <param name="table">Tabela, które ma być kompaktowana.</param>
        /// <param name="dateTo">Data do, która ma być uwzględniona przy kompaktowaniu (od najstarszych - domyślnie całość).</param>
        /// <returns>Informację o tym ile rekordów uległo skompaktowaniu.</returns>
        public static IResult Compact(System.Data.DataTable table, DateTime dateTo)
        {
            // The range starts at EVRIVIKDateTime.MinValue, so compaction covers everything from the
            // oldest entry up to dateTo.
            return Compact(table, EVRIVIKDateTime.MinValue, dateTo);
        }

        /// <summary>
        /// Kompaktuje tabelę wycinając powtarzające się w następujących po sobie wierszach dane.
        /// Dotyczy to przypadku gdy w kolejnych rekordach nie zmieniły się jedynie wartości pól sekwencyjnych
        /// w kolejnych modyfikacjach tego samego wiersza, które są nieznaczące. W takim przypadku z historii
        /// zostaje jedynie ostatnie ze zdarzeń (kasowanie wcześniejszych).
        /// Problem nie dotyczy pas ani pasrep.
        /// </summary>
        /// <param name="table">Tabela, które ma być kompaktowana.</param>
        /// <returns>Informację o tym ile rekordów uległo skompaktowaniu.</returns>
        public static IResult Compact(System.Data.DataTable table)
        {
            // Both ends are the EVRIVIKDateTime limits, so the whole history of the table is
            // compacted.
            return Compact(table, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue);
        }

        private static void _Compact(
            System.Data.DataTable table,
            DateTime dateFrom,
            DateTime dateTo,
            out long processed,
            out long compacted)
        {
            // The out values are set before the early return, so a table without history reports 0
            // processed and 0 compacted.
            processed = compacted = 0;
            // tylko z tabelami, które zawierają historię 
            if (!TableProvidesHistory(table)) { return; }

            // The first page holds up to 100 rows from dateFrom in ascending order. Replication
            // rows are included.
            System.Data.DataTable history;
            EVRIVIKUtility.Verify(GetTableHistoryChangesOfTypeBetween(
                table,
                HistoryType.Any,
                dateFrom,
                dateTo,
                100,
                false,
                ReplicationData.Include,
                SSOrder.Ascending,
                Guid.Empty,
                out history));
            
            // ten scope nie jest tak naprawdę potrzebny, ale niech zostanie jakby się okazało, że jednak coś
            // pójdzie źle to aby nie zablokować jakichs pasów
            using (var timeoutScope = new TimeoutScope(new TimeSpan(1, 0, 0)))
            {
                // to jest potrzebe aby włączyć triggery
                using (TransScope transScope = new TransScope(TransactionScopeOption.RequiresNew))
                {
                    // Each loop works on one page. The next page starts one second after the
                    // last-modified time of the page's final row. Rows sharing that same second
                    // past the first 100 are therefore skipped, and a page that returns no rows
                    // ends the loop.
                    while (history.Rows.Count > 0)
                    {
                        DateTime lastModified;
                        // This is read before the view is re-sorted, so it comes from the last row
                        // in the ascending time order the query returned.
                        EVRIVIKUtility.Verify(GetHistoryRowDetailLastModified(history.Rows[history.Rows.Count - 1], out lastModified));

                        // The attribute is read from the history table itself. Its
                        // GlobalIdentifierColumn is the per-row handle used to group changes.
                        DALExtendedPropAttribute dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(
                            history,
                            "ExtendedAttribute");

                        if (dalAttr == null)
                        {
                            // Without the attribute there is no handle column to group by, so
                            // compaction cannot continue.
                            throw new DataHistoryNotDefinedForTableException(history);
                        }

                        // sortuję aby grupy wierszy deklarujących zmiany były po kolei
                        history.DefaultView.Sort = dalAttr.GlobalIdentifierColumn + ", " + FDataHistory.SEQUENCE_ID_COLUMN_NAME;

                        // handle and modificationType describe the group being built. They start
                        // empty and 0, so the first row always opens a new group.
                        Guid handle = Guid.Empty;
                        ModificationType modificationType = 0;
                        // compactingRows holds the consecutive rows of the current group.
                        // compactingRowsCount sums the deletions on this page and decides whether
                        // a save is needed.
                        List<System.Data.DataRow> compactingRows = new List<System.Data.DataRow>();
                        int compactingRowsCount = 0;

                        foreach (System.Data.DataRowView selection in history.DefaultView)
                        {
                            System.Data.DataRow historyRow = selection.Row;

                            // to jest potrzebne ponieważ zmiana wartości na deleted na historii skutkuje usunięciem odpowiadającego wiersza po stronie kompaktowanej tabeli
                            if (historyRow.RowState == DataRowState.Deleted) { continue; }
                            
                            // uchwyt dla zmienianego wiersza, takie pogrupowanie zmian
                            Guid tmpHandle = (Guid)historyRow[dalAttr.GlobalIdentifierColumn];
                            // A group is a run of rows with the same handle and the same
                            // modification type. A change of either one closes the group.
                            ModificationType tmpModificationType = (ModificationType)historyRow[MODIFICATION_TYPE_COLUMN_NAME];

                            // jeżeli zmienił uchwyt to budowana jest grupa zmian
                            if (handle != tmpHandle || modificationType != tmpModificationType)
                            {
                                // Only groups of three or more rows are compacted. For a run of 5
                                // Modify rows with one handle, rows 1 to 4 are deleted, row 5 is
                                // kept, and the count grows by 4. A run of 2 is left untouched.
                                if (compactingRows.Count > 2)
                                {
                                    // powstanie grupa, kasuję wszystko poza ostatnim elementem
                                    for (int i = 0; i < compactingRows.Count - 1; ++i)
                                    {
                                        // Delete only marks the row. The removal reaches the
                                        // database when EVRIVIKReservedCommandSave runs on the history
                                        // table below.
                                        compactingRows[i].Delete();
                                    }

                                    compactingRowsCount += (compactingRows.Count -1);
                                }

                                // wyczyszczenie kolekcji zmian dla danego uchwytu
                                compactingRows.Clear();
                            }

                            // This is updated after the group check, so the comparison above
                            // always sees the previous row's values.
                            handle = tmpHandle;
                            modificationType = tmpModificationType;

                            compactingRows.Add(historyRow);
                        }

                        // ostatnia grupa na stronie
                        if (compactingRows.Count > 2)
                        {
                            for (int i = 0; i < compactingRows.Count - 1; ++i)
                            {
                                compactingRows[i].Delete();
                            }

                            compactingRowsCount += (compactingRows.Count - 1);
                        }

                        // The save is skipped when nothing was deleted on this page, so a page
                        // without repeats causes no database write.
                        if (compactingRowsCount > 0)
                        {
                            // zapisanie zmian
                            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", history)));
                            compacted += compactingRowsCount;
                        }

                        processed += history.Rows.Count;

                        // The table is emptied before it is refilled, so counts and deletions
                        // never carry over from one page to the next.
                        history.Rows.Clear();
                        EVRIVIKUtility.Verify(GetTableHistoryChangesOfTypeBetween(
                            table,
                            HistoryType.Any,
                            lastModified.AddSeconds(1),
                            dateTo,
                            100,
                            SSOrder.Ascending,
                            out history));
                    }
                    // Complete is reached only after every page is done. An exception on any page
                    // leaves the scope uncompleted, so none of the deletions are committed.
                    transScope.Complete();
                }
            }
        }

        /// <summary>
        /// Pobierz historię wykonania operacji na wierszu identyfikowanym przez przekazywany identyfikator. 
        /// Metoda używana w procedurach utrzymaniowych do deklaracji zmian w celu udostępnienia wiersza w
        /// bazie klienta.
        /// </summary>
        /// <param name="dt">Tabela którą historia ma dotyczyć (może to być oryginalna tabela lub jej historia.</param>
        /// <param name="objId">Identyfikator wiersza którego historia jest poszukiwana.</param>
        /// <param name="historyObject">Obiekt opisujący historię wykonywania operacji na wierszu</param>
        /// <returns>Informację o błędzie jeżeli wystąpi.</returns>
        public static IResult GetHistoryObject(System.Data.DataTable dt, IIdentifiable objId, out IHistoryObject historyObject)
        {
            // historyObject stays null on every early return, including for an original data table
            // or a row with no Insert entry. The caller must check for null even when the result
            // reports success.
            historyObject = null;
            CResult result = EVRIVIKParamsValidator.Validate(
                "FDataHistory.GetHistoryObject",
                new CParamValidator("dt", dt),
                new CParamValidator("objId", objId, objId != null && !CIdentifier.IsNullOrEmpty(objId.Id)));

            if (result.Error) { return result; }

            try
            {
                DataTableType dtt = RecognizeDataTable(dt);
                // Only history or service tables are read. For an original data table the call
                // succeeds and produces no object.
                if (dtt == DataTableType.Unknown) { return result; }
                
                DataRow first;
                DataRow last;
                _GetFirstLastHistoryRows(dt, objId.Id.GuidId, out first, out last);

                // The object exists only when an Insert entry was found. last may still be null
                // when the row was never modified.
                if (first != null )
                {
                    historyObject = new HistoryObject(objId, first, last);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        private static void _GetFirstLastHistoryRows(
            System.Data.DataTable dt,
            Guid handle,
            out DataRow insertedRow,
            out DataRow modifiedRow)
        {
            // The table passed in is reused as the query target and cleared. For anything other
            // than a service table, the caller's rows are discarded.
            DataTable historyTable = dt;
            DataTable tmp;
            DataTableType dataTableType = RecognizeDataTable(dt);

            // to trzeba ze względu na to, że mogąwystąpić różnice pomiędzy schematem klientów
            if (dataTableType == DataTableType.ServiceDataTable)
            {
                // A service table is swapped for this client's history schema, because the columns
                // can differ between clients.
                CResult.Verify(GetHistoryTableSchema(dt, out historyTable));
            }

            // The table is cleared before each query so one result does not mix with the other.
            // The first query returns the earliest Insert entry (ascending, limit 1) and the
            // second returns the latest Modify entry (descending, limit 1).
            historyTable.Rows.Clear();

            CResult.Verify(GetRowsFromHistory(
                historyTable,
                handle,
                false,
                1,
                SSOrder.Ascending,
                out tmp,
                new CCondition(historyTable.Columns[FDataHistory.MODIFICATION_TYPE_COLUMN_NAME], SSOperationType.Equal, ModificationType.Inserted)));

            // Zero rows found gives null instead of an exception.
            insertedRow = tmp.Rows.Count > 0 ? tmp.Rows[0] : null;

            historyTable.Rows.Clear();
            CResult.Verify(GetRowsFromHistory(
                historyTable,
                handle,
                false,
                1,
                SSOrder.Descending,
                out tmp,
                new CCondition(historyTable.Columns[FDataHistory.MODIFICATION_TYPE_COLUMN_NAME], SSOperationType.Equal, ModificationType.Updated)));

            modifiedRow = tmp.Rows.Count > 0 ? tmp.Rows[0] : null;
        }

        /// <summary>
        /// Zapisz historię wykonania operacji na wierszu identyfikowanym w obiekcie opisującym tą historię.
        /// Obiekt opisujący stan wiersza jest uzyskiwany poprzez wywołanie metody GetHistoryObject.
        /// </summary>
        /// <param name="historyObject">Obiekt opisujący historię wykonania operacji.</param>
        /// <returns>Informację o błędzie jeżeli wystąpi.</returns>
        public static IResult SaveHistoryObject(IHistoryObject historyObject)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "FDataHistory.SaveHistoryObject",
                new CParamValidator("historyObject", historyObject));

            if (result.Error) { return result; }

            try
            {
                // The working table is the one that owns FirstHistoryRow. dalAttr is read from it
                // before a possible schema swap, so the identifier column name comes from the
                // original table.
                DataTable dt = historyObject.FirstHistoryRow.Table;
                DALExtendedPropAttribute dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, DALStrings.ExtendedAttribute);
                DataRow first;
                DataRow last;

                // ponieważ niektóre typy tabel wymagają tego mozna wszystkie zamienić na wersję z historii ze standardowym schematem
                DataTableType dataTableType = RecognizeDataTable(dt);
                if (dataTableType == DataTableType.HistoryContainerTable)
                {
                    // A history container is turned into a standard schema table, so the
                    // recognition below and the merges later act on the usual column set.
                    result.CheckAndVerify(GetOriginalTableSchema(dt, out dt));
                }

                // Original data tables carry no history entries, so the call ends here
                // successfully.
                if (RecognizeDataTable(dt) == DataTableType.Unknown) { return result;}

                // The global identifier column is needed to find and compare the handles below.
                // Without it the table cannot be processed.
                if (!dt.Columns.Contains(dalAttr.GlobalIdentifierColumn))
                {
                    throw new DataHistoryTableNotValidException(dt);
                }
                
                // dla wszystkich tabel historii ten uchwyt musi istnieć
                Guid databaseModifyHandle = Guid.Empty;
                Guid databaseCreateHandle = Guid.Empty;

                // A null handle in the first row means no insert is recorded, so both handles stay
                // Guid.Empty.
                bool toBeInserted = !historyObject.FirstHistoryRow.IsNull(dalAttr.GlobalIdentifierColumn);
                if (toBeInserted == true)
                {
                    // wpisy mogą nie mieć modyfikacji w bazie a stąd drugi wiersz historii musi być sprawdzony pod tym kątem
                    databaseModifyHandle = (Guid)historyObject.FirstHistoryRow[dalAttr.GlobalIdentifierColumn];

                    // A LastHistoryRow still in Added state has not been stored yet, so it is not
                    // counted as an existing modification.
                    bool toBeModified = historyObject.LastHistoryRow != null
                        && historyObject.LastHistoryRow.RowState != DataRowState.Added
                        && !historyObject.LastHistoryRow.IsNull(dalAttr.GlobalIdentifierColumn);

                    if (toBeModified == true)
                    {
                        databaseCreateHandle = (Guid)historyObject.LastHistoryRow[dalAttr.GlobalIdentifierColumn];
                    }
                    // uchwyt się zmienił dlatego ze jeżeli pierwszy jest identyfikatorem utworzenia to drugi jest identyfikatorem aktualizacji
                    if (toBeModified == true && databaseModifyHandle != databaseCreateHandle)
                    {
                        // The create row and the modify row must carry the same handle. Otherwise
                        // they would describe two different records.
                        throw new DataHistoryHandleException(
                            historyObject.LastHistoryRow,
                            "Uchwyty historii wiersza utworzenia i modyfikacji różnią się");
                    }
                }

                // zapamiętanie informacji o użytkownikach
                List<Guid> alreadySaved = new List<Guid>();
                // The current user is saved first and its id is recorded. Create and modify users
                // with the same id are then not saved a second time.
                alreadySaved.Add(CurrentLoginData.UserId.GuidId);

                // This does nothing when no save handler was registered through
                // RegisterUserResolvers.
                SaveUserData(new UserData(
                    CurrentLoginData.UserId.GuidId,
                    CurrentLoginData.UserName,
                    Environment.MachineName,
                    string.Empty));
                
                if (historyObject.CreateUserExternalData != null && !alreadySaved.Contains(historyObject.CreateUserExternalData.Id))
                {
                    alreadySaved.Add(historyObject.CreateUserExternalData.Id);
                    SaveUserData(historyObject.CreateUserExternalData);
                }

                if (historyObject.ModifyUserExternalData != null && !alreadySaved.Contains(historyObject.ModifyUserExternalData.Id))
                {
                    alreadySaved.Add(historyObject.ModifyUserExternalData.Id);
                    SaveUserData(historyObject.ModifyUserExternalData);
                }

                // dla tabel, które mają dane w buforze w obiekcie jest informacja o tym czy wiersze
                // zostały utworzone na kliencie. W przypadku zdalnego wywołania informacja o tym, że
                // wiersz miał zostać utworzony w tabeli na serwerze w stosunku do pierwszego przekazanego
                // wiersza historii staje się (na serwerze) nieprawdziwa bo serwer zapisywał i wiersz już istniał

                // najpierw trzeba pobrać wiersze bezpośrednio z tabel
                if (historyObject.DataCopied)
                {
                    // The rows are fetched again from the database by handle, so the fields copied
                    // below overwrite the stored rows instead of the in-memory copies.
                    _GetFirstLastHistoryRows(dt, databaseModifyHandle, out first, out last);

                    if (first == null)
                    {
                        // Copied data whose Insert entry is missing from the database cannot be
                        // updated.
                        throw new DataHistoryRowNotValidException(historyObject.FirstHistoryRow);
                    }

                    // Only the author and the time are copied onto the stored rows. All other
                    // history columns keep their database values.
                    first[MODIFIED_BY_COLUMN_NAME] = historyObject.FirstHistoryRow[MODIFIED_BY_COLUMN_NAME];
                    first[LAST_MODIFIED_COLUMN_NAME] = historyObject.FirstHistoryRow[LAST_MODIFIED_COLUMN_NAME];
                    
                    if (last != null)
                    {
                        // An Added last row is not in the database yet, so the first row's author
                        // and time stand in here. The real values are written in the second pass
                        // below.
                        DataRow lastHistoryRow = historyObject.LastHistoryRow != null 
                            && historyObject.LastHistoryRow.RowState != DataRowState.Added 
                            ? historyObject.LastHistoryRow 
                            : historyObject.FirstHistoryRow;
                        
                        last[MODIFIED_BY_COLUMN_NAME] = lastHistoryRow[MODIFIED_BY_COLUMN_NAME];
                        last[LAST_MODIFIED_COLUMN_NAME] = lastHistoryRow[LAST_MODIFIED_COLUMN_NAME];

                        // The merge preserves the changes in the target and fails on a schema
                        // mismatch, so both rows are saved in one command.
                        first.Table.Merge(last.Table, true, MissingSchemaAction.Error);
                    }

                    // na serwerze są wstawiane tylko te wiersze, które na kliencie były wystawione jako gotowe
                    CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", first.Table)));
                    // AcceptChanges follows a successful save, so later saves on the same table do
                    // not send these changes again.
                    first.Table.AcceptChanges();

                    // muszę to wykonać jeden raz z ponownym pobraniem wiersza ze względu na identyfikator wiersza
                    // modyfikacji, może nie być tego wiersza i trzeba go wstawić dlatego
                    // nie zmieniam warunku ale tylko ten jeden raz
                    if (historyObject.LastHistoryRow != null && historyObject.LastHistoryRow.RowState == DataRowState.Added)
                    {
                        // The table is cleared so the fresh query brings back only the current
                        // state. A modify row created by the first save can then be found.
                        dt.Rows.Clear();
                        _GetFirstLastHistoryRows(dt, databaseModifyHandle, out first, out last);

                        if (last != null)
                        {
                            last[MODIFIED_BY_COLUMN_NAME] = historyObject.LastHistoryRow[MODIFIED_BY_COLUMN_NAME];
                            last[LAST_MODIFIED_COLUMN_NAME] = historyObject.LastHistoryRow[LAST_MODIFIED_COLUMN_NAME];

                            CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", last.Table)));
                            last.Table.AcceptChanges();
                        }
                    }
                    // w innym wypadku potrzebne jest jedynie potwierdzenie aktualizacji ostatn2iego dostarczonego wiersza
                    else if (last != null)
                    {
                        last.Table.AcceptChanges();
                    }
                }
                // w przypadku nie tworzenia danych przez serwer informuje o wszystkich zmianach do tej pory wykonanych
                else if (!historyObject.DataCreated && toBeInserted == true && FCommonServer.CurrentSession.CommonDataSessionId != FCommonServer.CurrentSession.SessionId)
                {
                    // odświezenie danych tylko nie w przypadku zapisu istniejącego w bazie danych obiektu co wynika z tego
                    // jak obsługiwane są wiersze historii (raz wstawione nigdy nie są modyfikowane nawet w przypadku
                    // modyfikacji obiektu w bazie danych)
                    _GetFirstLastHistoryRows(dt, databaseModifyHandle, out first, out last);

                    // no i odświeżam dane w buforze aby serwer rozsyłał właściwe informacje
                    historyObject.FirstHistoryRow = first;
                    historyObject.LastHistoryRow = last;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Overwrites every stored history entry of one record with default values instead of
        /// deleting the rows. Only the global identifier column keeps its value.
        /// </summary>
        public static IResult RemoveHistoryObject(System.Data.DataTable dt, IIdentifier objId)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "FDataHistory.RemoveHistoryObject",
                new CParamValidator("dt", dt),
                new CParamValidator("objId", objId, !CIdentifier.IsNullOrEmpty(objId)));

            if (result.Error) { return result; }

            try
            {
                // QC2114, na razie tradycyjnie o miasto i trochę nieeleganckie 
                if (dt.TableName.ToLower() != "persons"
                    && dt.TableName.ToLower() != "personsrep"
                    )
                {
                    result.Add(new DataHistoryInvalidSourceTableException(dt));
                    return result;
                }

                // można przesłać także identyfikator wiersza
                if (RecognizeDataTable(dt) == DataTableType.Unknown) { return result; }

                DataTable history;
                // -1 is passed as the row limit together with HistoryType.Any, so every entry of
                // the record is fetched.
                result.CheckAndVerify(GetRowHistory(dt, objId.GuidId, HistoryType.Any, false, -1, out history));

                DataTable originalTableSchema;
                // The original schema decides which columns are overwritten. History-only columns
                // keep their values.
                result.CheckAndVerify(GetOriginalTableSchema(history, out originalTableSchema));

                foreach(DataRow drh in history.Rows)
                {
                    _ShreddDataRow(originalTableSchema, drh);
                }

                // One save sends every overwritten row. An empty history still issues the command.
                result.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", history)));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Each column of the original schema is set to its type default. The identifier column is
        /// skipped, so the row can still be found by handle.
        /// </summary>
        private static void _ShreddDataRow(DataTable originalTableSchema, DataRow drh)
        {
            // zastąpienie wartości domyślnych
            var dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(originalTableSchema, "ExtendedAttribute");

            if (dalAttr == null)
            {
                // Without an attribute, a default instance supplies the identifier column name to
                // skip.
                dalAttr = new DALExtendedPropAttribute();
            }

            foreach (DataColumn c in originalTableSchema.Columns)
            {
                // kolumny z identyfikatorami muszą istnieć
                if (c.ColumnName.ToLower() == dalAttr.GlobalIdentifierColumn.ToLower())
                {
                    continue;
                }

                drh[c.ColumnName] = _GetShreddPattern(c.DataType, ShreddValueType.DefaultForType);
            }
        }

        /// <summary>
        /// Gives the value written over a column. For example, Guid gives Guid.Empty, DateTime
        /// gives the database-compatible minimum, string gives "", Int32 gives 0, and a reference
        /// type gives null.
        /// </summary>
        private static object _GetShreddPattern(Type type, ShreddValueType svt)
        {
            switch (svt)
            {
                case ShreddValueType.DefaultForType:
                    {
                        if (type == typeof(Guid))
                        {
                            return Guid.Empty;
                        }
                        else if (type == typeof(DateTime))
                        {
                            return EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.MinValue);
                        }
                        else if (type == typeof(string))
                        {
                            return string.Empty;
                        }
                        else if (type.IsValueType)
                        {
                            return Activator.CreateInstance(type);
                        }

                        // null dla referencji
                        return null;
                    }

                case ShreddValueType.Random:
                    {
                        // The Random kind has no value yet and falls through to
                        // NotSupportedException, like any unknown kind.
                        break;
                    }
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Metoda do usunięcia historii operacji na wiersza oraz usunięcia tablicy reprezentującej ten wiersz
        /// w programie klienckim. Metoda usuwa wraz z handlerem uchwyt. do wiersza w bazie CommonData. UWAGA,
        /// metoda wykorzystuje operację EVRIVIKReservedCommandSave na tablicy przekazanej w objHistory, z założeń
        /// wynika, że na DAL jest ustawiona historia i metoda ta nie korzysta z własnych metod do operowania na danych
        /// </summary>
        /// <param name="historyObject">Obiekt opisujący historię usuwanego wiersza.</param>
        /// <returns>Informacja o błędzie jeżeli wystąpi.</returns>
        public static IResult RemoveHistoryObject(System.Data.DataTable dt, IHistoryObject historyObject)
        {
            Guid handle;
            // The handle is read from the first history row. The record is then wiped through the
            // identifier overload.
            IResult result = GetHistoryRowDetailHandle(historyObject.FirstHistoryRow, out handle);

            if (result.Error == true) return result;

            // An empty handle cannot identify a record, so this throws instead of returning an
            // error result.
            if (handle == Guid.Empty)
            {
                throw new DataHistoryHandleException(historyObject.FirstHistoryRow, "Uchwyt wiersza historii nie jest prawidłowy");
            }

            return RemoveHistoryObject(dt, new CIdentifier(handle));
        }

        /// <summary>
        /// Metoda do odczytu i zapisu informacji o użytkownikach modyfikujących wiersze. 
        /// metodę należy wykorzystać w przypadku gdy historia wykonywania operacji na wierszu ma mieć odwołanie do danych użytkownika.
        /// </summary>
        public static IResult RegisterUserResolvers(ReadUserDataHandler readHandler, SaveUserDataHandler saveHandler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "FDatahistory.RegisterUserResolvers",
                new CParamValidator("readHandler", readHandler),
                new CParamValidator("saveHandler", saveHandler));

            try
            {
                // Only the first registration of each handler is kept. Later calls succeed without
                // replacing it, and a null handler still gets stored when none is set yet.
                lock (SessionData)
                {
                    lock (SessionData.SaveUserDataHandlerLock)
                        if (SessionData.SaveUserDataHandler == null)
                            SessionData.SaveUserDataHandler = saveHandler;

                    lock (SessionData.ReadUserDataHandlerLock)
                        if (SessionData.ReadUserDataHandler == null)
                            SessionData.ReadUserDataHandler = readHandler;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        internal static void ReadUserData(IIdentifier userId, out UserData userData)
        {
            userData = null;

            // userData stays null when no read handler is registered.
            lock (SessionData.ReadUserDataHandlerLock)
            {
                if (SessionData.ReadUserDataHandler != null)
                {
                    SessionData.ReadUserDataHandler(userId, out userData);
                }
            }
        }

        internal static void SaveUserData(UserData userData)
        {
            lock (SessionData.SaveUserDataHandlerLock)
            {
                if (SessionData.SaveUserDataHandler != null)
                {
                    SessionData.SaveUserDataHandler(userData);
                }
            }
        }

        public static event Action HistoricalDataRemoved
        {
            add
            {
                SessionData.HistoricalDataRemoved += value;
            }
            remove
            {
                SessionData.HistoricalDataRemoved -= value;
            }
        }

        /// <summary>
        /// Starts the cleanup in the background and returns at once. A second call while one is
        /// running returns without doing anything.
        /// </summary>
        public static void RemoveHistoricalData()
        {

            //Wstawienie/sprawdzenie flagi czy inny user nie wykonuje metody 
            var result = new CDALResult("RemoveHistoricalData");
            // Checking and setting the flag under one lock lets only one caller start a run. The
            // flag is cleared in the completion callback.
            lock (SessionData.IsRemovingHistoricalData)
            {
                if (SessionData.IsRemovingHistoricalData.State)
                    return;
                SessionData.IsRemovingHistoricalData.State = true;
            }

            var onTaskCompleted = new AsyncCallback(_RemoveHistoricalData_AsyncCallback);
            Action action = () => _RemoveHistoricalDataThread();

            FCommonServer.BeginInvoke(action, onTaskCompleted);
        }

        public static bool ShouldAskToRemoveHistoricalData
        {
            get
            {
                bool exists;
                // Returns true while the config key is missing. A successful cleanup or an
                // explicit mark makes it false from then on.
                EVRIVIKUtility.Verify(FConfig.EntityExists(KEY_HISTORICAL_DATA_REMOVED, ConfigEntryScope.Database, out exists));
                return !exists;
            }
        }

        public static void MarkNotAskToRemoveHistoricalData()
        {
            // The entry is written and then the database config is saved, so the choice lasts
            // beyond this session.
            EVRIVIKUtility.Verify(FConfig.DefineEntity(KEY_HISTORICAL_DATA_REMOVED, true, ConfigEntryScope.Database));
            EVRIVIKUtility.Verify(DALFInitialization.SaveDatabaseConfig());
        }

        private static void _RemoveHistoricalDataThread()
        {
            CResult rhResult = new CResult("Metoda czyszcząca dane historyczne uruchomiona w wątku");
            try
            {
                // Pobieranie tabel 
                var tablesToEmptyHistory = _GetTablesWhichHaveDisabledHistory();
                
                foreach (var table in tablesToEmptyHistory)
                {
                    // Pobieranie tabeli z historią
                    DataTable historyTable;
                    // The first failed schema lookup leaves Success false, so that table and every
                    // table after it are skipped.
                    rhResult.CheckAndVerify(GetHistoryTableSchema(table, out historyTable));

                    if (rhResult.Success)
                    {
                        // truncate tabeli z identyfikatorem tabeli
                        rhResult.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandTruncate", historyTable));
                    }
                }
            }
            catch (Exception ex)
            {
                rhResult.Add(ex);
            }
            finally
            {
                // The result is stored in finally, so the callback always finds a value, even
                // after an exception.
                SessionData.RemoveHistoricalDataResult = rhResult;
            }
        }


        private static System.Collections.Generic.List<System.Data.DataTable> _GetTablesWhichHaveDisabledHistory()
        {
            var retVal = new List<System.Data.DataTable>();
            // dla każdej tabeli w systemie trzeba pobrać tabelę z id i wymuszonym wyczyszczeniem
            System.Data.DataSet totalDataSet;
            EVRIVIKUtility.Verify(FDALInstaller.GetTotalDataSet(out totalDataSet, false));
            // The attributes are moved into the extended properties before they are read below.
            DALMaker.MoveAttrs2ExtendedProp(totalDataSet);

            foreach (System.Data.DataTable localTable in totalDataSet.Tables)
            {
                DALExtendedPropAttribute ea = DALMaker.GetDALExtendedPropAttribute(localTable);
                // tablica z odpowiednimi atrubytami i dla której jest historia ale wyłączona
                if (ea.DalManaged
                    && ea.Persistent
                    && ea.ProvideHistory != HistoryType.None
                    && !ea.HistoryWritesEnabled
                    && !ea.HistoryTable)
                {
                    // Będziemy przetwarzali tylko tabelę z Historią
                    retVal.Add(localTable);
                }
            }

            return retVal;
        }

        static void _RemoveHistoricalData_AsyncCallback(IAsyncResult result)
        {
            // Only a completed run whose result is Success marks the question as answered. A
            // failed run keeps asking.
            if (result.IsCompleted)
            {
                if(SessionData.RemoveHistoricalDataResult.Success)
                    MarkNotAskToRemoveHistoricalData();
            }

            lock (SessionData.IsRemovingHistoricalData)
            {
                // The flag is cleared before subscribers are notified, so a handler can start a
                // new run right away.
                SessionData.IsRemovingHistoricalData.State = false;
            }
            if (SessionData.HistoricalDataRemoved != null)
            {
                SessionData.HistoricalDataRemoved();
            }
        }

        public static bool IsRemovingHistoricalData
        {
            get
            {
                return SessionData.IsRemovingHistoricalData.State;
            }
        }

        #endregion


    }

}
