/*
 * Checks whether the current user may change permissions, and reads user and element permissions
 * through the data layer. _CanChangePermissions requires the administrator role unless sa is true,
 * asking the handlers registered through AdminRequired for an owner. It then lets each handler in
 * SessionData.PermissionsChangingHandlers veto the change. The AdminRequired accessors keep
 * SessionData.AdminRequiredHandlers under a lock and pass registration errors to
 * EVRIVIKUtility.Verify. GetUserAllowedOperations reads effective permission rows for one user and
 * set, and the GetElementsDefinedPermissions and GetRoleElementsDefinedPermissions overloads fill
 * in defaults and convert Guid lists before calling the identifier-based private query.
 */
using System;
using System.Security.Principal;

#pragma warning disable 612

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

using Defs_AG = Lorvomex.Common.Defs;
using DALMaker = Lorvomex.Common.DAL.DALMaker;
using DAL_AG = Lorvomex.Common.DAL;
using System.Collections;
using System.Collections.Generic;
using System.Data;



namespace Lorvomex.Common.Users
{
  public static partial class FPermissions
  {
    #region FPermissions Metody (prywatne)

    /// <summary>
    /// Returns a result that succeeds only if the role check passed (it is skipped when sa is true)
    /// and no changing handler failed or cancelled; a denial or a cancellation is added to the
    /// result as an exception, not thrown.
    /// </summary>
    private static IResult _CanChangePermissions(DataChangeType changeType, DSEffPermissions.EffPermDataTable DT4Event, bool sa)
    {
      CResult r = EVRIVIKParamsValidator.Validate("CanChangePermissions",
        new CParamValidator("DT4Event", DT4Event, null)
        );
      // The role check and every handler call run inside the lock scope from AcquireStateLockIf,
      // and the using block releases it on each early return too.
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
      {
        IIdentifier currUserId;
        r.Check(FLoginService.GetCurrentUserId(out currUserId));
        // This test also stops on a failed parameter validation above, because r already carries
        // that failure.
        if (r.Success == false)
          return r;

        if (sa == false)
        {
          bool isAdmin=false;
          r.Check(FRoles.HasAdminRole(currUserId,out isAdmin));
          if (r.Success == false)
            return r;

          // A non-admin is denied unless the owner string from IsAdminRequired equals
          // CONDITION_COUNT_KEY; when no AdminRequired handler names an owner, an empty string is
          // compared.
          if (isAdmin == false && IsAdminRequired(changeType, DT4Event) != CONDITION_COUNT_KEY)
          {
            r.Add(new FPermAccessDeniedException(FPermissionsResources.GRANT_ACCESS_AU_ROLE_REQUIRED));
            return r;
          }
        }
        // Handlers run in registration order, and the first failure or cancellation ends the loop,
        // so later handlers are not asked.
        foreach (EventHandler<CancelPermissionsChangingEventArgs> d in SessionData.PermissionsChangingHandlers)
        {
          // Each handler gets its own DataTable.Copy() of the rows, so edits a handler makes do
          // not reach DT4Event or the next handler.
          CancelPermissionsChangingEventArgs args = new CancelPermissionsChangingEventArgs(changeType, DT4Event.Copy() as DSEffPermissions.EffPermDataTable);
          // A failed invocation is recorded in r and returns before Cancel is read.
          if ((bool)r.Check(HandlersInvoker.Invoke(d, null, args)) == false)
            return r;
          if (args.Cancel)
          {
            PermissionsActionCancelledException exception = null;
            // The reason is passed only when it is non-empty; both constructors receive the change
            // type and the vetoing handler.
            if (string.IsNullOrEmpty(args.CancelReason) == false)
              exception = new PermissionsActionCancelledException(args.CancelReason,
                      args.ChangeType, d);
            else
              exception = new PermissionsActionCancelledException(
                      args.ChangeType, d);
            r.Add(exception);
            return r;
          }
        }
      }
      return r;
    }
    #endregion
    #region FPermissions Zdarzenia

    /// <summary>
    /// Zdarzenie "AdminRequired" zgłaszane podczas sprawdzania, czy użytkownik bez roli administratora może zmienić uprawnienia.
    /// </summary>
    /// <remarks>
    /// Obsługa zdarzenia "AdminRequired" może zwrócić właściciela zmiany w argumencie zdarzenia.
    /// </remarks>
    public static event EventHandler<CancelPermissionsChangingEventArgs> AdminRequired
    {
      // Null handlers are ignored, and adding the same delegate twice is refused, so each handler
      // runs at most once per check.
      add
      {
        if (value != null)
        {
          try
          {
            // Locking on the list itself serializes concurrent add and remove calls.
            lock (SessionData.AdminRequiredHandlers)
            {
              if (SessionData.AdminRequiredHandlers.Contains(value))
                throw new PermissionsHandlerAlreadyRegisteredException();
              SessionData.AdminRequiredHandlers.Add(value);
            }
          }
          catch (Exception exception)
          {
            // The exception does not leave the accessor directly; it is wrapped in a result named
            // after the operation and handed to Verify.
            EVRIVIKUtility.Verify(new CResult("RegisterForAdminRequired", exception));
          }
        }
      }
      remove
      {
        if (value != null)
        {
          try
          {
            lock (SessionData.AdminRequiredHandlers)
            {
              // Removing a handler that was never added raises a warning exception, which is
              // handled like the add path.
              if (SessionData.AdminRequiredHandlers.Contains(value))
                SessionData.AdminRequiredHandlers.Remove(value);
              else
                throw new PermissionsHandlerNotRegisteredWarning();
            }
          }
          catch (Exception exception)
          {
            EVRIVIKUtility.Verify(new CResult("UnregisterFromAdminRequired", exception));
          }
        }
      }
    }

    #endregion FPermissions Zdarzenia

    #region FPermissions Properties (metody)

    //Called from _CanChangePermissions Only
    private static string IsAdminRequired(DataChangeType changeType, DSEffPermissions.EffPermDataTable DT4Event)
    {
      // Handlers are asked in registration order and the first non-empty Owner is returned at
      // once, so later handlers are not invoked.
      foreach (EventHandler<CancelPermissionsChangingEventArgs> d in SessionData.AdminRequiredHandlers)
      {
        CancelPermissionsChangingEventArgs args = new CancelPermissionsChangingEventArgs(changeType, DT4Event.Copy() as DSEffPermissions.EffPermDataTable);
        // A failed invocation goes to Verify rather than ending the loop; Owner is then read from
        // whatever the args hold.
        EVRIVIKUtility.Verify(HandlersInvoker.Invoke(d, null, args));
        if (string.IsNullOrEmpty(args.Owner) == false)
          return args.Owner;
      }
      // An empty string means that no handler named an owner.
      return string.Empty;
    }



    /// <summary>
    /// Builds an IN condition from either the operations' identifiers or their shortcuts and
    /// returns how many values it holds; a return of 0 comes with a null condition.
    /// </summary>
    private static int _GetConditionForOperations(DataColumn idColumn, DataColumn guidColumn, DataColumn shortcutColumn, IEnumerable<Lorvomex.Common.Users.IOperation> operations, out Lorvomex.Common.DAL.ICondition condition)
    {
      condition = null;
      if (operations != null)
      {
        List<IIdentifier> ids = new List<IIdentifier>();
        List<string> shortcuts = new List<string>();
        foreach (IOperation op in operations)
        {
          // A single null entry discards everything collected so far: the condition stays null and
          // 0 is returned.
          if (op == null)
            return 0;
          // An operation contributes its shortcut only when its identifier is null or empty; one
          // with neither an identifier nor a non-empty shortcut is skipped.
          if (CIdentifier.IsNullOrEmpty(op.Id) == false)
            ids.Add(op.Id);
          else if (op.Shortcut.Length > 0)
            shortcuts.Add(op.Shortcut);
        }
        // Identifiers win: if any operation has one, the shortcuts of the others are dropped.
        // Example: operations {Id 5} and {Shortcut "X"} give ids [5] and shortcuts ["X"], an
        // identifier condition with one value, and a return of 1.
        if (ids.Count > 0)
        {
          condition=DALMaker.MakeIdentifiersCondition(ids, idColumn, guidColumn, SSOperationType.In);
          // The count includes duplicates, since neither list is de-duplicated.
          return ids.Count;
        }
        else if (shortcuts.Count > 0)
        {
          condition=new CCondition(shortcutColumn, SSOperationType.In, shortcuts);
          return shortcuts.Count;
        }
      }
      return 0;
    }

    internal static int GetConditionForOperations(DataColumn idColumn, DataColumn guidColumn, DataColumn shortcutColumn, IEnumerable<Lorvomex.Common.Users.IOperation> operations, out Lorvomex.Common.DAL.ICondition condition)
    {
      condition = null;
      // Validation gets only the resource name and no parameters; on failure the caller gets 0 and
      // a null condition.
      if (EVRIVIKParamsValidator.Validate(FPermissionsResources.GetConditionForOperations).Success == false)
        return 0;
      return _GetConditionForOperations(idColumn, guidColumn, shortcutColumn, operations, out condition);
    }

    public static IResult GetUserAllowedOperations(IIdentifier userId, IIdentifier setId, 
      out IList<IIdentifier> allowedOperations)
    {
      // Assigned before validation, so callers receive a non-null, possibly empty, list even when
      // the method fails.
      allowedOperations = new List<IIdentifier>();
      CResult r = EVRIVIKParamsValidator.Validate(Resource.GetUserAllowedOperations,
        new CParamValidator("userId", userId, null, CIdentifier.Empty),
        new CParamValidator("setId", setId, null, CIdentifier.Empty));
      if (r.Success == false)
        return r;

      // Initialize must succeed before any lock is taken or any query is run.
      r.Check(Initialize());
      if (r.Success == false)
        return r;

      try
      {
        // The logon lock is taken first and the state lock inside it; both are released in reverse
        // order by the using blocks.
        using (FLoginService.AcquireLogonLockIf(true))
        {
          using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          {
            DSEffPermissions.EffPermDataTable userPerms = new DSEffPermissions.EffPermDataTable();
            DSEffPermissions.EKOperationsDataTable ekOperations = new DSEffPermissions.EKOperationsDataTable();


            List<IResultColumn> rc = new List<IResultColumn>();
            foreach (DataColumn column in userPerms.Columns)
              rc.Add(new CResultColumn(column));

            List<ICondition> conditions = new List<ICondition>();
            // Rows are filtered by the user's and the set's integer ids.
            conditions.Add(new CCondition(userPerms.UserIdColumn, userId.IntId));
            conditions.Add(new CCondition(SSLogic.And, userPerms.SetIdColumn, SSOperationType.Equal, setId.IntId));
            // The query fills userPerms with the rows matching both conditions; on an error r is
            // returned while allowedOperations is still empty.
            if (r.Check(_GetEffperm(userPerms, null, conditions, null, ResultSetModifiers.None)).Error)
              return r;

            if (r.Success)
            {
              // One identifier is added per row, with no de-duplication. It carries OperId alone,
              // so it compares equal to the operation's identifier by its integer id.
              foreach (DSEffPermissions.EffPermRow userPerm in userPerms.Rows)
                allowedOperations.Add(new CIdentifier(userPerm.OperId, Guid.Empty));
            }
          }
        }
      }
      catch (Exception exception)
      {
        // Exceptions from the locks, the query or the copying loop are added to r, not rethrown;
        // allowedOperations keeps whatever was added before the exception.
        r.Add(exception);
      }
      return r;
    }

    /// <summary>
    /// Zwraca kolekcję elementów z dodatkowymi informacjami na temat ich uprawnień
    /// otrzymanych na podstawie przekazanych elementów wejściowych.
    /// </summary>
    /// <param name="dpdt">Tabela typu DSDefPermissions.DefElemPermissionsDataTable ze wszystkimi potrzebnymi informacjami.</param>
    /// <param name="usersId">Tablica identyfikatorów elementów, użytkowników.</param>
    /// <param name="elemKindId">Tablica identyfikatorów rodzajów elementów.</param>
    /// <param name="operations">Tablica operacji.</param>
    /// <remarks>
    /// Operacja jest identyfikowana za pomocą pary Id-Shortcut. Element listy o dwóch pustych identyfikatorach zostanie
    /// proigonorowany.
    /// </remarks>
    /// <returns>Obiekt wyniku działania metody.</returns>
    /// <example>
    /// <para>Przykładowe zapytanie zwracające rozmiar tablicy wynikowej.</para>
    /// <code>
    /// DSDefPermissions.DefElemPermissionsDataTable dTable = null;
    /// FPermissions.GetElementsDefinedPermissions(out dTable, null, null, null);
    /// MessageBox.Show(dTable.Rows.Count.ToString());
    /// </code>
    /// </example>
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations)
    {
      // The cast picks the identifier-based five-argument overload over the obsolete Guid one,
      // since a bare null would fit both. The chain ends with no element filter, no forbidden
      // elements, dictPermissions false and a query for users.
      return GetElementsDefinedPermissions(out dpdt, usersId, elemKindId, operations, (IEnumerable<IIdentifier>)null);
    }

    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations, IEnumerable<Guid> forbiddenElementGuids)
    {
      // Passes null as the element Guids, so only forbidden elements are given.
      return GetElementsDefinedPermissions(out dpdt, usersId, elemKindId, operations, null, forbiddenElementGuids);
    }

    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations,
      IEnumerable<Guid> elementGuids, IEnumerable<Guid> forbiddenElementGuids)
    {
      // dictPermissions defaults to false.
      return GetElementsDefinedPermissions(out dpdt, false, usersId, elemKindId, operations, elementGuids, forbiddenElementGuids);
    }

    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      bool dictPermissions,
      IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations,
      IEnumerable<Guid> elementGuids, IEnumerable<Guid> forbiddenElementGuids)
    {
      // true selects a query for users; the ids given are user ids.
      return _GetElementsDefinedPermissions(out dpdt, true, dictPermissions, usersId, elemKindId, operations, elementGuids, forbiddenElementGuids);
    }

    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    public static IResult GetRoleElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      bool dictPermissions,
      IEnumerable<IIdentifier> rolesId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations,
      IEnumerable<Guid> elementGuids, IEnumerable<Guid> forbiddenElementGuids)
    {
      // false selects a query for roles; the ids given are role ids.
      return _GetElementsDefinedPermissions(out dpdt, false, dictPermissions, rolesId, elemKindId, operations, elementGuids, forbiddenElementGuids);
    }

    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    public static IResult GetRoleElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> rolesId, IEnumerable<IIdentifier> elemKindId, IEnumerable<IOperation> operations,
      IEnumerable<Guid> elementGuids, IEnumerable<Guid> forbiddenElementGuids)
    {
      // Role query with dictPermissions false.
      return _GetElementsDefinedPermissions(out dpdt, false, false, rolesId, elemKindId, operations, elementGuids, forbiddenElementGuids);
    }


    /// <summary>
    /// Converts the Guid lists to identifier lists and forwards every other argument unchanged.
    /// </summary>
    [Obsolete("Proszę używać metody z parametrem - listą elementów typu IEnumerable<IIdentifier>")]
    [ObsoleteFrom("12.0.50.0")]
    static IResult _GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      bool queryForUsers, 
      bool dictPermissions,
      IEnumerable<IIdentifier> usersOrRolesIds, IEnumerable<IIdentifier> elemKindIds, IEnumerable<IOperation> operations,
      IEnumerable<Guid> elementGuids, IEnumerable<Guid> forbiddenElementGuids)
    {
      // The out table is set to null first, so it is defined when validation fails.
      dpdt = null;
      CResult r = EVRIVIKParamsValidator.Validate("GetElementsDefinedPermissions");
      if (r.Success == false)
        return r;
      // A null Guid sequence stays null and an empty one becomes an empty list, so the difference
      // between the two is passed on unchanged.
      List<IIdentifier> elementsIds = elementGuids != null ? new List<IIdentifier>() : null;
      List<IIdentifier> forbiddenElementsIds = forbiddenElementGuids != null ? new List<IIdentifier>() : null;
      // Each Guid becomes a CIdentifier built from that Guid alone.
      if (elementGuids != null)
        foreach (Guid guid in elementGuids)
          elementsIds.Add(new CIdentifier(guid));
      if (forbiddenElementGuids != null)
        foreach (Guid guid in forbiddenElementGuids)
          forbiddenElementsIds.Add(new CIdentifier(guid));

      // Both lists are List<IIdentifier>, so overload resolution picks the identifier-based
      // private method, not this one, and the call does not recurse.
      r.Check(_GetElementsDefinedPermissions(out dpdt, queryForUsers, dictPermissions, usersOrRolesIds, elemKindIds, operations, elementsIds, forbiddenElementsIds));

      return r;
    }

    #endregion
    #region GetElementsDefinedPermissions
    
    /// <summary>
    /// Passes null for elementsIds, so only the forbidden elements are given.
    /// </summary>
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> usersId, 
      IEnumerable<IIdentifier> elemKindIds, 
      IEnumerable<IOperation> operations,
      IEnumerable<IIdentifier> forbiddenElementsIds)
    {
      return GetElementsDefinedPermissions(out dpdt, usersId, elemKindIds, operations, null, forbiddenElementsIds);
    }
    /// <summary>
    /// dictPermissions defaults to false.
    /// </summary>
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> usersId, 
      IEnumerable<IIdentifier> elemKindIds, 
      IEnumerable<IOperation> operations,
      IEnumerable<IIdentifier> elementsIds,
      IEnumerable<IIdentifier> forbiddenElementsIds)
    {
      return GetElementsDefinedPermissions(out dpdt, false, usersId, elemKindIds, operations, elementsIds, forbiddenElementsIds);
    }

    /// <summary>
    /// true makes the identifiers in usersId user ids for the private query.
    /// </summary>
    public static IResult GetElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      bool dictPermissions,
      IEnumerable<IIdentifier> usersId, 
      IEnumerable<IIdentifier> elemKindIds, 
      IEnumerable<IOperation> operations,
      IEnumerable<IIdentifier> elementsIds,
      IEnumerable<IIdentifier> forbiddenElementsIds)
    {
      return _GetElementsDefinedPermissions(out dpdt, true, dictPermissions, usersId, elemKindIds, operations, elementsIds, forbiddenElementsIds);
    }

    /// <summary>
    /// false makes the identifiers in rolesId role ids for the private query.
    /// </summary>
    public static IResult GetRoleElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      bool dictPermissions,
      IEnumerable<IIdentifier> rolesId, 
      IEnumerable<IIdentifier> elemKindIds, 
      IEnumerable<IOperation> operations,
      IEnumerable<IIdentifier> elementsIds,
      IEnumerable<IIdentifier> forbiddenElementsIds)
    {
      return _GetElementsDefinedPermissions(out dpdt, false, dictPermissions, rolesId, elemKindIds, operations, elementsIds, forbiddenElementsIds);
    }

    /// <summary>
    /// Role query with dictPermissions false.
    /// </summary>
    public static IResult GetRoleElementsDefinedPermissions(out DSDefPermissions.DefElemPermissionsDataTable dpdt,
      IEnumerable<IIdentifier> rolesId, 
      IEnumerable<IIdentifier> elemKindId, 
      IEnumerable<IOperation> operations,
      IEnumerable<IIdentifier> elementsIds, 
      IEnumerable<IIdentifier> forbiddenElementsIds)
    {
      return _GetElementsDefinedPermissions(out dpdt, false, false, rolesId, elemKindId, operations, elementsIds, forbiddenElementsIds);
    }
    #endregion
  }
}
