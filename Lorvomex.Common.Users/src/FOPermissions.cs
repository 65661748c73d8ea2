/*
 * Registers named groups of operations as element kinds and removes them, reads which operations a
 * user holds through effective permissions, checks access, counts users granted an operation, and
 * switches defined permissions on or off. Many public methods validate their parameters, take the
 * logon lock and the firm-logged-on state lock, delegate to a private helper, and fold failures
 * and caught exceptions into the returned result rather than throwing. Granted-operation reads go
 * through _GetGrantedOperations, which joins operations, element kinds, set definitions and
 * effective permissions for one user. Access checks go through _VerifyAccess, which maps the
 * operation ids granted by the permission layer back to the caller's operation objects. User
 * counts merge the current effective-permission table with its history table.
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
  public static class FOPermissions
  {
    /// <summary>
    /// Key under which _VerifyAccess stores the number of granted operations in the result data; it
    /// stores 0 when the permission check yields no list.
    /// </summary>
    const string GRANTED_COUNT_KEY = @"{4E4F0FAA-3101-4fe7-8539-36F8C9D243B7}";
    static FOPermissions()
    {
    }
    #region Public Section
    #region Installation, Uninstallation
    /// <summary>
    /// The element kind name is the operset alone and owner is ignored, so two owners with the same
    /// operset resolve to the same element kind in both Install and _GetGrantedOperations.
    /// </summary>
    internal static string GetElemKindName(string owner, string operset)
    {
      return operset;
    }
    /// <summary>
    /// Uses a freshly generated guid, which is only applied if a new element kind has to be
    /// created; the guid is not returned to the caller.
    /// </summary>
    public static IResult Install(string owner, string operset, IEnumerable<IOperation> operations)
    {
      return Install(Guid.NewGuid(), owner, operset, operations);
    }
    public static IResult Install(Guid ekGuid, string owner, string operset, IEnumerable<IOperation> operations)
    {

      // The validation result becomes the single result object that every later step adds to or
      // checks against.
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.InstallOperationsPermissions);
      if (!res.Success)
      {
        return res;
      }

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IElementKind ek;

          String shortcut = GetElemKindName(owner, operset);
          IList<IElementKind> eks;
          // Name-like lookup of an existing element kind; if several come back, only the first in
          // the returned order is reused.
          res.Check(FElementKind.Filter.ByNameLike(shortcut, out eks));
          if (!res.Success)
          {
            return res;
          }
          if (eks.Count > 0)
          {
            ek = eks[0];
          }
          else
          {
            // The shortcut serves as both name arguments, and the caller's guid is set before
            // saving so a later Uninstall(ekGuid, ...) can find this kind.
            ek = new CElementKind(shortcut, shortcut, owner);
            ek.Id.GuidId = ekGuid;
            // A using over null is legal in C#, so a new SkipSessionCommonDataScope is opened only
            // when none is active; an outer scope is neither duplicated nor disposed early here.
            using (SkipSessionCommonDataScope.Active ? null : new SkipSessionCommonDataScope())
            {
              res.Check(FElementKind.SaveElementKind(ek));
            }
            if (!res.Success)
            {
              return res;
            }
          }

          bool exist = false;

          // The outcome of the security check goes to Verify rather than into res, so res is not
          // updated with it.
          EVRIVIKUtility.Verify(FPermissions.IsElementKindAlreadySecured(ek.Id, out exist));

          // First install: the kind is secured under the all-data set definition together with
          // every passed operation in one call.
          if (!exist)
          {
            IIdentifier allDataSetId = new CIdentifier(FEssets.AllDataSetDefGuid);
            IESetDefinition setDef;
            res.Add(FEssets.GetESetDefinition(allDataSetId, out setDef));
            if (!res.Success)
            {
              return res;
            }
            if (setDef == null)
            {
              // A missing set definition is turned into a not-found error carrying the set's
              // identifier, which also ends the install.
              return res.Add(new EssetsEssetNotFoundException(allDataSetId.ToString()));
            }
            IIdentifier permId;
            IIdentifier eKOperId;
            res.Check(FPermissions.SecureElementKind(ek, setDef.ESetName, string.Empty, out permId, out eKOperId, operations));
            if (!res.Success)
            {
              return res;
            }
          }
          else
          {
            {
              // Kind already secured: only operations whose Shortcut is not yet registered are
              // added. Example: existing A, B and passed B, C leaves just C to add.
              EVRIVIKUtility.Verify(FEKOperations.GetAllOperationsForElementKind(ek.Id, out List<IOperation> opers));
              if (opers != null && opers.Count > 0)
              {
                // Where is deferred, so the filter runs again each time operations is enumerated,
                // at Count() and inside AddOperation.
                operations = operations.Where(o => opers.FirstOrDefault(o1 => o1.Shortcut.Equals(o.Shortcut)) == null);
              }
            }

            if (operations.Count() > 0)
            {

              EVRIVIKUtility.Verify(FEKOperations.AddOperation(operations, ek.Id));
            }

          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    /// <summary>
    /// Finds the element kind by guid; if none is found, nothing is removed and the result reports
    /// no error of its own.
    /// </summary>
    public static IResult Uninstall(Guid ekGuid, IEnumerable<IOperation> operations)
    {
      CResult res = CResult.New("Deinstalacja prawa do globalnych operacji");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IElementKind ek;
          res.AddAndVerify(FElementKind.GetElementKindByGuid(ekGuid, out ek));
          if (ek != null)
          {
            // Operations of the kind are deleted by their Id before the kind itself is removed.
            res.AddAndVerify(FEKOperations.DeleteOperation(operations.Select(o => o.Id).ToList(), ek.Id));
            res.AddAndVerify(FElementKind.RemoveElementKind(ek.Id));
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    #endregion
    #region Grant permissions

    #region private utils

    /// <summary>
    /// Takes no locks, so callers must hold them. Joins EKOperations to ElementKinds by kind id,
    /// ElementKinds to Sets by set definition id, and EKOperations to EffPerm by operation id,
    /// keeps this user's rows and returns distinct rows with EKOperations columns. A null userId
    /// means the logged-on user.
    /// </summary>
    private static IResult _GetGrantedOperations(IIdentifier userId, string owner,
      IEnumerable<string> opersets, out DataTable dt, ICondition cond = null)
    {
      dt = null;
      CResult res = new CResult(OPResources.GetGrantedOperations);
      // Short-circuit: the current user is looked up only when no userId was passed, and a failed
      // lookup ends the call with dt still null.
      if (userId == null && !res.Check(FLoginService.GetCurrentUserId(out userId)))
      {
        return res;
      }
      DSDefPermissions defPerm = new DSDefPermissions();
      List<IResultColumn> resCols = new List<IResultColumn>();
      foreach (DataColumn colEkOpers in defPerm.EKOperations.Columns)
      {
        resCols.Add(new CResultColumn(colEkOpers));
      }

      // join conditions
      IJoinCriteria[] jcs = new IJoinCriteria[]{
        new CJoinCriteria( 
          new DataColumn[]{defPerm.EKOperations.ElementKindIdColumn},  
          new DataColumn[]{defPerm.ElementKinds.ElementKindIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.ElementKinds.SetDefIdColumn}, 
          new DataColumn[]{defPerm.Sets.DefIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.EKOperations.OperationIdColumn}, 
          new DataColumn[]{defPerm.EffPerm.OperIdColumn})
      };

      // conditions
      List<ICondition> conds = new List<ICondition>();
      // The user filter uses the integer form of the identifier.
      conds.Add(new CCondition(defPerm.EffPerm.UserIdColumn, userId.IntId));

      // if additional condition is defined add it to condition list.
      if (cond != null)
      {
        conds.Add(cond);
      }

      // The element-kind filter applies only when owner is non-empty and opersets is non-null with
      // at least one entry; otherwise operations of every kind are returned.
      if (!String.IsNullOrEmpty(owner) && opersets != null)
      {
        List<string> eks = new List<string>();
        foreach (string val in opersets)
        {
          eks.Add(GetElemKindName(owner, val));
        }
        if (eks.Count > 0)
        {
          // Example: opersets A and B add ElementKinds.Shortcut IN (A, B), joined to the other
          // conditions with And.
          conds.Add(new CCondition(SSLogic.And, defPerm.ElementKinds.ShortcutColumn, SSOperationType.In, eks));
        }
      }
      res.Check(FEKOperations._DoPermissionsDALReadRequest(defPerm.EKOperations, defPerm.EKOperations.OperationIdColumn.ColumnName,
        defPerm.EKOperations, defPerm.EKOperations.OperationIdColumn.ColumnName,
        resCols.ToArray(), conds, jcs, null, ResultSetModifiers.Distinct, out dt));
      return res;
    }
    #endregion

    /// <summary>
    /// Zwraca operacje explicite DENIED, dla danego użytkownika danego Sets.
    /// </summary>
    /// <param name="shortcutsOfDeniedOperations">zwracana LISTA skrotów globalnych processgroups</param>
    public static IResult GetDeniedOperationsShortcuts(IIdentifier userId, string owner,
      out IList<string> shortcutsOfDeniedOperations, ICondition cond)
    {
      // Denied means listed by the unfiltered read of all operations under cond but absent from
      // the user's granted set. Example: all A, B, C and granted B give A, C.
      shortcutsOfDeniedOperations = null;
      CResult res = new CResult(OPResources.GetGrantedOperations);
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataTable allOperations = new DataTable();
          // opersets is null here, so the granted read is not narrowed by element kind; cond is
          // joined with the user filter.
          res.Check(_GetGrantedOperations(userId, owner, null, out allOperations, cond));
          if (!res.Success)
          {
            return res;
          }
          List<string> shortcutsOfGrantedOperations = new List<string>();
          foreach (DataRow dr in allOperations.Rows)
          {
            COperation operz = new COperation(dr);
            shortcutsOfGrantedOperations.Add(operz.Shortcut);
          }
          DSDefPermissions.EKOperationsDataTable
            EKAllOperations = new DSDefPermissions.EKOperationsDataTable();
          // Reads every operation matching cond through the named reserved command into an
          // EKOperations-shaped table.
          res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandRead", EKAllOperations, new ICondition[] { cond })));
          if (!res.Success)
          {
            return res;
          }
          List<string> shortcutsOfAllOperations = new List<string>();
          foreach (DataRow dr in EKAllOperations.Rows)
          {
            COperation operz = new COperation(dr);
            shortcutsOfAllOperations.Add(operz.Shortcut);
          }
          // Except has set semantics, so a shortcut listed twice appears once in the denied list.
          shortcutsOfDeniedOperations = shortcutsOfAllOperations.Except<string>(shortcutsOfGrantedOperations).ToList();
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    /// <summary>
    /// Validates, then runs the helper under the locks; the raw joined rows come back in dt.
    /// </summary>
    public static IResult GetGrantedOperations(IIdentifier userId, string owner,
      IEnumerable<string> opersets, out DataTable dt)
    {
      dt=null;

      CResult res = EVRIVIKParamsValidator.Validate(OPResources.GetGrantedOperations);
      if (!res.Success)
      {
        return res;
      }

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          res.Append(_GetGrantedOperations(userId, owner, opersets, out dt));
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    /// <summary>
    /// Skips parameter validation, and wraps each joined row in a COperation; operations stays null
    /// if the read fails.
    /// </summary>
    public static IResult GetGrantedOperations(IIdentifier userId, string owner,
      IEnumerable<string> opersets, out IList<IOperation> operations)
    {
      operations = null;
      CResult res = new CResult(OPResources.GetGrantedOperations);
      try
      {

        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataTable dt;
          res.Check(_GetGrantedOperations(userId, owner, opersets, out dt));
          if (!res.Success)
          {
            return res;
          }

          operations = new List<IOperation>();
          foreach (DataRow dr in dt.Rows)
          {
            COperation operz = new COperation(dr);
            operations.Add(operz);
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    /// <summary>
    /// Takes no locks. A null operations sequence returns success with grantedOperations null and
    /// no count stored in the result data.
    /// </summary>
    internal static IResult _VerifyAccess(IIdentifier userId, IEnumerable<IOperation> operations,
      out IList<IOperation> grantedOperations)
    {
      grantedOperations = null;
      CResult res = new CResult(OPResources.VerifyAccess);
      if (operations == null)
      {
        return res;
      }

      if (userId == null)
      {
        res.Check(FLoginService.GetCurrentUserId(out userId));
        if (!res.Success)
        {
          return res;
        }
      }
      #region New version
      // uzupełianie wszystkich 
      if (!res.Check(FEKOperations.SupplyOperationIds(operations)).Success)
      {
        return res;
      }

      List<IIdentifier> opIds = new List<IIdentifier>();
      // Dictionary keyed by integer id, where the first operation with a given id wins; opIds
      // still lists every id passed in.
      Dictionary<int, IOperation> opsDct = new Dictionary<int, IOperation>();
      foreach (IOperation op in operations)
      {
        // Bywają dwa rekordy w operations z tym samym id , dlatego Add powoduje wyrzucenie wyjątku... dlatego, tutaj dodaje ifa, który tego nie zrobi.
        if (!opsDct.ContainsKey(op.Id.IntId))
        {
          opsDct.Add(op.Id.IntId, op);
        }
        opIds.Add(op.Id);
      }

      bool wholeTree = false;
      IEnumerable<IIdentifier> opdefIds;
      // The set identifier depends on application state: the all-data set's integer id when a firm
      // is logged on, its guid otherwise.
      if (res.Check(FPermissions._VerifyAccess(userId, new List<IIdentifier>(new IIdentifier[] { FApplication.State == ApplicationState.FirmLoggedOn ? new CIdentifier(FEssets.AllDataSetIId) : new CIdentifier(FEssets.AllDataSetGuid) }),
        opIds, out wholeTree, true, out opdefIds)).Success)
      {
        // Each granted id is mapped back to the caller's operation object; ids not in the
        // dictionary are skipped.
        if (opdefIds != null)
        {
          grantedOperations = new List<IOperation>();
          foreach (IIdentifier id in opdefIds)
          {
            if (opsDct.ContainsKey(id.IntId))
            {
              grantedOperations.Add(opsDct[id.IntId]);
            }
          }
        }
      }
      #endregion

      // The stored count is 0 when the permission check failed or returned no id list.
      if (grantedOperations == null)
      {
        res.ResultData.Add(GRANTED_COUNT_KEY, 0);
      }
      else
      {
        res.ResultData.Add(GRANTED_COUNT_KEY, grantedOperations.Count);
      }

      return res;

    }
    /// <summary>
    /// Jeżeli granted == true to wszystkie operacje są dozwolone, jeżeli false to przynajmniej jedna operacja jest niedozwolona.
    /// </summary>
    public static IResult VerifyAccess(IIdentifier userId, IEnumerable<IOperation> operations, out bool granted)
    {
      // Grants only when every operation is granted. Example: three passed and two returned gives
      // false; when no granted list comes back, granted stays false.
      granted = false;
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.VerifyAccess);
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {

          IList<IOperation> grantedOperations;
          res.Append(_VerifyAccess(userId, operations, out grantedOperations));
          if (!res.Success)
          {
            return res;
          }
          // Counts by enumeration because operations is only an IEnumerable with no Count
          // property.
          int count = 0;
          foreach (IOperation op in operations)
          {
            count++;
          }
          if (grantedOperations != null)
          {
            granted = (count == grantedOperations.Count);
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    public static IResult VerifyAccess(IIdentifier userId, IEnumerable<IOperation> operations, out IList<IOperation> grantedOperations)
    {
      grantedOperations = null;
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.VerifyAccess);
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {

          // Passes the helper's list straight through; it stays null on failure or when the
          // permission layer returns no ids.
          res.Append(_VerifyAccess(userId, operations, out grantedOperations));
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }


    /// <summary>
    /// The id-based check: each id is wrapped in a placeholder COperation with empty strings and an
    /// empty identifier, since only the id takes part in the check.
    /// </summary>
    public static IResult VerifyAccess(IIdentifier userId, out bool granted, params IIdentifier[] operationsIds)
    {
      granted = false;
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.VerifyAccess);

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          List<IOperation> ops = new List<IOperation>();
          foreach (IIdentifier id in operationsIds)
          {
            ops.Add(new COperation(id, String.Empty, String.Empty, CIdentifier.Empty));
          }
          IList<IOperation> grantedOperations;
          // Append's boolean return is used as the success test, and on failure granted remains
          // false.
          if (!res.Append(_VerifyAccess(userId, ops, out grantedOperations)))
          {
            return res;
          }
          if (grantedOperations != null)
          {
            granted = (ops.Count == grantedOperations.Count);
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }

    /// <summary>
    /// Runs the id-based VerifyAccess while a SkipOnlineConditionsScope is active; the scope is
    /// disposed once that check returns.
    /// </summary>
    public static IResult VerifyAccessSkipLicencing(IIdentifier userId, out bool granted, params IIdentifier[] operationsIds)
    {
      granted = false;
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.VerifyAccessSkipLicencing);
      if (!res.Success)
      {
        return res;
      }

      try
      {
        using (new FPermissions.SkipOnlineConditionsScope())
        {
          res.Append(VerifyAccess(userId, out granted, operationsIds));
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }

      return res;
    }

    /// <summary>
    /// If the count read fails, count stays 0, so has is false while the failure is carried in res.
    /// </summary>
    public static IResult HasAnyGrantedThisOperation(IIdentifier operId, out bool has)
    {
      has = false;
      CResult res = new CResult("_HasAnyGrantedThisOperation");
      int grantedUsersCount = 0;
      res.Add(GrantedUsersCount(operId, out grantedUsersCount));
      has = grantedUsersCount > 0;
      return res;
    }
    public static IResult GrantedUsersCount(IIdentifier operId, out int count)
    {
      // TimeSpan.Zero disables merging in users from the history table.
      return GrantedUsersCount(operId, TimeSpan.Zero, out count);
    }
    /// <summary>
    /// Counts distinct operation/user rows of effective permissions matching the conditions, where
    /// the operation is matched through a condition built from both the id and guid columns. A
    /// non-zero span adds users found in the history table.
    /// </summary>
    public static IResult GrantedUsersCount(IIdentifier operId, TimeSpan span, out int count)
    {
      count = 0;
      CResult res = new CResult("GrantedUsercCount");
      DSDefPermissions defPerm = new DSDefPermissions();
      List<IResultColumn> resCols = new List<IResultColumn>();
      resCols.Add(new CResultColumn(defPerm.EffPerm.OperIdColumn));
      resCols.Add(new CResultColumn(defPerm.EffPerm.UserIdColumn));
      // join conditions
      CJoinCriteria[] jcs = new CJoinCriteria[]{
        new CJoinCriteria( 
          new DataColumn[]{defPerm.EffPerm.OperIdColumn},  
          new DataColumn[]{defPerm.EKOperations.OperationIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.EKOperations.ElementKindIdColumn}, 
          new DataColumn[]{defPerm.ElementKinds.ElementKindIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.ElementKinds.SetDefIdColumn}, 
          new DataColumn[]{defPerm.Sets.DefIdColumn}),
      };
      // conditions
      List<ICondition> conds = new List<ICondition>();
      conds.Add(new CCondition(defPerm.EffPerm.UserIdColumn, SSOperationType.IsNull, DBNull.Value));
      conds.Add(DALMaker.MakeIdentifierCondition(
        operId, defPerm.EKOperations.OperationIdColumn, defPerm.EKOperations.GuidColumn));


      DataTable dt = null;
      if (res.Check(FEKOperations._DoPermissionsDALReadRequest(defPerm.EKOperations, defPerm.EKOperations.OperationIdColumn.ColumnName,
        defPerm.EffPerm, defPerm.EffPerm.OperIdColumn.ColumnName,
        resCols.ToArray(), conds, jcs, null, ResultSetModifiers.Distinct, out dt)).Error)
      {
        return res;
      }

      count = dt.Rows.Count;
      if (span != TimeSpan.Zero)
      {
        List<int> userIds;
        // The cutoff is now plus span, so a negative span looks back. Example: a span of minus 24
        // hours gives rows modified within the last day.
        res.Check(GrantedUsersIdsListFromHistory(operId, EVRIVIKDateTime.Now.AddHours(span.TotalHours), out userIds));
        if (res.Success && userIds.Count > 0)
        {
          // Users already counted from current rows are dropped from the history list before it is
          // added. Example: current users 1, 2 and history 2, 3 give 2 + 1 = 3.
          foreach (DataRow dr in dt.Rows)
          {
            int uid = (int)dr[defPerm.EffPerm.UserIdColumn.ColumnName];
            if (userIds.Contains(uid))
            {
              userIds.Remove(uid);
            }
          }
          // If the history read fails, count keeps the current-row number and res carries the
          // failure.
          count += userIds.Count;
        }
      }
      return res;
    }
    public static IResult GrantedUsersCountFromHistory(IIdentifier operId, DateTime from, out int count)
    {
      count = 0;
      List<int> userIds;
      IResult res = GrantedUsersIdsListFromHistory(operId, from, out userIds);
      if (res.Success)
      {
        // count is set only on success and otherwise stays 0.
        count = userIds.Count;
      }
      return res;
    }
    /// <summary>
    /// Zwraca listę użytkowników, którzy mieli prawa do tej ekOperacji w czasie od:
    /// </summary>
    public static IResult GrantedUsersIdsListFromHistory(IIdentifier operId, DateTime from, out List<int> userIds)
    {
      // The list starts empty, so a missing history schema returns an empty list with res
      // unchanged.
      userIds = new List<int>();
      CResult res = new CResult("GrantedUsersIdsListFromHistory");
      DSDefPermissions defPerm = new DSDefPermissions();
      DataTable dtHist;

      // The history table schema supplies the columns for the result, joins and conditions below,
      // and the query reads from that table instead of EffPerm.
      if (!res.Check(FDataHistory.GetHistoryTableSchema(defPerm.EffPerm, out dtHist)).Success || dtHist == null)
      {
        return res;
      }
      List<IResultColumn> resCols = new List<IResultColumn>();
      resCols.Add(new CResultColumn(dtHist.Columns[defPerm.EffPerm.OperIdColumn.ColumnName]));
      resCols.Add(new CResultColumn(dtHist.Columns[defPerm.EffPerm.UserIdColumn.ColumnName]));
      // join conditions
      IJoinCriteria[] jcs = new CJoinCriteria[]{
        new CJoinCriteria( 
          new DataColumn[]{dtHist.Columns[defPerm.EffPerm.OperIdColumn.ColumnName]},  
          new DataColumn[]{defPerm.EKOperations.OperationIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.EKOperations.ElementKindIdColumn}, 
          new DataColumn[]{defPerm.ElementKinds.ElementKindIdColumn}),
        new CJoinCriteria( 
          new DataColumn[]{defPerm.ElementKinds.SetDefIdColumn}, 
          new DataColumn[]{defPerm.Sets.DefIdColumn}),
      };
      // conditions
      List<ICondition> conds = new List<ICondition>();
      conds.Add(new CCondition(dtHist.Columns[defPerm.EffPerm.UserIdColumn.ColumnName], SSOperationType.IsNull, DBNull.Value));
      // Only history rows modified strictly after from are kept.
      conds.Add(new CCondition(dtHist.Columns["st_last_modified"], SSOperationType.Greater, from));
      conds.Add(DALMaker.MakeIdentifierCondition(operId, defPerm.EKOperations.OperationIdColumn, defPerm.EKOperations.GuidColumn));

      DataTable dt = null;
      if (res.Check(FEKOperations._DoPermissionsDALReadRequest(defPerm.EKOperations, defPerm.EKOperations.OperationIdColumn.ColumnName,
        dtHist, defPerm.EffPerm.OperIdColumn.ColumnName,
        resCols.ToArray(), conds, jcs, null, ResultSetModifiers.Distinct, out dt)).Error)
      {
        return res;
      }

      // Distinct over operation and user means each user appears once per operation id.
      foreach (DataRow dr in dt.Rows)
      {
        userIds.Add((int)dr[defPerm.EffPerm.UserIdColumn.ColumnName]);
      }

      return res;
    }
    #region GrantAccess


    /// <summary>
    /// Rewrites PermissionGranted on the user's already-defined permission rows for the given
    /// operations and saves the table in one call. No rows are created, so operations with no
    /// defined permission stay unchanged.
    /// </summary>
    public static IResult GrantAccess(IIdentifier userId, IEnumerable<IOperation> operations, bool grant)
    {
      CResult res = EVRIVIKParamsValidator.Validate(OPResources.GrantAccess);
      if (!res.Success)
      {
        return res;
      }

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (userId == null)
          {
            res.Check(FLoginService.GetCurrentUserId(out userId));
            if (!res.Success)
            {
              return res;
            }
          }

          DSDefPermissions.DefPermissionsDataTable dt;
          res.Check(FPermissions.GetDefinedPermissions(out dt, new IIdentifier[] { userId }, null, null, null, operations));
          // A null table ends the call with the current result and saves nothing.
          if (!res.Success || dt == null)
          {
            return res;
          }
          foreach (DSDefPermissions.DefPermissionsRow row in dt)
          {
            // Only rows whose flag differs are changed; Convert.ToByte gives 1 for true and 0 for
            // false.
            if (row.PermissionGranted != (grant != false ? 1 : 0))
            {
              row.PermissionGranted = Convert.ToByte(grant);
            }
          }

          res.Check(FPermissions.SetDefinedPermissions(dt));
          if (!res.Success)
          {
            return res;
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }
    #endregion
    #endregion
    #endregion
  }
}
