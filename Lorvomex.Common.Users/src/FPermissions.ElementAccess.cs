/*
 * Grants and checks users' rights to run operations on elements, stored as rows of the
 * effective-permissions table. Granting validates the inputs and keeps only the accessible
 * operations. It groups the operations by element kind, reads the existing direct grants so they
 * are not duplicated, and saves the new rows after a change check, then raises a change
 * notification. Every check runs Initialize and takes the logon and application-state locks, and
 * grants at once during database processing or replication, or when PermissionScope reports the
 * request as already verified. The single-element check for the logged-on user uses a per-session
 * cache in SessionData under a lock, while the multi-element checks grant only when the count of
 * distinct element–operation pairs found equals the full cross product.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Users
{
    public static partial class FPermissions
    {
        /// <summary>
        /// Nadaje operacji o oskiego w elemenecie elektetach na rzecz użytkowników. Z listy operacji zostają nadane te operacje które są widoczne FEKOperations.GetAccessibles
        /// </summary>
        /// <param name="usersId"></param>
        /// <param name="elemsId"></param>
        /// <param name="operationsIn"></param>
        /// <returns></returns>
        public static IResult GrantAccessToElement(IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> elemsId, IEnumerable<IIdentifier> operationsIn)
        {
            // Only usersId and elemsId are part of this validation; operationsIn is filtered later
            // by FEKOperations.GetAccessibles, which decides which operations are granted.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.GrantAccessToOperationsOnElements,
                                                        new CParamValidator(@"usersId", new CEnumerableParam(usersId, usersId != null, null, CIdentifier.Empty)),
                                                        new CParamValidator(@"elemsId", new CEnumerableParam(elemsId, elemsId != null, null, CIdentifier.Empty))
                                                        );
            // A validation failure returns before Initialize, the locks or any database access.
            if (!result.Success) return result;

            // Initialize must succeed before the locks are taken or the database is read; its
            // failure is returned as the result.
            result.Check(Initialize());
            if (!result.Success) return result;
            try
            {
                // The logon lock is taken before the application-state lock, in the same order in
                // every method of this file, and both are released when the using blocks end,
                // including after an exception.
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IIdentifier currentUserId;
                    // The current user id is written as AUId on every new row, recording who made
                    // the grant.
                    result.Check(FLoginService.GetCurrentUserId(out currentUserId));
                    if (!result.Success) return result; ;

                    IList<IIdentifier> operationsId = null;
                    // Only the operations reported as accessible are kept; an error ends the call,
                    // while a successful result with an empty list reaches the empty check below.
                    if (result.Check(FEKOperations.GetAccessibles(operationsIn, out operationsId)).Error)
                        return result;

                    // Granting nothing is not an error: the result is returned as it stands and no
                    // row is written.
                    if (operationsId == null || operationsId.Count == 0) return result;

                    // elemsId is enumerated into a list here, and later loops over elemsId
                    // enumerate the sequence again.
                    List<IIdentifier> elements = new List<IIdentifier>(elemsId);

                    // With no elements there is nothing to save, so the result is returned
                    // unchanged.
                    if (elements.Count == 0) return result;

                    // Maps each element kind id to the operations to grant on elements of that
                    // kind; rows are built only for element and operation pairs whose kinds match.
                    Dictionary<IIdentifier, List<IIdentifier>> ekOperationsDict = new Dictionary<IIdentifier, List<IIdentifier>>();
                    bool anyElement = elemsId.GetEnumerator().MoveNext();
                    Dictionary<IIdentifier, IIdentifier> elementKindOfElements;
                    // elementKindOfElements maps each element id to its element kind; elements
                    // missing from it get no rows later.
                    result.Add(FElements.GetElementKindOfElements(elemsId, out elementKindOfElements));
                    // When elemsId yields no first item, all operations of each listed kind are
                    // taken instead of the requested operations.
                    if (!anyElement)
                    {
                        List<IIdentifier> operations;
                        foreach (IIdentifier ekId in elementKindOfElements.Values)
                        {
                            result.Add(FEKOperations.GetAllOperationsForElementKind(ekId, out operations));
                            if (!result.Success) return result;
                            ekOperationsDict.Add(ekId, operations);
                        }
                    }
                    else
                    {
                        Dictionary<IIdentifier, IIdentifier> ekOfOpers;
                        // ekOfOpers maps each operation id to the element kind it belongs to,
                        // which drives the grouping below.
                        result.Add(FEKOperations.GetElementKindOfOperations(operationsId, out ekOfOpers));
                        foreach (IIdentifier oper in operationsId)
                        {
                            // Operation identifiers with the Local flag are passed to
                            // SupplyOperationId before grouping, and EVRIVIKUtility.Verify is
                            // applied to its result.
                            if ((oper.Kind & IdentifierKind.Local) == IdentifierKind.Local)
                            {
                                EVRIVIKUtility.Verify(FEKOperations.SupplyOperationId(oper));
                            }
                        }
                        foreach (IIdentifier opId in operationsId)
                        {
                            // An operation with no known element kind aborts the whole grant with
                            // FPermOperationNotFoundException; the catch below adds it to the
                            // result and no rows are saved.
                            if (!ekOfOpers.ContainsKey(opId)) throw new FPermOperationNotFoundException();
                            IIdentifier ekId = ekOfOpers[opId];
                            // Example: operations 5 and 6 of kind 10 and operation 7 of kind 11
                            // give {10: [5, 6], 11: [7]}.
                            if (!ekOperationsDict.ContainsKey(ekId)) ekOperationsDict.Add(ekId, new List<IIdentifier>());
                            ekOperationsDict[ekId].Add(opId);
                        }
                    }
                    DSEffPermissions.EffPermDataTable oldUsers2ElemOper = new DSEffPermissions.EffPermDataTable();
                    // The identifiers are reduced to IntId values because the IN conditions of the
                    // read query compare integer columns.
                    List<int> usersIdInts = new List<int>();
                    foreach (IIdentifier userId in usersId)
                    {
                        usersIdInts.Add(userId.IntId);
                    }
                    List<int> elementsIdInts = new List<int>();
                    foreach (IIdentifier elemId in elemsId)
                    {
                        elementsIdInts.Add(elemId.IntId);
                    }
                    List<int> operationsIdInts = new List<int>();
                    // operationsId is non-empty at this point, so the operation condition below is
                    // included in the query.
                    if (operationsId != null)
                    {
                        foreach (IIdentifier operId in operationsId)
                        {
                            operationsIdInts.Add(operId.IntId);
                        }
                    }

                    // The read fetches existing effective-permission rows whose user, element and
                    // operation are in the given sets, so that triples already granted are
                    // skipped.
                    List<CCondition> conds = new List<CCondition>();
                    conds.Add(new CCondition(oldUsers2ElemOper.UserIdColumn, SSOperationType.In, usersIdInts));
                    conds.Add(new CCondition(SSLogic.And, oldUsers2ElemOper.ElementIdColumn, SSOperationType.In, elementsIdInts));
                    if (operationsIdInts.Count > 0)
                    {
                        conds.Add(new CCondition(SSLogic.And, oldUsers2ElemOper.OperIdColumn, SSOperationType.In, operationsIdInts));
                    }
                    // Both names refer to one table, so the rows filled by the request are read
                    // back through oldUsers2ElemOper below.
                    DSEffPermissions.EffPermDataTable dtOldUsers2ElemOper = oldUsers2ElemOper;
                    IDALRequest req = DALMaker.MakeReadRequest(dtOldUsers2ElemOper, conds.ToArray());
                    result.Check(DALFExec.ExecuteCmd(req));
                    // A failed read returns before anything is built or saved.
                    if (!result.Success) return result;
                    // Holds keys for the existing direct grants, which are compared as strings
                    // with the keys of the new candidates.
                    List<string> existingRecords = new List<string>();
                    foreach (DSEffPermissions.EffPermRow row in oldUsers2ElemOper.Rows)
                    {
                        // A row is recorded only when SetId, RoleId and GroupId are all null, so a
                        // triple that exists only through a set, role or group still gets a new
                        // direct row.
                        if (!row.IsUserIdNull() || !row.IsElementIdNull() || !row.IsOperIdNull())
                        {
                            if (row.IsSetIdNull() && row.IsRoleIdNull() && row.IsGroupIdNull())
                            {
                                // Example: user 3, element 40 and operation 7 give
                                // "User_3_Elem40_Oper_7"; the new key below uses the identical
                                // format, so the two must change together or the duplicate filter
                                // stops matching.
                                existingRecords.Add(String.Format("User_{0}_Elem{1}_Oper_{2}", row.UserId, row.ElementId, row.OperId));
                            }
                        }
                    }

                    // New rows collect here: every user gets every operation of the element's kind
                    // on each listed element, minus the triples already present.
                    DSEffPermissions.EffPermDataTable to_save_effperms = new DSEffPermissions.EffPermDataTable();
                    foreach (IIdentifier userId in usersId)
                    {
                        foreach (IIdentifier elemId in elements)
                        {
                            // Elements with an unknown kind, or whose kind has no requested
                            // operations, are skipped without an error.
                            if (elementKindOfElements.ContainsKey(elemId) && ekOperationsDict.ContainsKey(elementKindOfElements[elemId]))
                            {
                                foreach (IIdentifier operType in ekOperationsDict[elementKindOfElements[elemId]])
                                {
                                    string newRecordId = String.Format("User_{0}_Elem{1}_Oper_{2}", userId.IntId, elemId.IntId, operType.IntId);
                                    // existingRecords is a List, so each lookup is linear in the
                                    // number of existing rows.
                                    if (!existingRecords.Contains(newRecordId))
                                    {
                                        DSEffPermissions.EffPermRow effperm = to_save_effperms.NewEffPermRow();
                                        // Each new row gets a fresh Guid and null SetId, RoleId
                                        // and GroupId, which marks it as a direct user grant made
                                        // by AUId.
                                        effperm.Guid = Guid.NewGuid();
                                        effperm.UserId = userId.IntId;
                                        effperm.ElementId = elemId.IntId;
                                        effperm.OperId = operType.IntId;
                                        effperm.AUId = currentUserId.IntId;
                                        effperm.SetSetIdNull();
                                        effperm.SetRoleIdNull();
                                        effperm.SetGroupIdNull();
                                        to_save_effperms.AddEffPermRow(effperm);
                                    }
                                }
                            }
                        }
                    }
                    // A copy goes to the permission check and the change notification, so they do
                    // not receive the same table instance that is passed to the save command.
                    DSEffPermissions.EffPermDataTable changedEffPerms = to_save_effperms.Copy() as DSEffPermissions.EffPermDataTable;
                    // The check result is cast to bool; false returns the result without saving
                    // anything.
                    if (!(bool)result.Check(CanChangePermissions(DataChangeType.Modify, changedEffPerms))) return result;
                    // The reserved save command writes the new rows; when every triple already
                    // existed, the table it gets is empty.
                    result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest(@"EVRIVIKReservedCommandSave", to_save_effperms)));
                    // Listeners are notified only after a successful save, and with the copied
                    // rows.
                    if (result.Success && changedEffPerms != null)
                        result.Check(InvokePermissionsChanged(changedEffPerms, null));
                }
            }
            catch (Exception e)
            {
                // Exceptions, including FPermOperationNotFoundException, are added to the result
                // rather than rethrown, after the using blocks have released both locks.
                result.Add(e);
            }
            return result;
        }

        /// <summary> 
        /// Sprawdza czy dany użytkownik ma uprawnienia do określonej operacji na olreślonym elemencie.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika dla którego sprawdzane są uprawnienia.</param>
        /// <param name="elementId">Identyfikator elementu na którym wykonywana ma być operacja.</param>
        /// <param name="operationId">Indektyfiaktor operacji.</param> 
        /// <param name="granted">Informacja czy użytkownik ma uprawnienia do operacji czy nie.</param>
        /// <returns><see cref="IResult"/> - informacje o ewentualnych błędach.</returns>
        public static IResult VerifyAccessToElement(IIdentifier userId, IIdentifier elementId, IIdentifier operationId, out bool granted)
        {
            // granted starts false, so every early return and every error means no access.
            granted = false;
            CResult result = EVRIVIKParamsValidator.Validate(@"VerifyAccessToOneElement",
                                                           new CParamValidator(@"usersId", userId, null, CIdentifier.Empty),
                                                           new CParamValidator(@"elementId", elementId, null, CIdentifier.Empty),
                                                           new CParamValidator(@"operationId", operationId, null, CIdentifier.Empty)
                                                           );
            if (!result.Success) return result;

            result.Check(Initialize());
            if (!result.Success) return result;
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // During database processing or replication the check is skipped and access is
                    // granted.
                    bool DataProcessing = FDatabase.Processing || ReplicationScope.ReplicationInProgress;
                    List<PermissionRequest> requestedPermissions = new List<PermissionRequest>();
                    // A single request for the operation against FEssets.AllDataSetIId is built
                    // only when a permission scope is active; otherwise the list stays empty.
                    if (!PermissionScope.Empty && !DataProcessing)
                    {
                        IIdentifier identifier = FEssets.AllDataSetIId;

                        requestedPermissions.Add(
                            new PermissionRequest(
                                userId,
                                identifier,
                                operationId,
                                String.Empty,
                                new List<PermissionRequest>()));
                    }
                    // If the scope has already verified the request, access is granted without a
                    // query.
                    if (!DataProcessing && !PermissionScope.IsInVerifiedScope(requestedPermissions))
                    {
                        IIdentifier currentUserId = null;
                        // The current user id is obtained without forcing a logon; its failure is
                        // returned with granted still false.
                        if (!result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId)).Success)
                            return result;
                        // Operations without the DDSetting bit are passed to SupplyOperationId
                        // before the lookup, and its result goes through EVRIVIKUtility.Verify.
                        if ((operationId.Kind & IdentifierKind.Local) == IdentifierKind.None)
                        {
                            EVRIVIKUtility.Verify(FEKOperations.SupplyOperationId(operationId));
                        }
                        // The users are compared by IntId: the logged-on user goes through the
                        // session cache and any other user through a direct query.
                        if (currentUserId.IntId == userId.IntId)
                            result.Check(_VerifyAccessToElementLoggedOnUser(userId, elementId, operationId, out granted));
                        else
                            result.Check(_VerifyAccessToElementOtherUser(userId, elementId, operationId, out granted));
                    }
                    else
                        granted = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are added to the result; granted stays false unless it was set before
                // the throw.
                result.Add(e);
            }
            return result;
        }

        /// <summary> 
        /// Pomocnicza metoda sprawdziająca czy określony użytkownik ma uprawnienia do określonej operacji na określonym elemencie.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika dla którego sprawdzane są uprawnienia.</param>
        /// <param name="elementId">Identyfikator elementu na którym wykonywana ma być operacja.</param>
        /// <param name="operationId">Indektyfiaktor operacji.</param> 
        /// <param name="granted">Informacja czy użytkownik ma uprawnienia do operacji czy nie.</param>
        /// <returns><see cref="IResult"/> - informacje o ewentualnych błędach.</returns>
        private static IResult _VerifyAccessToElementOtherUser(IIdentifier userId, IIdentifier elementId, IIdentifier operationId, out bool granted)
        {
            // granted is set only from the query result at the end, so any early return leaves it
            // false.
            granted = false;
            CResult result = new CResult("_VerifyAccessToElementOtherUser");
            bool accessible = false;
            // An inaccessible operation gives granted false with no error and no query.
            if (result.Check(FEKOperations.IsAccessible(operationId, out accessible)).Error || !accessible)
                return result;
            // The read matches rows whose user, element and operation all equal the given ids.
            DSEffPermissions.EffPermDataTable tabLocalUs2RolL2UsRolVA = new DSEffPermissions.EffPermDataTable();
            IDALRequest req = DALMaker.MakeReadRequest(tabLocalUs2RolL2UsRolVA,
                                                        new CCondition(tabLocalUs2RolL2UsRolVA.UserIdColumn, userId.IntId),
                                                        new CCondition(tabLocalUs2RolL2UsRolVA.ElementIdColumn, elementId.IntId),
                                                        new CCondition(tabLocalUs2RolL2UsRolVA.OperIdColumn, operationId.IntId));
            result.Check(DALFExec.ExecuteCmd(req));
            if (!result.Success)
                return result;

            // Any matching row grants access, whether it is a direct grant or carries a set, role
            // or group.
            granted = (tabLocalUs2RolL2UsRolVA.Rows.Count > 0);
            return result;
        }

        /// <summary> 
        /// Pomocnicza metoda sprawdziająca czy zalogowany użytkownik ma uprawnienia do określonej operacji na określonym elemencie.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika dla którego sprawdzane są uprawnienia.</param>
        /// <param name="elementId">Identyfikator elementu na którym wykonywana ma być operacja.</param>
        /// <param name="operationId">Indektyfikator operacji.</param> 
        /// <param name="granted">Informacja czy użytkownik ma uprawnienia do operacji czy nie.</param>
        /// <returns><see cref="IResult"/> - informacje o ewentualnych błędach.</returns>
        private static IResult _VerifyAccessToElementLoggedOnUser(IIdentifier userId, IIdentifier elementId, IIdentifier operationId, out bool granted)
        {
            granted = false;
            CResult result = new CResult("_VerifyAccessToElementLoggedOnUser");
            // In a common-data session, when the session's CD flag is set, or during replication,
            // the logged-on user is granted access without the cache or a query.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                FCommonServer.CurrentSession.CD || ReplicationScope.ReplicationInProgress)
            {
                granted = true;
                return result;
            }
            bool accessible = false;
            // Accessibility is checked before the cache, so an inaccessible operation returns
            // false and is never cached.
            if (result.Check(FEKOperations.IsAccessible(operationId, out accessible)).Error || !accessible)
                return result;

            DSEffPermissions.EffPermDataTable tabLocalUs2RolL2UsRolVA = new DSEffPermissions.EffPermDataTable();
            /*
             * Ze względu na buga w AdoNet (DataRow indexer: method is 80x slower than it could be, within a `for`-loop!)
             * trzeba dostęp do permission dict przeprowadzić za pomocą zwykłego słownika. 
             * Dodatkowo wymagane jest aby słownik był tworzony tylko raz dla każdej dostępnej sesji.
             * Takie podejście usuwa wolne otwieranie zakładek. (pyta się o uprawnienia)
             */
            IDALRequest req = null;
            // The lock covers the lookup, the query and the update, so concurrent checks in one
            // session never see a half-filled entry; the database call runs while the lock is
            // held.
            lock (SessionData)
            {
                // permissionsDict maps an element IntId to a map from operation IntId to its
                // granted flag.
                if (SessionData.permissionsDict.ContainsKey(elementId.IntId))
                {
                    // A cache hit returns the stored flag, true or false, without touching the
                    // database.
                    if (SessionData.permissionsDict[elementId.IntId].ContainsKey(operationId.IntId))
                    {
                        granted = SessionData.permissionsDict[elementId.IntId][operationId.IntId];
                        return result;
                    }
                    else
                        req = DALMaker.MakeReadRequest(tabLocalUs2RolL2UsRolVA,
                                                       new CCondition(tabLocalUs2RolL2UsRolVA.UserIdColumn, userId.IntId),
                                                       new CCondition(tabLocalUs2RolL2UsRolVA.ElementIdColumn, elementId.IntId),
                                                       new CCondition(tabLocalUs2RolL2UsRolVA.OperIdColumn, operationId.IntId));
                }
                else
                {
                    // On the first check for an element an empty entry is added and all of the
                    // user's operations on it are read at once (OperId not null), so later checks
                    // of other operations on it are cache hits.
                    SessionData.permissionsDict.Add(elementId.IntId, new Dictionary<int, bool>());
                    req = DALMaker.MakeReadRequest(tabLocalUs2RolL2UsRolVA,
                                                   new CCondition(tabLocalUs2RolL2UsRolVA.UserIdColumn, userId.IntId),
                                                   new CCondition(tabLocalUs2RolL2UsRolVA.ElementIdColumn, elementId.IntId),
                                                   new CCondition(tabLocalUs2RolL2UsRolVA.OperIdColumn, SSOperationType.IsNotNull, System.DBNull.Value));
                }
                // If the query fails, the entry added above stays; the next call then finds the
                // element and reads only the requested operation.
                result.Check(DALFExec.ExecuteCmd(req));
                if (!result.Success)
                    return result;

                // Every operation returned is marked true in the cache, not only the one asked
                // for.
                foreach (DSEffPermissions.EffPermRow row in tabLocalUs2RolL2UsRolVA.Rows)
                {
                    if (SessionData.permissionsDict[elementId.IntId].ContainsKey(row.OperId))
                    {
                        bool b = SessionData.permissionsDict[elementId.IntId][row.OperId];
                        SessionData.permissionsDict[elementId.IntId][row.OperId] = true;
                    }
                    else
                        SessionData.permissionsDict[elementId.IntId].Add(row.OperId, true);
                    // granted becomes true when the requested operation is among the returned
                    // rows.
                    if (operationId.IntId == row.OperId)
                        granted = true;
                }
                // A denied operation is cached as false. Example: element 40 is checked first for
                // operation 7 and the rows hold operations 5 and 9, so the cache becomes {40: {5:
                // true, 9: true, 7: false}} and granted is false.
                if (!granted) SessionData.permissionsDict[elementId.IntId].Add(operationId.IntId, false);
            }
            return result;
        }

        /// <summary> 
        /// Sprawdza czy dany użytkownik ma uprawnienia do określonej operacji na olreślonym elemencie.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika dla którego sprawdzane są uprawnienia.</param>
        /// <param name="elements">Elementy na których wykonywana ma być operacja.</param>
        /// <param name="operations">Operacje.</param> 
        /// <param name="granted">Informacja czy użytkownik ma uprawnienia do operacji czy nie.</param>
        /// <returns><see cref="IResult"/> - informacje o ewentualnych błędach.</returns>
        [Obsolete("Uzywac metody VerifyAccessToElements")]
        [ObsoleteFrom("12.0.44.0")]
        public static IResult VerifyAccessToElement(IIdentifier userId, IEnumerable<IIdentifier> elements, IEnumerable<IIdentifier> operations, out bool granted)
        {
            // Forwards the arguments unchanged to VerifyAccessToElements, which also accepts
            // Guid-based identifiers.
            return VerifyAccessToElements(userId, elements, operations, out granted);
        }

        /// <summary>
        /// A multi-element check that converts every identifier to IntId and counts the distinct
        /// granted pairs in the effective-permission table, with no Guid or online-licence
        /// handling.
        /// </summary>
        public static IResult VerifyAccessToElementsOLD(IIdentifier userId, IEnumerable<IIdentifier> elements, IEnumerable<IIdentifier> operations, out bool granted)
        {
            granted = false;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.GrantAccessToOperationsOnElements,
                                                        new CParamValidator(@"usersId", userId, null, CIdentifier.Empty),
                                                        new CParamValidator(@"elements", new CEnumerableParam(elements, elements != null, null, CIdentifier.Empty)),
                                                        new CParamValidator(@"operations", new CEnumerableParam(operations, operations != null, null, CIdentifier.Empty))
                                                        );
            if (!result.Success) return result;

            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Duplicate ids are counted in checkedElements, but the distinct read returns
                    // each pair once, so duplicates in the input leave granted false.
                    List<int> checkedElements = new List<int>();
                    foreach (IIdentifier elementId in elements)
                    {
                        checkedElements.Add(elementId.IntId);
                    }
                    // An empty element or operation list returns success with granted false.
                    if (checkedElements.Count == 0)
                        return result;
                    List<int> checkedOperations = new List<int>();
                    foreach (IIdentifier operationId in operations)
                    {
                        checkedOperations.Add(operationId.IntId);
                    }
                    if (checkedOperations.Count == 0)
                        return result;
                    bool DataProcessing = FDatabase.Processing || ReplicationScope.ReplicationInProgress;
                    List<PermissionRequest> requestedPermissions = new List<PermissionRequest>();
                    if (!PermissionScope.Empty && !DataProcessing)
                    {
                        // One request per operation, each against FEssets.AllDataSetIId.
                        foreach (IIdentifier operationId in operations)
                        {
                            IIdentifier identifier = FEssets.AllDataSetIId;

                            requestedPermissions.Add(
                                new PermissionRequest(
                                    userId,
                                    identifier,
                                    operationId,
                                    String.Empty,
                                    new List<PermissionRequest>()));
                        }
                    }
                    if (!DataProcessing && !PermissionScope.IsInVerifiedScope(requestedPermissions))
                    {
                        DSEffPermissions.EffPermDataTable foundRows = new DSEffPermissions.EffPermDataTable();
                        // Only distinct ElementId and OperId pairs are read, so a pair granted both
                        // directly and through a role counts once; the Guid column stays empty.
                        foundRows.GuidColumn.AllowDBNull = true;
                        // Reads the distinct ElementId and OperId pairs granted to the user within
                        // the listed elements and operations.
                        IDALRequest req = new CDALRequest(foundRows, DALMaker.MakeSelectItems(foundRows.ElementIdColumn, foundRows.OperIdColumn),
                                                          new ICondition[] {
                                                                   new CCondition(foundRows.UserIdColumn, SSOperationType.Equal, userId.IntId),
                                                                   new CCondition(SSLogic.And, foundRows.ElementIdColumn, SSOperationType.In, checkedElements),
                                                                   new CCondition(SSLogic.And, foundRows.OperIdColumn, SSOperationType.In, checkedOperations) },
                                                          null, null, null, ResultSetModifiers.Distinct);
                        result.Check(DALFExec.ExecuteCmd(req));
                        if (!result.Success)
                            return result;
                        // Example: 2 elements and 3 operations need 6 distinct pairs; if 5 are
                        // found, one pair is missing and granted stays false.
                        if (foundRows.Rows.Count == checkedElements.Count * checkedOperations.Count)
                        {
                            granted = true;
                        }
                    }
                    else
                        granted = true;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public static IResult VerifyAccessToElements(IIdentifier userId, IEnumerable<IIdentifier> elements, IEnumerable<IIdentifier> operations, out bool granted)
        {
            granted = false;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.GrantAccessToOperationsOnElements,
                                                       new CParamValidator(@"usersId", userId, null, CIdentifier.Empty),
                                                       new CParamValidator(@"elements", new CEnumerableParam(elements, elements != null, null, CIdentifier.Empty)),
                                                       new CParamValidator(@"operations", new CEnumerableParam(operations, operations != null, null, CIdentifier.Empty))
                                                       );
            if (!result.Success) return result;

            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Local identifiers are matched by IntId and Global ones by Guid through
                    // joins; identifiers with neither flag are ignored.
                    List<IIdentifier> checkedElements = new List<IIdentifier>();
                    List<IIdentifier> checkedElementGuids = new List<IIdentifier>();
                    foreach (IIdentifier id in elements)
                    {
                        if ((id.Kind & IdentifierKind.Local) == IdentifierKind.Local)
                            checkedElements.Add(id);
                        else if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global)
                            checkedElementGuids.Add(id);
                    }
                    // If no element has a usable flag, the method returns success with granted
                    // false.
                    if (checkedElements.Count + checkedElementGuids.Count == 0)
                        return result;
                    List<IIdentifier> checkedOperations = new List<IIdentifier>();
                    List<IIdentifier> checkedOperationGuids = new List<IIdentifier>();
                    foreach (IIdentifier id in operations)
                    {
                        if ((id.Kind & IdentifierKind.Local) == IdentifierKind.Local)
                            checkedOperations.Add(id);
                        else if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global)
                            checkedOperationGuids.Add(id);
                    }
                    // Likewise, if no operation has a usable flag, granted stays false.
                    if (checkedOperations.Count + checkedOperationGuids.Count == 0)
                        return result;
                    bool DataProcessing = FDatabase.Processing || ReplicationScope.ReplicationInProgress;
                    List<PermissionRequest> requestedPermissions = new List<PermissionRequest>();
                    if (!PermissionScope.Empty && !DataProcessing)
                    {
                        // The scope requests are built from the full operations sequence,
                        // including identifiers that the split above ignored.
                        foreach (IIdentifier operationId in operations)
                        {
                            IIdentifier identifier = FEssets.AllDataSetIId;

                            requestedPermissions.Add(
                                new PermissionRequest(
                                    userId,
                                    identifier,
                                    operationId,
                                    String.Empty,
                                    new List<PermissionRequest>()));
                        }
                    }
                    if (!DataProcessing && !PermissionScope.IsInVerifiedScope(requestedPermissions))
                    {
                        // With online licensing on, every operation must be available online; if
                        // ExtractOnlineAvailables returns a different count, the method returns
                        // with granted false and no error.
                        if (FTemporaryOnlineLicencing.Settings.Online)
                        {
                            IIdentifier[] onlineAvailables;
                            if (result.Check(FEKOperations.ExtractOnlineAvailables(operations, out onlineAvailables)).Error)
                                return result;
                            if (onlineAvailables != null && operations.ToArray().Length != onlineAvailables.Length)
                                return result;
                        }
                        // Three tables take part in the query: the effective permissions, the
                        // element-kind operations joined on the operation id, and the elements
                        // joined on the element id when Guids are given.
                        DSEffPermissions.EffPermDataTable foundRows = new DSEffPermissions.EffPermDataTable();
                        DSDefPermissions.EKOperationsDataTable ekOperationsDataTable = new DSDefPermissions.EKOperationsDataTable();
                        DataSetStruct.ElementsDataTable ekElementsDataTable = new DataSetStruct.ElementsDataTable();
                        List<IJoinCriteria> joinCriteria = new List<IJoinCriteria>();
                        // The left outer join exposes the operation's Guid column, which the Guid
                        // condition on operations needs.
                        joinCriteria.Add(new CJoinCriteria(foundRows.OperIdColumn, ekOperationsDataTable.OperationIdColumn, SSJoinType.LeftOuter));

                        List<ICondition> mainConditions = new List<ICondition>();
                        mainConditions.Add(new CCondition(foundRows.UserIdColumn, SSOperationType.Equal, userId.IntId));
                        // IN conditions are added only for non-empty lists, so one kind of
                        // identifier can be used without the other.
                        if (checkedElements.Count > 0)
                            mainConditions.Add(new CCondition(SSLogic.And, foundRows.ElementIdColumn, SSOperationType.In, checkedElements));
                        if (checkedOperations.Count > 0)
                            mainConditions.Add(new CCondition(SSLogic.And, foundRows.OperIdColumn, SSOperationType.In, checkedOperations));
                        // Global element ids are matched through the Elements table, filtered by
                        // their Guid in the join itself.
                        if (checkedElementGuids.Count > 0)
                            joinCriteria.Add(new CJoinCriteria(foundRows.ElementIdColumn, ekElementsDataTable.ElementIdColumn, SSJoinType.LeftInner,
                                new ICondition[] { new CCondition(ekElementsDataTable.GuidColumn, SSOperationType.In, checkedElementGuids) }));
                        // The operation Guid condition is added to the main conditions and applies
                        // to the joined operations table.
                        if (checkedOperationGuids.Count > 0)
                            mainConditions.Add(new CCondition(ekOperationsDataTable.GuidColumn, SSOperationType.In, checkedOperationGuids));

                        DataTable grantedPermissions = null;
                        // Only distinct ElementId and OperId pairs are selected, because only the
                        // number of pairs is used; a pair granted both directly and through a role
                        // counts once.
                        if (result.Check(FEKOperations._DoPermissionsDALReadRequest(ekOperationsDataTable,
                                                                                ekOperationsDataTable.OperationIdColumn.ColumnName,
                                                                                foundRows,
                                                                                foundRows.OperIdColumn.ColumnName,
                                                                                DALMaker.MakeSelectItems(foundRows.ElementIdColumn, foundRows.OperIdColumn),
                                                                                mainConditions,
                                                                                joinCriteria.ToArray(),
                                                                                null,
                                                                                ResultSetModifiers.Distinct,
                                                                                out grantedPermissions)).Error)
                            return result;

                        // The expected count is all elements times all operations, local and
                        // global together. Example: 1 local and 1 global element with 2 local
                        // operations need 4 distinct pairs before granted is set.
                        if (grantedPermissions.Rows.Count == (checkedElements.Count + checkedElementGuids.Count) * (checkedOperations.Count + checkedOperationGuids.Count))
                        {
                            granted = true;
                        }
                    }
                    else
                        granted = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are added to the result and granted stays false unless it was set
                // before the throw.
                result.Add(e);
            }
            return result;
        }
    }
}
