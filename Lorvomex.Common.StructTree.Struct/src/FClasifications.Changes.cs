using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Obsługa klasyfikacji
    /// </summary>
    public static partial class FClasifications
    {
        #region Upgrade
        /// <summary>
        /// Aktualizacja struktury ClasificationsTablesDataSet, w ramach której
        /// dodawane są do tabel schematu DataSet kolumny typu date i datetime
        /// </summary>
        /// <param name="upgradeParams">parametry aktualizacji</param>
        /// <returns>rezultat działania funkcji</returns>
        /// 
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            CResult result = new CResult("Upgrade");
            try
            {
                // Aktualizacja dla wersji 14.0
                DataSetClasifications.ClasificationsDataTable tblClasifications = new DataSetClasifications.ClasificationsDataTable();
                if (upgradeParams.UpgradingModuleToVersion(new Version(14, 0)))
                {
                    // Uniqueness on TableName is lifted before reading, because stored rows may
                    // still share a table name until this step renames them, and a unique
                    // constraint would reject the load.
                    tblClasifications.TableNameColumn.Unique = false;
                    result.CheckAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tblClasifications)));
                    if (tblClasifications.Count > 0)
                    {
                        DALExtendedPropAttribute tabPrefixAttr = new DALExtendedPropAttribute();
                        foreach (DataSetClasifications.ClasificationsRow clasRow in tblClasifications)
                        {
                            // Each row's table name is rebuilt from its own Id, so after this loop
                            // names differ whenever Ids differ.
                            clasRow.TableName = _GetClasificationTableName(clasRow.Id);
                            // One attribute instance supplies the same table prefix to every row.
                            clasRow.TableNamePrefix = tabPrefixAttr.TabPrefix;
                        }
                        // Saved only when at least one row was read, so an empty classification
                        // list makes no write.
                        result.CheckAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tblClasifications))); 
                    }
                }
                // This step runs only for the EFK product line. Both classification objects below
                // come from the same row, so the constraint rename gets matching old and new
                // definitions and applies the current naming to the foreign keys.
                if (upgradeParams.UpgradingModuleToVersion(new Version(15, 1)) 
                    && FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    // Dodaj constrainty foreign key dla poszczególnych tabel klasyfikacji
                    result.CheckAndVerify(GetAllClasifications(out tblClasifications));
                    foreach (DataSetClasifications.ClasificationsRow row in tblClasifications)
                    {
                        IClasification currClasif = new CClasification(row);
                        // Klasyfikacja po zmianie aktualizacji
                        IClasification updatedClasif = new CClasification(row);
                        // Pobierz tabele klasyfikacji
                        DataTable clasificationTable = null;
                        DataTable clasifiedTable = null;
                        string clasTableName = _GetClasificationTableName(row);
                        // When the session dataset has no table under this name,
                        // clasificationTable stays null and is passed on as null.
                        if (SessionData.ClasificationTablesDataSet.Tables.Contains(clasTableName))
                        {
                            clasificationTable = SessionData.ClasificationTablesDataSet.Tables[clasTableName];
                        }
                        result.CheckAndVerify(_GetClasifiedTableWithCheck(currClasif, out clasifiedTable));
                        result.CheckAndVerify(_RenameTableConstraints(currClasif, updatedClasif, clasificationTable, clasifiedTable));
                    }
                }
                // The ERP 19.0 and 23.10 steps only set a flag. Triggers are reinstalled once, at
                // the latest-version step, even when both steps apply in one run.
                if (upgradeParams.UpgradingModuleToVersion(new Version(19, 0))
					&& FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    reinstallClasificationsTriggers = true;
                }
                if (upgradeParams.UpgradingModuleToVersion(new Version(19, 10))
                    && FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    // Zainstaluj tabelę UaktualnienieRejestru (jeżeli nie istnieje)
                    DataSetClasifications.ClasificationsToRefreshDataTable clasificationsToRefreshTable = new DataSetClasifications.ClasificationsToRefreshDataTable();
                    result.CheckAndVerify(FDALInstaller.InstallTable(clasificationsToRefreshTable));
                }
                if (upgradeParams.UpgradingModuleToVersion(new Version(23, 10))
                    && FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    reinstallClasificationsTriggers = true;
                }
                // Triggers and views are rebuilt only on the call that reaches the latest version.
                // Views are reinstalled on every such call, whether or not any earlier step ran.
                if (upgradeParams.UpgradingModuleToLatestVersion)
                {
                    if (reinstallClasificationsTriggers)
                    {
                        result.CheckAndVerify(ReinstallClasificationsTriggers());
                        // The flag is cleared so a later upgrade run does not reinstall triggers
                        // again unless a version step sets it.
                        reinstallClasificationsTriggers = false;
                    }
                    result.CheckAndVerify(ReinstallClasificationsViews());
                }
                // inne aktualizacje dla nowszych wersji Symfonii
                // jeżeli nie zostanie wykonana aktualizacja tej funkcji,
                // to wykona się ona przy kolejnym update module
            }
            catch (System.Exception ex)
            {
                // An exception stops the remaining steps but is not rethrown; the caller sees it
                // only in the returned result.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Runs the schema-changed upgrade for every table in the session classification dataset,
        /// which rebuilds the triggers on those tables.
        /// </summary>
        public static IResult ReinstallClasificationsTriggers()
        {
            CResult result = CResult.New("ReinstallClasificationsTriggers");

            // Zainicjuj
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                foreach (DataTable clasifTable in SessionData.ClasificationTablesDataSet.Tables)
                {
                    result.CheckAndVerify(FDALUpgrader.OnTableSchemaChangedExternal(clasifTable));
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion

        #region Uprawnienia i operacje
        #region Opeacje EVRIVIK
        /// <summary>
        /// Pole statyczne używane podczas przydzielania uprawnień
        /// </summary>
        public static PermissionRequest DefineClasificationsPermissionRequest
        { 
            // A new request is built on every read from the operation Id currently held in the
            // session. It reflects whatever CheckClasificationsOperations last stored there.
            get { return new PermissionRequest(SessionData.DefineClasificationsOperationId); }
        }
        #endregion
        #endregion

        #region Funkcje obsługujace rejestrowanie funkcji dla ElementsChanged
        /// <summary>
        /// Funkcja służąca do nasłuchiwania na zmianę tabeli Elementów
        /// funkcja sprawdza czy element jest używany do definiowania klasyfikacji 
        /// podczas jego usuwania
        /// </summary>
        /// <param name="element">element</param>
        /// <param name="changeType">typ zmiany elementu</param>
        /// <param name="resultMessage">komunkat ostrzeżenia lub anulowania akcji , jeżeli puste to brak</param>
        /// <param name="cancel">parametr informujący o anulowaniu akcji usunięcia lub akt. elementu</param>
        private static void CheckElementsClasificationUsing(IElement element, DataChangeType changeType, out string resultMessage, ref bool cancel)
        {
            // An empty message means no objection. Callers also read cancel, which stays unchanged
            // when nothing is found.
            resultMessage = string.Empty;
            try
            {
                // Only deletion of a non-null element is checked. Add and change notices never
                // cancel.
                if (changeType == DataChangeType.Delete
                    && element != null)
                {
                    // Zdefiniuj obiekty danych
                    DataSetClasifications ds = new DataSetClasifications();
                    DataSetClasifications.ClasificationDimsDataTable clasDimTable = ds.ClasificationDims;
                    DataSetClasifications.ClasificationsDataTable clasTable = ds.Clasifications;
                    DataSetClasifications.DimensionsDataTable dimTable = ds.Dimensions;

                    // Pobierz dostępne klasyfikacje
                    IResultColumn[] selectColom = DALMaker.MakeSelectItems(new DataTable[] { clasTable });
                    // The dimension symbol is read under the alias DIM_symbol, and the loop below
                    // reads it back by that name.
                    IResultColumn[] additionalColumn = { new CResultColumn(dimTable.SymbolColumn, "DIM_symbol") };
                    IResultColumn[] readColumns = new IResultColumn[selectColom.Length + additionalColumn.Length];
                    selectColom.CopyTo(readColumns, 0);
                    additionalColumn.CopyTo(readColumns, selectColom.Length);
                    selectColom = null;
                    additionalColumn = null;

                    // Tworzenie kriteriów łaczenia tabeli relacyjnych
                    IJoinCriteria[] joinCriteria = {
                        new CJoinCriteria(clasTable.ClasificationsDefIdColumn, clasDimTable.ClasificationsDefIdColumn),
                        new CJoinCriteria(clasDimTable.DimensionsIdColumn, dimTable.IdColumn)
                        };
                    // Only dimensions whose element kind matches the deleted element are joined,
                    // so only classification columns that can hold this element are searched.
                    ICondition[] condition = { new CCondition(dimTable.ElementKindGuidColumn, element.ElementKind.GuidId) };
                    IDALResult result = DALFExec.ExecuteCmd(new CDALRequest(joins: joinCriteria,
                        conditions: condition, resultColumns: readColumns, orderedCols: null, resultModifiers: ResultSetModifiers.None));
                    EVRIVIKUtility.Verify(result);

                    // The joined read returns its rows in the table named LastJoinRead.
                    DataTable lastReadTbl = result.ResultDataSet.Tables["LastJoinRead"];
                    if (lastReadTbl.Rows.Count > 0)
                    {
                        foreach (DataRow row in lastReadTbl.Rows)
                        {
                            // Zapamiętaj wymiary klasfikacyjne
                            int clasId = (int)row[clasTable.IdColumn.ColumnName];
                            string dimSymbol = (string)row["DIM_symbol"];

                            // Pobierz tablice klasyfikacji 
                            DataTable clasTbl = _GetClasificationTable(new CIdentifier(clasId, Guid.Empty));
                            // Each dimension has its own column in the classification table, and
                            // its name is derived from the dimension symbol.
                            string colName = DimColumnName(dimSymbol);

                            // Sprawdź czy element jest uzywany przez jakąkolwiek tablicę klasyfikacji
                            condition = new ICondition[] { new CCondition(clasTbl.Columns[colName], element.Id.GuidId) };
                            // Pobierz dane
                            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(
                            new CDALRequest(clasTbl, conditions: condition)));
                            // Rows are present only when the element's Id appears in that
                            // dimension's column. The first such table cancels the delete, and the
                            // remaining classifications are not checked.
                            if (clasTbl.Rows.Count > 0)
                            {
                                resultMessage = "Element jest używany w klasyfikacjach";
                                cancel = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure during the check also cancels the deletion, with the exception text
                // as the message, so an element is never removed without a completed check.
                resultMessage = ex.ToString();
                cancel = true;
            }
        }
        #endregion
        #region Funkcje prywatne
        #region Funkcje operacji
        /// <summary>
        /// funkcja sprawdza czy zdefniowane operacje EVRIVIK w bazie danych
        /// pasują do definicji i jezeli nie ma jakiś operacji należy je
        /// zdefniować
        /// </summary>
        /// <param name="ekindId">Id elementu EK_TEXT</param>
        /// <returns>rezultat działania funkcji</returns>
        private static IResult CheckClasificationsOperations(IIdentifier ekindId)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FClasifications.CheckContractorsOperations");
            System.Collections.Generic.List<IOperation> operations;
            // Sprawdż operacje
            result.Add(FEKOperations.GetAllOperationsForElementKind(
                ekindId, out operations));
            if (result.Error)
                return result;


            // Znajdź operację do definiowania klasyfikacji
            bool equalOpDetClasID = false;
            if (operations != null)
            {
                foreach (IOperation op in operations)
                {
                    // If several operations share the shortcut, the last match in the list
                    // determines the stored operation Id.
                    if (op.Shortcut.CompareTo(
                        ClasificationsResources.
                        DefineClasificationDimsOperationShortcut)
                        == 0)
                    {
                        equalOpDetClasID = true;
                        SessionData.DefineClasificationsOperationId
                            = new CIdentifier(op.Id);
                    }
                }
            }
            // When the element kind has no matching operation, the operation is looked up by
            // shortcut alone.
            if (!equalOpDetClasID)
            {
                IOperation detClasifOp;
                result.Add(FEKOperations.GetOperation(
                   ClasificationsResources.
                   DefineClasificationDimsOperationShortcut,
                   out detClasifOp));
                // A failed lookup or a null operation adds an exception and leaves the stored
                // operation Id unchanged.
                if (result.Error || detClasifOp == null)
                {
                    result.Add(new ClasificationException(
                      ClasificationsResources.
                      ClasificationsOperationNotAddedException,
                      ClasificationsResources.
                      DefineClasificationDimsOperationShortcut));
                    return result;
                }
                else
                {
                    SessionData.DefineClasificationsOperationId =
                        new CIdentifier(detClasifOp.Id);
                }
            }
            return result;
        }
        #endregion
        #region Funkcja CanRemoveClasificationDef
        /// <summary>
        /// Metoda wywołania metody nasłuchiwania odnośnie zmian definicji
        /// klasyfikacji czy dana zmiana może zostać wykonana
        /// </summary>
        /// <param name="clasDefID">identyfikator definicji klasyfikacji</param>
        /// <returns>
        /// Odpowiedź false- gdy nie odpowiedziano żadnymi wyjątami i przerwano,
        /// false- gdy nie istnieje definicja jest otwarta transakcja lub zmiana
        /// powodowała przerwanie lub warning udany zwraca true.
        /// </returns>
        /// 
        private static IResult CanAddOrRemoveClasificationDef(
            IIdentifier clasDefID, DataChangeType typeOfChange)
        {
            string operation = string.Empty;
            // Change types other than Add, Delete and Change leave the result name empty.
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasificationDef, "dodania");
                    break;
                case DataChangeType.Delete:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasificationDef, "usunięcia");
                    break;
                case DataChangeType.Modify:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasificationDef, "zmiany istniejącej");
                    break;
            }
            CResult result = new CResult(operation);

            // Czy parametr został poprawnie podany
            if (clasDefID == null
                // Czy nastąpiła zmiana (nieistniejącej definicji klasyfikacji
                // nie można usunąć oraz zmiany)
                || typeOfChange == DataChangeType.Modify)
                return result;

            // zaden event podczas replikacji
            if (ReplicationScope.ReplicationInProgress)
                return result;


            if (typeOfChange == DataChangeType.Delete)
            {
                bool existsDef = false;
                // An empty Id skips the lookup, leaves existsDef false and is therefore reported
                // as not found.
                if (!CIdentifier.IsNullOrEmpty(clasDefID))
                {
                    EVRIVIKUtility.Verify(ClasificationDefExists(clasDefID, out existsDef));
                }
                if (!existsDef)
                {
                    result.Add(new ClasificationDefNotFoundException(
                        clasDefID));
                    return result;
                }
            }
                // gdy typ operacji to Create/Add wtedy można je usuwać, 
                // (podczas modyfikacji można usunąć tylko takie, które jeszcze
                // nie zostały zapisane, dlatego bez tej flagi)
            else if ((clasDefID.Kind & IdentifierKind.NotYetSaved) == IdentifierKind.NotYetSaved)
                {
                result.Add(new ClasificationException(clasDefID.ToString()));
                return result;
            }

            if (SessionData.ClasificationDefAddOrRemoveHandlers == null) {
                return result;
            }
            foreach (ClasificationDefAddOrRemoveEventHandler evHandler in SessionData.ClasificationDefAddOrRemoveHandlers)
            {
                bool cancel = false;
                // Komunikat mówiący o przyczynie anulownia zmian
                string reason = string.Empty;
                try
                {
                    // A handler that throws is ignored. Its cancel value is still read, so it
                    // vetoes only if it set cancel before throwing.
                    evHandler(clasDefID, typeOfChange, out reason, ref cancel);
                }
                // Nie cancelujemy obsługą wyjątków w komponęcie bazodanowym
                catch (System.Exception)
                { }
                if(cancel)
                {   
                    // A non-empty reason is also added as info, and the exception records which
                    // handler cancelled.
                    if (reason != string.Empty)
                    {
                        result.AddInfoIfNotExistInCurrent(reason);
                        result.Add(new
                            StructsActionCancelledException(reason,clasDefID,
                            typeOfChange, evHandler));
                        }
                        else
                        {
                        result.Add(new
                        StructsActionCancelledException(clasDefID,
                        typeOfChange, evHandler));
                    }
                    // The first cancelling handler ends the loop; later handlers are not asked.
                    return result;
                }
                
            }
            return result;
        }
        #endregion
        #region Slucha zmian innomdułowych dla definicji klasyfikacji
        /// <summary>
        /// funkcja jest wykonywana przez każdy subskrybent chcący nasłuchiwań
        /// zmiany definicji klasyfikacji
        /// </summary>
        /// <param name="clasDef">definicja klasyfikacji</param>
        /// <returns>
        ///     true- gdy sukces
        ///     false - gdy nastąpiła anulacja przez subskrybentów
        /// </returns>
        private static IResult CanChangeClasificationDef(IClasificationDef clasDef)
        {
            // Only handlers registered for definition edits are asked here, always with
            // DataChangeType.Modify.
            CResult result = new CResult(
                string.Format(ClasificationsResources.CanChangeClasificationDef, 
                "zmiany istniejącej"));

            // Czy parametr został poprawnie podany
            if (clasDef == null || clasDef.Id == null)
                return result;

            // zaden event podczas replikacji
            if (ReplicationScope.ReplicationInProgress)
                return result;

            // Sprawdz czy definicja istnieje
            bool existsDef = false;
            // Existence is checked before handlers run, so they are asked only about a definition
            // that exists.
            EVRIVIKUtility.Verify(ClasificationDefExists(clasDef.Id, out existsDef));
            if (!existsDef)
            {
                result.Add(new ClasificationDefNotFoundException(
                    clasDef.Id));
                return result;
            }

            if (SessionData.ClasificationDefChangeHandlers == null)
            {
                return result;
            }
            // Wykonaj funkcje subskrybujące zmiany definicji klasyfikacji
            foreach (ClasificationDefChangeEventHandler evHandler in SessionData.ClasificationDefChangeHandlers)
            {
                bool cancel = false;
                // Komunikat mówiący o przyczynie anulownia zmian
                string reason = string.Empty;
                try
                {
                    evHandler(clasDef, out reason, ref cancel);
                }
                // Nie cancelujemy obsługą wyjątków w komponęcie bazodanowym
                catch (System.Exception)
                { }
                // As with add and remove, the first cancel ends the loop and a thrown handler
                // exception counts only if cancel was already set.
                if (cancel)
                {    
                    if (reason != string.Empty)
                    {
                        result.AddInfoIfNotExistInCurrent(reason);
                        result.Add(new 
                            StructsActionCancelledException(reason, clasDef.Id,
                            DataChangeType.Modify, evHandler));
                    }
                    else
                    {
                        result.Add(new 
                            StructsActionCancelledException(clasDef.Id,
                            DataChangeType.Modify, evHandler));
                    }
                    return result;
                }
            }
            return result;
        }
        #endregion
        #region Metody nasłuchu zmian dla klasyfikacji
        /// <summary>
        /// funkcja sprawdza czy można modyfikować klasyfikację,
        /// jeżeli zwróci true to można, zwróci false - nie można
        /// gdy jest ustawiony flaga cancel ustawi ją na true (nie robil tego
        /// wcześniej programi subskrybujący)
        /// </summary>
        /// <param name="clasID">Identyfikator istniejącego
        /// wymiaru klasyfikacji</param>
        /// <param name="typeOfChange">Typ zmiany</param>
        /// <returns> 
        /// Odpowiedź false- gdy nie odpowiedziano żadnymi wyjątami i przerwano,
        /// false- gdy nie istnieje definicja jest otwarta transakcja lub zmiana
        /// powodowała przerwanie lub warning udany zwraca true.
        /// </returns>
        private static IResult CanChangeClasification(IIdentifier clasID, DataChangeType typeOfChange)
        {
            string operation = string.Empty;
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasification, "dodania");
                    break;
                case DataChangeType.Delete:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasification, "usunięcia");
                    break;
                case DataChangeType.Modify:
                    operation = string.Format(
                        ClasificationsResources.CanChangeClasification, "zmiany istniejącego");
                    break;
            }

            CResult result = new CResult(operation);

            // zaden event podczas replikacji
            if (ReplicationScope.ReplicationInProgress)
                return result;


            // jeżeli parametr wynosi delete lub change wtedy sprawdź
            // czy istnieje danej wymiar
            if (typeOfChange != DataChangeType.Add)
            {
                bool existsDef = false;
                EVRIVIKUtility.Verify(ClasificationExists(clasID, out existsDef));
                if (!existsDef)
                {
                    result.Add(new ClasificationNotFoundException(clasID));
                    return result;
                }
            }
            // gdy typ operacji to Create/Add wtedy można je usuwać, 
            // (podczas modyfikacji można usunąć tylko takie, które jeszcze
            // nie zostały zapisane, dlatego bez tej flagi)
            else if ((clasID.Kind & IdentifierKind.NotYetSaved) == IdentifierKind.NotYetSaved)
            {
                result.Add(new ClasificationException(clasID.ToString()));
                return result;
            }
            if (SessionData.ClasificationChangeHandlers == null)
            {
                return result;
            }
            foreach (ClasificationChangeEventHandler evHandler in SessionData.ClasificationChangeHandlers)
            {
                bool cancel = false;
                // Komunikat mówiący o przyczynie anulownia zmian
                string reason = string.Empty;
                try
                {
                    evHandler(clasID, typeOfChange, out reason, ref cancel);
                }
                // Nie cancelujemy obsługą wyjątków w komponęcie bazodanowym
                catch (System.Exception)
                { }
                if (cancel)
                {   
                    if (reason != string.Empty)
                    {
                        result.AddInfoIfNotExistInCurrent(reason);
                        result.Add(new
                            StructsActionCancelledException(reason, clasID,
                            typeOfChange, evHandler));
                    }
                    else
                    {
                        result.Add(new
                            StructsActionCancelledException(clasID,
                            typeOfChange, evHandler));
                    }
                    return result;
                }
            }
            return result;
        }
        #endregion

        #region Proste funkcje register i unregister dla FClasifications
        /// <summary>
        /// Funkcja służąca do rejestrowania funkcji jako delegata
        /// powiązanego z eventem ClasificationDefChanged użytkownik
        /// wywołuje i wtedy jest powiązywany element po czym gdy zostanie
        /// zmieniony przez dodanie lub usunięcie jego eventem wywoływana jest funkcja
        /// zdefiniowana przez użytkownika.
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu Element</param>
        /// <returns>CResult</returns>
        public static IResult RegisterForChanges(ClasificationDefAddOrRemoveEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationDefRegisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            try
            {
                // Dodaj funkcje do zbioru  funkcji  wywoływanych w eventcie 
                lock (SessionData.ClasificationDefAddOrRemoveHandlers)
                {
                    // Registering the same handler twice is refused. The exception is caught below
                    // and returned in the result, not thrown.
                    if (SessionData.ClasificationDefAddOrRemoveHandlers.Contains(handler))
                    {
                        throw new ClasificationDefHandlerAlreadyRegisteredException();
                    }
                    SessionData.ClasificationDefAddOrRemoveHandlers.Add(handler);
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Funkcja służąca do wyrejestrowywania funkcji jako delegata
        /// powiązanego z eventem ClasificationDefChanged
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu Element</param>
        /// <returns>CResult</returns>
        public static IResult UnregisterForChanges(ClasificationDefAddOrRemoveEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationDefUregisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            // Nie da się odsubskrybować nie zainicializowanego modułu
            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized)
                {
                    return result;
                }
            }
            try
            {
                lock (SessionData.ClasificationDefAddOrRemoveHandlers)
                {
                    // Próbuj usunąc to wyrażenie jako handler dla
                    if (SessionData.ClasificationDefAddOrRemoveHandlers.Contains(handler))
                    {
                        SessionData.ClasificationDefAddOrRemoveHandlers.Remove(handler);
                    }
                    else
                    {
                        // Removing a handler that was never registered adds a warning to the
                        // result instead of failing.
                        throw new ClasificationDefHandlerNotRegisteredWarning();
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Funkcja służąca do rejestrowania funkcji jako delegata
        /// powiązanela zeventem ClasificationDefChange użytkownik
        /// wywołuje i wtedy jest powiązywany element po czym gdy zostanie
        /// zmieniony przez edycje jego eventem wywoływana jest funkcja
        /// zdefiniowana przez użytkownika.
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu ClasificationDef</param>
        /// <returns>CResult</returns>
        public static IResult RegisterForChanges(ClasificationDefChangeEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationDefRegisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            try
            {
                // Dodaj funkcje do zbioru  funkcji  wywoływanych w eventcie 
                lock (SessionData.ClasificationDefChangeHandlers)
                {
                    if (SessionData.ClasificationDefChangeHandlers.Contains(handler))
                    {
                        throw new ClasificationDefHandlerAlreadyRegisteredException();
                    }
                    SessionData.ClasificationDefChangeHandlers.Add(handler);
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Funkcja służąca do wyrejestrowywania funkcji jako delegata
        /// powiązanego z eventem ClasificationDefChange
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu ClasificationDef</param>
        /// <returns>CResult</returns>
        public static IResult UnregisterForChanges(ClasificationDefChangeEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationDefUregisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            // Nie da się odsubskrybować nie zainicializowanego modułu
            lock (SessionData.Initialized)
            {
                // Same rule as above: before initialization, unregistering is a successful no-op.
                if (!SessionData.Initialized)
                {
                    return result;
                }
            }
            try
            {
                lock (SessionData.ClasificationDefChangeHandlers)
                {
                    // Próbuj usunąc to wyrażenie jako handler dla
                    if (SessionData.ClasificationDefChangeHandlers.Contains(handler))
                    {
                        SessionData.ClasificationDefChangeHandlers.Remove(handler);
                    }
                    else
                    {
                        throw new ClasificationDefHandlerNotRegisteredWarning();
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Funkcja służąca do rejestrowania funkcji jako delegata
        /// powiązanela zeventem OnClasificationChanged użytkownik
        /// wywołuje i wtedy jest powiązywany element po czym gdy zostanie
        /// zmieniony przez edycje jego eventem wywoływana jest funkcja
        /// zdefiniowana przez użytkownika.
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu Element</param>
        /// <returns>CResult</returns>
        public static IResult RegisterForChanges(ClasificationChangeEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationRegisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            try
            {
                // Dodaj funkcje do zbioru  funkcji  wywoływanych w eventcie 
                lock (SessionData.ClasificationChangeHandlers)
                {
                    // Duplicate registration for classification changes is reported through the
                    // result.
                    if (SessionData.ClasificationChangeHandlers.Contains(handler))
                    {
                        throw new ClasificationHandlerAlreadyRegisteredException();
                    }
                    SessionData.ClasificationChangeHandlers.Add(handler);
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        /// <summary>
        /// Funkcja służąca do wyrejestrowywania funkcji jako delegata
        /// powiązanego z eventem OnClasificationChanged
        /// </summary>
        /// <param name="handler">funckja wywołana podczas 
        /// zmiany eventu Element</param>
        /// <returns>CResult</returns>
        public static IResult UnregisterForChanges(ClasificationChangeEventHandler handler)
        {
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationUnregisterForChanges,
                new CParamValidator(ClasificationsResources.DefEventReceiver, handler));
            if (!result.Success)
            {
                return result;
            }
            // Nie da się odsubskrybować nie zainicializowanego modułu
            lock (SessionData.Initialized)
            {
                // Before initialization, unregistering a classification handler is a successful
                // no-op.
                if (!SessionData.Initialized)
                {
                    return result;
                }
            }
            try
            {
                lock (SessionData.ClasificationChangeHandlers)
                {
                    // Próbuj usunąc to wyrażenie jako handler dla
                    if (SessionData.ClasificationChangeHandlers.Contains(handler))
                    {
                        SessionData.ClasificationChangeHandlers.Remove(handler);
                    }
                    else
                    {
                        // An unknown handler yields a warning in the result.
                        throw new ClasificationHandlerNotRegisteredWarning();
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion

        #region Mechanizm sub/pub
        #region Sekcja změn tabeli klasifyktacji
        #region Handler dla zmiany klasyfikacji
        /// <summary>
        /// Receives notices posted by other sessions under the definition-change key.
        /// </summary>
        private static void _ClasDefChangedRemotelyEventHandler(object sender, ContextEventArgs args)
        {
            NotificationValue notifValue = args.Value as NotificationValue;
            if (notifValue != null)
            {
                // Notices from this session are skipped because the local change was already
                // applied here.
                if (notifValue.GeneratedInThisSession)
                    return;
                DataChangedEventArgs evArgs = notifValue.Value
                    as DataChangedEventArgs;
                if (evArgs != null)
                {
                    CResult.Verify(OnClasDefChanged(evArgs, true));
                }
            }
        }
        #endregion
        #region Delegat dla wywolania subskrypcji powiadomienia
        private static void NotifyRemoteServiceOnChangedClasDef(DataChangedEventArgs args)
        {
            // Both change notices use the same context name and are told apart by their keys.
            CResult.Verify(FContext.SetValue(GE_CHANGED_CLASDEF_KEY, args, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }
        #endregion
        #region Metoda OnClasDefChanged
        /// <summary>
        /// Metoda wywoływana przy zmianie wymiarów klasyfikacji
        /// </summary>
        /// <param name="args">DataChangedEventArgs</param>
        /// <param name="remoteInvoked">true - wywołane zdalnie, false - 
        /// wywołane lokalnie</param>
        /// <returns></returns>
        private static IResult OnClasDefChanged(DataChangedEventArgs args, bool remoteInvoked)
        {
            CResult result = EVRIVIKParamsValidator.Validate("OnClasDefChanged");
            if (!result)
            {
                return result;
            }
            try
            {
                // The refresh runs with all permissions, so it does not depend on the current
                // user's rights.
                using (new PermissionScope(PermissionScopeOption.Suppress))
                {
                    if (remoteInvoked)
                    {
                        // A remote notice rebuilds the local tables asynchronously on the server
                        // invoker. The arguments are passed as a new object built from the
                        // received ones.
                        FCommonServer.BeginInvoke(null,
                            new ResultEventHandler<DataChangedEventArgs>(_ClasDefRemoteChanged),
                            new DataChangedEventArgs(args), null, null);
                    }
                    else
                    {
                        // A local change is only published for other sessions; this session's
                        // handler then skips it as self-generated.
                        result.Check(HandlersInvoker.BeginInvoke(new
                            NotifyRemoteServiceOnChangedClasDefDelegate[]
                            { NotifyRemoteServiceOnChangedClasDef }, args));
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion
        #region Metoda _ClasDefRemoteChanged
        /// <summary>
        ///  Metoda inicjująca nowy zestaw tabek danych klasyfikacji
        /// </summary>
        /// <param name="sender">obiekt "sender"</param>
        /// <param name="args">
        /// DataChangedEventArgs </param>
        /// <returns>CResult</returns>

        private static IResult _ClasDefRemoteChanged(object sender, DataChangedEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("_ClasDefRemoteChanged",
                new CParamValidator(ClasificationsResources.DefEventArgsInitArgs, args));
            if (!result.Success)
            {
                return result;
            }

            // jeżeli usunięto wszystkie rekordy
            if (args.Id == null)
            {
                return result;
            }

            // Zainicjuj
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                // Aktualizuj zależności dla podanych ClasDefIds-
                foreach (IIdentifier clasDefId in args.IdsList)
                {
                    // Cached definitions for the changed Ids are dropped before the dataset is
                    // rebuilt, so the rebuild cannot reuse stale entries.
                    SessionData.RemoveClasDefFromCache(clasDefId);
                }
                // Deinicjuj tablicę klasyfikacji
                result.Check(DeinitializeClasificationDS());

                // Inicjuj go od początku
                result.Check(InitializeClasificationsDS());
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion
        #endregion
        #region Sekcja definicji klasyfikacji
        #region Handler dla zmiany klasyfikacji
        private static void _ClasificationChangedRemotelyEventHandler(object sender, ContextEventArgs args)
        {
            NotificationValue notifValue = args.Value as NotificationValue;
            if (notifValue != null)
            {
                // Own-session classification notices are ignored, as with definition notices.
                if (notifValue.GeneratedInThisSession)
                    return;
                DataChangedEventArgs evArgs = notifValue.Value
                    as DataChangedEventArgs;
                if (evArgs != null)
                {
                    CResult.Verify(OnClasificationChanged(evArgs, true));
                }
            }
        }
        #endregion
        #region Delegat dla wywolania subskrypcji powiadomienia
        private static void NotifyRemoteServiceOnChangedClasification(DataChangedEventArgs args)
        {
            CResult.Verify(FContext.SetValue(GE_CHANGED_CLASIFICATION_KEY, args, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }
        #endregion
        #region Metoda OnClasificationChanged
        /// <summary>
        /// Metoda wywoływana przy zmianie wymiarów klasyfikacji
        /// </summary>
        /// <param name="args">DataChangedEventArgs</param>
        /// <param name="remoteInvoked">true - wywołane zdalnie, false - 
        /// wywołane lokalnie</param>
        /// <returns></returns>
        private static IResult OnClasificationChanged(DataChangedEventArgs args, bool remoteInvoked)
        {
            CResult result = EVRIVIKParamsValidator.Validate("OnClasificationChanged");
            if (!result)
            {
                return result;
            }
            try
            {
                using (new PermissionScope(PermissionScopeOption.Suppress))
                {
                    if (remoteInvoked)
                    {
                        // A remote notice schedules the classification refresh asynchronously with
                        // a new arguments object built from the received one.
                        FCommonServer.BeginInvoke(null,
                            new ResultEventHandler<DataChangedEventArgs>(_ClasificationRemoteChanged),
                            new DataChangedEventArgs(args), null, null);
                    }
                    else
                    {
                        // A local change is published to other sessions through the notification
                        // context.
                        result.Check(HandlersInvoker.BeginInvoke(new
                            NotifyRemoteServiceOnChangedClasificationDelegate[]
                        { NotifyRemoteServiceOnChangedClasification }, args));
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
