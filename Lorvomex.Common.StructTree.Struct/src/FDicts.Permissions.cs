/*
 * Guards the main dictionary and decides who may change dictionaries and their permissions. All of
 * this runs against state that belongs to the current session. A CSessionData object, stored on
 * the current session under the class name, holds the cached main dictionary, operation
 * identifiers and the flags that the permission-changing handler reads. The main dictionary is
 * loaded on demand and created if it is missing. Delegated permission rows for a dictionary are
 * read, grouped per user and written back. Add, delete, modify and attribute changes are allowed
 * or refused by fixed rules, permission checks and registered changing handlers. Public methods
 * report failures through the returned IResult, and most turn exceptions into errors.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FDicts
	{
		#region Base functionalities

        /// <summary>
        /// Finds the Add Dictionary operation among the operations of the global dictionary element
        /// kind and caches its identifier in session data. Sessions in the CommonData state, or
        /// with the CD flag set, return an empty successful result at once.
        /// </summary>
        private static IResult CheckDictsGlobalOperations()
        {
            CResult result = new CResult("CheckDictsGlobalOperations");
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier elemKindId;
            // Each lookup failure returns the result with its errors kept, so AddDictOperationId
            // is left as it was.
            if (!result.Check(_GetDictsGlobalOperationsEK(out elemKindId)).Success)
                return result;

            List<IOperation> operations;
            if (!result.Check(FEKOperations.GetAllOperationsForElementKind(elemKindId, out operations)).Success)
                return result;

            foreach (IOperation operation in operations)
            {
                // The first operation whose Guid equals OperationsGuids.AddDict wins, and the loop
                // stops there.
                if (operation.Id.GuidId == OperationsGuids.AddDict)
                {
                    SessionData.AddDictOperationId = operation.Id;
                    break;
                }
            }

            // An identifier cached by an earlier call also passes this check, even if the current
            // list had no match. When it is still empty, the same not-found message is added both
            // as an error and as info.
            if (CIdentifier.IsNullOrEmpty(SessionData.AddDictOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound, FDictsResources.AddDictOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound, FDictsResources.AddDictOperationName));
                return result;
            }
            return result;
        }
        /// <summary>
        /// Lazily creates the per-session state object on first access and stores it on the current
        /// session under the key "FDicts". Every flag and cached value below lives here, so two
        /// sessions never see each other's main dictionary or delegation flags.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(FDicts).Name;
                var data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// Thin wrapper over the session-held initialization lock; it has no storage of its own.
        /// </summary>
        private static BoolLock Initialized
        {
            get { return SessionData.Initialized; }
            set { SessionData.Initialized = value; }
        }

        private static bool Initializing
        {
            get { return SessionData.Initializing; }
            set { SessionData.Initializing = value; }
        }

        /// <summary>
        /// Derived on each read from the cached main dictionary, and null until _GetMainDict or
        /// CreateMainDict has stored one.
        /// </summary>
        private static IIdentifier m_MainDictId
        {
            get
            {
                if (SessionData.MainDict == null)
                    return null;

                return SessionData.MainDict.Id;
            }
        }

        /// <summary>
        /// Cancels every element change, with the prohibition message for main dictionary elements,
        /// unless m_InternalCall is set.
        /// </summary>
        private static void MainDictElemsLock(object sender, CancelElementChangingEventArgs args)
        {
            if (!m_InternalCall)
                args.CancelEvent(FDictsResources.PerformingActionsOnMainDictElementsProhibited);
        }

        private static void MainDictLock(object sender, CancelDictionaryChangingEventArgs args)
        {
            // An Add event only carries the new dictionary, so it is checked; Modify and Delete
            // are judged by the old one.
            IDict dict = (args.ChangeType == DataChangeType.Add) ? args.NewDict : args.OldDict;
            if (!m_InternalCall)
            {
                if (dict != null)
                {
                    // Only the dictionary whose Guid equals GUID_MAIN_DICT is blocked; changes to
                    // any other dictionary pass through untouched.
                    if (dict.Id.GuidId.Equals(GUID_MAIN_DICT))
                        args.CancelEvent(FDictsResources.PerformingActionsOnMainDictProhibited);
                }
            }
        }

        /// <summary>
        /// Pobranie identyfikatora głównego słownika.
        /// </summary>
        private static CResult _GetMainDict(out IIdentifier mainDictId)
        {
            // No initialization or locking happens here, so callers such as GetMainDict and
            // ManageMainDict provide both.
            CResult result = new CResult(FDictsResources.FDicts_GetMainDict);

            // Fetches by GUID_MAIN_DICT only when nothing is cached. The cache is filled only on
            // success with a non-null dictionary, so a failed or empty lookup is retried on the
            // next call and mainDictId comes back null.
            if (CIdentifier.IsNullOrEmpty(m_MainDictId))
            {
                IDict dict = null;

                result.Add(GetDict(new CIdentifier(GUID_MAIN_DICT), out dict));

                if (result.Success && dict != null)
                    SessionData.MainDict = dict;
            }
            mainDictId = m_MainDictId;
            return result;
        }

        /// <summary>
        /// Pobranie identyfikatora głównego słownika.
        /// </summary>
        public static IResult GetMainDict(out IIdentifier mainDictId)
        {
            // Assigned first so that every early return, including a failed Initialize, hands back
            // null.
            mainDictId = null;
            CResult result = new CResult(FDictsResources.FDicts_GetMainDict);
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                // The state lock is taken only when the condition on ApplicationState.FirmLoggedOn
                // holds, and the using block releases it after the lookup.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Append(_GetMainDict(out mainDictId));
                }
            }
            catch (Exception exc)
            {
                // Exceptions from the lock or the lookup become errors in the result instead of
                // propagating.
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Utworzenie słownika głównego
        /// </summary>
        private static IResult CreateMainDict()
        {
            CResult result = new CResult(FDictsResources.FDicts_createMainDict);

            // The dictionary gets the fixed main Guid, so later lookups by GUID_MAIN_DICT find it.
            // CompleteRead is set before saving.
            CDict newDict = new CDict(GUID_MAIN_DICT, FDictsResources.MainDictShortcut, FDictsResources.MainDictName, "CMN");

            newDict.CompleteRead = true;
            result.Add(_SaveDict(newDict));

            // A successful save marks the object Unchanged. A failed save adds
            // CannotCreateMainDictException to the save errors and leaves the session cache empty.
            if (result)
                newDict.DataState = DataState.Unchanged;
            else
            {
                result.Add(new CannotCreateMainDictException());
                return result;
            }

            // Caching the saved object lets _GetMainDict skip the database on later calls in this
            // session.
            SessionData.MainDict = newDict;
            return result;
        }

        /// <summary>
        /// sprawdza czy istnieje glowny slownik, jesli nie to uruchamia procedure tworzacą.
        /// </summary>
        private static IResult ManageMainDict()
        {
            // Validation with no parameters only seeds the result with the operation name.
            CResult result = EVRIVIKParamsValidator.Validate("FDicts.ManageMainDict");

			using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                IIdentifier mainDictId;
                if (!result.Add(_GetMainDict(out mainDictId)))
                    return result;

                // A null identifier after a successful lookup means the main dictionary does not
                // exist yet, so it is created under the same lock.
                if (mainDictId == null)
                {
                    result.Check(CreateMainDict());
                }
            }
            return result;
        }

        /// <summary>
        /// Przygotowuje słownik operacji oraz tabelę uprawnień dla danego słownika.
        /// </summary>
        private static IResult _PrepareOperationsDictFromPermissions(IDict dict, out DSDefPermissions.DefElemPermissionsDataTable dt, out Dictionary<int, IOperation> operationsDict)
        {
            // Loads the defined permission rows for one dictionary's element in the main
            // dictionary. It also builds a map from the integer operation id to the operation, for
            // the element kind identified by the main dictionary's id.
            CResult result = new CResult("_PrepareOperationsDictFromPermissions");

            dt = null;
            operationsDict = null;

            // This throws instead of returning an error; both callers wrap the call in a try block
            // and turn the exception into a result error.
            if (SessionData.MainDict == null)
                throw new DictNotFoundException(new CIdentifier(GUID_MAIN_DICT));

            // The filters are the main dictionary's id, the given dictionary's element in the main
            // dictionary and the main dictionary's own element. The remaining filters are left
            // null.
            result.Add(FPermissions.GetElementsDefinedPermissions(out dt, 
                                                               null, 
                                                               new IIdentifier[] { new CIdentifier(SessionData.MainDict.Id) }, 
                                                               null, 
                                                               new IIdentifier[] { dict.ElementInMainDict.Id }, 
                                                               new IIdentifier[] { SessionData.MainDict.ElementInMainDict.Id }
            ));
            // On a failed permission read, the result returns with dt possibly set and
            // operationsDict still null, so callers must check Success before using either.
            if (result.Success)
            {
                DREnumerable<CDict> usersDict;
                if (!result.Check(GetDicts(out usersDict)).Success)
                    return result;

                Dictionary<int, CDict> dictOfUsers = new Dictionary<int, CDict>();
                using (usersDict)
                {
                    foreach (var row in usersDict)
                        dictOfUsers.Add(row.Id.IntId, row);
                }

                List<IOperation> operations;
                if (!result.Check(FEKOperations.GetAllOperationsForElementKind(SessionData.MainDict.Id, out operations)).Success)
                    return result;

                // Keyed by IntId so that the OperationId column of permission rows can be
                // translated back to operations. Two operations with the same IntId would make Add
                // throw.
                operationsDict = new Dictionary<int, IOperation>();
                foreach (IOperation op in operations)
                    operationsDict.Add(op.Id.IntId, op);
            }
            return result;
        }

        public static IResult GetDictPermissionsDelegations(IDict dict, out IEnumerable<CDictPermissionsDelegation> delegations)
        {
            // The output is bound to the list before validation, so callers get an empty sequence
            // rather than null on any early return.
            List<CDictPermissionsDelegation> _delegations = new List<CDictPermissionsDelegation>();
            delegations = _delegations;
            CResult result = EVRIVIKParamsValidator.Validate("GetDictPermissionsDelegations",
                                            new CParamValidator("dict", dict));
            if (!result.Success)
                return result;

            try
            {
                DSDefPermissions.DefElemPermissionsDataTable defPermTable;
                Dictionary<int, IOperation> operationsDict;

                if (!result.Check(_PrepareOperationsDictFromPermissions(dict, out defPermTable, out operationsDict)).Success)
                    return result;

                // -1 is a starting sentinel; the first row always differs from it while the
                // operation list is still empty, so no delegation is emitted for it.
                int userId = -1;
                List<Guid> operations = new List<Guid>();
                IIdentifier currentUserId;
                // Without an identifiable current user the method returns with no delegations. If
                // the identifier is only empty, the result can still be successful.
                if (!result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId)).Success ||
                    CIdentifier.IsNullOrEmpty(currentUserId))
                    return result;
                // Takes only granted rows of users other than the current one, sorted by UserId so
                // that each user's rows are adjacent. For example, rows (5,A), (5,B), (7,A) yield
                // a delegation for user 5 with [A,B] and one for user 7 with [A].
                foreach (DataRow tmpRow in defPermTable.Select(EVRIVIKUtility.FormatString("PermissionGranted = 1 AND UserId <> {0}", currentUserId.IntId), "UserId, ElementId"))
                {
                    DSDefPermissions.DefElemPermissionsRow defPermRow = (DSDefPermissions.DefElemPermissionsRow)tmpRow;
                    // A change of UserId closes the previous user's group. That group is turned
                    // into a delegation before the list is reset for the new user.
                    if (userId != defPermRow.UserId)
                    {
                        if (operations.Count > 0)
                        {
                            IUser user = null;
                            if (!result.Check(FUsers.GetUser(new CIdentifier(userId, Guid.Empty), out user)).Success)
                                return result;
                            _delegations.Add(new CDictPermissionsDelegation(user, dict, operations));
                        }
                        userId = defPermRow.UserId;
                        operations.Clear();
                    }
                    // A row whose OperationId is missing from the map throws KeyNotFoundException,
                    // which the catch below turns into an error.
                    operations.Add(operationsDict[defPermRow.OperationId].Id.GuidId);
                }

                // The last user's group has no following row to trigger it, so it is flushed here.
                if (operations.Count > 0)
                {
                    IUser user = null;
                    if (!result.Check(FUsers.GetUser(new CIdentifier(userId, Guid.Empty), out user)).Success)
                        return result;
                    _delegations.Add(new CDictPermissionsDelegation(user, dict, operations));
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Applies edited delegations and removals to the permission table of one dictionary and
        /// saves it only if a row actually changed. Validation covers dict and delegations; a null
        /// deletedUserDelegations fails in the loop and is reported through the catch.
        /// </summary>
        public static IResult DelegateDictPermissions(IDict dict, IEnumerable<CDictPermissionsDelegation> delegations, List<Int32> deletedUserDelegations)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DelegateDictPermissions",
                                            new CParamValidator("dict", dict),
                                            new CParamValidator("delegations", delegations));
            if (!result.Success)
                return result;

            try
            {
                DSDefPermissions.DefElemPermissionsDataTable defPermTable;
                Dictionary<int, IOperation> operationsDict;

                if (!result.Check(_PrepareOperationsDictFromPermissions(dict, out defPermTable, out operationsDict)).Success)
                    return result;

                foreach (CDictPermissionsDelegation delegation in delegations)
                {
                    // Delegations whose level did not change are skipped, so their rows keep their
                    // current grants.
                    if (delegation.LevelChanged)
                    {
                        List<Int32> userOperations = delegation.OperationIntIds();
                        DataRow[] rows = defPermTable.Select(EVRIVIKUtility.FormatString("UserId = {0} AND ElementId = {1}",
                                                                                     delegation.User.Id.IntId,
                                                                                     dict.ElementInMainDict.Id.IntId));
                        foreach (DataRow tmpRow in rows)
                        {
                            DSDefPermissions.DefElemPermissionsRow defPermRow = (DSDefPermissions.DefElemPermissionsRow)tmpRow;
                            // Grants exactly the operations listed in the delegation and revokes
                            // every other operation of that user on this dictionary's element. For
                            // example, with listed operations [1,3] and rows for 1, 2 and 3, rows
                            // 1 and 3 become 1 and row 2 becomes 0.
                            if (userOperations.Contains(defPermRow.OperationId))
                            {
                                // A value is written only when it differs, so rows that already
                                // match are not touched.
                                if (defPermRow.PermissionGranted == 0)
                                    defPermRow.PermissionGranted = 1;
                            }
                            else
                            {
                                if (defPermRow.PermissionGranted == 1)
                                    defPermRow.PermissionGranted = 0;
                            }
                        }
                    }
                }

                foreach (var ud in deletedUserDelegations)
                {
                    // The administrator's identifier is skipped, so removing that user never
                    // withdraws their grants.
                    if (ud != FCommon.Admin.IntId)
                    {
                        DataRow[] rows = defPermTable.Select(EVRIVIKUtility.FormatString("UserId = {0} AND ElementId = {1}",
                                                                                     ud,
                                                                                     dict.ElementInMainDict.Id.IntId));
                        foreach (DataRow tmpRow in rows)
                        {
                            DSDefPermissions.DefElemPermissionsRow defPermRow = (DSDefPermissions.DefElemPermissionsRow)tmpRow;
                            if (defPermRow.PermissionGranted == 1)
                            {
                                defPermRow.PermissionGranted = 0;
                            }
                        }
                    }
                }

                // GetChanges returns null when no row was modified. In that case nothing is saved
                // and the result stays successful.
                DSDefPermissions.DefElemPermissionsDataTable dt = (DSDefPermissions.DefElemPermissionsDataTable)defPermTable.GetChanges();
                if (dt == null || dt.Rows.Count == 0)
                    return result;

                try
                {
                    // The flag tells _AdminRequired that the permission change comes from
                    // delegation. The finally block clears it even when the save throws.
                    SessionData.DelegatingPermissions = true;
                    // The whole table is passed; the rows modified above carry the changes.
                    result.Check(FPermissions.SetElementsDefinedPermissions(defPermTable));
                }
                finally
                {
                    SessionData.DelegatingPermissions = false;
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Uniemozliwia edycję uprawnień dla słownika
        /// </summary>
        private static void _AdminRequired(object sender, CancelPermissionsChangingEventArgs args)
        {
            // Acts only on Add and Modify events with changed rows, and only when every changed
            // row targets the same element. Then it may set args.Owner, depending on the session
            // flags.
            if (args.ChangeType == DataChangeType.Delete || args.ChangesTable == null || args.ChangesTable.Count == 0)
                return;

            DSEffPermissions.EffPermDataTable dt = (DSEffPermissions.EffPermDataTable)args.ChangesTable.GetChanges();
            if (dt == null || dt.Count == 0)
                return;

            // A deleted row's current values cannot be read, so its deletion is rejected on the
            // copy of changes before ElementId is accessed.
            if (dt[0].RowState == DataRowState.Deleted)
                dt[0].RejectChanges();

            if (dt[0].IsElementIdNull())
                return;

            int elemId = dt[0].ElementId;

            foreach (DSEffPermissions.EffPermRow row in dt)
            {
                if (row.RowState == DataRowState.Deleted)
                    row.RejectChanges();

                // Rows with no element or a different element end the handler without setting
                // Owner, so mixed-element changes never get it.
                if (row.IsElementIdNull() || elemId != row.ElementId)
                    return;
            }

            IElement element;
            EVRIVIKUtility.Verify(FElements.GetElement(new CIdentifier(elemId, Guid.Empty), out element));

            // An element that cannot be found leaves Owner unset.
            if (element == null)
                return;

            // Locks on the per-session state object so that reading DelegatingPermissions and
            // AddingNewDict is serialized with other code locking the same object.
            lock (SessionData)
            {
                bool hasPermission = false;

                // During delegation, a Modify event is accepted only if the current user has the
                // delegate operation on this element. During dictionary creation, an Add event is
                // accepted outright. Any other combination leaves hasPermission false.
                if (SessionData.DelegatingPermissions && args.ChangeType == DataChangeType.Modify)
                {
                    EVRIVIKUtility.Verify(VerifyAccessToDict(element.Id, DelegateOperationId, out hasPermission));
                }
                else if (SessionData.AddingNewDict && args.ChangeType == DataChangeType.Add)
                {
                    hasPermission = true;
                }

                if (hasPermission)
                {
                    args.Owner = "{F28AFFCC-6AD7-43fe-B96C-AA8F91E5FE63}";
                }
            }
        }

        #endregion

        #region Public

        #region Say about changing attributes of a dictionary

        /// <summary>
        /// Sprawdza, czy po dokonaniu aktualizacji mozna kontynuowac edytorowanie wybranego elementu. Jesli nie, wyrzuca wyjatek zawierajacy odpowiedni komunikat.
        /// </summary>
        public static IResult CanChangeDict(IDict oldDict, IDict newDict, DataChangeType typeOfChange)
        {
            // Turns a refusal from the detailed overload into a DictActionCancelledException. The
            // exception carries the old dictionary's id, or the new one's, or Empty, plus the
            // reason message when one was given.
            bool canChange;
            string outMsg;
            CResult result = new CResult(CanChangeDict(oldDict, newDict, typeOfChange, out canChange, out outMsg));
            try
            {
                if (!canChange)
                {
                    IIdentifier id = CIdentifier.Empty;
                    if (oldDict != null)
                        id = oldDict.Id;
                    else if (newDict != null)
                        id = newDict.Id;
                    if (!string.IsNullOrEmpty(outMsg))
                        result.Add(new DictActionCancelledException(outMsg, id, typeOfChange));
                    else
                        result.Add(new DictActionCancelledException(id, typeOfChange));
                    return result;
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }


        /// <summary>
        /// Checks run in a fixed order: an active replication allows everything, then delete
        /// prohibitions, then permission checks, then the registered changing handlers. The first
        /// refusal sets canChange false, fills outMsg and returns.
        /// </summary>
        public static IResult CanChangeDict(IDict oldDict, IDict newDict, DataChangeType typeOfChange, out bool canChange, out string outMsg)
        {
            CResult result = new CResult(_GetString_CanChangeDict(typeOfChange));

            canChange = true;
            outMsg = null;

            try
            {
                if (ReplicationScope.ReplicationInProgress)
                    return result;

                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (typeOfChange == DataChangeType.Delete &&
                        (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData
                        || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData))
                    {
                        outMsg = FDictsResources.DeletingDictFromCommonDataRelatedDatabaseProhibited;
                        canChange = false;
                        return result;
                    }

                    // Guid.ToString gives lowercase hyphenated text, so after ToUpper it matches
                    // only constants written in uppercase without braces. A null oldDict on delete
                    // throws here, and the catch reports it.
                    if (typeOfChange == DataChangeType.Delete &&
                        (oldDict.DictGuid.ToString().ToUpper() == FDicts.GUID_DICT_COMMUNES ||
                         oldDict.DictGuid.ToString().ToUpper() == FDicts.GUID_DICT_DISTRICTS ||
                         oldDict.DictGuid.ToString().ToUpper() == FDicts.GUID_DICT_PROVINCES))
                    {
                        switch (oldDict.DictGuid.ToString().ToUpper())
                        {
                            case FDicts.GUID_DICT_PROVINCES:
                                outMsg = FDictsResources.ProhibitedDeletingProvincesDictionary;
                                break;
                            case FDicts.GUID_DICT_DISTRICTS:
                                outMsg = FDictsResources.ProhibitedDeletingDistrictsDictionary;
                                break;
                            case FDicts.GUID_DICT_COMMUNES:
                                outMsg = FDictsResources.ProhibitedDeletingCommunesDictionary;
                                break;
                        }
                        canChange = false;
                        return result;
                    }

                    // A failed or refused permission check ends the method before any changing
                    // handler runs.
                    if (!result.Check(_CanChangeDict_VerifyAccessToDict(oldDict, newDict, typeOfChange, out canChange, out outMsg)))
                        return result;

                    if (!canChange)
                        return result;

                    // Handlers run last, so they only see changes that the current user is allowed
                    // to make.
                    if (!result.Check(_CanChangeDict_FireDictionaryChangingEvent(oldDict, newDict, typeOfChange, out canChange, out outMsg)))
                        return result;
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        private static string _GetString_CanChangeDict(DataChangeType typeOfChange)
        {
            // Modify and any unlisted change type share the same label in the result title.
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    return EVRIVIKUtility.FormatString(FDictsResources.CanChangeDict, "dodania");
                case DataChangeType.Delete:
                    return EVRIVIKUtility.FormatString(FDictsResources.CanChangeDict, "usunięcia");
                case DataChangeType.Modify:
                default:
                    return EVRIVIKUtility.FormatString(FDictsResources.CanChangeDict, "modyfikacji");
            }
        }

        private static IResult _CanChangeDict_FireDictionaryChangingEvent(IDict oldDict, IDict newDict, DataChangeType typeOfChange, out bool canChange, out string outMsg)
        {
            CResult result = new CResult("_CanChangeDict_FireDictionaryChangingEvent");

            canChange = true;
            outMsg = null;

            //oddzielamy poprzez warunek do FDatabase.Processing
            //bo w momencie kiedy wczytywane sa ustawienia puszczany jest rozkaz dodania danych do uzytkownikow
            if (FDatabase.Processing || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || ReplicationScope.ReplicationInProgress)
                return result;
            // Every registered handler gets a fresh argument object. The first one that cancels
            // stops the loop, and its reason becomes outMsg.
            foreach (var handler in m_ChangingHandlers)
            {

                // Despite its name, the flag is true when either dictionary is null or both are
                // the same reference. It is false only for two distinct dictionaries; for example,
                // CanChangeDictAttributes passes (dict, null) and gets true.
                bool oldDictNotNull = oldDict != null && newDict != null && newDict != oldDict ? false : true;

                var cArgs = new CancelDictionaryChangingEventArgs(oldDict, newDict, typeOfChange, oldDictNotNull);
                handler(null, cArgs);

                if (cArgs.Cancel)
                {
                    outMsg = cArgs.CancelReason;
                    canChange = false;
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Weryfikuje mozliwosc dokonania zmian w slowniku w zaleznosci od rodzaju zmian
        /// </summary>
        private static IResult _CanChangeDict_VerifyAccessToDict(IDict oldDict, IDict newDict, DataChangeType typeOfChange, out bool canChange, out string outMsg)
        {
            CResult result = new CResult("_CanChangeDict_VerifyAccessToDict");

            canChange = true;
            outMsg = null;

            //oddzielamy poprzez warunek do FDatabase.Processing
            //bo w momencie kiedy wczytywane sa ustawienia puszczany jest rozkaz dodania danych do uzytkownikow
            if (FDatabase.Processing || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || ReplicationScope.ReplicationInProgress )
                return result;
            // Each change type is checked against its own operation: Add against
            // AddDictPermissionRequest, Delete against the session's delete operation, and Modify
            // against activity, edit and attribute operations as needed.
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    // CheckAndVerify records a failed check in the result, while canChange still
                    // decides whether a message is built.
                    result.CheckAndVerify(FPermissions.VerifyAccess(AddDictPermissionRequest, out canChange));

                    if (!canChange)
                        outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoGrantedRight, AddDictPermissionRequest.OperationName);

                    break;
                case DataChangeType.Delete:
                    result.CheckAndVerify(VerifyAccessToDict(oldDict, SessionData.DeleteDictOperationId, out canChange));
                    if (!canChange)
                        outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoRightToDeleteDict, oldDict.Shortcut);
                    break;

                case DataChangeType.Modify:
                    // Same rule as in the handler method: true unless old and new are distinct,
                    // non-null dictionaries.
                    bool newDictNotNull = newDict != null && oldDict != null && newDict != oldDict ? false : true;
                    bool testResult = false;
                    if (!newDictNotNull)
                    {
                        // When CompareDicts reports true, the activity and edit checks below are
                        // skipped. Without a distinct pair, testResult stays false, so the edit
                        // check always runs.
                        result.CheckAndVerify(CompareDicts(oldDict, newDict, false, out testResult));
                    }
                    if (!testResult)
                    {
                        // A change in Active needs the activity operation in addition to the edit
                        // operation. For example, switching Active from true to false with
                        // attributes unchanged requires both rights.
                        if (!newDictNotNull && oldDict.Active != newDict.Active)
                        {
                            result.CheckAndVerify(VerifyAccessToDict(oldDict, SessionData.ChangeActivityOperationId, out canChange));

                            if (!canChange)
                            {
                                outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoRightToModifyDictActivity, oldDict.Shortcut);
                                return result;
                            }
                        }
                        result.CheckAndVerify(VerifyAccessToDict(oldDict, SessionData.EditDictOperationId, out canChange));
                        if (!canChange)
                        {
                            outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoRightToModifyDict, oldDict.Shortcut);
                            return result;
                        }
                    }

                    // Extended attributes are compared separately, so an attribute-only change
                    // still needs the edit-attributes operation even when CompareDicts returned
                    // true.
                    if (!newDictNotNull && !CDict.AreExAttributesEqual(newDict.ExtendedAttributes, oldDict.ExtendedAttributes))
                    {
                        result.CheckAndVerify(VerifyAccessToDict(oldDict, SessionData.EditAttributesOperationId, out canChange));
                        if (!canChange)
                        {
                            outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoRightToEditDictAttributes, oldDict.Shortcut);
                            return result;
                        }
                    }

                    break;
            }
            return result;
        }

        #endregion

        #region Say about changing attributes of element type

        /// <summary>
        /// Sprawdza, czy po dokonaniu wszystkich modyfikacji zwiazanych z atrybutami slownika wybranego 
        /// elementu mozna kontynuowac edytowanie. Jesli nie, wyrzuca wyjatek zawierajacy odpowiedni komunikat.
        /// </summary>
        public static IResult CanChangeDictAttributes(IDict dict, out string outMsg)
        {
            bool canChange;
            // A refusal is turned into a DictActionCancelledException of type Modify, which
            // carries outMsg even when it is null.
            CResult result = new CResult(FDicts.CanChangeDictAttributes(dict, out canChange, out outMsg));

            try
            {
                if (!canChange)
                {
                    result.Add(new DictActionCancelledException(outMsg, DataChangeType.Modify));
                    return result;
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza, czy po dokonaniu wszystkich modyfikacji zwiazanych z atrybutami slownika wybranego
        /// elementu mozna kontynuowac edytowanie.
        /// </summary>
        public static IResult CanChangeDictAttributes(IDict dict, out bool canChange, out string outMsg)
        {
            // The dict parameter is validated first; the outputs are set before the early return
            // so callers always see defined values.
            CResult result = EVRIVIKParamsValidator.Validate("Weryfikacja możliwości modyfikowania atrybutów słownika",
                                              new CParamValidator("dict", dict));
            outMsg = null;
            canChange = true;

            if (!result)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Detached dictionaries are accepted without any handler or permission check.
                    if (dict.DataState == DataState.Detached)
                        return result;

                    // The handlers receive the dictionary as the old one, with no new dictionary,
                    // so they see a Modify of an unchanged pair.
                    if (!result.Check(_CanChangeDict_FireDictionaryChangingEvent(dict, null, DataChangeType.Modify, out canChange, out outMsg)))
                        return result;

                    if (!canChange)
                        return result;

                    // weryfikacja prawa do modyfikacji zmian atrybutów danego słownika
                    bool hasPermission;
                    // Uses the identifier from FDicts.Operations.EditAttributes rather than the
                    // one cached in session data.
                    if (!result.Check(VerifyAccessToDict(dict, FDicts.Operations.EditAttributes.Id, out hasPermission)))
                        return result;

                    if (!hasPermission)
                    {
                        outMsg = EVRIVIKUtility.FormatString(FDictsResources.UserHasNoRightToEditDictAttributes, dict.Shortcut);
                        canChange = false;
                        return result;
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

		#endregion

		#endregion
	}
}
