/*
 * Computes and checks users' effective permissions on sets and operations, and saves
 * effective-permission tables. The core query builds filter conditions and join criteria from
 * identifiers, reads distinct permission rows, and records how many rows a full grant would
 * produce. Access checks run that query for one user and compare the row count with that product.
 * Public entry points call Initialize first and turn exceptions into result errors. Some of them
 * also take the logon and application-state locks.
 */
namespace Lorvomex.Common.Users;

using System;
using System.Collections.Generic; 
using System.Data;
using System.Linq;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Essets.DS;
using Lorvomex.Common.Users;


public static partial class FPermissions 
{
    /// <summary>
    /// Queries effective permissions; fullrows selects every column, otherwise only the user, set
    /// and operation ids.
    /// </summary>
    static IResult _GetEffectivePermissions(out DataTable dt, ICollection<IIdentifier> usersIds, ICollection<IIdentifier> esetsIds, ICollection<IIdentifier> opersIds, out int maxConditionCount, bool fullrows)
    {
        maxConditionCount = 0;
        dt = new DataTable();

        var MYT = new DSEffPermissions.EffPermDataTable();
        var result = new CResult(Resource.GetEffectivePermissions);
        var conditions = new List<ICondition>();
        var joinCriteria = new List<IJoinCriteria>();
        var ids = new List<IIdentifier>();
        var guids = new List<IIdentifier>();
        if (usersIds != null && usersIds.Count > 0)
        {
            var USERS = new DSUsers.UsersDataTable();
            foreach (var i in usersIds) 
            { 
                // The Local bit is tested first, so an identifier carrying both bits is filtered
                // by id; one with neither bit is dropped from the filter but still counts toward
                // maxConditionCount.
                if ((i.Kind & IdentifierKind.Local) == IdentifierKind.Local) ids.Add(i); 
                else if ((i.Kind & IdentifierKind.Global) == IdentifierKind.Global) guids.Add(i); 
            }
            if (ids.Count > 0)
                conditions.Add(new CCondition(SSLogic.None, MYT.UserIdColumn, SSOperationType.In, ids));
            // Global user identifiers cannot be matched on the effective-permission table itself,
            // so a join to the users table filters on its Guid column instead.
            if (guids.Count > 0)
                joinCriteria.Add(new CJoinCriteria(MYT.UserIdColumn, USERS.IdColumn, SSJoinType.LeftInner, new ICondition[] { new CCondition(USERS.GuidColumn, SSOperationType.In, guids) }));
        }
        if (esetsIds != null && esetsIds.Count > 0)
        {
            var SETS = new ESSets.SetsDataTable();
            // The lists are replaced, not cleared, because the user conditions built above still
            // refer to the earlier instances.
            ids = new List<IIdentifier>(); guids = new List<IIdentifier>();
            foreach (var i in esetsIds) { if ((i.Kind & IdentifierKind.Local) == IdentifierKind.Local) ids.Add(i); else if ((i.Kind & IdentifierKind.Global) == IdentifierKind.Global) guids.Add(i); }
            if (ids.Count > 0)
                conditions.Add(new CCondition(SSLogic.None, MYT.SetIdColumn, SSOperationType.In, ids));
            if (guids.Count > 0)
                joinCriteria.Add(new CJoinCriteria(MYT.SetIdColumn, SETS.IdColumn, SSJoinType.LeftInner, new ICondition[] { new CCondition(SETS.GuidColumn, SSOperationType.In, guids) }));
        }

        var DEFOPERS = new DSDefPermissions.EKOperationsDataTable();
        // The operations table is joined on every call, so Global operation identifiers can be
        // matched on its Guid column as a plain condition below.
        joinCriteria.Add(new CJoinCriteria(MYT.OperIdColumn, DEFOPERS.OperationIdColumn, SSJoinType.LeftInner));
        if (opersIds != null && opersIds.Count > 0)
        {
            ids = new List<IIdentifier>(); guids = new List<IIdentifier>();
            foreach (var i in opersIds) { if ((i.Kind & IdentifierKind.Local) == IdentifierKind.Local) ids.Add(i); else if ((i.Kind & IdentifierKind.Global) == IdentifierKind.Global) guids.Add(i); }
            if (ids.Count > 0)
                conditions.Add(new CCondition(SSLogic.None, MYT.OperIdColumn, SSOperationType.In, ids));
            if (guids.Count > 0)
                conditions.Add(new CCondition(DEFOPERS.GuidColumn, SSOperationType.In, guids));
        }

        IResultColumn[] rc = null;
        if (fullrows)
        {

            rc = DALMaker.MakeSelectItems(new DataTable[] { MYT });
        }
        else
        {
            // Reduced rows carry no Guid, so the Guid column must accept nulls and its unique
            // constraint is removed; otherwise every row would clash or be rejected when loaded.
            MYT.GuidColumn.AllowDBNull = true;
            if (MYT.Constraints["UC_EffPerm_Guid"] != null)
            {
                MYT.Constraints.Remove("UC_EffPerm_Guid");
            }
            rc = DALMaker.MakeSelectItems(new DataColumn[] { MYT.UserIdColumn, MYT.SetIdColumn, MYT.OperIdColumn });
        }

        // Distinct makes each user, set and operation triple appear once, which the row-count
        // comparison in _VerifyAccess depends on.
        if (result.Check(_GetEffperm(MYT, rc, conditions, joinCriteria, ResultSetModifiers.Distinct)).Error)
            return result;

        // With no sets given, the set factor is 1. For example, 1 user, 2 sets and 3 operations
        // give an expected count of 6.
        var esetsCount = (esetsIds != null && esetsIds.Count > 0) ? esetsIds.Count : 1;
        maxConditionCount = usersIds.Count * (esetsCount > 0 ? esetsCount : 1) * opersIds.Count;
        // The count is also published in the result data under CONDITION_COUNT_KEY for callers
        // that read only the result.
        result.ResultData.Add(CONDITION_COUNT_KEY, maxConditionCount);
        dt = MYT;
        return result;
    }

    /// <summary>
    /// Typed wrapper: copies the sequences into lists, requests full rows and casts the table to
    /// the typed effective-permission table.
    /// </summary>
    static IResult _GetEffectivePermissions(out DSEffPermissions.EffPermDataTable dt, IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> opersId, out int maxConditionCount)
    {
        dt = new DSEffPermissions.EffPermDataTable();
        maxConditionCount = 0;
        var result = new CResult(Resource.GetEffectivePermissions);
        DataTable table = new DataTable();
      
        result.Add(_GetEffectivePermissions(out table, new List<IIdentifier>(usersId), new List<IIdentifier>(esetsId), new List<IIdentifier>(opersId), out maxConditionCount, true));

        if (!result.Success)
            return result;

        // A table that is not the typed effective-permission table leaves dt null and adds an
        // error to the result.
        dt = table as DSEffPermissions.EffPermDataTable;

        if (dt == null)
            result.Add(new Exception("Wrong return result type"));


        return result;
    }

    /// <summary>
    /// Collects the distinct positive user, set and operation ids from definition rows and queries
    /// effective permissions for all of them.
    /// </summary>
    static IResult _GetEffectivePermissions(out DSEffPermissions.EffPermDataTable dt, DSDefPermissions.DefPermissionsDataTable dpdt)
    {
        dt = null;
        var result = new CResult(Resource.GetEffectivePermissions);
        // An empty definition table returns a successful result with dt still null and runs no
        // query.
        if (dpdt.Count == 0)
            return result;


        var usersIds = dpdt.Where(r => r.UserId > 0).Select(r => r.UserId).Distinct().Where(id => id > 0).Select(id => new CIdentifier(id, Guid.Empty));
        // Rows with a null SetId are skipped, so definitions without a set add no set filter.
        var setsIds = dpdt.Where(r => !r.IsSetIdNull()).Select(r => r.SetId).Distinct().Where(id => id > 0).Select(id => new CIdentifier(id, Guid.Empty));
        var operationsIds = dpdt.Where(r => r.OperationId > 0).Select(r => r.OperationId).Distinct().Where(id => id > 0).Select(id => new CIdentifier(id, Guid.Empty));
        int maxConditionCount = 0;
        result.Append(_GetEffectivePermissions(out dt, usersIds.ToArray(), setsIds.ToArray(), operationsIds.ToArray(), out maxConditionCount));
        return result;
    }

    /// <summary>
    /// Validates, initializes, then runs the typed query; exceptions become result errors and are
    /// not thrown.
    /// </summary>
    static internal IResult GetEffectivePermissions(out DSEffPermissions.EffPermDataTable dt, IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> opersId)
    {
        dt = new DSEffPermissions.EffPermDataTable();
        var result = EVRIVIKParamsValidator.Validate(Resource.GetEffectivePermissions);

        if (!result.Success)
            return result;

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            int maxConditionCount = 0;
            result.Append(_GetEffectivePermissions(out dt, usersId, esetsId, opersId, out maxConditionCount));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    /// <summary>
    /// The same as the overload above, but the ids are derived from a definition table, which is
    /// validated as the dpdt parameter.
    /// </summary>
    static internal IResult GetEffectivePermissions(out DSEffPermissions.EffPermDataTable dt, DSDefPermissions.DefPermissionsDataTable dpdt)
    {
        dt = null;
        var result = EVRIVIKParamsValidator.Validate(Resource.GetEffectivePermissions, new CParamValidator("dpdt", dpdt));

        if (!result.Success)
            return result;

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            result.Append(_GetEffectivePermissions(out dt, dpdt));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    /// <summary>
    /// Saves an effective-permission table through the reserved save command, then raises the
    /// permissions-changed notification.
    /// </summary>
    static internal IResult _SetEffectivePermissions(DataTable dt) 
    {
        var result = EVRIVIKParamsValidator.Validate(Resource.SetEffectivePermissions, new CParamValidator("dt", dt));
        
        if (!result.Success)
            return result;

        try
        {
            // The copy is taken before the save. If dt is not a typed effective-permission table,
            // the cast yields null and no notification is sent.
            var dt1 = dt.Copy() as DSEffPermissions.EffPermDataTable;
            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));

            // Listeners are notified only after a successful save.
            if (result.Success && dt1 != null)
                result.Check(InvokePermissionsChanged(dt1, null));         
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }


    /// <summary>
    /// Verify if specified user is granted to access specified operations on sets.
    /// </summary>
    /// <param name="esetIds">Sets.</param>
    /// <param name="operIds">Operations.</param>
    static public IResult VerifyAccess(IIdentifier userId, IEnumerable<IIdentifier> esetIds, IEnumerable<IIdentifier> operIds, out Boolean granted)
    {
        granted = false;
        var result = new CResult(Resource.VerifyAccessToOperationsOnSets);

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            // Both locks are held in using blocks, so they are released even if the check throws.
            using (FLoginService.AcquireLogonLockIf(true))
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                result.Check(_VerifyAccess(userId, esetIds, operIds, out granted));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }


    /// <summary>
    /// Checks a single permission request as one set and one operation.
    /// </summary>
    static public IResult VerifyAccess(PermissionRequest permission, out Boolean granted)
    {
        granted = false;
        var result = new CResult(Resource.VerifyAccessToOperationsOnSets);

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            using (FLoginService.AcquireLogonLockIf(true))
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                result.Check(_VerifyAccess(permission.UserId, new[] { permission.SetId }, new[] { permission.OperationId }, out granted));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    /// <summary>
    /// Same check as VerifyAccess but without taking the logon or state locks, for callers already
    /// inside such a scope.
    /// </summary>
    static internal IResult VerifyAccessInScope(IIdentifier userId, IEnumerable<IIdentifier> esetIds, IEnumerable<IIdentifier> operIds, out bool granted)
    {
        granted = false;
        var result = new CResult(Resource.VerifyAccessToOperationsOnSets);

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            result.Check(_VerifyAccess(userId, esetIds, operIds, out granted));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    /// <summary>
    /// Also returns the operations found granted, which helps when access is only partly granted.
    /// </summary>
    static public IResult VerifyAccess(IIdentifier userId, IEnumerable<IIdentifier> sets, IEnumerable<IIdentifier> operations, out bool granted, out IEnumerable<IIdentifier> grantedOperIds)
    {
        granted = false;
        grantedOperIds = null;
        var result = new CResult(Resource.VerifyAccessToOperationsOnSets);

        result.Check(Initialize());

        if (!result.Success)
            return result;

        try
        {
            result.Check(_VerifyAccess(userId, sets, operations, out granted, true, out grantedOperIds));
        }
        catch (Exception e)
        {
            result.Add(e);
        }

        return result;
    }

    static private IResult _VerifyAccess(IIdentifier userId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations, out Boolean granted)
    {
        IEnumerable<IIdentifier> grantedOperIds = null;
        return _VerifyAccess(userId, esetsId, operations, out granted, false, out grantedOperIds);
    }

    /// <summary>
    /// Decides access by counting distinct granted triples and comparing the count with sets ×
    /// operations.
    /// </summary>
    static internal IResult _VerifyAccess(IIdentifier userId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations, out Boolean granted, bool readGrantedOperIds, out IEnumerable<IIdentifier> grantedOperIds)
    {
        granted = false;
        grantedOperIds = null;
        var result = new CResult(Resource.VerifyAccessToOperationsOnSets);

        // During database processing or replication no requests are built, so the scope lookup
        // receives an empty list.
        var inScope = FDatabase.Processing || ReplicationScope.ReplicationInProgress;

        var permissions = new List<PermissionRequest>();
        // Builds one request per set and operation pair, so 2 sets and 3 operations give 6
        // requests to look up in the permission scope.
        if (!PermissionScope.Empty && !inScope)
            foreach (var set in esetsId) foreach (var operation in operations)
                    permissions.Add(new PermissionRequest(userId, set, operation, string.Empty, new List<PermissionRequest>()));

        var grantedOperations = new List<IIdentifier>();

        // While the database is being created, or when the requests are already verified in scope,
        // the query is skipped and access is granted.
        if (!DatabaseCreatingScope.Creating && !PermissionScope.IsInVerifiedScope(permissions))
        {
            DataTable dt;
            int maxConditionCount;
            // The sequences are copied into lists, so sets and operations given lazily are
            // filtered and counted too; a null sets argument adds no filter.
            result.Add(_GetEffectivePermissions(out dt, new IIdentifier[] { userId }, esetsId?.ToList(), operations?.ToList(), out maxConditionCount, false));
            if (result.Success)
            {
                // Every requested triple must be present. With 6 expected rows, 5 returned rows
                // leave granted false.
                granted = dt.Rows.Count == maxConditionCount;
            }

            if (readGrantedOperIds)
            {
                if (granted)
                {
                    // A full grant reports every requested operation without reading rows.
                    foreach (var id in operations)
                        grantedOperations.Add(new CIdentifier(id));
                }
                else
                {
                    DSEffPermissions.EffPermDataTable MYT = new DSEffPermissions.EffPermDataTable();
                    if (dt != null)
                    {
                        // A partial grant reports operations from the returned rows; an operation
                        // granted on several sets appears once per set.
                        foreach (DataRow r in dt.Rows)
                            if (!r.IsNull(MYT.OperIdColumn.ColumnName))
                                grantedOperations.Add(new CIdentifier((int)r[MYT.OperIdColumn.ColumnName], Guid.Empty));
                    }
                }
            }
        }
        else
        {
            // The skipped-query path reports every requested operation as granted.
            granted = true;

            if (readGrantedOperIds)
                foreach (var id in operations)
                    grantedOperations.Add(new CIdentifier(id));
        }

        // grantedOperIds stays null unless readGrantedOperIds was requested.
        if (readGrantedOperIds)
            grantedOperIds = grantedOperations;

        return result;
    }
}
