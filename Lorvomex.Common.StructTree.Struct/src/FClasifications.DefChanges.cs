/*
 * Deletes and modifies classification definitions while keeping the database, the session's
 * classification table data set, the definition cache and change listeners in step. A single
 * removal goes from a validating public entry point to a worker. The worker checks that the
 * definition may be deleted and refuses when classifications still use it, unless forced. Inside
 * one transaction scope it then deletes the definition row and uninstalls each loaded
 * classification table, and afterwards drops those tables from SessionData and raises a Delete
 * change. Bulk removal does the same for many identifiers with OR-joined delete requests.
 * Modification compares a new definition with the stored one, rewrites dimension bindings,
 * description and BIDimsMaxCount, and recreates classification views when BI settings change.
 */
namespace Lorvomex.Common.StructTree.Struct
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Lorvomex.Common.Application;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Users;

    /// <summary>
    /// Klasa statyczna będąca fasadą pakietu Lorvomex.Common.StructTree.Struct.
    /// Udostępnia metody do zarządzania klasyfikacjami.
    /// </summary>
    public static partial class FClasifications
    {
        /// <summary>
        /// Usuwa definicję klasyfikacji o określonym identyfikatorze wraz z powiązanymi klasyfikacjami.
        /// </summary>
        /// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
        /// <returns></returns>
        public static IResult RemoveClasificationDef(IIdentifier clasificationDefId)
        {
            // Only clasificationDefId is validated here, under the RemoveClasificationDef
            // resource; when validation fails, nothing else runs and that result is returned to
            // the caller.
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.RemoveClasificationDef, new CParamValidator("clasificationDefId", clasificationDefId, null));
            if (result.Success)
            {
                // Initialize runs before any removal and its outcome is merged into result with
                // Check, so a failed initialization skips the lock and the worker.
                result.Check(Initialize());
                if (result.Success)
                {
                    try
                    {
                        // The lock returned for the FirmLoggedOn state is held only around the
                        // worker call. The using block releases it even when the worker throws.
                        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                        {
                            // The public path always uses the non-forcing overload, so a
                            // definition that still has classifications is reported as in use
                            // instead of being deleted together with them.
                            result.Check(_RemoveClasificationDef(clasificationDefId));
                        }
                    }
                    catch (Exception exception)
                    {
                        // Exceptions escaping the lock or the worker become errors in result, so
                        // callers of this method receive an IResult rather than an exception.
                        result.Add(exception);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Usuwa definicję klasyfikacji o określonym identyfikatorze wraz z powiązanymi klasyfikacjami.
        /// </summary>
        /// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
        /// <returns></returns>
        private static IResult _RemoveClasificationDef(IIdentifier clasificationDefId)
        {
            // Passes false for forceRemovingClasifications, which keeps the in-use check active.
            return _RemoveClasificationDef(clasificationDefId, false);
        }

        /// <summary>
        /// Usuwa definicję klasyfikacji o określonym identyfikatorze wraz z powiązanymi klasyfikacjami.
        /// </summary>
        /// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
        /// <param name="forceRemovingClasifications">Usuwa definicję nawet wtedy, gdy istnieją powiązane z nią klasyfikacje.</param>
        /// <returns></returns>
        private static IResult _RemoveClasificationDef(IIdentifier clasificationDefId, bool forceRemovingClasifications)
        {
            // Starts with an empty message; every later outcome is collected here, and the finally
            // block below runs whichever path is taken.
            CResult result = new CResult("");

            try
            {
                // sprawdź możliwość edycji klasyfikacji
                result.Add(CanAddOrRemoveClasificationDef(clasificationDefId, DataChangeType.Delete));
                // A refusal from CanAddOrRemoveClasificationDef skips every deletion step but
                // still reaches the finally block that clears the classifications cache.
                if (result.Success)
                {
                    //Próba pozyskania listy IDs wszystkich klasyfikacji dla których definicja klasyfikacji jest zdefiniowana
                    DataSetClasifications.ClasificationsDataTable clasifications = null;
                    // The list of classifications built on this definition is needed twice: for
                    // the in-use check right below and for uninstalling their tables after the
                    // definition row is gone.
                    EVRIVIKUtility.Verify(GetAllClasificationsByClasificationDefId(clasificationDefId, out clasifications));

                    // Example: with two classifications on the definition and force false,
                    // ClasificationDefIsUsedException is thrown before the transaction scope
                    // opens, so no row or table is touched. With force true, both tables are
                    // uninstalled below.
                    if (forceRemovingClasifications == false && (clasifications.Count > 0)) // oznacza usuwanie samej definicji z uwzględnieniem testów sprawdzający czy definicja używana
                    {
                        throw new ClasificationDefIsUsedException(clasificationDefId);
                    }

                    // All deletes and uninstalls run inside this scope. Complete is called at most
                    // once, near its end, and only while result is still successful; any throw
                    // before that skips it.
                    using (TransScope transScope = new TransScope())
                    {
                        DataSetClasifications.ClasificationsDefDataTable clasificationsDefs = new DataSetClasifications.ClasificationsDefDataTable();
                        // Reads the definition row by integer Id into a fresh typed table, so that
                        // the row can be marked deleted and sent back through the save command.
                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(clasificationsDefs, new ICondition[] { new CCondition(clasificationsDefs.IdColumn, clasificationDefId.IntId) })));

                        // sprawdzanie czy wskazana jest właściwa definicja
                        if (clasificationsDefs.Rows.Count == 0)
                        {
                            // Both an info message and a warning exception are produced; the
                            // warning is thrown, caught by the generic handler below and added to
                            // result.
                            result.AddInfo("Nie znaleziono definicji klasyfikacji o podanym identyfikatorze", new object[0]);
                            throw new ClasificationDefNotFoundWarning(clasificationDefId);
                        }

                        // ( 1 ) usunięcie definicji
                        clasificationDefId.IntId = clasificationsDefs[0].Id;
                        // Together with the previous line, copies the stored Id and Guid into the
                        // caller's identifier object. The later cache removal and change event
                        // then carry both keys, even if the caller supplied only the integer one.
                        clasificationDefId.GuidId = clasificationsDefs[0].Guid;

                        // Delete only marks the row state; the reserved save command on the next
                        // line turns that state into the database deletion.
                        clasificationsDefs.Rows[0].Delete();

                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clasificationsDefs)));

                        // ( 2 ) usunięcie powiązanych z definicjami klasyfikacji - klasyfikacji
                        List<string> modifiedClasDefTableNames = new List<string>();

                        // oznacza fizyczne kasowanie klasyfikacji
                        foreach (DataSetClasifications.ClasificationsRow clasificationRow in clasifications.Rows)
                        {
                            // name of the table will be needed for changes cumulation
                            string ClasDefTableName = _GetClasificationTableName(clasificationRow.Id);

                            // The table name is derived from the classification Id. A
                            // classification whose table is not loaded in the session data set is
                            // skipped, so its table is neither uninstalled nor removed later.
                            if (SessionData.ClasificationTablesDataSet.Tables[ClasDefTableName] != null)
                            {
                                // usunięcie relacji
                                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallRelations", SessionData.ClasificationTablesDataSet.Tables[ClasDefTableName])));

                                // usunięcie tabeli z definicji klasyfikacji
                                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallTable", SessionData.ClasificationTablesDataSet.Tables[ClasDefTableName])));

                                // Names are collected so the data set tables are removed only
                                // after Complete has been called, not while the uninstall requests
                                // are still running.
                                modifiedClasDefTableNames.Add(ClasDefTableName);
                            }
                        }

                        // Exceptions thrown above never reach this check; it only sees outcomes
                        // that were added to result without throwing.
                        if (result.Success)
                        {
                            transScope.Complete();
                            // Removes the definition from the session cache using the identifier
                            // whose Id and Guid were filled in from the stored row.
                            SessionData.RemoveClasDefFromCache(clasificationDefId);
                            // ( 3 ) usunięcie modyfikowanych tabel klasyfikacji z zestawu danych (potrzebne po przypisaniu ponowym tych tabel)
                            foreach (string tableName in modifiedClasDefTableNames)
                            {
                                // DataTableCollection.Remove refuses a table that still takes part
                                // in a relation or foreign-key constraint, so parent relations and
                                // constraints are cleared before the table is dropped from the
                                // data set.
                                SessionData.ClasificationTablesDataSet.Tables[tableName].ParentRelations.Clear();
                                SessionData.ClasificationTablesDataSet.Tables[tableName].Constraints.Clear();
                                SessionData.ClasificationTablesDataSet.Tables.Remove(tableName);
                            }

                            // Listeners get a Delete change with a new CIdentifier built from the
                            // filled-in identifier.
                            OnClasificationDefChanged(new CIdentifier(clasificationDefId), Lorvomex.Common.Defs.DataChangeType.Delete);
                        }
                    }
                }
            }
            catch (BadResultException e)
            {
                // A BadResultException carries its own result, which is merged as it is instead of
                // wrapping the exception.
                result.Add(e.Result);
            }
            catch (Exception e)
            {
                // Every other exception is added to result here, including the in-use exception
                // and the not-found warning thrown above.
                result.Add(e);
            }
            finally
            {
                // pozbawiamy informacji o zmienionym zestawie danych z pamięci, by wywołania używający definicji 
                // pobrały sobie nowe informacje już po wprowadzonych zmianach.
                SessionData.ClearClasificationsCacheOnly();
            }

            // The result is returned on every path, including partial failure, so callers must
            // inspect Success rather than expect an exception.
            return result;
        }

        /// <summary>
        /// Usuwa definicje klasyfikacji o określonych identyfikatorach wraz z powiązanymi klasyfikacjami.
        /// </summary>
        /// <param name="clasificationDefIds">The clasification def ids.</param>
        /// <param name="forceRemovingClasifications">Gets / sets a flag determing whether to remove the clasification definitions even if there any clasifications linked to it.</param>
        /// <returns></returns>
        public static IResult RemoveClasificationsDefinitions(ICollection<IIdentifier> clasificationDefIds, bool forceRemovingClasifications)
        {
            // Unlike the single removal, no try/catch follows, so an exception thrown below, such
            // as the in-use exceptions, leaves this method and reaches the caller.
            CResult result = CResult.New(ClasificationsResources.RemoveClasificationDefs, new object[0]);

            // The logon lock and the FirmLoggedOn state lock are held for the whole bulk removal;
            // the nested using blocks release them in reverse order.
            using (FLoginService.AcquireLogonLockIf(true))
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //Próba pozyskania listy IDs wszystkich klasyfikacji dla których definicja klasyfikacji jest zdefiniowana
                    DataSetClasifications.ClasificationsDataTable clasifications;
                    // The returned classifications cover all definitions in clasificationDefIds
                    // and are used both for the in-use check and for uninstalling tables.
                    result.AddAndVerify(GetAllClasificationsByClasificationsDefsIds(clasificationDefIds, out clasifications));

                    // Without force, any classification on any of the requested definitions stops
                    // the removal before anything is deleted.
                    if (!forceRemovingClasifications && (clasifications.Count > 0))
                    {
                        // Example: classifications on definitions 4 and 7 give two distinct Ids
                        // and ClasificationsDefsAreUsedException for the whole input collection.
                        // If all of them belong to definition 4, ClasificationDefIsUsedException
                        // names that single definition.
                        var clasDefIds = clasifications.Select(c => c.ClasificationsDefId).Distinct();

                        if (clasDefIds.Count() > 1)
                        {
                            throw new ClasificationsDefsAreUsedException(clasificationDefIds);
                        }
                        else
                        {
                            // The count is one here, so FirstOrDefault returns the only definition
                            // Id found.
                            throw new ClasificationDefIsUsedException(clasDefIds.FirstOrDefault());
                        }
                    }

                    // remove the clasification definitions
                    DataSetClasifications.ClasificationsDefDataTable clasificationsDefs = new DataSetClasifications.ClasificationsDefDataTable();
                    // Both typed tables stay empty; they only give the delete requests their
                    // target schema and columns.
                    DataSetClasifications.ClasificationDimsDataTable clasificationDims = new DataSetClasifications.ClasificationDimsDataTable();

                    List<ICondition> clasificationsDefsToDeleteConditions = new List<ICondition>();
                    List<ICondition> clasificationDimsToDeleteConditions = new List<ICondition>();

                    // One OR-joined condition is added per identifier, so the rows of all of them
                    // are deleted in a single request.
                    foreach (IIdentifier clasificationDefId in clasificationDefIds)
                    {
                        // Only the integer Id of each identifier is compared, so the rows selected
                        // are those whose Id equals any requested IntId.
                        clasificationsDefsToDeleteConditions.Add(new CCondition(SSLogic.Or, clasificationsDefs.IdColumn, SSOperationType.Equal, clasificationDefId.IntId));
                        clasificationDimsToDeleteConditions.Add(new CCondition(SSLogic.Or, clasificationDims.ClasificationsDefIdColumn, SSOperationType.Equal, clasificationDefId.IntId));
                    }

                    // delete binding with dimensions
                    result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(clasificationDims, clasificationDimsToDeleteConditions.ToArray())));

                    // delete clasification definition
                    result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(clasificationsDefs, clasificationsDefsToDeleteConditions.ToArray())));

                    //Uninstall tables skeletons and it's relations
                    List<string> modifiedClasDefTableNames = new List<string>();
                    // Table names come from each classification row's TableName column rather than
                    // being derived from its Id as in the single removal.
                    foreach (DataSetClasifications.ClasificationsRow row in clasifications.Rows)
                    {
                        // A classification whose table is not loaded in the session data set is
                        // left out of the uninstall and out of the later data set removal.
                        if (SessionData.ClasificationTablesDataSet.Tables.Contains(row.TableName))
                        {
                            // Relations are uninstalled before the table itself, the same order as
                            // in the single removal.
                            result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandUninstallRelations", SessionData.ClasificationTablesDataSet.Tables[row.TableName])));
                            result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandUninstallTable", SessionData.ClasificationTablesDataSet.Tables[row.TableName])));
                            modifiedClasDefTableNames.Add(row.TableName);
                        }
                    }

                    // clear cache (removed definitions)
                    foreach (IIdentifier clasificationDefId in clasificationDefIds)
                    {
                        // Every requested identifier is removed from the cache, including
                        // definitions that had no classifications.
                        SessionData.RemoveClasDefFromCache(clasificationDefId);
                    }

                    // remove modified tables and relations from dataset
                    foreach (String modifiedClasDefTableName in modifiedClasDefTableNames)
                    {
                        // As in the single removal, relations and constraints go first, because
                        // the data set will not drop a table still bound by them.
                        SessionData.ClasificationTablesDataSet.Tables[modifiedClasDefTableName].ParentRelations.Clear();
                        SessionData.ClasificationTablesDataSet.Tables[modifiedClasDefTableName].Constraints.Clear();
                        SessionData.ClasificationTablesDataSet.Tables.Remove(modifiedClasDefTableName);
                    }

                    // send messages
                    foreach (IIdentifier clasificationDefId in clasificationDefIds)
                    {
                        // One Delete notification is sent per requested identifier, after the
                        // cache and data set have been updated.
                        OnClasificationDefChanged(clasificationDefId, Lorvomex.Common.Defs.DataChangeType.Delete);
                    }
                }
            }

            // Reaching this line means nothing threw; result holds the merged outcomes of the
            // lookup, delete and uninstall requests.
            return result;
        }

        /// <summary>
        /// Modyfikuje istniejącą definicję klasyfikacji.
        /// </summary>
        /// <param name="clasificationDef">the definition</param>
        private static IResult _ModifyClasificationDef(IClasificationDef clasificationDef)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Modyfikacja definicji klasyfikacji", new CParamValidator[] { new CParamValidator("clasificationDef", clasificationDef, null) });

            // Each listed property is validated together with the values given beside it (null,
            // Guid.Empty or string.Empty), and ClasificationDimensions is checked as well. Any
            // failure returns before the try block.
            result = EVRIVIKParamsValidator.Validate("Modyfikacja definicji klasyfikacji", new CParamValidator[] { 
                new CParamValidator("clasificationDef.Id.GuidId",  clasificationDef.Id.GuidId, new object[] { null, Guid.Empty }), 
                new CParamValidator("clasificationDef.Name", clasificationDef.Name, new object[] { null, string.Empty }), 
                new CParamValidator("clasificationDef.Description", clasificationDef.Description, new object[] { null, string.Empty }), 
                new CParamValidator("clasificationDef.ClassificationDimensions", clasificationDef.ClasificationDimensions, null), 
                new CParamValidator("clasificationDef.UserGuid", clasificationDef.UserGuid, new object[] { null, Guid.Empty }), 
                new CParamValidator("clasificationDef.Application", clasificationDef.Application, new object[] { null, string.Empty }), 
                new CParamValidator("clasificationDef.Owner", clasificationDef.Owner, new object[] { null, string.Empty }) });
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // zweryfikuj BIDimsMaxCount
                if (!result.Check(_VerifyBIDims(clasificationDef)).Success)
                {
                    return result;
                }

                // sprawdź możliwość modyfikacji struktury klasyfikacji
                result.Add(CanChangeClasificationDef(clasificationDef));

                if (!result.Success)
                {
                    return result;
                }

                // pobierz istniejącą definicję
                IClasificationDef modifiedDef = clasificationDef;
                IClasificationDef existingDef = null;

                // Loads the stored definition by the same identifier; when nothing is found,
                // existingDef stays null and a not-found exception is returned.
                result.Check(_GetClasificationDef(clasificationDef.Id, out existingDef));

                if (existingDef == null)
                {
                    result.Add(new ClasificationDefNotFoundException(clasificationDef.Id));
                    return result;
                }

                // zweryfikuj BIDimsMaxCount
                if (!result.Check(_VerifyBIDims(modifiedDef, existingDef)).Success)
                {
                    return result;
                }
                // określenie zmian w wymiarach
                // sprawdzenie czy została zmieniona nazwa i symbol klasyfikacji
                if (
                      ((modifiedDef.Application != existingDef.Application)
                    || (modifiedDef.Name != existingDef.Name)
                    || (modifiedDef.Owner != existingDef.Owner)) // dokonywane są niedozowlone zmiany w definicji
                   )
                {
                    // Only dimensions, description and BIDimsMaxCount may change. A different
                    // Application, Name or Owner is rejected with an exception and an info message
                    // carrying the same text, before any write.
                    string message = "Modyfikacja definicji klasyfikacji może dotyczyć tylko wymiarów oraz opisu.";
                    result.Add(new ClasificationException(message, new object[0]));
                    result.AddInfo(message);
                    return result;
                }

                // Dimension identifiers are filled in on the modified definition before its
                // DimensionsIds are read below; an error stops the modification here.
                if (result.Check(_SupplyDimensionIds(modifiedDef)).Error)
                {
                    return result;
                }

                //Sprawdzenie wymiarów do usunięcia i dodania względem wymiarów bazowych
                int DimOrder = 0;
                // Dimensions are sorted with DimOrderComparer and then renumbered from zero, and
                // the new orders are written into the caller's dimension objects. Example: orders
                // 2, 5 and 9 become 0, 1 and 2, so gaps vanish.
                modifiedDef.ClasificationDimensions.Sort(new DimOrderComparer());
                foreach (IClasificationDimension dimension in modifiedDef.ClasificationDimensions)
                {
                    dimension.DimOrder = DimOrder;
                    DimOrder++;
                }

                // The lists form a set difference. dimsToAdd starts with every new dimension and
                // loses each one the stored definition already has, while stored dimensions absent
                // from the new list go to dimsToRemove. Example: stored {A,B,C} and new {B,C,D}
                // give add {D} and remove {A}.
                List<IIdentifier> dimsToRemove = new List<IIdentifier>();

                // wymiary do dodania
                List<IIdentifier> dimsToAdd = new List<IIdentifier>();
                foreach (IIdentifier dimensionId in modifiedDef.DimensionsIds)
                {
                    dimsToAdd.Add(dimensionId);
                }

                // wymiary do usunięcia
                foreach (IIdentifier existingDimensionId in existingDef.DimensionsIds)
                {
                    // Contains and Remove rely on the equality of the IIdentifier objects, not on
                    // a comparison written here.
                    if (dimsToAdd.Contains(existingDimensionId))
                    {
                        dimsToAdd.Remove(existingDimensionId);
                    }
                    else
                    {
                        dimsToRemove.Add(existingDimensionId);
                    }
                }

                // Aktualizacja tabeli słownikowej z transakcją
                using (TransScope transScope = new TransScope())
                {
                    // wykonaj usunięcia
                    if (dimsToRemove.Count > 0)
                    {
                        // Removals run before additions, and both run inside the same transaction
                        // scope as the row updates below.
                        result.Check(_RemoveDimsFromClasificationDef(existingDef.Id, dimsToRemove));
                    }

                    // wykonaj dodania
                    if (dimsToAdd.Count > 0)
                    {
                        result.Check(_AddDimsToClasificationDef(existingDef.Id, dimsToAdd));
                    }

                    // obsługa krotek w tabeli klasyfikacji powiązanych z wymiarami
                    DataSetClasifications.ClasificationDimsDataTable clasificationDims = new DataSetClasifications.ClasificationDimsDataTable();

                    //NOTE:
                    // For compatibility purposes (Upgrade needs)
                    if (Lorvomex.Common.DAL.DatabaseUpgradingScope.Upgrading &&
                        Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams != null &&
                        Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
                    {
                        // remove new columns if exists
                        clasificationDims.Columns.Remove(clasificationDims.DimOrderBIColumn);
                        // When upgrading to a target below version 14.0, the DimOrderBI and
                        // DimVisible columns are dropped from the typed table before the read. The
                        // column checks in the loop below then skip those two settings.
                        clasificationDims.Columns.Remove(clasificationDims.DimVisibleColumn);
                    }

                    // Loads every dimension binding row of the stored definition; a failed read
                    // returns without Complete being called.
                    if (!(bool)result.Check(DALFExec.ExecuteCmd(new CDALRequest(clasificationDims, new ICondition[] { new CCondition(clasificationDims.ClasificationsDefIdColumn, existingDef.Id.IntId) }))))
                    {
                        return result;
                    }

                    // dataModified decides whether the binding rows are saved. orderModified is
                    // set only by BI order changes and, with a changed BIDimsMaxCount, decides
                    // whether views are recreated.
                    bool dataModified = false;
                    bool orderModified = false;
                    foreach (DataSetClasifications.ClasificationDimsRow row in clasificationDims)
                    {
                        // Each stored binding row is matched to a modified dimension by integer
                        // Id; rows without a match keep their values.
                        foreach (IClasificationDimension dim in modifiedDef.ClasificationDimensions)
                        {
                            if (dim.Id.IntId == row.DimensionsId)
                            {
                                // --- domyślna wartość w definicji ---
                                if (dim.DefaultValue != null)
                                {
                                    string Value = "";
                                    string Compare = "";
                                    // A default that is an IIdentifier or an IElement is stored as
                                    // its Guid, and any other value is encoded as it is. Example:
                                    // an element default is saved as the encoding of its
                                    // Id.GuidId.
                                    object dValue = dim.DefaultValue;

                                    IIdentifier id = dim.DefaultValue as IIdentifier;
                                    if (id != null)
                                    {
                                        dValue = id.GuidId;
                                    }
                                    else
                                    {
                                        var element = (dim.DefaultValue as IElement);
                                        if (element != null)
                                        {
                                            dValue = element.Id.GuidId;
                                        }
                                    }

                                    // ToStringEncode yields the stored string form; its Compare
                                    // output is not used here. An encoding error returns at once.
                                    result.Check(_CoderUtil.ToStringEncode(dValue, out Value, out Compare));
                                    if (result.Error)
                                    {
                                        return result;
                                    }

                                    // The row is touched only when its stored value is null or
                                    // different, so an unchanged default does not mark the data as
                                    // modified.
                                    if (row.IsDefaultValueNull() || (row.DefaultValue != Value))
                                    {
                                        row.DefaultValue = Value;
                                        dataModified = true;
                                    }
                                }
                                else
                                {
                                    // A null default in the definition clears a stored value, and
                                    // only when one exists.
                                    if (!row.IsDefaultValueNull())
                                    {
                                        row.SetDefaultValueNull();
                                        dataModified = true;
                                    }
                                }

                                if (row.DimActive != dim.DimActive)
                                {
                                    row.DimActive = dim.DimActive;
                                    dataModified = true;
                                }

                                // The definition's DimOrder is the zero-based value assigned after
                                // sorting above, so any reorder that changes a position is written
                                // to the row.
                                if (row.DimOrder != dim.DimOrder)
                                {
                                    row.DimOrder = dim.DimOrder;
                                    dataModified = true;
                                }

                                // Checking by column name keeps this step away from a column that
                                // was dropped for an older upgrade target.
                                if (clasificationDims.Columns.Contains(clasificationDims.DimVisibleColumn.ColumnName))
                                {
                                    if (row.DimVisible != dim.DimVisible)
                                    {
                                        row.DimVisible = dim.DimVisible;
                                        dataModified = true;
                                    }
                                }

                                // DimOrderBI is nullable on both sides. The three branches cover
                                // null to a value, a value to null, and one value to a different
                                // one, and each sets both flags.
                                if (clasificationDims.Columns.Contains(clasificationDims.DimOrderBIColumn.ColumnName))
                                {
                                    if (row.IsDimOrderBINull() && dim.DimOrderBI != null)
                                    {
                                        // Example: a row with null DimOrderBI and a definition
                                        // value of 2 stores 2 and marks both the data and the BI
                                        // order as modified.
                                        row.DimOrderBI = (byte)dim.DimOrderBI;
                                        orderModified = dataModified = true;
                                    }
                                    else if (!row.IsDimOrderBINull() && dim.DimOrderBI == null)
                                    {
                                        row.SetDimOrderBINull();
                                        orderModified = dataModified = true;
                                    }
                                    else if (
                                            !row.IsDimOrderBINull()
                                         && (dim.DimOrderBI != null)
                                         && (row.DimOrderBI != (int)dim.DimOrderBI) // byte na int; bez konieczności rzutowania
                                       )
                                    {
                                        row.DimOrderBI = (byte)dim.DimOrderBI;
                                        orderModified = dataModified = true;
                                    }
                                    // else analiza nie jest potrzebna
                                }

                                // Stops at the first dimension with this Id and moves on to the
                                // next stored row.
                                break; //z wewnętrznej pętli
                            }
                        }
                    }

                    if (dataModified)
                    {
                        // Saves all changed binding rows in one request; a failure returns without
                        // Complete being called.
                        result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clasificationDims)));
                        if (!result.Success) return result;
                    }

                    // --- opis ---
                    // należy zmodyfikować w tabeli ClasificationsDef jeżeli w definicji oraz modyfikuje się nazwa i/lub liczba wymiarów BI - zmiana w tabeli ClasificationsDef
                    bool bIDimsMaxCountModified = !(modifiedDef.BIDimsMaxCount == existingDef.BIDimsMaxCount);

                    // The definition row is reloaded and saved only when the description or
                    // BIDimsMaxCount differs; no other column of it is written.
                    if (
                        (modifiedDef.Description != existingDef.Description) // zmodyfikowany opis w definicji
                        || bIDimsMaxCountModified
                       )
                    {
                        DataSetClasifications.ClasificationsDefDataTable clasificationsDefs = new DataSetClasifications.ClasificationsDefDataTable();

                        //NOTE:
                        // For compatibility purposes (Upgrade needs)
                        if (Lorvomex.Common.DAL.DatabaseUpgradingScope.Upgrading &&
                            Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams != null &&
                            Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
                        {
                            // remove new columns if exists
                            clasificationsDefs.Columns.Remove(clasificationsDefs.BIDimsMaxCountColumn);
                        }

                        // Here the definition row is looked up by Guid, and RowsToRetrieve limits
                        // the read to a single row.
                        CDALRequest DALrequest = new CDALRequest(clasificationsDefs, new ICondition[] { new CCondition(clasificationsDefs.GuidColumn, existingDef.Id.GuidId) });
                        DALrequest.RowsToRetrieve = 1;


                        if (!(bool)result.Check(DALFExec.ExecuteCmd(DALrequest)))
                        {
                            return result;
                        }

                        // When no row comes back, the description and count update is skipped
                        // without adding an error.
                        if ((clasificationsDefs != null) && (clasificationsDefs.Count > 0))
                        {
                            // zmiany w opisie klasyfikacji
                            clasificationsDefs[0].Description = modifiedDef.Description;

                            // zmiany BIDimsMaxCount
                            if (bIDimsMaxCountModified)
                            {
                                // BIDimsMaxCount is assigned only when it differs from the stored
                                // value; the description is written either way.
                                clasificationsDefs[0].BIDimsMaxCount = modifiedDef.BIDimsMaxCount;
                            }

                            if (!(bool)result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clasificationsDefs))))
                            {
                                return result;
                            }
                        }
                    }

                    // widoki do rekreacji
                    if (bIDimsMaxCountModified || orderModified)
                    {
                        List<IIdentifier> clasificationIds;
                        // Views of every classification built on this definition are recreated. An
                        // error from one view creation is recorded and the loop still continues
                        // with the next.
                        result.Check(_GetClasificationsIds(existingDef.Id.IntId, out clasificationIds));
                        if (result.Success && clasificationIds != null)
                        {
                            foreach (IIdentifier clasificationId in clasificationIds)
                            {
                                result.Check(_CreateViewForClasification(clasificationId));
                            }
                        }
                    }

                    if (result.Success)
                    {
                        // Commits only if every step above succeeded, including every view
                        // recreation.
                        transScope.Complete();
                    }
                }
                // update cache
                if (result.Success)
                {
                    // The cache receives a new CClasificationDef built from the caller's
                    // definition, including the DimOrder values renumbered above.
                    SessionData.AddClasDefToCache(new CClasificationDef(clasificationDef));

                    // Listeners get a Modify change for the definition after the cache has been
                    // updated.
                    OnClasificationDefChanged(clasificationDef, Lorvomex.Common.Defs.DataChangeType.Modify);
                }
            }
            catch (Exception e)
            {
                // Exceptions are collected into result; a transaction scope open at the time of
                // the throw was disposed without Complete.
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Zwraca listę identyfikatorów klasyfikacji dla podanej definicji
        /// </summary>
        /// <param name="clasDefId">Id Definicji klasyfikacji</param>
        /// <param name="IdsList">Lista Id klasyfikacji</param>
        /// <returns></returns>
        private static IResult _GetClasificationsIds(int clasDefId, out List<IIdentifier> IdsList)
        {
            // IdsList is created first, so callers get an empty list rather than null even when
            // the read fails.
            IdsList = new List<IIdentifier>();

            CResult result = new CResult("_GetClasificationsIds");
            DataSetClasifications.ClasificationsDataTable clasifications = new DataSetClasifications.ClasificationsDataTable();

            // Reads only the Guid and Id columns of classifications with this definition Id, in
            // DataReader mode, so rows are read one by one instead of being filled into the table.
            IDALResult dalResult = DALFExec.ExecuteCmd(new CDALRequest(
                clasifications, 
                new IResultColumn[] 
                { 
                    new CResultColumn(clasifications.GuidColumn), 
                    new CResultColumn(clasifications.IdColumn) 
                },
                new ICondition[] 
                { 
                    new CCondition(clasifications.ClasificationsDefIdColumn, clasDefId) 
                },
                null, null, null, 
                ResultSetModifiers.DataReader));

            // A failed command or a missing reader returns the empty list, with any failure
            // recorded in result.
            if (!result.Check(dalResult).Success || dalResult.DataReader == null)
            {
                return result;
            }

            // The reader is disposed by the using block; column ordinals are looked up by name for
            // each row read.
            using (DALDataReader reader = dalResult.DataReader)
            {
                while (reader.Read())
                {
                    IdsList.Add(new CIdentifier(
                        reader.GetInt32(reader.GetOrdinal(clasifications.IdColumn.ColumnName)),
                        reader.GetGuid(reader.GetOrdinal(clasifications.GuidColumn.ColumnName))));
                }
            }

            return result;
        }

        /// <summary>
        /// Dodanie wymiarów do definicji klasyfikacji
        /// </summary>
        /// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
        /// <param name="dimensions">Dimensions list (IIdentifier)</param>
        /// <returns></returns>
        private static IResult _AddDimsToClasificationDef(IIdentifier clasificationDefId, IEnumerable<IIdentifier> dimensions)
        {
            CResult result = EVRIVIKParamsValidator.Validate("AddDimsToClasificationDef", 
                new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId)), 
                new CParamValidator("dimensions", dimensions, null));

            try
            {
                // sprawdź poprawność identyfikatora definicji klasyfikacji
                DataSetClasifications.ClasificationsDefRow clasificationDefRow = null;
                // Looks up the stored definition row; a not-found warning or a null row becomes
                // ClasificationDefNotFoundException and is returned.
                result.Check(_GetClasificationDef(clasificationDefId, out clasificationDefRow));
                if (result.HasWarnings(true, new Type[] { typeof(ClasificationDefNotFoundWarning), typeof(ClasificationNotFoundWarning) }) || (clasificationDefRow == null))
                {
                    result.Add(new ClasificationDefNotFoundException(clasificationDefId));
                    return result;
                }

                // Fills the caller's identifier with the stored Id and Guid, so the binding rows
                // and the classification lookup below can rely on IntId.
                clasificationDefId.IntId = clasificationDefRow.Id;
                clasificationDefId.GuidId = clasificationDefRow.Guid;

                // zweryfikuj wymiary: czy nie są już dodane (jeżeli jakieś istnieją)

                // pobranie wymiarów powiązanych z definicją klasyfikacji
                List<IClasificationDimension> existingDimensions = null;
                // The current bindings are loaded so that dimensions already part of the
                // definition can be rejected; the comparison below uses Guids only.
                result.Check(_GetAllDimensions(clasificationDefId, out existingDimensions));
                if (result.Error)
                {
                    return result;
                }

                // ekstrakcja samych identyfikatorów globalnych
                List<Guid> existingDimensionGuids = new List<Guid>();
                foreach (IClasificationDimension dimension in existingDimensions)
                {
                    existingDimensionGuids.Add(dimension.Id.GuidId);
                }

                string message = "";

                // weryfikacja
                foreach (IIdentifier dimensionId in dimensions)
                {
                    // sygnalizowanie błędu dla definicji wymiaru z nieustawionym GUID
                    if (CIdentifier.IsNullOrEmpty(dimensionId) || (dimensionId.GuidId == Guid.Empty))
                    {
                        // A dimension without a Guid is an error, but the loop still goes on
                        // through the remaining dimensions.
                        message = "Identyfikator globalny dodawanego wymiaru nie może być pusty";
                        result.AddInfo(message);
                        result.Add(new ClasificationException(message, new object[0]));
                    }

                    // Once any error is recorded, the duplicate check is skipped for the remaining
                    // dimensions, so at most one duplicate message is added after it.
                    if (result.Error != true)
                    {
                        // Próba znalezienia wymagana jest ze względu na generowanie komunikatów do logu
                        if (existingDimensionGuids.Contains(dimensionId.GuidId))
                        {
                            // próba pozyskania informacji o wymiarze
                            IDimension dimensionInfo = null;
                            // The dimension is looked up only to put its name and symbol in the
                            // message; without a result, the shorter message is used.
                            result.Check(FDimensions.GetDimension(dimensionId, out dimensionInfo));

                            message = "Podana definicja klasyfikacji posiada już dodawany wymiar";
                            if (dimensionInfo != null)
                            {
                                message = message + ": nazwa \"" + dimensionInfo.Name + "\", symbol: \"" + dimensionInfo.Symbol + "\"";
                            }

                            result.AddInfo(message);
                            result.Add(new ClasificationException(message, new object[0]));
                        }
                    }
                }

                // Any invalid or duplicate dimension stops here, before the transaction opens, so
                // no binding is written.
                if (result.Error)
                {
                    return result;
                }

                using (TransScope transScope = new TransScope())
                {
                    // dodanie wymiarów
                    DataSetClasifications.ClasificationDimsDataTable bindingsTable = new DataSetClasifications.ClasificationDimsDataTable();
                    // nUpdates counts the new binding rows. An empty dimensions collection leads
                    // to the else branch, which completes the scope without writes and returns.
                    int nUpdates = 0;
                    foreach (IIdentifier dimensionId in dimensions)
                    {
                        nUpdates++;

                        DataSetClasifications.ClasificationDimsRow bindingsRow = bindingsTable.NewClasificationDimsRow();
                        bindingsRow.DimensionsId = dimensionId.IntId;
                        bindingsRow.ClasificationsDefId = clasificationDefId.IntId;
                        // Each binding gets a fresh Guid; DimOrder, DimActive and the other
                        // settings are not set here.
                        bindingsRow.Guid = Guid.NewGuid();

                        bindingsTable.Rows.Add(bindingsRow);
                    }

                    if (nUpdates > 0)
                    {
                        //NOTE:
                        // For compatibility purposes (Upgrade needs)
                        if (Lorvomex.Common.DAL.DatabaseUpgradingScope.Upgrading &&
                            Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams != null &&
                            Lorvomex.Common.DAL.DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
                        {
                            // remove new columns if exists
                            bindingsTable.Columns.Remove(bindingsTable.DimOrderBIColumn);
                            // For upgrade targets below version 14.0, the two newer columns are
                            // dropped before the save.
                            bindingsTable.Columns.Remove(bindingsTable.DimVisibleColumn);
                        }

                        // Saves all new bindings in one request; a failure returns without
                        // Complete being called.
                        if (!(bool)result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", bindingsTable)))
                        {
                            return result;
                        }
                    }
                    else
                    {
                        transScope.Complete();
                        return result;
                    }

                    // utworzenie tabel klasyfikacji
                    DataSetClasifications.ClasificationsDataTable clasifications = null;
                    // Every classification built on this definition has its table extended with
                    // the new dimensions.
                    if (!(bool)result.Check(_GetAllClasificationsByClasificationDefId(clasificationDefId, out clasifications)))
                    {
                        return result;
                    }

                    foreach (var clasificationRow in clasifications)
                    {
                        DataTable oldTable;
                        // The table shape is built before and after the schema change, so the
                        // cached copy can be swapped for the new one.
                        if (result.Check(_CreateTableFromRow(clasificationRow, out oldTable)).Error)
                        {
                            return result;
                        }

                        // UseIntFK and SaveDictValues are read only when those columns exist in
                        // the loaded table; otherwise false is used.
                        bool useIntFK = clasifications.Columns.Contains(clasifications.UseIntFKColumn.ColumnName) ? clasificationRow.UseIntFK : false;
                        bool saveDictValues = clasifications.Columns.Contains(clasifications.SaveDictValuesColumn.ColumnName) ? clasificationRow.SaveDictValues : false;


                        // Adds the columns of the new dimensions to the schema of this
                        // classification's table; a failure returns without Complete being called.
                        if (!(bool)result.Check(_AddDimsToClasificationTableSchema(new CIdentifier(clasificationRow.Id, clasificationRow.Guid), _GetClasificationTableName(clasificationRow), useIntFK, saveDictValues, dimensions)))
                        {
                            return result;
                        }

                        DataTable newTable;
                        if (result.Check(_CreateTableFromRow(clasificationRow, out newTable)).Error)
                        {
                            return result;
                        }

                        // zastąpienie wcześniej wprowadzonej informacji w cache o strukturze danych tabel (przed wprowadzeniem zmian)
                        if ((oldTable != null) && (newTable != null))
                        {
                            // The cache is replaced only when both the old and the new table
                            // shapes were built.
                            result.Check(_ReplaceTablesInCache(clasificationRow, oldTable, newTable));
                        }
                    }

                    // zmiany w definicji zapisane w tabeli ClasificationsDef
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clasifications)));

                    if (result.Success)
                    {
                        transScope.Complete();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions become errors in result; a scope open at the time of the throw was
                // disposed without Complete.
                result.Add(e);
            }

            // The result is returned on every path, so callers must inspect it to learn whether
            // the bindings and tables were changed.
            return result;
        }
    }
}
