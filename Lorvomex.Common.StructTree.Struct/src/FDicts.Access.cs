/*
 * Guards and manages user and role permissions on dictionaries, where each dictionary is addressed
 * by its element in the main dictionary. Two change handlers veto element and attribute edits when
 * the current user lacks the right for that operation on the element's dictionary. Both handlers
 * step aside while the database is processing, while the session serves common data, or while
 * replication runs. The working public methods validate their parameters, call Initialize, and
 * take the FirmLoggedOn state lock. They then read dictionary rows through the DAL or pass the
 * permission work to FPermissions, adding caught exceptions to the returned IResult instead of
 * throwing. User or role identifiers whose IntId is zero or negative are looked up first, and the
 * found IntId is written back into the caller's identifier object.
 */
using System;
using Lorvomex.Common.Defs;
using System.Data;
using Lorvomex.Common.DAL;
using System.Collections.Generic;
using System.Linq;
using UI = Lorvomex.Common.Users.FUsers;
using LS = Lorvomex.Common.Users.FLoginService;
using P = Lorvomex.Common.Users.FPermissions;
using R = Lorvomex.Common.Users.FRoles;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Implementacja protoko³u ISDicts.
    /// </summary>
    public static partial class FDicts
    {
        /* Procedury obs³ugi zdarzeñ, na które s³uchacz wiesza siê w trakcie procesu inicjalizacji */
        private static void FElements_ElementChanging(object sender, CancelElementChangingEventArgs args)
        {
            //W trakcie inicjalizacji przetwarzania przez bazê, w trakcie replikacji, gdy sesja dostarcza dane z pamiêci wspó³dzielonej, nie s¹ podejmowane dzia³ania
            if (FDatabase.Processing || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || ReplicationScope.ReplicationInProgress)
                return;
            //Dokonywane s¹ ró¿ne zmiany: dodawanie, nowych g³ównych elementów
            //Edytowanie istniej¹cych, oraz istniej¹cych g³ównych elementów
            //Usuwanie istniej¹cych elementów
            foreach (IElement E in args.Elements) 
            { 
                //Zmiana dotyczy³a g³ównego elementu g³ównego s³ownika, zostaje cancelowna na s³owniku g³ównym
                //Zmiana dotyczy³a g³ównego elementu, zostaje cancelowna na s³owniku g³ównym
                //Zmiana jest próba wprowadzenia zmian w s³owniku g³ównym
                if (CIdentifier.IsNullOrEmpty(E.ElementKind))
                {
                    // An element with no kind cancels the whole event through CancelEvent rather
                    // than CancelChange. The return also stops checking any later elements in
                    // args.Elements.
                    args.CancelEvent("Rodzaj elementu nie został określony");
                    return;
                }
                // Elements of the main dictionary are the dictionary records themselves. Adding,
                // editing or deleting them is refused whatever rights the user holds.
                if (E.ElementKind.Equals(m_MainDictId))
                {
                    args.CancelChange(FDictsResources.PerformingActionsOnMainDictElementsProhibited);
                    return;
                }
                //Wspó³dzielone w pamiêci odwo³anie siê do s³ownika
                IDict dict = SessionData.GetDictFromCache(E.ElementKind);

                // A null dict means the element kind is not a cached dictionary, so this element
                // passes without any check.
                if (dict != null)
                {
                    bool access = true;
                    // Each change type maps to its own operation id. For a change type other than
                    // Add, Modify or Delete, operationId stays null.
                    IIdentifier operationId = null;
                    //Zwi¹zane z wszystkimi modyfikacjami sprawdŸ, czy u¿ytkownik ma uprawnienia do modyfikacji s³owników
                    switch (args.ChangeType)
                    {
                        case DataChangeType.Add:
                            operationId = SessionData.AddElementsOperationId;
                            break;
                        case DataChangeType.Modify:
                            operationId = SessionData.EditElementsOperationId;
                            break;
                        case DataChangeType.Delete:
                            operationId = SessionData.DeleteElementsOperationId;
                            break;
                    }
                    // The out parameter overwrites the initial true, so access ends up reflecting
                    // the permission lookup for the mapped operation.
                    EVRIVIKUtility.Verify(VerifyAccessToDict(dict, operationId, out access));

                    if (!access)
                    {  
                        // Add and Delete are cancelled outright. Modify gets a second chance
                        // through the attribute-editing right below.
                        switch (args.ChangeType)
                        {
                            case DataChangeType.Add: 
                                args.CancelChange(operationId, string.Format(FDictsResources.UserHasNoRightToAddDictElements, dict.Shortcut));
                                return;
                            case DataChangeType.Delete:
                                args.CancelChange(operationId, string.Format(FDictsResources.UserHasNoRightToDeleteDictElements, dict.Shortcut));
                                return;
                            case DataChangeType.Modify:
                                // For a real modification (neither TestOnly nor
                                // OtherThenOriginal), the edit-attributes right alone lets the
                                // change through. Example: a user with EditAttributes but not
                                // EditElements rights passes a normal modify. The same user is
                                // cancelled with the modify message when TestOnly is set.
                                bool hasEditAttributesOperation = false;
                                string message = string.Format(FDictsResources.UserHasNoRightToModifyDictElements, dict.Shortcut);
                                if (!args.TestOnly && !args.OtherThenOriginal)
                                {
                                    EVRIVIKUtility.Verify(VerifyAccessToDict(dict, SessionData.EditAttributesOperationId, out access));
                                    hasEditAttributesOperation = access;
                                    if (!hasEditAttributesOperation)
                                    {
                                        // When the attribute right is also missing, the message is
                                        // switched so the user is told about attributes rather
                                        // than element modification.
                                        message = string.Format(FDictsResources.UserHasNoRightToEditDictAttributes, dict.Shortcut);
                                    }
                                }
                                if (!hasEditAttributesOperation)
                                {
                                    args.CancelChange(operationId, message);
                                }
                                // This return runs even when the change was let through by the
                                // attribute right. The activity check below and any remaining
                                // elements are then skipped.
                                return;
                        }
                    }
                    //Zwi¹zane z modyfikacj¹ flagi aktywne
                    if (args.ChangeType == DataChangeType.Modify && args.ActivityChanged)
                    {
                        // Reached only when the base right for the change type is held. Changing
                        // the active flag additionally needs the ChangeActivity right on the same
                        // dictionary.
                        EVRIVIKUtility.Verify(VerifyAccessToDict(dict, SessionData.ChangeActivityOperationId, out access));

                        if (!access)
                        {
                            args.CancelChange(operationId, string.Format(FDictsResources.UserHasNoRightToChangeDictElementsActivity, dict.Shortcut));
                            return;
                        }
                    }
                }
            }
            
        }

        private static void FElements_AttributeChanging(object sender, CancelExAttributesChangingEventArgs args)
        {
            // Uses the same three skip conditions as the element handler, so no attribute checks
            // run during processing, common-data sessions or replication.
            if ((FDatabase.Processing) || (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData) || ReplicationScope.ReplicationInProgress)
                return;
            //Dostêp do s³ownika z pamiêci wspó³dzielonej
            IDict dict = SessionData.GetDictFromCache(args.ElementKindId);
            //Zmiana atrybutu nie dotyczy s³ownika
            if (dict == null)
                return;
            bool access;
            // Any attribute change on a dictionary element needs the EditAttributes right,
            // regardless of which attribute changes or how.
            EVRIVIKUtility.Verify(VerifyAccessToDict(dict, SessionData.EditAttributesOperationId, out access));

            if (!access)
            {
                //S³ownik do którego nie ma odpowiednich uprawnieñ, zostaje canceled, poniewa¿ domyœlnie ka¿dy ma prawo do edycji atrybutów s³ownika
                args.CancelChange(SessionData.EditAttributesOperationId, FDictsResources.UserHasNoRightToEditDictAttributes, dict.Shortcut);
            }
        }

        /* Lista handlerów zdarzeń wywo³ywanych w momencie edytowania zasobu */
        private static List<EventHandler<CancelDictionaryChangingEventArgs>> m_ChangingHandlers { get { return SessionData.ChangingHandlers; } }

        /* Implementacja ISDicts.DictionaryExists */
        private static IResult _DictionaryExists(IIdentifier dictId, out bool exists)
        {
            // exists stays false whenever the read fails, so callers must check the result before
            // trusting a false answer.
            exists = false;
            CResult result = new CResult(FDictsResources.DictionaryExists);
            DataSetStruct.DictionariesDataTable dictionaries = new DataSetStruct.DictionariesDataTable();
            // The read condition is built from dictId against both the ElementKindId and Guid
            // columns, letting either kind of identifier find the dictionary row.
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dictionaries,
                new ICondition[]
                {
                    DALMaker.MakeIdentifierCondition(dictId, dictionaries.ElementKindIdColumn, dictionaries.GuidColumn)
                })));
            // Only exactly one matching row counts as existing. Zero rows or duplicates leave
            // exists false while the result can still be successful.
            if ((result.Success) && (dictionaries.Rows.Count == 1))
                exists = true;
            return result;
        }

        public static IResult DictionaryExists(string shortcut, out bool exists)
        {
            exists = false;
            // The shortcut is checked against the null and empty values given to the validator
            // before any database work.
            CResult result = EVRIVIKParamsValidator.Validate(
                FDictsResources.DictionaryExists,
                new CParamValidator("shortcut", shortcut, null, string.Empty));
            if (!result.Success)
                return result;
            // Initialize must succeed before the DAL is touched; its failure is returned as is.
            result.Check(Initialize());
            if (!result.Success)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn ))
                {
                    DataSetStruct.DictionariesDataTable dict = new DataSetStruct.DictionariesDataTable();
                    DataSetStruct.ElementKindsDataTable elementKinds = new DataSetStruct.ElementKindsDataTable();
                    DataSet result_dataSet = new DataSet();

                    // Dictionaries are joined to ElementKinds on ElementKindId and filtered on the
                    // element kind's shortcut, because the shortcut is stored on the element kind.
                    // Only dictionary columns are selected, and rows come back through a
                    // DataReader.
                    CDALRequest dalReq = new CDALRequest(dict, result_dataSet,
                        DALMaker.MakeSelectItems(new DataTable[] { dict }),
                        new IJoinCriteria[] { new CJoinCriteria(dict.ElementKindIdColumn, elementKinds.ElementKindIdColumn, SSJoinType.LeftInner) },
                        new ICondition[] { new CCondition(elementKinds.ShortcutColumn, shortcut) },
                        null, null, null,
                        ResultSetModifiers.DataReader);
                    IDALResult res = null;
                    try
                    {
                        res = DALFExec.ExecuteCmd(dalReq);
                        // The second Read must fail, so exists is set only for a single match.
                        // Example: two dictionaries whose element kinds share the shortcut give
                        // two reads that both succeed, leaving exists false.
                        if (res.Success && res.DataReader.Read() && 
                            !res.DataReader.Read())//If second record not found, then everything is OK
                            exists = true;
                    }
                    finally
                    {
                        // The reader is closed inside the lock scope, and close errors are
                        // swallowed so they cannot replace the outcome already computed.
                        try { if (res != null && res.DataReader != null) res.DataReader.Close(); }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lock, the DAL or the reader are recorded in the result, and
                // exists keeps whatever value it had reached.
                result.Add(ex);
            }
            return result;
        }

        public static IResult DictionaryExists(Guid guid, out bool exists)
        {
            exists = false;
            CResult result = EVRIVIKParamsValidator.Validate(
                FDictsResources.DictionaryExists,
                new CParamValidator("guid", guid, null, Guid.Empty));
            if (!result.Success)
                return result;
            result.Check(Initialize());
            if (!result.Success)
                return result;

            // res is declared outside the try so the finally block can close its reader on every
            // path.
            IDALResult res=null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.DictionariesDataTable dict = new DataSetStruct.DictionariesDataTable();
                    res = DALFExec.ExecuteCmd(new CDALRequest(dict, ResultSetModifiers.DataReader,
                                                        new ICondition[] { new CCondition(dict.GuidColumn, guid) }));
                    // Same single-match rule as the shortcut overload: one row sets exists, while
                    // none or several leave it false.
                    if (res.Success && res.DataReader.Read() && !res.DataReader.Read())
                        exists = true;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                // This finally sits outside the using block, so the reader is closed after the
                // state lock has been released.
                try { if (res != null && res.DataReader != null) res.DataReader.Close(); }
                catch { }
            }
            return result;
        }


        public static IResult IsDictReference(Guid guid, out bool reference) 
        {
            // reference is always false. The returned result comes from Validate given only an
            // operation name and no parameter validators, so no lookup is made.
            reference = false;
            return EVRIVIKParamsValidator.Validate("IsDictReference");
        }

        public static IResult GetDictReferencedApps(Guid dictGuid, out List<string> refApps)
        {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                // refApps is always null, and the result carries only the operation name.
                refApps = null;
                return new CResult("GetDictReferencedApps");
            }
        }

        public static IResult GetDictsReferencedApps(List<Guid> dictsGuids, out Dictionary<Guid, List<string>> refApps)
        {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                // The dictionary is returned empty, with no entries for any of the guids passed
                // in.
                refApps = new Dictionary<Guid, List<string>>();
                return new CResult("GetDictsReferencedApps");
            }
        }

        [Obsolete("Proszę używać metody z parametrem IIdentifier"), ObsoleteFrom("14.0.708.0")]
        public static IResult VerifyAccessToDict(Guid dictGuid, IIdentifier operationId, out bool access) { return VerifyAccessToDict(new CIdentifier(dictGuid), operationId, out access); }

        public static IResult VerifyAccessToDict(IIdentifier dictId, IIdentifier operationId, out bool access)
        {
            access = false;
            CResult result = EVRIVIKParamsValidator.Validate("Weryfikacja uprawnienia do słownika",
                                                        new CParamValidator("dictId", dictId, !CIdentifier.IsNullOrEmpty(dictId)),
                                                        new CParamValidator("operationId", operationId, !CIdentifier.IsNullOrEmpty(dictId)));
            // Only a validation error stops here; Initialize is checked next.
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            //Gdy replikacja w toku, lub podczas inicjalizacji tez uprawnieñ nie sprawdzamy.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                FCommonServer.CurrentSession.CD ||
                ReplicationScope.ReplicationInProgress)
            {
                access = true;
                return result;
            }

            try
            {
                // The dictionary comes from the session cache and is passed on unchanged to the
                // IDict overload, which does the actual permission lookup.
                IDict dict = SessionData.GetDictFromCache(dictId);
                result.Check(VerifyAccessToDict(dict, operationId, out access));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult VerifyAccessToDict(IDict dict, IIdentifier operationId, out bool access)
        {
            access = false;
            CResult result = EVRIVIKParamsValidator.Validate("Weryfikacja uprawnienia do słownika",
                                                            new CParamValidator("dict", dict),
                                                            new CParamValidator("operationId", operationId, null, CIdentifier.Empty));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    
                    IIdentifier userId = null;
                    // If the current user cannot be read, or the id is empty, the method returns
                    // with access false. For an empty id, the result can still be successful.
                    if ((!result.Check(LS.GetCurrentUserIdWithoutLogon(out userId)).Success) || CIdentifier.IsNullOrEmpty(userId))
                        return result;

                    // Permissions are stored against the dictionary's element in the main
                    // dictionary, not against the dictionary's own kind id. Every grant and deny
                    // method in this class uses the same element id.
                    result.Check(P.VerifyAccessToElement(userId, dict.ElementInMainDict.Id, operationId, out access));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult GrantAccesesToDicts(IList<IDict> dicts, IList<IIdentifier> userIds, IList<IIdentifier> operationIds)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Nadanie wielu użytkownikom określonych praw do wielu słowników",
                                                        new CParamValidator("dicts", dicts),
                                                        new CParamValidator("userIds", userIds),
                                                        new CParamValidator("operationIds", operationIds));
            if (result.Error)
                return result;

            // result is replaced by the second validation. This is only reached when the first had
            // no error, so nothing is lost.
            result = EVRIVIKParamsValidator.Validate("Nadanie wielu użytkownikom określonych praw do wielu słowników",
                                                        new CParamValidator("dicts.Count", dicts.Count),
                                                        new CParamValidator("userIds.Count", userIds.Count),
                                                        new CParamValidator("operationIds.Count", operationIds.Count));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //For identificators with Id less or equal 0 fetch the user
                    foreach (IIdentifier userId in userIds)
                        if (userId.IntId <= 0)
                        {
                            IUser user = null;
                            // A failed user lookup returns at once, but identifiers earlier in the
                            // list have already had their IntId rewritten.
                            if (!result.Check(UI.GetUser(userId, out user)).Success)
                                return result;
                            // The caller's identifier object is changed in place, so it keeps the
                            // resolved IntId after this call.
                            userId.IntId = user.Id.IntId;
                        }
                    //Przygotowania list po ktorych iterowanie
                    List<IIdentifier> elementsIds = new List<IIdentifier>();
                    // One element id is added per dictionary, in list order. A dictionary whose
                    // ElementInMainDict is null throws here, and the exception is recorded by the
                    // catch below.
                    foreach (IDict dict in dicts)
                    {
                        elementsIds.Add(dict.ElementInMainDict.Id);
                    }

                    // The three lists are handed to FPermissions together, so how users, elements
                    // and operations are combined is decided there.
                    result.Check(P.GrantAccessToElement(userIds, elementsIds, operationIds));

                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult GrantAccessToDict(IDict dict, IIdentifier userId, IIdentifier operationId)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Nadanie użytkownikowi określonego prawa do słownika",
                                                new CParamValidator("dict", dict),
                                                new CParamValidator("userId", userId, null, CIdentifier.Empty),
                                                new CParamValidator("operationId", operationId, null, CIdentifier.Empty));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //User has only logonId, cannot use it in FPermissions module because all interfaces need IIdentificators with IntID properties set
                    if (userId.IntId<=0)
                    {
                        IUser user = null;
                        if (!result.Check(UI.GetUser(userId, out user)).Success)
                            return result;
                        // The resolved IntId is written into the caller's identifier, as in the
                        // list version.
                        userId.IntId = user.Id.IntId;
                    }

                    bool hasPermission = false;
                    // The existing right is checked first, so the grant below runs only when the
                    // user does not already hold it. A failed check returns without granting.
                    if (!result.Check(P.VerifyAccessToElements(userId, new IIdentifier[] { dict.ElementInMainDict.Id }/*list from one element*/, new IIdentifier[]{ operationId}/*list from one element*/, out hasPermission)).Success)
                        return result;
                    
                    if (!hasPermission)
                    {
                        // Single-element arrays reuse the list-based FPermissions call for one
                        // user, one dictionary element and one operation.
                        result.Check(P.GrantAccessToElement(new IIdentifier[] { userId }, new IIdentifier[] { dict.ElementInMainDict.Id }, new IIdentifier[] { operationId }));
                    }

                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            
            return result;
        }

        public static IResult DenyAccesesToDicts(List<IDict> dicts, List<IIdentifier> userIds, List<IIdentifier> operationIds)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Odebranie wielu użytkownikom określonych prawa do wielu słowników",
                                                        new CParamValidator("dicts", dicts),
                                                        new CParamValidator("userIds", userIds),
                                                        new CParamValidator("operationIds", operationIds));
            if (result.Error)
                return result;

            // Same two-step validation as the grant version: non-null lists first, then their
            // counts, with result replaced by the second step.
            result = EVRIVIKParamsValidator.Validate("Odebranie wielu użytkownikom określonych prawa do wielu słowników",
                                                        new CParamValidator("dicts.Count", dicts.Count),
                                                        new CParamValidator("userIds.Count", userIds.Count),
                                                        new CParamValidator("operationIds.Count", operationIds.Count));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    foreach (IIdentifier userId in userIds)//For identificators with Id less or equal 0 fetch the user
                        if (userId.IntId <= 0)
                        {
                            IUser user = null;
                            // A failed user lookup returns at once, leaving earlier identifiers
                            // already rewritten and nothing denied.
                            if (!result.Check(UI.GetUser(userId, out user)).Success)
                                return result;
                            userId.IntId = user.Id.IntId;
                        }
                    List<IIdentifier> elementsIds = new List<IIdentifier>();
                    foreach (IDict dict in dicts)
                    {
                        elementsIds.Add(dict.ElementInMainDict.Id);
                    }
                    // FPermissions receives arrays here, while the grant version passes the lists
                    // directly.
                    result.Check(P.DenyAccessToElement(userIds.ToArray(), elementsIds.ToArray(), operationIds.ToArray()));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult DenyAccessToDict(IDict dict, IIdentifier userId, IIdentifier operationId)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Odebranie użytkownikowi określonego prawa do słownika",
                                                new CParamValidator("dict", dict),
                                                new CParamValidator("userId", userId, null, CIdentifier.Empty),
                                                new CParamValidator("operationId", operationId, null, CIdentifier.Empty));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //User has only logonId, cannot use it in FPermissions
                    if (userId.IntId <= 0)
                    {
                        IUser user = null;
                        if (!result.Check(UI.GetUser(userId, out user)).Success)
                            return result;
                        userId.IntId = user.Id.IntId;
                    }
                    // Unlike GrantAccessToDict, no existing-permission check is made before
                    // denying.
                    result.Check(P.DenyAccessToElement(new IIdentifier[] { userId }, new IIdentifier[] { dict.ElementInMainDict.Id }, new IIdentifier[] { operationId }));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;            
        }

        public static IResult GrantRoleAccessToDict(IDict dict, IIdentifier roleId, IIdentifier operationId)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Nadanie użytkownikowi określonego prawa do słownika",
                                                new CParamValidator("dict", dict),
                                                new CParamValidator("roleId", roleId, null, CIdentifier.Empty),
                                                new CParamValidator("operationId", operationId, null, CIdentifier.Empty));
            if (result.Error)
                return result;

            // ElementInMainDict is validated separately because the grant below needs its Id. The
            // list version instead skips such dictionaries.
            result = EVRIVIKParamsValidator.Validate("Nadanie użytkownikowi określonego prawa do słownika",
                                                new CParamValidator("dict.ElementInMainDict", dict.ElementInMainDict));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The FPermissions result is returned directly from inside the using block, so
                    // the lock is released after the call completes. Note the argument order here
                    // is role, operation, then element.
                    return P.GrantRoleAccessToElement(roleId, operationId, dict.ElementInMainDict.Id);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions reach the local result on this path; a normal FPermissions
                // failure is already carried by the returned result.
                result.Add(ex);
            }            
            return result;
        }
        
        public static IResult GrantRolesAccessesToDicts(List<IDict> dicts, List<IIdentifier> roleIds, List<IIdentifier> operationIds)
        {
            // Only non-null lists are validated here; their counts are not checked as in the
            // user-based list methods.
            CResult result = EVRIVIKParamsValidator.Validate("Nadanie użytkownikowi określonego prawa do słownika",
                                                new CParamValidator("dicts", dicts),
                                                new CParamValidator("roleIds", roleIds),
                                                new CParamValidator("operationIds", operationIds));
            if (result.Error)
                return result;

            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //Fetch role ID when role has no ID
                    foreach (IIdentifier roleId in roleIds)
                        if (roleId.IntId <= 0)
                        {
                            IRole role;
                            // A failed role lookup returns at once, and roles earlier in the list
                            // keep their rewritten IntId.
                            if (!result.Check(R.GetRoleData(roleId, out role)).Success)
                                return result;
                            // The role identifier is updated in place, like user identifiers in
                            // the other methods.
                            roleId.IntId = role.Id.IntId;
                        }

                    List<IIdentifier> elementsIds = new List<IIdentifier>();
                    foreach (IDict dict in dicts)
                    {
                        // Dictionaries without an element in the main dictionary are skipped.
                        // elementsIds can therefore be shorter than dicts, so positions in the two
                        // lists need not line up.
                        if (dict.ElementInMainDict != null)
                            elementsIds.Add(dict.ElementInMainDict.Id);
                    }

                    // The FPermissions result is returned in place of the local one, with the
                    // element list passed last as in GrantRoleAccessToDict.
                    return P.GrantRolesAccessToElements(roleIds, operationIds, elementsIds);                    
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }
}
