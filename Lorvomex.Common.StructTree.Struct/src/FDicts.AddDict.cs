/*
 * Manages dictionaries: adds a new one, revokes role permissions on dictionaries, dispatches
 * change notifications, maps dictionaries to and from DictionariesRow rows, and turns save errors
 * into conflict info. Permissions are granted and revoked on each dictionary's ElementInMainDict
 * identifier rather than on the dictionary id. Adding a dictionary runs in one required
 * TransScope. The element kind, the row, the main-dictionary element, the referenced elements and
 * the creator's permissions are written in that order. Synchronous handlers then run before the
 * scope is completed. Asynchronous DictionaryChanged handlers are invoked only after the scope is
 * disposed. Handler lists are read from SessionData and guarded by locking the list object itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.StructTree.Struct
{
  public static partial class FDicts
  {
    /// <summary>
    /// Validation runs in two passes because reading dict.ElementInMainDict on a null dict would
    /// throw, so the element is checked only after dict itself is known to be non-null. Role and
    /// operation ids reject both null and CIdentifier.Empty. On success the permission service's
    /// result is returned as is; an exception is appended to the validation result instead.
    /// </summary>
    public static IResult DenyRoleAccessToDict(IDict dict, IIdentifier roleId, IIdentifier operationId)
    {
      CResult result = EVRIVIKParamsValidator.Validate ("Usunięcie z roli określonego prawa do słownika", new IParamValidator[3]
      {
        new CParamValidator ("dict", dict,  null),
        new CParamValidator ("roleId", roleId, new object[2]
        {
          null,
          CIdentifier.Empty
        }),
        new CParamValidator ("operationId", operationId, new object[2]
        {
          null,
          CIdentifier.Empty
        })
      });
      if (result.Error)
        return result;
      result.Add (EVRIVIKParamsValidator.Validate ("Usunięcie z roli określonego prawa do słownika", new IParamValidator[1]
      {
        new CParamValidator ("dict.ElementInMainDict", dict.ElementInMainDict,  null)
      }));
      // Stops when validation failed or when FDicts.Initialize does not come out successful, so no
      // permission is touched on an uninitialised module.
      if (result.Error || !(bool) result.Check (FDicts.Initialize ()))
        return result;
      try
      {
        // The permission call runs inside the scope returned by AcquireStateLockIf for
        // FirmLoggedOn, which is disposed as the return leaves the using block.
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
          return FPermissions.DenyRoleAccessToElement (roleId, operationId, dict.ElementInMainDict.Id);
      }
      catch (Exception ex)
      {
        result.Add (ex);
      }
      return result;
    }

    /// <summary>
    /// Only null lists are rejected, so empty lists pass validation and reach the permission
    /// service. Dictionaries without ElementInMainDict are skipped silently. For example, three
    /// dictionaries where one has no main element yield two element ids.
    /// </summary>
    public static IResult DenyRolesAccessToDicts(IEnumerable<IDict> dicts, List<IIdentifier> roleIds, List<IIdentifier> operationIds)
    {
      CResult result = EVRIVIKParamsValidator.Validate ("Usunięcie z ról określonych praw do słowników", new IParamValidator[3]
      {
        new CParamValidator ("dicts", dicts,  null),
        new CParamValidator ("roleIds", roleIds,  null),
        new CParamValidator ("operationIds", operationIds,  null)
      });
      if (result.Error)
        return result;
      if (!(bool) result.Check (FDicts.Initialize ()))
        return result;
      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          foreach (IIdentifier identifier in roleIds)
          {
            // A non-positive IntId means the identifier has no integer key yet. It is looked up
            // through GetRoleData, and a failed lookup aborts before any permission is revoked.
            if (identifier.IntId <= 0)
            {
              IRole role;
              if (!result.Check (FRoles.GetRoleData (identifier, out role)).Success)
                return result;
              // The resolved key is written into the caller's identifier object, so the roleIds
              // list passed below carries it, and the caller sees the change too.
              identifier.IntId = role.Id.IntId;
            }
          }
          List<IIdentifier> list = new List<IIdentifier> ();
          foreach (IDict dict in dicts)
          {
            if (dict.ElementInMainDict != null)
              list.Add (dict.ElementInMainDict.Id);
          }
          return FPermissions.DenyRolesAccessToElements (roleIds, operationIds, list);
        }
      }
      catch (Exception ex)
      {
        result.Add (ex);
      }
      return result;
    }

    [Obsolete("Używaj metody VerifyAccessToDict(IDict dict, IIdentifier operationId, out bool permissionOK)", false)]
    [ObsoleteFrom("12.0.33.0")]
    public static IResult HasPermissionToModify(IDict dict, out bool permissionOK)
    {
      // Delegates to VerifyAccessToDict with the session's edit-dictionary operation id as the
      // operation to check.
      return FDicts.VerifyAccessToDict (dict, FDicts.SessionData.EditDictOperationId, out permissionOK);
    }

    /// <summary>
    /// Queues every registered asynchronous handler through FCommonServer.BeginInvoke and does
    /// nothing while replication is in progress. Add reports the new dictionary, while Modify and
    /// Delete report the old one. Any other change type passes a null dict. Each dispatch has its
    /// own try, so one failing handler does not stop the remaining ones; its exception is collected
    /// in the result.
    /// </summary>
    private static IResult OnDictionaryChanged(IDict oldDict, IDict newDict, DataChangeType changeType)
    {
      // A validator list with no entries only builds a result carrying the resource message; the
      // method continues only when that result converts to true.
      CResult result = EVRIVIKParamsValidator.Validate (FDictsResources.OnDictonaryAdd, new IParamValidator[0]);
      if (!(bool) result)
        return result;
      try
      {
        if (!ReplicationScope.ReplicationInProgress)
        {
          foreach (ResultEventHandler<DictionaryEventArgs> dictionaryChangedHandler in FDicts.m_DictionaryChangedHandlers)
          {
            try
            {
              IDict dict = null;
              switch (changeType)
              {
                case DataChangeType.Add:
                  dict = newDict;
                  break;
                case DataChangeType.Modify:
                case DataChangeType.Delete:
                  dict = oldDict;
                  break;
              }
              FCommonServer.BeginInvoke<ResultEventHandler<DictionaryEventArgs>, DictionaryEventArgs> (null, dictionaryChangedHandler, new DictionaryEventArgs (dict, changeType), null, null);
            }
            catch (Exception ex)
            {
              result.Add (ex);
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add (ex);
      }
      return result;
    }

    /// <summary>
    /// The list is per SessionData, so registrations belong to the session, and the list instance
    /// doubles as the lock object in the event accessors.
    /// </summary>
    private static List<ResultEventHandler<DictionaryEventArgs>> m_DictionaryChangedHandlers
    {
      get
      {
        return FDicts.SessionData.DictionaryChangedHandlers;
      }
    }

    /// <summary>
    /// Registering a delegate that is already in the list throws
    /// DictHandlerAlreadyRegisteredException instead of being ignored. Removing a delegate that is
    /// not registered throws DictHandlerNotRegisteredWarning.
    /// </summary>
    public static event ResultEventHandler<DictionaryEventArgs> DictionaryChanged
    {
      add
      {
        lock (FDicts.m_DictionaryChangedHandlers)
        {
          if (!FDicts.m_DictionaryChangedHandlers.Contains (value))
            FDicts.m_DictionaryChangedHandlers.Add (value);
          else
            throw new DictHandlerAlreadyRegisteredException ();
        }
      }
      remove
      {
        lock (FDicts.m_DictionaryChangedHandlers)
        {
          if (!FDicts.m_DictionaryChangedHandlers.Remove (value))
            throw new DictHandlerNotRegisteredWarning ();
        }
      }
    }

    /// <summary>
    /// A session list kept apart from the asynchronous handlers, so a delegate may be registered in
    /// both.
    /// </summary>
    private static List<ResultEventHandler<DictionaryEventArgs>> m_Synchronous_DictionaryChangedHandlers
    {
      get
      {
        return FDicts.SessionData.Synchronous_DictionaryChangedHandlers;
      }
    }

    /// <summary>
    /// Follows the same duplicate and missing-delegate rules as DictionaryChanged, but uses its own
    /// list and lock.
    /// </summary>
    public static event ResultEventHandler<DictionaryEventArgs> Synchronous_DictionaryChanged
    {
      add
      {
        lock (FDicts.m_Synchronous_DictionaryChangedHandlers)
        {
          if (!FDicts.m_Synchronous_DictionaryChangedHandlers.Contains (value))
            FDicts.m_Synchronous_DictionaryChangedHandlers.Add (value);
          else
            throw new DictHandlerAlreadyRegisteredException ();
        }
      }
      remove
      {
        lock (FDicts.m_Synchronous_DictionaryChangedHandlers)
        {
          if (!FDicts.m_Synchronous_DictionaryChangedHandlers.Remove (value))
            throw new DictHandlerNotRegisteredWarning ();
        }
      }
    }

    /// <summary>
    /// Unlike the two events above, a null delegate is ignored on both add and remove. Duplicates
    /// and unknown delegates still throw.
    /// </summary>
    public static event EventHandler<CancelDictionaryChangingEventArgs> DictionaryChanging
    {
      add
      {
        if (value == null)
          return;
        lock (FDicts.m_ChangingHandlers)
        {
          if (FDicts.m_ChangingHandlers.Contains (value))
            throw new DictHandlerAlreadyRegisteredException ();
          FDicts.m_ChangingHandlers.Add (value);
        }
      }
      remove
      {
        if (value == null)
          return;
        lock (FDicts.m_ChangingHandlers)
        {
          if (!FDicts.m_ChangingHandlers.Contains (value))
            throw new DictHandlerNotRegisteredWarning ();
          FDicts.m_ChangingHandlers.Remove (value);
        }
      }
    }

    /// <summary>
    /// Takes kind data (shortcut, name, owner, handlers, table name) from the joined
    /// ElementKindsRow when present, otherwise from a lookup by ElementKindId. Returns null when
    /// that lookup fails or reports ElementKindNotFoundWarning. Null element columns become null
    /// identifiers. ChangesLogged, HasAccount, Guid, DictsType and EditableInUI come straight from
    /// the row.
    /// </summary>
    internal static IDict InstanceFromRow(DataSetStruct.DictionariesRow row)
    {
      IElementKind ek = null;
      if (row.ElementKindsRow != null)
      {
        ek = FElementKind.InstanceFromRow (row.ElementKindsRow);
      }
      else
      {
        // The identifier is built from the integer key alone, paired with an empty Guid.
        IResult result = FElementKind.GetElementKind (new CIdentifier(row.ElementKindId, Guid.Empty), out ek);
        if (!result.Success || result.HasWarnings (true, typeof (ElementKindNotFoundWarning)))
          return null;
      }
      IIdentifier nonSetElementId = null;
      IIdentifier suggestedElementId = null;
      IIdentifier defaultElementId = null;
      if (!row.IsDefaultElementIdNull ())
        defaultElementId = new CIdentifier(row.DefaultElementId);
      if (!row.IsSuggestedElementIdNull ())
        suggestedElementId = new CIdentifier(row.SuggestedElementId);
      if (!row.IsNonSetElementIdNull ())
        nonSetElementId = new CIdentifier(row.NonSetElementId);
      return new CDict(ek.Id.IntId, ek.Id.GuidId, ek.Shortcut, ek.Name, ek.Owner, ek.InfoHandler, ek.BulkInfoHandler, row.ChangesLogged, row.HasAccount, null, defaultElementId, suggestedElementId, nonSetElementId, null, row.Guid, (FDicts.DictsType)row.DictsType, row.EditableInUI)
      {
          BaseTableName = ek.BaseTableName,
          BaseTableSchema = ek.BaseTableSchema
      };
    }

    /// <summary>
    /// Element references that are null or carry an empty Guid are stored as database nulls.
    /// DictsType is written only when the type is not NotSet, so NotSet leaves the column's
    /// existing value in place.
    /// </summary>
    private static void InstanceToRow(IDict d, DataSetStruct.DictionariesRow r)
    {
      // For example, a dictionary whose Id equals CIdentifier.Empty gets ElementKindId -1 and a
      // freshly generated Guid. Otherwise both keys are copied from its Id.
      r.ElementKindId = !d.Id.Equals (CIdentifier.Empty) ? d.Id.IntId : -1;
      r.Guid = !d.Id.Equals (CIdentifier.Empty) ? d.Id.GuidId : Guid.NewGuid ();
      r.ChangesLogged = d.ChangesLogged;
      r.HasAccount = d.HasAccount;
      if (d.DefaultElement == null || d.DefaultElement.GuidId == Guid.Empty)
        r.SetDefaultElementIdNull ();
      else
        r.DefaultElementId = d.DefaultElement.GuidId;
      if (d.SuggestedElement == null || d.SuggestedElement.GuidId == Guid.Empty)
        r.SetSuggestedElementIdNull ();
      else
        r.SuggestedElementId = d.SuggestedElement.GuidId;
      if (d.EmptyElement == null || d.EmptyElement.GuidId == Guid.Empty)
        r.SetNonSetElementIdNull ();
      else
        r.NonSetElementId = d.EmptyElement.GuidId;
      if (d.Type != FDicts.DictsType.NotSet)
        r.DictsType = (int) d.Type;
      r.EditableInUI = d.EditableInUI;
    }

    /// <summary>
    /// While FDatabase.Processing is set, the add runs without a permission scope. Otherwise it
    /// runs under a PermissionScope that inherits the ambient settings and requests
    /// AddDictPermissionRequest. The created row is discarded.
    /// </summary>
    private static IResult _AddDict(IDict dict)
    {
      DataSetStruct.DictionariesRow dr;
      if (FDatabase.Processing)
        return FDicts._AddDict (dict, out dr);
      using (new PermissionScope (PermissionScopeOption.UseInherited, new PermissionRequest[1]
      {
        FDicts.AddDictPermissionRequest
      }))
        return FDicts._AddDict (dict, out dr);
    }

    /// <summary>
    /// CanChangeDict is consulted before any write. Every write below shares one required
    /// TransScope, so an early return or exception before Complete leaves nothing committed. dr is
    /// null on an early validation failure and otherwise holds the created row.
    /// </summary>
    private static IResult _AddDict(IDict dict, out DataSetStruct.DictionariesRow dr)
    {
      dr = null;
      CResult result = new CResult (FDictsResources.AddingNewDictionary);
      result.Add (FDicts.CanChangeDict (null, dict, DataChangeType.Add));
      if (!result.Success)
        return result;
      using (TransScope transScope = new TransScope (TransactionScopeOption.Required))
      {
        // SaveElementKind may alter the dictionary's DataState. The captured value is restored so
        // later steps and callers still see the caller's original state.
        DataState dataState = dict.DataState;
        result.Add (FElementKind.SaveElementKind (dict));
        if (!result.Success)
          return result;
        if (dict.DataState != dataState)
          dict.DataState = dataState;
        DataSetStruct.DictionariesDataTable dictionariesDataTable = new DataSetStruct.DictionariesDataTable ();
        dr = dictionariesDataTable.NewDictionariesRow ();
        FDicts.InstanceToRow (dict, dr);
        // The three element columns are cleared even though InstanceToRow filled them. They are
        // set again only after those elements are saved below, and the row is then saved a second
        // time.
        dr.SetDefaultElementIdNull ();
        dr.SetSuggestedElementIdNull ();
        dr.SetNonSetElementIdNull ();
        dictionariesDataTable.Rows.Add (dr);
        // Inside a conflict action the new row is registered as a conflict, keyed by its Guid
        // column; if registration fails, the add stops there.
        if (ObjectWriteScope.IsConflictAction && !(bool) result.Add (FConflicts.RegisterConflictInScope (dr, null, dictionariesDataTable.GuidColumn)))
          return result;
        if (!result.Success)
          return result;
        IIdentifier id = null;
        // An ordinary dictionary becomes an element whose kind is the main dictionary, while the
        // main dictionary refers to its own id. Failing to obtain the main dictionary throws,
        // which escapes the method without completing the transaction.
        if (dict.Id.GuidId != FDicts.GUID_MAIN_DICT)
        {
          result.Add (FDicts._GetMainDict(out id));
          if (!result.Success || id == null)
            throw new Exception ("Nie można pobrać instancji głównego słownika.");
        }
        else
          id = dict.Id;
        // The flag is raised only for the element save and cleared in finally, so an exception
        // from SaveElement cannot leave it set.
        FDicts.m_InternalCall = true;
        try
        {
          if (dict.ElementInMainDict == null)
          {
            // The new element reuses dict.Id as its own id, so the dictionary and its
            // main-dictionary element share an identifier. An empty account number is assigned
            // explicitly.
            CElement element = new CElement (dict.Id, dict.Shortcut, dict.Name, dict.Active, string.Empty, string.Empty, dict.ExtendedAttributes, id);
            element.AccountNo = string.Empty;
                        element.DataState = DataState.Added;
            result.Add (FElements.SaveElement (element));
            dict.ElementInMainDict = element;
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
              dict.ElementInMainDict.CompleteRead = true;
          }
          else
          {
            // An existing main-dictionary element is realigned with the dictionary: Guid-only id,
            // shortcut, title, attributes, activity and an empty account number. It is then saved.
            dict.ElementInMainDict.Id = new CIdentifier(dict.Id.GuidId);
            dict.ElementInMainDict.Shortcut = dict.Shortcut;
            dict.ElementInMainDict.Title = dict.Name;
            dict.ElementInMainDict.ElementKind = FDicts.m_MainDictId;
            dict.ElementInMainDict.ExtendedAttributes = dict.ExtendedAttributes;
            dict.ElementInMainDict.AccountNo = string.Empty;
            dict.ElementInMainDict.Active = dict.Active;
            result.Add (FElements.SaveElement (dict.ElementInMainDict));
          }
        }
        finally
        {
          FDicts.m_InternalCall = false;
        }
        if (!result.Success)
          return result;
        // First save of the row, with its element columns still null.
        result.Add (DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dictionariesDataTable)));
        if (!result.Success)
          return result;
        // Each referenced element is saved with the new dictionary as its kind, and its Guid is
        // then put into the row. The Success test in each condition skips later saves once one
        // fails.
        if (dict.DefaultElementInstance != null && result.Success)
        {
          dict.DefaultElementInstance.ElementKind = dict.Id;
          result.Add (FElements.SaveElement (dict.DefaultElementInstance));
          dictionariesDataTable[0].DefaultElementId = dict.DefaultElement.GuidId;
        }
        if (dict.SuggestedElementInstance != null && result.Success)
        {
          dict.SuggestedElementInstance.ElementKind = dict.Id;
          result.Add (FElements.SaveElement (dict.SuggestedElementInstance));
          dictionariesDataTable[0].SuggestedElementId = dict.SuggestedElement.GuidId;
        }
        if (dict.EmptyElementInstance != null && result.Success)
        {
          dict.EmptyElementInstance.ElementKind = dict.Id;
          result.Add (FElements.SaveElement (dict.EmptyElementInstance));
          dictionariesDataTable[0].NonSetElementId = dict.EmptyElement.GuidId;
        }
        // ADO.NET keeps a changed Added row in the Added state, so Modified appears only when the
        // first save accepted the row and an element id was set afterwards. Only then, and never
        // inside a conflict action, is the row saved again.
        if (result.Success && dictionariesDataTable[0].RowState == DataRowState.Modified && !ObjectWriteScope.IsConflictAction)
          result.Add (DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dictionariesDataTable)));
        // The creating user receives every configured dictionary operation on the new dictionary's
        // main element; the main dictionary itself gets none. Ids that are null or empty are
        // skipped. For example, with only the edit and delete ids set, the array holds two
        // operations.
        if (result.Success && dict.Id.GuidId != FDicts.GUID_MAIN_DICT)
        {
          List<IIdentifier> operationIdList = new List<IIdentifier> ();
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.EditElementsOperationId))
            operationIdList.Add (FDicts.SessionData.EditElementsOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.AddElementsOperationId))
            operationIdList.Add (FDicts.SessionData.AddElementsOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.DeleteElementsOperationId))
            operationIdList.Add (FDicts.SessionData.DeleteElementsOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.ChangeActivityOperationId))
            operationIdList.Add (FDicts.SessionData.ChangeActivityOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.EditDictOperationId))
            operationIdList.Add (FDicts.SessionData.EditDictOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.DeleteDictOperationId))
            operationIdList.Add (FDicts.SessionData.DeleteDictOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.EditAttributesOperationId))
            operationIdList.Add (FDicts.SessionData.EditAttributesOperationId);
          if (!CIdentifier.IsNullOrEmpty (FDicts.SessionData.DelegateOperationId))
            operationIdList.Add (FDicts.SessionData.DelegateOperationId);
          if (operationIdList.Count > 0)
          {
            IIdentifier userId = null;
            result.CheckAndVerify (FLoginService.GetCurrentUserIdWithoutLogon(out userId));
            // No grant is made when the current user id cannot be obtained or is empty.
            if (!CIdentifier.IsNullOrEmpty (userId))
            {
              CResult grantResult = null;
              // Locking SessionData serialises grants made while adding dictionaries in this
              // session. AddingNewDict is true only during the grant call and is reset in finally,
              // even if the grant throws.
              lock (FDicts.SessionData)
              {
                try
                {
                  FDicts.SessionData.AddingNewDict = true;
                  grantResult = new CResult (FPermissions.GrantAccessToElement (new IIdentifier[1]
                  {
                    userId
                  }, new IIdentifier[1]
                  {
                    dict.ElementInMainDict.Id
                  }, operationIdList.ToArray()));
                }
                finally
                {
                  FDicts.SessionData.AddingNewDict = false;
                }
              }
              // Errors of type FPermOperationNotFoundException are removed, so an operation that
              // is not defined does not fail the add. Any other grant error still reaches the
              // result.
              if (grantResult.HasErrors (true, typeof (FPermOperationNotFoundException)))
              {
                Exception[] errors = grantResult.GetErrors (true, typeof (FPermOperationNotFoundException));
                grantResult.RemoveError (errors);
              }
              result.CheckAndVerify (grantResult);
            }
          }
        }
        // Synchronous handlers run before Complete, so a failure they report leaves the
        // transaction uncompleted.
        if ((bool) result)
          result.Check (FDicts.Invoke_Synchronous_DictionaryChanged (dict, DataChangeType.Add));
        if (result.Success)
          transScope.Complete ();
        // A copy of the dictionary is cached only after a successful add and only outside
        // common-data sessions.
        if (result.Success && FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.CommonData)
          FDicts.SessionData.AddDictToCache (new CDict (dict));
      }
      // Asynchronous notification happens after the transaction scope has been disposed, so it is
      // raised only when every earlier step succeeded.
      if ((bool) result)
        result.Check (FDicts.InvokeDictionaryChanged (dict, DataChangeType.Add));
      return result;
    }

    /// <summary>
    /// Maps unique-constraint names to user messages for DALSaveUQConstraintException only. Any
    /// other type returns an empty dictionary.
    /// </summary>
    public static Dictionary<string, string> GetExceptionInterpretations(Type exType)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string> ();
      if (exType == typeof (DALSaveUQConstraintException))
      {
        dictionary.Add ("UC_ElementKinds_Shortcut", "Istnieje już słownik o tym samym kodzie");
        dictionary.Add ("UC_ElementKinds_GUID", "Istnieje już słownik o tym samym identyfikatorze globalnym");
      }
      return dictionary;
    }

    /// <summary>
    /// Works on a copy of the save result. For each unique-constraint error it adds an info message
    /// and collects the identifiers of the objects already holding the value. Lookups run in a
    /// RequiresNew scope, separate from the ambient transaction. A failed lookup or a not-found
    /// warning returns at once without a conflict exception. Any collected id produces one
    /// ObjectConflictException with UnDecided status.
    /// </summary>
    private static CResult DalSaveExceptionsInterpreter(CResult res, IDict dict)
    {
      IList<IIdentifier> identifiers = new List<IIdentifier>();
      CResult cresult = new CResult (res);
      if (!cresult.Success)
      {
        using (new TransScope (TransactionScopeOption.RequiresNew))
        {
          foreach (Exception error in cresult.GetErrors (false, typeof (DALSaveUQConstraintException)))
          {
            DALSaveUQConstraintException ex = (DALSaveUQConstraintException) error;
            if (ex.UQConstraintName == "UC_ElementKinds_Shortcut")
            {
              cresult.AddInfo (EVRIVIKUtility.FormatString ("Istnieje już słownik o kodzie \"{0}\"", dict.Shortcut));
              DataSetStruct.DictionariesRow drD = null;
              // A duplicate shortcut is traced to the dictionary that already uses it; the Guid of
              // its row becomes the conflicting id.
              IResult dictByShortcut = FDicts._GetDictByShortcut (dict.Shortcut, out drD);
              if (dictByShortcut.Error || dictByShortcut.HasWarnings (true, typeof (DictNotFoundWarning)))
              {
                cresult.Add (dictByShortcut);
                return cresult;
              }
              if (drD != null)
                identifiers.Add (new CIdentifier(drD.Guid));
            }
            if (ex.UQConstraintName == "UC_ElementKinds_GUID")
            {
              // On a Guid collision the conflicting object carries the same id as the new
              // dictionary, so dict.Id itself is recorded.
              cresult.AddInfo (EVRIVIKUtility.FormatString ("Istnieje już słownik o identyfikatorze globalnym \"{0}\"", dict.Id.GuidId.ToString()));
              identifiers.Add (dict.Id);
            }
            if (ex.UQConstraintName == "UC_Elements_Position_ElementKindId")
            {
              IElement element = null;
              // A position clash is traced through the main element's kind and account number to
              // the element already occupying that position.
              IResult elementByKindAndAccount = FElements.GetElementByKindAndAccount (dict.ElementInMainDict.ElementKind.GuidId, dict.ElementInMainDict.AccountNo, true, out element);
              if (elementByKindAndAccount.Error || elementByKindAndAccount.HasWarnings (true, typeof (ElementNotFoundWarning)))
              {
                cresult.Add (elementByKindAndAccount);
                return cresult;
              }
              cresult.AddInfo (EVRIVIKUtility.FormatString ("Istnieje już element o pozycji odpowiadający słownikowi \"{0}\"", dict.ElementInMainDict.AccountNo));
              if (element != null)
                identifiers.Add (element.Id);
            }
          }
        }
      }
      if (identifiers.Count > 0)
      {
        ObjectConflictException ex = new ObjectConflictException (dict, identifiers, ConflictStatus.UnDecided);
        cresult.Add (ex);
      }
      return cresult;
    }

    /// <summary>
    /// dictId must be non-empty and carry the Local kind flag. Each attribute the dictionary
    /// refuses to add updates, through CopyFrom, every existing attribute with the same Name that
    /// differs from it. The dictionary is then saved through SaveDict. An exception is recorded
    /// together with an info message naming the save operation.
    /// </summary>
    [ObsoleteFrom("13.1.405.0")]
    [Obsolete("Proszę używać FDicts.Save", false)]
    public static IResult ModifyExAttributesOfDict(IIdentifier dictId, IEnumerable<IExAttribute> exAttrs)
    {
      CResult result = EVRIVIKParamsValidator.Validate (Resources.ModifyExAttributesOfElement, new IParamValidator[2]
      {
        new CParamValidator ("dictId", dictId, !CIdentifier.IsNullOrEmpty (dictId) && (dictId.Kind & IdentifierKind.Local) != 0),
        new CParamValidator ("exAttrs", exAttrs,  null)
      });
      try
      {
        IDict instance;
        result.CheckAndVerify (FDicts.GetDict (dictId, out instance));
        if (exAttrs != null)
        {
          foreach (IExAttribute attr in exAttrs)
          {
            if (!instance.AddExtendedAttribute (attr.Title, attr.Name, attr.Value, attr.AccessFlag, attr.InheritedFlag))
            {
              foreach (CExAttribute extendedAttribute in instance.ExtendedAttributes)
              {
                if (extendedAttribute.Name.Equals (attr.Name) && !extendedAttribute.Equals (attr))
                  extendedAttribute.CopyFrom (attr);
              }
            }
          }
        }
        result.CheckAndVerify (FDicts.SaveDict (instance));
      }
      catch (Exception ex)
      {
        result.Add (ex);
        result.AddInfo (EVRIVIKUtility.FormatString (FDictsResources.RUI_EXC_ERROR, FDictsResources.SaveDict));
      }
      return result;
    }

    [ObsoleteFrom("13.1.405.0")]
    [Obsolete("Proszę używać FDicts.Save", false)]
    public static IResult SetInheritedExAttributesOfDict(IIdentifier dictId, IEnumerable<IExAttribute> attributesInherited, IEnumerable<IExAttribute> deletedAtributes)
    {
      // Merges inherited attributes the same way as ModifyExAttributesOfDict and then removes the
      // deleted attributes by name. Because removal comes after merging, an attribute named in
      // both lists ends up removed. A null list is skipped. Exceptions are recorded with the same
      // info message.
      CResult result = EVRIVIKParamsValidator.Validate (Resources.ModifyExAttributesOfElement, new IParamValidator[1]
      {
        new CParamValidator ("dictId", dictId, !CIdentifier.IsNullOrEmpty (dictId) && (dictId.Kind & IdentifierKind.Local) != 0)
      });
      try
      {
        IDict instance;
        result.CheckAndVerify (FDicts.GetDict (dictId, out instance));
        if (attributesInherited != null)
        {
          foreach (IExAttribute attr in attributesInherited)
          {
            if (!instance.AddExtendedAttribute (attr.Title, attr.Name, attr.Value, attr.AccessFlag, attr.InheritedFlag))
            {
              foreach (CExAttribute extendedAttribute in instance.ExtendedAttributes)
              {
                if (extendedAttribute.Name.Equals (attr.Name) && !extendedAttribute.Equals (attr))
                  extendedAttribute.CopyFrom (attr);
              }
            }
          }
        }
        if (deletedAtributes != null)
        {
          foreach (IExAttribute exAttribute in deletedAtributes)
            instance.RemoveExtendedAttribute (exAttribute.Name);
        }
        result.CheckAndVerify (FDicts.SaveDict (instance));
      }
      catch (Exception ex)
      {
        result.Add (ex);
        result.AddInfo (EVRIVIKUtility.FormatString (FDictsResources.RUI_EXC_ERROR, FDictsResources.SaveDict));
      }
      return result;
    }
  }
}
