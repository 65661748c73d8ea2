/*
 * Reads and saves which users or roles may perform each element-kind operation on individual
 * elements. _GetElementsDefinedPermissions builds one join read over users or roles, element
 * kinds, their operations, their elements and effective permission entries. It counts the matching
 * entries and turns each result row into a DefElemPermissions row with a PermissionGranted code.
 * SetElementsDefinedPermissions takes the rows a caller modified in such a table and loads the
 * matching effective permission rows through _GetEffectivePermissions. It adds or deletes entries
 * to match each granted or revoked flag, checks CanChangePermissions, saves, accepts the caller's
 * changes and raises a change notification. Both entry points validate parameters, call Initialize
 * and hold the logon lock and the FirmLoggedOn state lock around the database work.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public static partial class FPermissions
    {
        /// <summary>
        /// Metods used to verify id user has permissions for operations defined on elements.
        /// </summary>
        /// <param name="dpdt">Returending table that contains all operations defined on elements for given user.</param>
        /// <param name="queryForUsers">Determinates if permissions should be checked for users(<see langword="true"/>) or for roles(<see langword="false"/>).</param>
        /// <param name="dictPermissions">Determinates if permissions should be checked for dictionaries(<see langword="true"/>) or for structures(<see langword="false"/>).</param>
        /// <param name="usersOrRolesIds">Users or roles ids which permissions to elements are checked. Value <see langword="null"/> means that no id limitation is checked.</param>
        /// <param name="elemKindIds">Element kinds ids which permissions to elements are checked. Value <see langword="null"/> means that no id limitation is checked.</param>
        /// <param name="operations">Operations for which permissions to elements are checked. Value <see langword="null"/> means, that no operation limitation is checked.</param>
        /// <param name="elementsIds">Elements ids which permissions to elements are checked. Value <see langword="null"/> means that no id limitation is checked.</param>
        /// <param name="forbiddenElementsIds">Elements ids which permissions shouldn't be checked (filters out ids from check). Value <see langword="null"/> means that no id limitation is checked.</param>
        /// <returns>Status of method execution</returns>
        private static IResult _GetElementsDefinedPermissions(
            out DSDefPermissions.DefElemPermissionsDataTable dpdt,
            bool queryForUsers, bool dictPermissions,
            IEnumerable<IIdentifier> usersOrRolesIds,
            IEnumerable<IIdentifier> elemKindIds,
            IEnumerable<IOperation> operations,
            IEnumerable<IIdentifier> elementsIds,
            IEnumerable<IIdentifier> forbiddenElementsIds)
        {
            // Clearing the out table first means every early return hands back null; the catch
            // block clears it again if an exception escapes after the table was created.
            dpdt = null;
            // The validator gets only the method name, so no filter argument is checked here; a
            // null filter simply adds no condition below.
            CResult cret = EVRIVIKParamsValidator.Validate(
                "GetElementsDefinedPermissions");
            if (!cret.Success) { return cret; }
            // An Initialize error is merged into cret and returned before any lock is taken.
            cret.Check(Initialize());
            if (cret.Error) { return cret; }
            try
            {
                // Both locks are held until the using blocks end, which also covers the early
                // return after a failed read and any exception.
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(new ApplicationState[]
                        { ApplicationState.FirmLoggedOn }))
                {
                    // This dataset is only a source of table and column descriptors for the
                    // request; the result rows go into the separate dpdt table built after the
                    // read.
                    DSDefPermissions dsdp = new DSDefPermissions();

                    // Dictionaries identify an element by its title and structures by its
                    // shortcut; either value lands in ElementShortcut.
                    DataColumn elemShortColumn = dsdp.Elements.ShortcutColumn;
                    if (dictPermissions)
                    {
                        elemShortColumn = dsdp.Elements.TitleColumn;
                    }

                    CResultColumn[] ret_cols;
                    // Both column lists map their source columns to the same alias names, so the
                    // reading loop can use one set of names in either mode.
                    if (queryForUsers)
                    {
                        // User mode takes the user id and login name from Users, and the role and
                        // group ids from the matched effective permission entry.
                        ret_cols = new CResultColumn[] {

                    new CResultColumn(
                        dsdp.Users.IdColumn,
                        dsdp.DefPermissions.UserIdColumn.ColumnName),

                        new CResultColumn(
                        dsdp.Users.LoginNameColumn,
                        dsdp.DefPermissions.UserNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.ElementKindIdColumn,
                        dsdp.DefPermissions.ElementKindIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.NameColumn,
                        dsdp.DefPermissions.ElementKindNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.ShortcutColumn,
                        "_EKShortcut"),

                    new CResultColumn(
                        dsdp.ElementKinds.GuidColumn,
                        dsdp.DefPermissions.ElementKindGuidColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.OperationIdColumn,
                        dsdp.DefPermissions.OperationIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.NameColumn,
                        dsdp.DefPermissions.OperationNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.DescriptionColumn,
                        dsdp.DefPermissions.OperationDescColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.ShortcutColumn,
                        "_EKOPShortcut"),

                         new CResultColumn(
                        dsdp.EffPerm.AUIdColumn,
                        dsdp.DefPermissions.AUIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EffPerm.RoleIdColumn,
                        dsdp.DefPermissions.RoleIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EffPerm.GroupIdColumn,
                        dsdp.DefPermissions.GroupIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.Elements.ElementIdColumn,
                        dsdp.DefElemPermissions.ElementIdColumn.ColumnName),

                    new CResultColumn(
                        elemShortColumn,
                        dsdp.DefElemPermissions.ElementShortcutColumn.ColumnName)
                     };

                    }
                    else
                    {
                        // Role mode takes the user id from the effective permission entry, puts
                        // the role name under the UserName alias and takes the role id from Roles.
                        ret_cols = new CResultColumn[] {

                    new CResultColumn(
                        dsdp.EffPerm.UserIdColumn,
                        dsdp.DefPermissions.UserIdColumn.ColumnName),

                        new CResultColumn(
                        dsdp.Roles.NameColumn,
                        dsdp.DefPermissions.UserNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.ElementKindIdColumn,
                        dsdp.DefPermissions.ElementKindIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.NameColumn,
                        dsdp.DefPermissions.ElementKindNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.ElementKinds.ShortcutColumn,
                        "_EKShortcut"),

                    new CResultColumn(
                        dsdp.ElementKinds.GuidColumn,
                        dsdp.DefPermissions.ElementKindGuidColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.OperationIdColumn,
                        dsdp.DefPermissions.OperationIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.NameColumn,
                        dsdp.DefPermissions.OperationNameColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.DescriptionColumn,
                        dsdp.DefPermissions.OperationDescColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EKOperations.ShortcutColumn,
                        "_EKOPShortcut"),

                         new CResultColumn(
                        dsdp.EffPerm.AUIdColumn,
                        dsdp.DefPermissions.AUIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.Roles.IdColumn,
                        dsdp.DefPermissions.RoleIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.EffPerm.GroupIdColumn,
                        dsdp.DefPermissions.GroupIdColumn.ColumnName),

                    new CResultColumn(
                        dsdp.Elements.ElementIdColumn,
                        dsdp.DefElemPermissions.ElementIdColumn.ColumnName),


                    new CResultColumn(
                        elemShortColumn,
                        dsdp.DefElemPermissions.ElementShortcutColumn.ColumnName)
                     };

                    }

                    // Counting EffPerm.AUId gives the number of matching effective permission
                    // entries per result row; the loop treats a count of zero or DBNull as no
                    // direct grant.
                    CAggregate[] aggs = {
                    new CAggregate(
                        dsdp.EffPerm.AUIdColumn, AggregateType.count)
                };

                    List<IJoinCriteria> joinCrit = new List<IJoinCriteria>();
                    if (queryForUsers)
                    {
                        // Users or roles are paired with element kinds without explicit join
                        // columns.
                        joinCrit.Add(new CJoinCriteria(
                            dsdp.Users,
                            dsdp.ElementKinds));
                    }
                    else
                    {
                        joinCrit.Add(new CJoinCriteria(
                            dsdp.Roles,
                            dsdp.ElementKinds));
                    }

                    // Each kind is joined to its operations and then to its elements, so a result
                    // row is a user or role × operation × element of one kind.
                    joinCrit.Add(new CJoinCriteria(
                        new DataColumn[] { dsdp.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dsdp.EKOperations.ElementKindIdColumn },
                        SSJoinType.LeftInner));

                    joinCrit.Add(new CJoinCriteria(
                        new DataColumn[] { dsdp.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dsdp.Elements.ElementKindIdColumn },
                        SSJoinType.LeftInner));


                    if (queryForUsers)
                    {
                        // The left outer join on user id, operation id and element id keeps
                        // combinations without any permission entry, with null EffPerm columns.
                        joinCrit.Add(new CJoinCriteria(
                            dsdp.Users,
                            dsdp.EffPerm,
                            new DataColumn[] { dsdp.Users.IdColumn, dsdp.EKOperations.OperationIdColumn, dsdp.Elements.ElementIdColumn },
                            new DataColumn[] { dsdp.EffPerm.UserIdColumn, dsdp.EffPerm.OperIdColumn, dsdp.EffPerm.ElementIdColumn },
                            SSJoinType.LeftOuter));
                    }
                    else
                    {
                        // For roles the effective permission entry is matched on the role id
                        // instead of the user id.
                        joinCrit.Add(new CJoinCriteria(
                            dsdp.Roles,
                            dsdp.EffPerm,
                            new DataColumn[] { dsdp.Roles.IdColumn, dsdp.EKOperations.OperationIdColumn, dsdp.Elements.ElementIdColumn },
                            new DataColumn[] { dsdp.EffPerm.RoleIdColumn, dsdp.EffPerm.OperIdColumn, dsdp.EffPerm.ElementIdColumn },
                            SSJoinType.LeftOuter));

                    }

                    // Each filter below is added only when its argument is non-null and the helper
                    // returns a condition; all of them narrow the same read.
                    List<ICondition> conds = new List<ICondition>();

                    ICondition cond;

                    // Forbidden elements are excluded by id or guid with NotIn, and allowed
                    // elements are kept with In.
                    if (forbiddenElementsIds != null)
                    {
                        cond = DALMaker.MakeIdentifiersCondition(
                            forbiddenElementsIds,
                            dsdp.Elements.ElementIdColumn,
                            dsdp.Elements.GuidColumn,
                            SSOperationType.NotIn);
                        if (cond != null)
                        {
                            conds.Add(cond);
                        }
                    }

                    if (elementsIds != null)
                    {
                        cond = DALMaker.MakeIdentifiersCondition(
                            elementsIds,
                            dsdp.Elements.ElementIdColumn,
                            dsdp.Elements.GuidColumn,
                            SSOperationType.In);
                        if (cond != null)
                        {
                            conds.Add(cond);
                        }
                    }


                    // This branch handles user mode with an id filter; the else branch runs for
                    // role mode and for user mode without an id filter.
                    if (queryForUsers && usersOrRolesIds != null)
                    {
                        cond = DALMaker.MakeIdentifiersCondition(
                            usersOrRolesIds,
                            dsdp.Users.IdColumn,
                            dsdp.Users.GuidColumn,
                            SSOperationType.In);
                        if (cond != null)
                        {
                            conds.Add(cond);
                        }
                    }
                    else
                    {
                        // In role mode only rows whose EffPerm.UserId is null are kept, which
                        // includes combinations the outer join matched to no entry at all.
                        if (!queryForUsers)
                        {
                            conds.Add(new CCondition(
                                SSLogic.And,
                                dsdp.EffPerm.UserIdColumn,
                                SSOperationType.IsNull,
                                "NULL"));
                        }

                        // Within the else branch a non-null id list can only occur in role mode,
                        // so it is matched against role ids and guids.
                        if (usersOrRolesIds != null)
                        {
                            cond = DALMaker.MakeIdentifiersCondition(
                                usersOrRolesIds,
                                dsdp.Roles.IdColumn,
                                dsdp.Roles.GUIDColumn,
                                SSOperationType.In);
                            if (cond != null)
                            {
                                conds.Add(cond);
                            }
                        }
                    }

                    if (elemKindIds != null)
                    {
                        cond = DALMaker.MakeIdentifiersCondition(
                            elemKindIds,
                            dsdp.ElementKinds.ElementKindIdColumn,
                            dsdp.ElementKinds.GuidColumn,
                            SSOperationType.In);
                        if (cond != null)
                        {
                            conds.Add(cond);
                        }
                    }

                    // Operations are matched through _GetConditionForOperations on operation id,
                    // guid or shortcut.
                    if (operations != null)
                    {
                        _GetConditionForOperations(
                            dsdp.EKOperations.OperationIdColumn,
                            dsdp.EKOperations.GuidColumn,
                            dsdp.EKOperations.ShortcutColumn,
                            operations,
                            out cond);
                        if (cond != null)
                        {
                            conds.Add(cond);
                        }
                    }

                    IDALResult dr = DALFExec.ExecuteCmd(
                        DALMaker.MakeJoinReadRequest(
                            dsdp.DefPermissions,
                            ret_cols,
                            joinCrit.ToArray(),
                            conds.ToArray(),
                            null,
                            aggs));

                    // A failed read returns with dpdt still null.
                    cret.Check(dr);
                    if (!cret)
                    {
                        return cret;
                    }

                    // The join rows are read from the result table named LastJoinRead.
                    DataTable dt = dr.ResultDataSet.Tables["LastJoinRead"];
                    dpdt = new DSDefPermissions.DefElemPermissionsDataTable();
                    // The default view is keyed on user, operation and element in user mode, or on
                    // role and operation in role mode; case 3 below uses it to find rows to
                    // replace.
                    DataView view = dpdt.DefaultView;
                    if (queryForUsers)
                    {
                        view.Sort = dpdt.UserIdColumn.ColumnName + "," +
                            dpdt.OperationIdColumn.ColumnName + "," +
                            dpdt.ElementIdColumn.ColumnName;
                    }
                    else
                    {
                        view.Sort = dpdt.RoleIdColumn.ColumnName + "," +
                            dpdt.OperationIdColumn.ColumnName;
                    }

                    // This second view adds PermissionGranted to the key so FindRows can ask
                    // whether a row with code 3 already exists for the same key.
                    DataView permview = new DataView(dpdt);
                    if (queryForUsers)
                    {
                        permview.Sort = dpdt.UserIdColumn.ColumnName + "," +
                            dpdt.OperationIdColumn.ColumnName + "," +
                            dpdt.ElementIdColumn.ColumnName + "," +
                            dpdt.PermissionGrantedColumn.ColumnName;
                    }
                    else
                    {
                        permview.Sort = dpdt.RoleIdColumn.ColumnName + "," +
                            dpdt.OperationIdColumn.ColumnName + "," +
                            dpdt.PermissionGrantedColumn.ColumnName;
                    }

                    foreach (DataRow dr_row in dt.Rows)
                    {
                        DSDefPermissions.DefElemPermissionsRow rw =
                            dpdt.NewDefElemPermissionsRow();
                        object auCount = dr_row[dpdt.AUIdColumn.ColumnName];
                        // A count of 0 or DBNull is stored as DBNull, so IsAUIdNull means no
                        // direct entry; for example, a count of 2 is kept as 2 and yields code 1
                        // below.
                        rw[dpdt.AUIdColumn] = (auCount == DBNull.Value || Convert.ToInt64(auCount) == 0) ? DBNull.Value : auCount;
                        rw.OperationId = (int)dr_row[dpdt.OperationIdColumn.ColumnName];
                        rw.OperationName = (string)dr_row[dpdt.OperationNameColumn.ColumnName];
                        rw.ElementKindId = (int)dr_row[dpdt.ElementKindIdColumn.ColumnName];
                        rw.ElementKindName = (string)dr_row[dpdt.ElementKindNameColumn.ColumnName];
                        rw.ElementId = (int)dr_row[dpdt.ElementIdColumn.ColumnName];
                        // Element permissions carry no set, so SetId and SetName are always null.
                        rw.SetSetIdNull();
                        rw.SetSetNameNull();
                        // Only user mode copies user id and name; in role mode the UserName alias
                        // holds the role name, which is not copied.
                        if (queryForUsers)
                        {
                            rw.UserId = (int)dr_row[dpdt.UserIdColumn.ColumnName];
                            rw.UserName = (string)dr_row[dpdt.UserNameColumn.ColumnName];
                        }
                        else
                        {
                            rw.SetUserIdNull();
                            rw.SetUserNameNull();
                        }

                        // These casts need non-null values; a DBNull throws, and the catch below
                        // records the exception and returns a null table.
                        rw.ElementKindGuid = (Guid)dr_row[dpdt.ElementKindGuidColumn.ColumnName];

                        // RoleId and GroupId may be null from the outer join in user mode, so both
                        // are tested before being copied.
                        if (!dr_row.IsNull(dpdt.RoleIdColumn.ColumnName))
                        {
                            rw.RoleId = (int)dr_row[dpdt.RoleIdColumn.ColumnName];
                        }
                        else
                        {
                            rw.SetRoleIdNull();
                        }
                        if (!dr_row.IsNull(dpdt.GroupIdColumn.ColumnName))
                        {
                            rw.GroupId = (int)dr_row[dpdt.GroupIdColumn.ColumnName];
                        }
                        else
                        {
                            rw.SetGroupIdNull();
                        }

                        // In user mode a row is skipped when the table already holds a code-3 row
                        // for the same user, operation and element; role-mode rows are always
                        // added.
                        if (!queryForUsers || permview.FindRows(
                            new object[] { rw.UserId, rw.OperationId, rw.ElementId, 3 }).Length == 0)
                        {
                            if (queryForUsers)
                            {
                                // In user mode a role or group id gives code 3; otherwise the code
                                // is 1 with a direct entry and 0 without. For example, no role, no
                                // group and a count of 1 gives 1.
                                if (!rw.IsRoleIdNull() || !rw.IsGroupIdNull())
                                {
                                    rw.PermissionGranted = 3;
                                }
                                else
                                {
                                    rw.PermissionGranted = 
                                        Convert.ToByte(!rw.IsAUIdNull() ? 1 : 0);
                                }
                            }
                            else
                            {
                                // Role mode only distinguishes a direct entry (1) from none (0).
                                rw.PermissionGranted = Convert.ToByte(!rw.IsAUIdNull() ? 1 : 0);
                            }

                            rw.OperationDesc = (string)dr_row[dpdt.OperationDescColumn.ColumnName];
                            // Each output row gets a fresh Guid; it is not read from the database.
                            rw.Guid = Guid.NewGuid();
                            if (queryForUsers)
                            {
                                // A code-3 row replaces any 0 or 1 rows already stored for the
                                // same key, and the check above drops later rows for that key, so
                                // at most one code-3 row per key remains.
                                switch (rw.PermissionGranted)
                                {
                                    case 3:
                                        {
                                            DataRowView[] drvs = view.FindRows(
                                                 new object[] { 
                                                     rw.UserId, rw.OperationId, rw.ElementId 
                                                 });
                                            if (drvs.Length != 0)
                                            {
                                                foreach (DataRowView drv in drvs)
                                                {
                                                    // Rows.Remove drops the row outright, so no Deleted
                                                    // rows are left before AcceptChanges.
                                                    dpdt.Rows.Remove(drv.Row);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                            rw.ElementShortcut = (string)dr_row[dpdt.ElementShortcutColumn.ColumnName];
                            dpdt.AddDefElemPermissionsRow(rw);
                        }
                    }
                    // Accepting changes marks every row Unchanged, so the caller's later edits
                    // show up as Modified when SetElementsDefinedPermissions reads GetChanges.
                    dpdt.AcceptChanges();
                }
            }
            catch (Exception x)
            {
                // The exception is added to the result and the partly filled table is discarded.
                cret.Add(x);
                dpdt = null;
            }
            return cret;
        }

        /// <summary>
        /// Metods used to define set operations defined on elements.
        /// </summary>
        /// <param name="dpdt">Table that contains operations defined on elements updated to make same changes in  DB permissions table.</param>
        /// <returns>Status of method execution</returns>
        public static IResult SetElementsDefinedPermissions(
            DSDefPermissions.DefElemPermissionsDataTable dpdt)
        {
            // Unlike the read method, the table argument is passed to the validator.
            CResult cret = EVRIVIKParamsValidator.Validate(
                nameof(SetElementsDefinedPermissions),
                new CParamValidator(nameof(dpdt), dpdt));

            if (!cret.Success) { return cret; }

            cret.Check(Initialize());
            if (!cret.Success) { return cret; }
            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(new ApplicationState[]
                        { ApplicationState.FirmLoggedOn }))
                {
                    // GetChanges returns null when nothing changed; then the still-successful
                    // result is returned without touching the database.
                    if (!(dpdt.GetChanges() is DSDefPermissions.DefElemPermissionsDataTable ndpdt))
                    {
                        return cret;
                    }


                    // The acting user's id becomes AUId of every entry added below.
                    cret.Check(FLoginService.GetCurrentUserId(out IIdentifier curr_user_id)); // Acquire Unique reference to acting user
                    if (!cret.Success) { return cret; }

                    DSEffPermissions.EffPermDataTable dt;
                    // Existing effective permission rows for the users, sets and operations of the
                    // changed rows are loaded so they can be matched by user, operation and
                    // element.
                    cret.Check(_GetEffectivePermissions(out dt, ndpdt)); // Get Unique reference on permissions to used elements which will be modified.
                    if (!cret.Success) { return cret; }


                    // Only rows in the Modified state act here; Added and Deleted rows in the
                    // change set are ignored. Each row must have a non-null UserId, as rows from
                    // the user-mode read do; reading a null one throws, and the catch records the
                    // exception.
                    foreach (DSDefPermissions.DefElemPermissionsRow rw in ndpdt)
                    {
                        if ((rw.RowState & DataRowState.Modified) == DataRowState.Modified)
                        {
                            // Sorting on user, operation and element lets FindRows use the three
                            // values of the changed row as a key.
                            dt.DefaultView.Sort = dt.UserIdColumn.ColumnName + "," + dt.OperIdColumn.ColumnName + "," + dt.ElementIdColumn.ColumnName;
                            DataRowView[] drvs = dt.DefaultView.FindRows(
                                new object[] { rw.UserId, rw.OperationId, rw.ElementId });

                            // Only the first match is used.
                            DSEffPermissions.EffPermRow row = drvs.Length != 0 ?
                                (DSEffPermissions.EffPermRow)(drvs[0].Row) : null;

                            // Code 1 without an entry adds one, and code 0 with an entry deletes
                            // it; code 3, or a flag that already matches the stored state, leaves
                            // dt unchanged. For example, a row switched from 0 to 1 with no entry
                            // adds a new entry with the current user as AUId.
                            if (row == null && rw.PermissionGranted == 1)
                            {
                                row = dt.NewEffPermRow();
                                row.OperId = rw.OperationId;
                                row.SetSetIdNull();
                                row.UserId = rw.UserId;
                                row.AUId = curr_user_id.IntId;
                                row.Guid = Guid.NewGuid();
                                row.ElementId = rw.ElementId;
                                dt.Rows.Add(row);
                            }
                            else if (row != null && rw.PermissionGranted == 0)
                            {
                                row.Delete();
                            }
                        }
                    }

                    DSEffPermissions.EffPermDataTable cngs;
                    // DataTable.Copy takes the pending additions and deletions before the save, so
                    // the permission check and the later notification see the change set.
                    cngs = dt.Copy() as DSEffPermissions.EffPermDataTable;
                    // CanChangePermissions can stop the operation before anything is saved.
                    if (!cret.Check(CanChangePermissions(DataChangeType.Modify, cngs)).Success)
                    {
                        return cret;
                    }

                    // The reserved save command writes the pending rows of dt in one request; on
                    // failure the caller's table keeps its pending changes.
                    if (!cret.Check(
                        DALFExec.ExecuteCmd(
                            DALMaker.MakeRequest(
                                "EVRIVIKReservedCommandSave",
                                dt))))
                    {
                        return cret;
                    }

                    // The caller's changes are accepted only after a successful save, so its rows
                    // become Unchanged and are not sent again.
                    dpdt.AcceptChanges();

                    if (cret.Success && cngs != null)
                    {
                        // Listeners are notified with the copied change set.
                        cret.Check(InvokePermissionsChanged(cngs, null));
                    }
                }
            }
            catch (Exception x)
            {
                // The exception is recorded; the caller's table is not accepted in this case.
                cret.Add(x);
            }

            return cret;
        }

        /// <summary>
        /// Gets underlying effective permission information for defined element table.
        /// </summary>
        /// <param name="dt"> returns table with all operations that are affected with operations defined on elements using permissions.</param>
        /// <param name="dpdt">Table that contains operations defined on elements whose effective permission equivalent are queried.</param>
        /// <returns>Status of method execution.</returns>
        private static IResult _GetEffectivePermissions(
            out DSEffPermissions.EffPermDataTable dt,
            DSDefPermissions.DefElemPermissionsDataTable dpdt)
        {
            // ept supplies the column descriptors and is later filled with the result; opt only
            // provides the operation id column for the join.
            DSEffPermissions.EffPermDataTable ept = new DSEffPermissions.EffPermDataTable();
            DSEffPermissions.EKOperationsDataTable opt =
                new DSEffPermissions.EKOperationsDataTable();

            // Assigning an empty copy first means the out table is never null, even when the read
            // fails.
            dt = ept.Copy() as DSEffPermissions.EffPermDataTable;
            List<IResultColumn> cols = new List<IResultColumn>();
            foreach (DataColumn col in ept.Columns)
            {
                cols.Add(new CResultColumn(col));
            }

            CResult cret = new CResult(nameof(_GetEffectivePermissions));

            /* Find elements included in effective permissions */

            // Create unique references
            List<int> usrids = new List<int>();
            // Element ids are not collected, so the read covers every element for these users,
            // sets and operations; the caller then matches rows by element id.
            List<int> setids = new List<int>();
            List<int> operationids = new List<int>();

            foreach (DSDefPermissions.DefElemPermissionsRow rw in dpdt)
            {
                // Deleted rows are skipped because their current values cannot be read.
                if (rw.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (!usrids.Contains(rw.UserId))
                {
                    usrids.Add(rw.UserId);
                }
                // Rows from the read always have a null SetId, so the set filter is usually left
                // out.
                if (!rw.IsSetIdNull() && !setids.Contains(rw.SetId))
                {
                    setids.Add(rw.SetId);
                }
                if (!operationids.Contains(rw.OperationId))
                {
                    operationids.Add(rw.OperationId);
                }
            }

            // The sub-conditions are combined with And inside one group, and each id list gives a
            // single In condition.
            CCondition cond = new CCondition(SSLogic.And);

            if (usrids.Count > 0)
            {
                cond.Conditions.Add(
                    new CCondition(
                        SSLogic.And, ept.UserIdColumn,
                        SSOperationType.In, usrids));
            }

            if (setids.Count > 0)
            {
                cond.Conditions.Add(
                    new CCondition(
                        SSLogic.And, ept.SetIdColumn,
                        SSOperationType.In, setids));
            }

            if (operationids.Count > 0)
            {
                cond.Conditions.Add(
                    new CCondition(
                        SSLogic.And, ept.OperIdColumn,
                        SSOperationType.In, operationids));
            }

            List<ICondition> conds = new List<ICondition>();
            // The group is added only when it has any sub-condition; a change set made only of
            // Deleted rows therefore reads without a filter.
            if (cond.Conditions.Count > 0)
            {
                conds.Add(cond);
            }


            // _GetEffperm fills ept, and the inner join to operations keeps only entries whose
            // operation exists; on error dt stays the empty copy.
            if (cret.Check(_GetEffperm(
                ept, null, conds, new List<IJoinCriteria> {
                    new CJoinCriteria(
                        ept.OperIdColumn,
                        opt.OperationIdColumn,
                        SSJoinType.LeftInner)},
                ResultSetModifiers.None)).Error)
            {
                return cret;
            }

            dt = ept;
            return cret;
        }

    }
}
