/*
 * Manages structure records for the current server session. It registers the structure, structure
 * relation type, structure relation and starting point types with the criteria and conflict
 * services, lets server-side handlers veto structure changes, and reads, creates and modifies
 * structures through the data-access layer. Per-session state, meaning the initialization flags
 * and the change handlers, lives in a CSessionData object stored in the current session. Opening a
 * session attaches the firm logon and logoff handlers, which run Initialize and Deinitialize; the
 * public read and write methods also call Initialize first, so registration happens even if logon
 * has not triggered it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using TransScope = Lorvomex.Common.Defs.TransScope;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FStructures
    {
        /// <summary>
        /// Only hooks SessionOpened here; the firm logon and logoff handlers are attached later,
        /// each time a session opens.
        /// </summary>
        static FStructures()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Session-scoped state is keyed by the class name, so every member of this class within
        /// one session shares the same CSessionData instance.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(FStructures).Name;

                CSessionData ret = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                // Created on first access in a session and stored back into the session, so later
                // reads of this property return the same object.
                if (ret == null)
                {
                    ret = new CSessionData();
                    FCommonServer.CurrentSession[key] = ret;
                }
                return ret;
            }
        }

        /// <summary>
        /// The body is empty. Calling any static member is enough for the runtime to run the static
        /// constructor, which is what subscribes to SessionOpened.
        /// </summary>
        public static void StaticConstruct()
        { }

        /// <summary>
        /// Runs on every SessionOpened event, and each run adds the logon and logoff handlers
        /// again.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
        }

        /// <summary>
        /// The handler returns IResult, so the initialization outcome goes back to whoever raises
        /// FirmLoggedOn.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return FStructures.Initialize();
        }

        /// <summary>
        /// Registers the four entity types with FCriteria and FConflicts at most once per session
        /// while the Initialized flag stays set. It is called from firm logon and again at the
        /// start of the public structure methods, so repeated calls must stay cheap.
        /// </summary>
        public static IResult Initialize()
        {
            CResult result = CResult.New(Resources.StructuresInitialize);

            // The lock is taken on this session's Initialized flag object. Initialize and
            // Deinitialize calls within one session therefore run one at a time, while different
            // sessions lock different objects.
            lock (SessionData.Initialized)
            {
                if (SessionData.Initialized) return result;
                // C# locks are re-entrant, so a nested call on the same thread, for example from a
                // registration callback, gets past the lock. The Initializing check is what makes
                // such a call return the fresh result without registering anything twice.
                if (SessionData.Initializing) return result;
                try
                {
                    SessionData.Initializing.State = true;

                    // Each registration result is folded into result with Check and then passed to
                    // EVRIVIKUtility.Verify. For Struktura the order is criteria registration,
                    // then GUID agreement with a related-GUID-pairs callback and the guider
                    // reader, then conflict handling with get, save, delete and conflict-column
                    // callbacks.
                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Struktura", typeof(CStructure), GetStructCriterionConditionFields, GetStructSimilarObjects, GetStructSimilarObjectsId)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(2, "Struktura", typeof(CStructure), null, typeof(DataSetStruct.StructuresDataTable),
                        GetStructRelatedGuidsPairs, _GetStructuresReaderForGuider, _GetStructure)));

                    EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject("Struktura", typeof(CStructure), _GetStructure, _SaveStructure,
                            Delete, GetStructTableAndJoinCriteria, GetStructConflictColumns)));

                    // Relation types, relations and starting points are each registered for
                    // criteria and for GUID agreement only. They pass null where the structure
                    // passes a related-GUID-pairs callback, and none of them is registered with
                    // FConflicts.
                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Typ relacji struktury", typeof(CStructureRelationType), GetStructRTCriterionConditionFields,
                        GetStructRTSimilarObjects, GetStructRTSimilarObjectsId)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(3, "Typ relacji struktury", typeof(CStructureRelationType), null, typeof(DataSetStruct.StructureRelationTypesDataTable),
                        null, _GetStructRTReader, _GetStructRT)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Relacja struktur", typeof(CStructureRelation), GetStructRelCriterionConditionFields,
                        GetStructRelSimilarObjects, GetStructRelSimilarObjectsId)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(4, "Relacja struktur", typeof(CStructureRelation), null, typeof(DataSetStruct.StructureRelationsDataTable),
                        null, _GetStructRelReader, _GetStructRel)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Punkt startowy", typeof(CStartingPoint), GetStartingPointCriterionConditionFields,
                        GetStartingPointSimilarObjects, GetStartingPointSimilarObjectsId)));

                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(4, "Punkt startowy", typeof(CStartingPoint), null, typeof(DataSetStruct.StartingPointsDataTable),
                          null, _GetStartingPointReader, _GetStartingPoint)));

                    // Reached only if no registration threw. After a failure the flag stays false,
                    // so the next call runs the whole registration sequence again.
                    SessionData.Initialized.State = true;
                }
                catch (Exception e)
                {
                    // The exception is kept in the returned result instead of propagating, so
                    // callers of FirmLoggedOn and of the public methods see the failure there.
                    result.Add(e);
                }
                finally
                {
                    // Cleared on every path, so a failed attempt does not make later calls return
                    // early.
                    SessionData.Initializing.State = false;
                }
            }
            return result;
        }

        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return FStructures.Deinitialize();
        }

        /// <summary>
        /// Resets the session's Initialized flag and nothing more; it calls no unregistration on
        /// FCriteria or FConflicts. It returns at once if the session is not initialized or another
        /// call is in progress.
        /// </summary>
        public static IResult Deinitialize()
        {
            // The result comes from the validator with no parameters to check, whereas Initialize
            // uses CResult.New.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.StructuresDeinitialize);

            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized) return result;
                if (SessionData.Initializing) return result;
                try
                {
                    SessionData.Initializing.State = true;
                    SessionData.Initialized.State = false;
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.Initializing.State = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Handlers are kept in session data, so a handler added in one session is never consulted
        /// for changes made in another.
        /// </summary>
        private static List<EventHandler<CancelStructureChangingEventArgs>> m_ChangingHandlers
        {
            get { return SessionData.ChangingHandlers; }
        }
        /// <summary>
        /// The custom accessors store handlers in the session list. A null handler is ignored,
        /// adding the same delegate twice throws StructureHandlerAlreadyRegisteredException, and
        /// removing one that was never added throws StructureHandlerNotRegisteredWarning.
        /// </summary>
        public static event EventHandler<CancelStructureChangingEventArgs> StructureChanging
        {
            add
            {
                if (value == null) return;
                lock (m_ChangingHandlers)
                {
                    if (m_ChangingHandlers.Contains(value)) throw new StructureHandlerAlreadyRegisteredException();
                    m_ChangingHandlers.Add(value);
                }
            }
            remove
            {
                if (value == null) return;
                lock (m_ChangingHandlers)
                {
                    if (!m_ChangingHandlers.Contains(value)) throw new StructureHandlerNotRegisteredWarning();
                    m_ChangingHandlers.Remove(value);
                }
            }
        }

        /// <summary>
        /// Asks each session handler, in registration order, whether a change to the given
        /// structure may proceed. Any veto is returned as a StructsActionCancelledException inside
        /// the result.
        /// </summary>
        private static IResult CanChangeStruct(IStructure structure, DataChangeType typeOfChange)
        {
            string action = string.Empty;
            // Add, Delete and Modify each fill Resources.CanChangeStruct with their own phrase;
            // any other DataChangeType leaves the result's message empty.
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    {
                        action = string.Format(Resources.CanChangeStruct, "dodania");
                        break;
                    }
                case DataChangeType.Delete:
                    {
                        action = string.Format(Resources.CanChangeStruct, "usunięcia");
                        break;
                    }
                case DataChangeType.Modify:
                    {
                        action = string.Format(Resources.CanChangeStruct, "zmiany istniejącego");
                        break;
                    }
            }

            CResult result = new CResult(action);

            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                // While replication is in progress no handler is consulted, so the result carries
                // no veto.
                if (!ReplicationScope.ReplicationInProgress)
                {
                    // Przekazanie zdarzenia do handlerów na serwerze

                    foreach (EventHandler<CancelStructureChangingEventArgs> del in m_ChangingHandlers)
                    {
                        // Each handler gets fresh args, so a Cancel set by one handler does not
                        // carry over to the next.
                        CancelStructureChangingEventArgs args = new CancelStructureChangingEventArgs(structure, typeOfChange);
                        try
                        {
                            // The sender is null. An exception thrown by the handler is ignored
                            // and its args are still inspected, so a handler that set Cancel
                            // before throwing still vetoes.
                            del(null, args);
                        }
                        catch
                        { }
                        // The first handler that cancels ends the loop, and later handlers are not
                        // called. A null CancelReason differs from string.Empty, so it takes the
                        // first branch.
                        if (args.Cancel)
                        {
                            if (args.CancelReason != string.Empty) result.Add(new StructsActionCancelledException(args.CancelReason, args.Id, typeOfChange, del));
                            else result.Add(new StructsActionCancelledException(args.Id, typeOfChange, del));
                            return result;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Does the same for a change known only by its identifier; the args are built from the id.
        /// ModifyStructure uses this overload.
        /// </summary>
        private static IResult CanChangeStruct(IIdentifier id, DataChangeType typeOfChange)
        {
            string action = string.Empty;
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    {
                        action = string.Format(Resources.CanChangeStruct, "dodania");
                        break;
                    }
                case DataChangeType.Delete:
                    {
                        action = string.Format(Resources.CanChangeStruct, "usunięcia");
                        break;
                    }
                case DataChangeType.Modify:
                    {
                        action = string.Format(Resources.CanChangeStruct, "zmiany istniejącego");
                        break;
                    }
            }

            CResult result = new CResult(action);

            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                if (!ReplicationScope.ReplicationInProgress)
                {
                    // Przekazanie zdarzenia do handlerów na serwerze
                    foreach (EventHandler<CancelStructureChangingEventArgs> del in m_ChangingHandlers)
                    {
                        CancelStructureChangingEventArgs args = new CancelStructureChangingEventArgs(id, typeOfChange);
                        try
                        {
                            del(null, args);
                        }
                        catch
                        { }
                        if (args.Cancel)
                        {
                            if (args.CancelReason != string.Empty) result.Add(new StructsActionCancelledException(args.CancelReason, args.Id, typeOfChange, del));
                            else result.Add(new StructsActionCancelledException(args.Id, typeOfChange, del));
                            return result;
                        }
                    }
                }
            }

            return result;
        }

        // KONIEC Zdarzenie StructureChanging

        #region Struktury

        [Obsolete("Używaj metody Save(IStructure structure)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult AddStructure(string name, string description, out IIdentifier structureId)
        {
            // Generates a new GUID for the structure and delegates to the GUID overload.
            return FStructures.AddStructure(Guid.NewGuid(), name, description, out structureId);
        }

        [Obsolete("Używaj metody Save(IStructure structure)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult AddStructure(Guid structureGuid, string name, string description, out IIdentifier structureId)
        {
            structureId = null;
            // Strings are rejected when null or empty, and the GUID when it is Guid.Empty. The
            // info message below mentions only name or description, even when the GUID is what
            // failed.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.AddingNewStructure,
                new CParamValidator("description", description, new object[] { null, string.Empty }),
                new CParamValidator("name", name, new object[] { null, string.Empty }),
                new CParamValidator("structureGuid", structureGuid, new object[] { Guid.Empty })
                );
            if (!result.Success)
            {
                result.AddInfo("Nie można utworzyć struktury z powodu nieokreślonej nazwy lub opisu");
                return result;
            }
            // Check is used here, unlike the Add used in NewStructure.
            result.Check(FStructures.Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można utworzyć struktury gdyż serwis struktur nie jest zainicjowany");
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable tab = new DataSetStruct.StructuresDataTable();
                    DataSetStruct.StructuresRow row = tab.NewStructuresRow();
                    row.Guid = structureGuid;
                    row.Name = name;
                    row.Description = description;
                    // A fresh ClassId is generated on every call, whereas _AddStructure copies the
                    // ClassId from the structure object.
                    row.ClassId = Guid.NewGuid();
                    tab.Rows.Add(row);
                    // The one-row table is saved by passing the command name
                    // EVRIVIKReservedCommandSave to DALMaker.MakeRequest.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tab)));
                    if (!result.Success) return result;
                    // The identifier is built from the row's StructureId and Guid as they stand
                    // after the save. On a failed save structureId stays null.
                    structureId = new CIdentifier(row.StructureId, row.Guid);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo("Nie można utworzyć struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        [Obsolete("Używaj metody GetStructure(IIdentifier id, out IStructure iStructure)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult GetStructure(IIdentifier id, out DataSetStruct.StructuresRow StructureRow)
        {
            // Reads a single structure row by identifier, leaving it null on any failure.
            StructureRow = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resources.GettingStructureById,
                new CParamValidator("id", id, new object[] { null, CIdentifier.Empty })
                );

            // The id is attached to the result before validity is checked, so it is present even
            // in a failed result.
            result.Add(id);

            if (!result.Success)
            {
                result.AddInfo("Nie można odczytać struktury gdyż nie określono jej identyfikatora");
                return result;
            }

            result.Check(FStructures.Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można odczytać struktury gdyż serwis struktur nie jest zainicjowany");
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable tab = new DataSetStruct.StructuresDataTable();
                    // MakeIdentifierCondition receives both the StructureIdColumn and the
                    // GuidColumn, so the id and the GUID parts of the identifier can both take
                    // part in the match.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tab, new ICondition[] { DALMaker.MakeIdentifierCondition(id, tab.StructureIdColumn, tab.GuidColumn) })));
                    if (result.Success)
                    {
                        // The first row is taken. An empty table adds a StructureNotFound
                        // exception and leaves StructureRow null.
                        if (tab.Rows.Count > 0) StructureRow = tab.Rows[0] as DataSetStruct.StructuresRow;
                        else result.Add(new Exception(Resources.StructureNotFound));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo("Nie można odczytać struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        [Obsolete("Używaj metody GetStructure(String name, out IStructure iStructure)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult GetStructure(string name, out DataSetStruct.StructuresRow StructureRow)
        {
            StructureRow = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resources.GetStructureByName,
                new CParamValidator("name", name, new object[] { null, string.Empty })
                );
            if (!result.Success)
            {
                result.AddInfo("Nie można odczytać struktury gdyż nie okraślono jej nazwy");
                return result;
            }

            result.Check(FStructures.Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można odczytać struktury gdyż serwis struktur nie jest zainicjowany");
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable tab = new DataSetStruct.StructuresDataTable();
                    // The condition is equality on the name column. If several structures share a
                    // name, the first row read is returned.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tab, new ICondition[] { new CCondition(tab.NameColumn, name) })));
                    if (result.Success)
                    {
                        if (tab.Rows.Count > 0) StructureRow = tab.Rows[0] as DataSetStruct.StructuresRow;
                        else result.Add(new Exception(Resources.StructureNotFound));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo("Nie można odczytać struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        [Obsolete("Używaj metody GetStructures(out List<IStructure> structures)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult GetStructures(out DataSetStruct.StructuresDataTable struktury)
        {
            // Reads the whole structures table with no condition.
            struktury = null;
            CResult result = new CResult(Resources.StructuresGetStructures);
            result.Check(FStructures.Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można odczytać tabeli struktur gdyż serwis struktur nie jest zainicjowany");
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    struktury = new DataSetStruct.StructuresDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(struktury)));
                }
            }
            catch (Exception e)
            {
                // Reset on exception, so the caller never receives a table that was only partly
                // read.
                struktury = null;
                result.Add(e);
                result.AddInfo("Nie można odczytać tabeli struktur z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;

        }


        [Obsolete("Używaj metody Save(IStructure structure)")]
        [ObsoleteFrom("11.0.0.0")]
        public static IResult ModifyStructure(IIdentifier id, string name, string description)
        {
            // Name, description and id must all be present. The id is attached to the result, the
            // session is initialized, the change is offered to the veto handlers, and then the row
            // is read, edited in place and saved.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.ModifyStructure,
                new CParamValidator("name", name, new object[] { null, string.Empty }),
                new CParamValidator("description", description, new object[] { null, string.Empty }),
                new CParamValidator("id", id, new object[] { null, CIdentifier.Empty })
                );
            result.Add(id);
            if (!result.Success)
            {
                result.AddInfo("Nie można zmienić właściwości struktury z powodu niewłaściwych parametrów wejściowych");
                return result;
            }
            result.Check(FStructures.Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można zmienić właściwości struktury gdyż serwis struktur nie jest zainicjowany");
                return result;
            }
            // The veto check runs before the row is read, so handlers see only the identifier and
            // not the current values.
            result.Add(FStructures.CanChangeStruct(id, DataChangeType.Modify));
            if (!result.Success) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable tab = new DataSetStruct.StructuresDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tab, new ICondition[] { DALMaker.MakeIdentifierCondition(id, tab.StructureIdColumn, tab.GuidColumn) })));
                    if (result.Success)
                    {
                        if (tab.Rows.Count > 0)
                        {
                            DataSetStruct.StructuresRow row = tab.Rows[0] as DataSetStruct.StructuresRow;
                            row.Description = description;
                            row.Name = name;
                            // row.Table is the tab read above, so the save command receives the
                            // edited row.
                            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", row.Table)));
                        }
                        else result.Add(new StructureNotFoundException(id));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo("Nie można zmienić właściwości struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        #endregion

        #region Struktury

        /// <summary>
        /// Only builds an empty CStructure in memory and saves nothing. Unlike the legacy methods,
        /// it tests result.Error rather than Success.
        /// </summary>
        public static IResult NewStructure(out IStructure iStructure)
        {
            iStructure = null;
            CResult result = new CResult(Resources.FStructures_NewStructure);
            result.Add(FStructures.Initialize());
            if (result.Error) return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    iStructure = new CStructure();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Inserts the structure row and then its relations inside one TransScope, and updates the
        /// caller's object with the resulting identifier.
        /// </summary>
        private static IResult _AddStructure(IStructure structure)
        {
            CResult result = new CResult(Resources.FStructures_AddStructure);

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // ts.Complete is reached only when both the row save and the relations save
                    // succeed. An early return or a failed relations save leaves the scope
                    // uncompleted when it is disposed.
                    using (TransScope ts = new TransScope(TransactionScopeOption.Required))
                    {
                        DataSetStruct.StructuresDataTable tab = new DataSetStruct.StructuresDataTable();
                        DataSetStruct.StructuresRow row = tab.NewStructuresRow();
                        // Assigns a GUID on the caller's object when it has none. The object keeps
                        // that GUID even if the save fails.
                        if (structure.Id.GuidId == Guid.Empty) structure.Id.GuidId = Guid.NewGuid();
                        row.Guid = structure.Id.GuidId;
                        row.Name = structure.Name;
                        row.Description = structure.Description;
                        row.ClassId = structure.ClassId;
                        tab.Rows.Add(row);
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tab)));
                        if (!result.Success) return result;
                        // The Id is replaced with one built from the saved row before the
                        // relations are saved, so _SaveStructureRelations sees the new identifier.
                        structure.Id = new CIdentifier(row.StructureId, row.Guid);
                        result.Add(_SaveStructureRelations(structure));
                        if (result.Success) ts.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        private static IResult _GetStructures(out Common.Defs.DREnumerable<CStructure> dr, ICollection<ICondition> conditions)
        {
            // Passes -1 as maxRowCounts.
            return _GetStructures(out dr, -1, conditions);
        }

        private static IResult _GetStructures(out Common.Defs.DREnumerable<CStructure> dr, int maxRowCounts, ICollection<ICondition> conditions)
        {
            // Uses compositeRead true by default.
            return _GetStructures(out dr, maxRowCounts, conditions, true);
        }

        private static IResult _GetStructures(out Common.Defs.DREnumerable<CStructure> dr, int maxRowCounts, ICollection<ICondition> conditions, Boolean compositeRead)
        {
            dr = null;
            DALDataReader reader = null;

            // No extra result columns, joins or ordering are passed; only the conditions narrow
            // the read.
            IResult result = _GetStructuresReader(out reader, maxRowCounts, null, null, conditions, null, compositeRead);

            // The reader is wrapped only on success; otherwise dr stays null. The same
            // compositeRead value goes to both the reader and the wrapper.
            if (result.Success) dr = new Common.Defs.DREnumerable<CStructure>(reader, compositeRead);

            return result;
        }

        private static IResult _GetStructuresReader(out DALDataReader dr, ICollection<ICondition> conditions)
        {
            // Passes -1 and null extras to the six-argument reader overload.
            return _GetStructuresReader(out dr, -1, null, null, conditions, null);
        }

        /// <summary>
        /// This reader is the one registered for GUID agreement in Initialize. It passes the
        /// caller's extra columns, joins, conditions and ordering through unchanged and always
        /// reads with compositeRead false.
        /// </summary>
        private static IResult _GetStructuresReaderForGuider(out DALDataReader dr, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            return _GetStructuresReader(out dr, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols, false);
        }

        #endregion
    }
}
