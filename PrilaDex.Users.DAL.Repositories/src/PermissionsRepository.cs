/*
 * Answers permission checks and edits permissions for users through FOPermissions and FRoles, and
 * runs bulk copy, delete, insert and lookup work through DALFExec commands. Before a check, grant
 * or deny, the caller's operation ids (int, Guid or string shortcut) are turned into COperation
 * objects by a nested resolver. The resolver caches every operation and reloads when the current
 * login user changes or the cache is over a minute old. Calls that reach FOPermissions or FRoles
 * run inside a SessionScope for the configured session. Multi-step writes run inside a TransScope
 * and stop at the first failed command. The public PermissionsChanged event relays changes from
 * the static FPermissions event, and is hooked to it only while it has subscribers.
 */
namespace PrilaDex.Users.DAL.Repositories
{
    using PrilaDex.CMNLibs.Interfaces;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Users.Interfaces;
    using PrilaDex.Users.Interfaces.DTO;
    using PrilaDex.Users.Interfaces.Repositories;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Defs.Interfaces;
    using Lorvomex.Common.Users;
    using static Lorvomex.Common.Users.DSEffPermissions;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Globalization;
    using System.Linq;

    public class PermissionsRepository : IPermissionsRepository
    {
        /// <summary>
        /// Created once per repository, so every VerifyAccess, GrantAccess and DenyAccess call on
        /// this instance shares one operation cache, guarded by the resolver's own lock.
        /// </summary>
        private OperationsResolver resolver;

        private readonly ICMNLibsRunParams cmnLibsRunParams;
        private readonly ITraceLogger logger;

        public PermissionsRepository(ICMNLibsRunParams cmnLibsRunParams, ITraceLogger logger)
        {
            this.cmnLibsRunParams = cmnLibsRunParams;
            this.logger = logger;
            this.resolver = new OperationsResolver(cmnLibsRunParams);
        }

        #region PermissionsChanged

        /// <summary>
        /// Converts the source event into this repository's event. For each user and each role,
        /// effective permission rows whose RowState is Deleted are dropped and the rest become
        /// OperationIds. Example: user 5 with rows for OperId 10 (Added) and 11 (Deleted) maps to
        /// [OperationId(10)]. A key whose rows are all deleted still appears, with an empty list.
        /// Exceptions are collected into the returned CResult instead of propagating to
        /// FPermissions.
        /// </summary>
        private IResult FPermissions_PermissionsChanged(object sender, Lorvomex.Common.Users.PermissionsChangedEventArgs args)
        {
            var result = new CResult($"{nameof(PermissionsRepository)}.{nameof(this.FPermissions_PermissionsChanged)}");
            try
            {
                // With no subscribers the conversion is skipped entirely.
                if (this.permissionsChanged != null)
                {
                    var newArgs = new Interfaces.Repositories.PermissionsChangedEventArgs();
                    newArgs.UsersChangedPermissionsDictionary = new Dictionary<int, IEnumerable<OperationId>>();
                    foreach (var item in args.UsersChangedPermissionsDictionary)
                    {
                        var operIds = new List<OperationId>();
                        foreach (var effPerm in item.Value)
                        {
                            if (effPerm.RowState != DataRowState.Deleted)
                            {
                                operIds.Add(new OperationId(effPerm.OperId));
                            }
                        }
                        newArgs.UsersChangedPermissionsDictionary.Add(item.Key, operIds);
                    }
                    newArgs.RolesChangedPermissionsDictionary = new Dictionary<int, IEnumerable<OperationId>>();
                    foreach (var item in args.RolesChangedPermissionsDictionary)
                    {
                        var operIds = new List<OperationId>();
                        foreach (var effPerm in item.Value)
                        {
                            if (effPerm.RowState != DataRowState.Deleted)
                            {
                                operIds.Add(new OperationId(effPerm.OperId));
                            }
                        }
                        newArgs.RolesChangedPermissionsDictionary.Add(item.Key, operIds);
                    }
                    this.permissionsChanged.Invoke(this, newArgs);
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Backing delegate for the public event. Null means no handler, and the accessors rely on
        /// that to decide when to attach to or detach from the static FPermissions event.
        /// </summary>
        private event EventHandler<Interfaces.Repositories.PermissionsChangedEventArgs> permissionsChanged = null;
        public event EventHandler<Interfaces.Repositories.PermissionsChangedEventArgs> PermissionsChanged
        {
            add
            {
                using (new SessionScope(this.cmnLibsRunParams.SessionId))
                {
                    // The static source is hooked only when the first handler arrives, so
                    // FPermissions gets one subscription per repository however many handlers are
                    // added.
                    if (this.permissionsChanged == null)
                    {
                        FPermissions.PermissionsChanged += FPermissions_PermissionsChanged;
                    }
                    this.permissionsChanged += value;
                }
            }
            remove
            {
                using (new SessionScope(this.cmnLibsRunParams.SessionId))
                {
                    this.permissionsChanged -= value;
                    // Once the last handler is removed, the static event is unhooked so it no
                    // longer holds a reference to this repository.
                    if (this.permissionsChanged == null)
                    {
                        FPermissions.PermissionsChanged -= FPermissions_PermissionsChanged;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sprawdza czy użytkownik posiada wskazaną operację.
        /// </summary>
        public bool VerifyAccess(User user, OperationId Id)
        {
            // Wraps the single id in a list and takes the multi-id path, which also covers its
            // null checks.
            return this.VerifyAccess(user, new List<OperationId>() { Id });
        }
        /// <summary>
        /// Sprawdza czy użytkownik posiada wskazane operacje. 
        /// </summary>
        public bool VerifyAccess(User user, IEnumerable<OperationId> operationIds)
        {
            if (user == null) { throw new Exception("Użytkownik nie został określony"); }
            if (operationIds == null) { throw new Exception("Lista identyfikatorów operacji nie została okreslona"); }

            // An empty list comes back when there is no current login user or when no id has an
            // int, Guid or string value, for example an empty list. In that case the answer is
            // false and FOPermissions is never called. An id that cannot be found makes the
            // resolver throw instead of returning false.
            var opers = this.resolver.ResolveOperationsFromIds(operationIds);
            if (opers.Count == 0)
            {
                return false;
            }
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                bool hasAccess = false;
                // The user is passed as a CIdentifier built from the int id and Guid.Empty.
                // Distinct removes repeated operation ids, which the resolver yields when the same
                // operation is named twice. The status is passed to EVRIVIKUtility.Verify before
                // hasAccess is read.
                EVRIVIKUtility.Verify(FOPermissions.VerifyAccess(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), out hasAccess, opers.Select(op => op.Id).Distinct().ToArray()));
                return hasAccess;
            }
        }
        /// <summary>
        /// Sprawdza czy użytkownik posiada wskazane operacje. 
        /// </summary>
        public IList<OperationId> VerifyAccess2(User user, IEnumerable<OperationId> operationIds)
        {
            if (user == null) { throw new Exception("Użytkownik nie został określony"); }
            if (operationIds == null) { throw new Exception("Lista identyfikatorów operacji nie została okreslona"); }

            // Same resolution rules as VerifyAccess: no login user or no usable ids gives an empty
            // list.
            var opers = this.resolver.ResolveOperationsFromIds(operationIds);
            if (opers.Count == 0)
            {
                return new List<OperationId>();
            }
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                IList<IOperation> ops;
                EVRIVIKUtility.Verify(FOPermissions.VerifyAccess(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), opers.Distinct(), out ops));
                // Each granted operation is mapped back to the caller's own OperationId object by
                // int id, Guid or case-sensitive shortcut. Example: ids [7, "EDIT"] where only
                // operation 7 is granted gives [the caller's OperationId(7)]. Single throws if two
                // caller ids name the same operation, such as 7 and that operation's shortcut.
                return ops.Select(o => operationIds.Single(oid => 
                    (oid.Id is int && (int)oid.Id == o.Id.IntId) || 
                    (oid.Id is Guid && (Guid)oid.Id == o.Id.GuidId) ||
                    (oid.Id is string && ((string)oid.Id).Equals(o.Shortcut)))).ToList();
            }
        }
        /// <summary>
        /// Sprawdza czy użytkownik posiada wskazaną operację. Nie uwzględnia ograniczeń licencji.
        /// </summary>
        public bool VerifyAccessSkipLicencing(User user, OperationId Id)
        {
            return this.VerifyAccessSkipLicencing(user, new List<OperationId>() { Id });
        }
        /// <summary>
        /// Sprawdza czy użytkownik posiada wskazane operacje. Nie uwzględnia ograniczeń licencji.
        /// </summary>
        public bool VerifyAccessSkipLicencing(User user, IEnumerable<OperationId> operationIds)
        {
            // Unlike the other checks, these null checks throw ArgumentException instead of a
            // plain Exception.
            if (user == null) { throw new ArgumentException("Użytkownik nie został określony"); }
            if (operationIds == null) { throw new ArgumentException("Lista identyfikatorów operacji nie została okreslona"); }

            var opers = this.resolver.ResolveOperationsFromIds(operationIds);
            if (opers.Count == 0)
            {
                return false;
            }
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                bool hasAccess = false;
                // Same flow as VerifyAccess, but calls FOPermissions.VerifyAccessSkipLicencing.
                EVRIVIKUtility.Verify(FOPermissions.VerifyAccessSkipLicencing(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), out hasAccess, opers.Select(op => op.Id).Distinct().ToArray()));
                return hasAccess;
            }
        }

        /// <summary>
        /// Udziela uprawnień użytkownikowi
        /// </summary>
        public void GrantAccess(User user, OperationId Id)
        {
            // Delegates to the list overload with a one-element list.
            this.GrantAccess(user, new List<OperationId>() { Id });
        }
        /// <summary>
        /// Udziela uprawnień użytkownikowi
        /// </summary>
        public void GrantAccess(User user, IEnumerable<OperationId> operationIds)
        {
            if (user == null) { throw new Exception("Użytkownik nie został określony"); }
            if (operationIds == null) { throw new Exception("Lista identyfikatorów operacji nie została określona"); }

            // When nothing resolves (no login user or no usable ids), the method returns silently
            // without granting anything. Unknown ids throw from the resolver.
            var opers = this.resolver.ResolveOperationsFromIds(operationIds);
            if (opers.Count == 0)
            {
                return;
            }
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                // The trailing true tells FOPermissions.GrantAccess to grant. DenyAccess calls the
                // same method with false.
                EVRIVIKUtility.Verify(FOPermissions.GrantAccess(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), opers, true));
            }
        }
        /// <summary>
        /// Odbiera uprawnienia użytkownikowi
        /// </summary>
        public void DenyAccess(User user, OperationId Id)
        {
            // Delegates to the list overload with a one-element list.
            this.DenyAccess(user, new List<OperationId>() { Id });
        }
        /// <summary>
        /// Odbiera uprawnienia użytkownikowi
        /// </summary>
        public void DenyAccess(User user, IEnumerable<OperationId> operationIds)
        {
            if (user == null) { throw new Exception("Użytkownik nie został określony"); }
            if (operationIds == null) { throw new Exception("Lista identyfikatorów operacji nie została okreslona"); }

            var opers = this.resolver.ResolveOperationsFromIds(operationIds);
            if (opers.Count == 0)
            {
                return;
            }
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                // Same call as GrantAccess with false as the last argument, so granting and
                // denying share one FOPermissions entry point.
                EVRIVIKUtility.Verify(FOPermissions.GrantAccess(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), opers, false));
            }
        }
        /// <summary>
        /// Zwraca true, jeżeli użytkownik ma rolę administratora systemu
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                // FRoles.HasAdminRole is called with no user identifier, and a non-null,
                // successful result counts as being an admin.
                using (new SessionScope(cmnLibsRunParams.SessionId))
                {
                    var result = FRoles.HasAdminRole();
                    return result != null && result.Success;
                }
            }
        }
        /// <summary>
        /// Zwraca true, jeżeli użytkownik ma rolę administratora systemu
        /// </summary>
        public bool IsAdminUser(User user)
        {
            // The user is not null-checked, so a null user fails at user.Id. Both a successful
            // result and the out flag must be true; a failed call answers false rather than
            // throwing.
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                bool hasAdminRole;
                var result = FRoles.HasAdminRole(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), out hasAdminRole);
                return result != null && result.Success && hasAdminRole;
            }
        }
        /// <summary>
        /// Zwraca true, jeżeli użytkownik przypisany jest do roli.
        /// </summary>
        public bool IsUserInRole(User user, string roleName)
        {
            // First confirms the role exists, then loads the user's roles and matches the name
            // case-insensitively under the invariant culture. Example: role "Admins" against a
            // user role named "ADMINS" gives true. Any failed or null FRoles result gives false.
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                bool exists;
                var result = FRoles.IsRoleExists(roleName, out exists);
                if (result == null || !result.Success || !exists)
                {
                    return false;
                }
                RolesDataTable userRoles;
                result = FRoles.GetRoles4User(new Lorvomex.Common.Defs.CIdentifier(user.Id, Guid.Empty), out userRoles);
                if (result == null || !result.Success)
                {
                    return false;
                }
                return userRoles.FirstOrDefault(x => x.Name.Equals(roleName, StringComparison.InvariantCultureIgnoreCase)) != null;
            }
        }
        /// <summary>
        /// Dodaj uprawnienia dla zadanej listy użytkowników do zadanego użytkownika, ale tylko te które nie występują już w bazie.
        /// </summary>
        /// <param name="sourceUserIdList">Lista użytkowników/Roli których uprawnienia będą kopiowane</param>
        /// <param name="modyinfgUserId">Użytkownik do którego będą przepisywane uprawnienia</param>
        /// <param name="currentLoggedUserId">Aktualnie zalogowany użytkownik</param>
        /// <returns>True jeżeli operacja się zakończy bez błędów</returns>
        public bool AddMissing(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId)
        {
            // Each source user or role has its missing permissions copied onto the target, in list
            // order, inside one transaction scope. On the first failed copy the method returns
            // before scope.Complete(), so the scope is disposed uncompleted. An empty source list
            // completes the scope and returns true.
            using (TransScope scope = new TransScope())
            {
                foreach (var sourceId in sourceUserIdList)
                {
                    if (!Copy(sourceId, modyinfgUserId, currentLoggedUserId))
                    {
                        return false;
                    }
                }
                scope.Complete();
            }
            return true;
        }
        /// <summary>
        /// Zwraca wszystkie uprawnienia z zadanego użytkownika (uprawnienia bezpośrednio zdefiniowane i poprzez grupy/role)
        /// </summary>
        /// <param name="sourceUserId">Id użytkownika z którego będą pobrane uprawnienia</param>
        /// <returns>Lista z uprawnieniami lub null jeżeli wystąpi błąd</returns>
        public IEnumerable<ISTEffPerm> GetPermissionsRangeFromUserId(int sourceUserId)
        {
            // Runs the DownloadPermissionRangeFromTargetUserId command with the source user id.
            // The rows come back under the "PermissionRange" key and are cast straight to
            // ISTEffPerm. On error the failure is logged and null is returned, so callers must
            // check for null.
            CDALRequest request = new CDALRequest
                    (
                        "STEffPerm.DownloadPermissionRangeFromTargetUserId",
                        new DataTable("EVRIVIKReservedAnyEntity")
                    );
            request.Parameters.Add(new DALParameter("SourceUserId", DbType.Int32, sourceUserId));
            var result = DALFExec.ExecuteCmd(request);
            if (result.Error)
            {
                this.logger.LogError($"GetUserPermissionsRange fail. SourceUserId: {sourceUserId}");
                return null;
            }
            return (IEnumerable<ISTEffPerm>)result.ResultData["PermissionRange"];
        }
        /// <summary>
        /// Dodaje zadany zakres uprawnień 
        /// </summary>
        /// <param name="permissionRange">Uprawnienia do wstawienia w bazie</param>
        /// <returns>True jeżeli operacja się zakończy bez błędów</returns>
        public bool InsertPermissionRange(IEnumerable<ISTEffPerm> permissionRange)
        {
            // result starts false, so an empty range runs no insert, completes the scope and still
            // returns false. Otherwise every permission is inserted one by one, and the first
            // failed insert returns false without completing the scope.
            bool result = false;
            using (TransScope scope = new TransScope())
            {
                foreach (ISTEffPerm permission in permissionRange)
                {
                    result = this.InsertPermission(permission);
                    if (!result)
                    {
                        return false;
                    }
                }
                scope.Complete();
            }
            return result;
        }
        /// <summary>
        /// Dodaj uprawnienia dla zadanej listy użytkowników do zadanego użytkownika, z usunięciem uprawnień które jeszcze istnieją dla zadanego użytkownika.
        /// </summary>
        /// <param name="sourceUserIdList">Lista użytkowników/Roli których uprawnienia będą kopiowane</param>
        /// <param name="modyinfgUserId">Użytkownik do którego będą przepisywane uprawnienia</param>
        /// <param name="currentLoggedUserId">Aktualnie zalogowany użytkownik</param>
        /// <returns>True jeżeli operacja się zakończy bez błędów</returns>
        public bool ReplaceAll(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId)
        {
            // Deleting the target's permissions and copying the sources in happen in the same
            // scope. A failed delete or any failed copy returns before Complete, so the delete is
            // left uncompleted along with the copies.
            using (TransScope scope = new TransScope())
            {
                if (!DeleteAll(modyinfgUserId))
                {
                    return false;
                }
                foreach (var sourceId in sourceUserIdList)
                {
                    if (!Copy(sourceId, modyinfgUserId, currentLoggedUserId))
                    {
                        return false;
                    }
                }
                scope.Complete();
            }
            return true;
        }

        #region Private methods

        /// <summary>
        /// One DAL command copies the source's permissions that the target lacks, recording
        /// currentLoggedUserId as AuId. A failure is logged with the exception count and the first
        /// exception, and reported as false.
        /// </summary>
        private bool Copy(int sourceId, int modyinfgUserId, int currentLoggedUserId)
        {
            CDALRequest request = new CDALRequest
                    (
                        "STEffPerm.AddMissingPermissions",
                        new DataTable("EVRIVIKReservedAnyEntity")
                    );
            request.Parameters.Add(new DALParameter("SourceUserId", DbType.Int32, sourceId));
            request.Parameters.Add(new DALParameter("TargetUserId", DbType.Int32, modyinfgUserId));
            request.Parameters.Add(new DALParameter("AuId", DbType.Int32, currentLoggedUserId));
            var result = DALFExec.ExecuteCmd(request);
            if (result.Error)
            {
                this.logger.LogError($"Permission copy fail. ModyfingUserId: {modyinfgUserId}, SourceId: {sourceId}. Exception count: {result.Exceptions.Length}, FirstException: {result.Exceptions?[0]}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removes every permission row of the target user in one command, and reports failure as
        /// false after logging.
        /// </summary>
        private bool DeleteAll(int modyinfgUserId)
        {
            CDALRequest request = new CDALRequest
                    (
                        "STEffPerm.DeleteAllPermissionsFromTargetUser",
                        new DataTable("EVRIVIKReservedAnyEntity")
                    );
            request.Parameters.Add(new DALParameter("TargetUserId", DbType.Int32, modyinfgUserId));
            var result = DALFExec.ExecuteCmd(request);
            if (result.Error)
            {
                this.logger.LogError($"Permission delete all fail. ModyfingUserId: {modyinfgUserId}. Exception count: {result.Exceptions.Length}, FirstException: {result.Exceptions?[0]}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a comma-separated column list and a matching value list, passed as text to a
        /// generic insert into [SSCommon].[STEffPerm]. The two builders are appended in step, so
        /// the nth column always pairs with the nth value. Example: OperId 12, SetId 0, UserId 5,
        /// GroupId 0, RoleId 3, ElementId 0, AUId 1 gives "OperId, UserId, RoleId, AUId, ActiveTo,
        /// ActiveFrom" and "12, 5, 3, 1, &lt;ActiveTo&gt;, &lt;ActiveFrom&gt;".
        /// </summary>
        private bool InsertPermission(ISTEffPerm permission)
        {
            CDALRequest request = new CDALRequest
                    (
                        "STEffPerm.GenericInsert",
                        new DataTable("EVRIVIKReservedAnyEntity")
                    );
            request.Parameters.Add(new DALParameter("TableName", DbType.String, "[SSCommon].[STEffPerm]"));
            System.Text.StringBuilder columnNames = new System.Text.StringBuilder();
            System.Text.StringBuilder values = new System.Text.StringBuilder();
            // A zero OperId, SetId, GroupId, RoleId or ElementId is treated as absent and leaves
            // the column out. UserId, AUId and both dates are written unconditionally.
            if (permission.OperId != 0)
            {
                columnNames.Append("OperId, ");
                values.Append(permission.OperId.ToString() + ", ");
            }
            if (permission.SetId != 0)
            {
                columnNames.Append("SetId, ");
                values.Append(permission.SetId.ToString() + ", ");
            }
            columnNames.Append("UserId, ");
            values.Append(permission.UserId.ToString() + ", ");

            if (permission.GroupId != 0)
            {
                columnNames.Append("GroupId, ");
                values.Append(permission.GroupId.ToString() + ", ");
            }
            if (permission.RoleId != 0)
            {
                columnNames.Append("RoleId, ");
                values.Append(permission.RoleId.ToString() + ", ");
            }
            if (permission.ElementId != 0)
            {
                columnNames.Append("ElementId, ");
                values.Append(permission.ElementId.ToString() + ", ");
            }

            columnNames.Append("AUId, ");
            values.Append(permission.AUId.ToString() + ", ");

            columnNames.Append("ActiveTo, ");
            // Dates are sent quoted in an invariant ISO form, whatever the thread's culture.
            values.Append(FormatDate(permission.ActiveTo) + ", ");

            // ActiveFrom is the last pair, so it is the only one appended without a trailing ", "
            // separator.
            columnNames.Append("ActiveFrom");
            values.Append(FormatDate(permission.ActiveFrom));

            request.Parameters.Add(new DALParameter("ColumnNames", DbType.String, columnNames.ToString()));
            request.Parameters.Add(new DALParameter("Values", DbType.String, values.ToString()));
            var result = DALFExec.ExecuteCmd(request);
            if (result.Error)
            {
                // Unlike Copy and DeleteAll, the failure log here includes ResultData rather than
                // the exception details.
                this.logger.LogError($"AddPermissionRange fail. UserId: {permission.UserId}. ResultData: {result.ResultData}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the date with a T separator, 24-hour time and exactly three fraction digits,
        /// wrapped in single quotes. DateTime.Kind is not written, so the value is sent as it
        /// stands without any offset.
        /// </summary>
        private static string FormatDate(DateTime date)
        {
            return string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:ss.fff}'", date);
        }
        /// <summary>
        /// Reads operation id, element kind id and shortcut for every row through the generic
        /// select. "IntIntString" makes the rows come back as (int, int, string) tuples, in the
        /// same order as the columns. On error the first exception is logged and null is returned.
        /// </summary>
        public IEnumerable<(int, int, string)> GetCompareDataForAllOperations()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STEKOperations]",
                $"[OperationId], [ElementKindId], [Shortcut]",
                "IntIntString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get all STEKOperations ids. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Same triple read for STElements: element id, element kind id and shortcut. Null on
        /// error.
        /// </summary>
        public IEnumerable<(int, int, string)> GetCompareDataForAllStElements()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STElements]",
                $"[ElementId], [ElementKindId], [Shortcut]",
                "IntIntString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for StElement. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Triple read for STElementKinds, where the middle value is SetDefId. Null on error.
        /// </summary>
        public IEnumerable<(int, int, string)> GetCompareDataForAllStElementKinds()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STElementKinds]",
                $"[ElementKindId], [SetDefId], [Shortcut]",
                "IntIntString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for STElementKinds. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// "intString" selects the two-value shape, so the rows are cast to (int, string) pairs of
        /// role id and name. Null on error.
        /// </summary>
        public IEnumerable<(int, string)> GetCompareDataForAllStRoles()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STRoles]",
                $"[Id], [Name]",
                "intString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for StRole. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Id and name pairs for STGroups, read the same way as roles. Null on error.
        /// </summary>
        public IEnumerable<(int, string)> GetCompareDataForAllStGroups()
        {
            var result = this.ExecuteGenericCommand
             (
                 $"[SSCommon].[STGroups]",
                 $"[Id], [Name]",
                 "intString"
             );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for StGroups ids. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Id and name pairs for STSets. Null on error.
        /// </summary>
        public IEnumerable<(int, string)> GetCompareDataForAllStSets()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STSets]",
                $"[Id], [Name]",
                "intString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for StSets. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Pairs for STSetsDefs, keyed by DefId rather than Id. Null on error.
        /// </summary>
        public IEnumerable<(int, string)> GetCompareDataForAllStSetsDefs()
        {
            var result = this.ExecuteGenericCommand
            (
                $"[SSCommon].[STSetsDefs]",
                $"[DefId], [Name]",
                "intString"
            );
            if (result.Error)
            {
                this.logger.LogError($"Can't get data for StSetsDefs. First exception: {result.Exceptions[0]}");
                return null;
            }
            return (IEnumerable<(int, string)>)result.ResultData["GenericSelectResult"];
        }
        /// <summary>
        /// Shared by all GetCompareData methods. The column list travels in the parameter named
        /// IdColumnName, and returnType must match the tuple type the caller casts
        /// ResultData["GenericSelectResult"] to. The raw result is returned, so each caller checks
        /// Error itself.
        /// </summary>
        private IDALResult ExecuteGenericCommand(string tableName, string columnNames, string returnType)
        {
            CDALRequest request = new CDALRequest
            (
                "STEffPerm.GenericSelect",
                new DataTable("EVRIVIKReservedAnyEntity")
            );
            request.Parameters.Add(new DALParameter("TableName", DbType.String, tableName));
            request.Parameters.Add(new DALParameter("IdColumnName", DbType.String, columnNames));
            request.Parameters.Add(new DALParameter("ReturnType", DbType.String, returnType));
            return DALFExec.ExecuteCmd(request);
        }
        #endregion

        /// <summary>
        /// Caches every operation under three keys so any OperationId form can be looked up. All
        /// reads and writes to the dictionaries happen under lock(this).
        /// </summary>
        private class OperationsResolver
        {
            private readonly ICMNLibsRunParams cmnLibsRunParams;

            public Dictionary<int, COperation> intOpers = new Dictionary<int, COperation>();
            public Dictionary<Guid, COperation> guidOpers = new Dictionary<Guid, COperation>();
            public Dictionary<string, COperation> shortcutOpers = new Dictionary<string, COperation>();
            /// <summary>
            /// MinValue makes the first resolve call load the cache, because the elapsed time is
            /// then far over a minute.
            /// </summary>
            public DateTime lastPopulate = DateTime.MinValue;

            /// <summary>
            /// Login user the cache was last loaded for. A different current user forces a reload.
            /// </summary>
            private IIdentifier cmnUserId = CIdentifier.Empty;

            public OperationsResolver(ICMNLibsRunParams cmnLibsRunParams)
            {
                this.cmnLibsRunParams = cmnLibsRunParams;
            }

            /// <summary>
            /// Clears all three maps together so they never disagree. The lock is re-entrant, so
            /// populate can call this while already holding it.
            /// </summary>
            public void Clear()
            {
                lock (this)
                {
                    this.intOpers.Clear();
                    this.guidOpers.Clear();
                    this.shortcutOpers.Clear();
                }
            }
            public List<COperation> ResolveOperationsFromIds(IEnumerable<OperationId> operationIds)
            {
                using (new SessionScope(cmnLibsRunParams.SessionId))
                {
                    var result = new List<COperation>();
                    lock (this)
                    {
                        IIdentifier cmnUserIdNow = CIdentifier.Empty;
                        // The current login user is read without logging on. When it is empty, an
                        // empty list is returned and callers treat that as no access or nothing to
                        // do.
                        FLoginService.GetCurrentUserIdWithoutLogon(out cmnUserIdNow);
                        if (CIdentifier.IsNullOrEmpty(cmnUserIdNow))
                        {
                            return result;
                        }
                        // Reloads when the login user changed or the cache is over a minute old.
                        // Example: loaded 50 seconds ago for the same user, so it is reused;
                        // loaded 65 seconds ago, so it is reloaded before lookup.
                        if (!object.Equals(this.cmnUserId, cmnUserIdNow) || (DateTime.Now - lastPopulate).TotalMinutes > 1)
                        {
                            this.cmnUserId = cmnUserIdNow;
                            this.populate();
                        }
                        // Ids are split by the runtime type of their value, and values of any
                        // other type are silently dropped. The result lists int matches first,
                        // then Guid, then shortcut, not in input order, and repeated ids are kept.
                        var intIds = this.Fraction<int>(operationIds);
                        var guidIds = this.Fraction<Guid>(operationIds);
                        var shortcuts = this.Fraction<string>(operationIds);
                        foreach (var id in intIds)
                        {
                            // An unknown id throws and aborts the whole call, even when other ids
                            // resolved. Shortcut lookups use the dictionary's default
                            // case-sensitive string comparison.
                            if (this.intOpers.ContainsKey(id))
                                result.Add(this.intOpers[id]);
                            else
                                throw new Exception($"Operacja o identyfikatorze {id} nie została odnaleziona");
                        }
                        foreach (var id in guidIds)
                        {
                            if (this.guidOpers.ContainsKey(id))
                                result.Add(this.guidOpers[id]);
                            else
                                throw new Exception($"Operacja o identyfikatorze {id} nie została odnaleziona");
                        }
                        foreach (var id in shortcuts)
                        {
                            if (this.shortcutOpers.ContainsKey(id))
                                result.Add(this.shortcutOpers[id]);
                            else
                                throw new Exception($"Operacja o identyfikatorze {id} nie została odnaleziona");
                        }
                        return result;
                    }
                }
            }
            /// <summary>
            /// A null list gives an empty list, and null entries or null values are skipped. The is
            /// T test matches only exact boxed types, so a long never counts as an int. Example:
            /// [5, "A", a Guid, null] with T = int gives [5].
            /// </summary>
            private List<T> Fraction<T>(IEnumerable<OperationId> operationIds)
            {
                if (operationIds == null)
                {
                    return new List<T>();
                }
                return operationIds.Where(oid => oid != null && oid.Id != null && oid.Id is T).Select(oid => (T)oid.Id).ToList();
            }
            private void populate()
            {
                using (new SessionScope(cmnLibsRunParams.SessionId))
                {
                    lock (this)
                    {
                        // The timestamp is set before loading. A failed load resets it so the
                        // next call reloads.
                        this.lastPopulate = DateTime.Now;
                        this.Clear();
                        try
                        {
                            DREnumerable<COperation> operations;
                            // If GetAllOperations yields null, the cache is left empty with a
                            // fresh timestamp, so every lookup throws not-found until the minute
                            // passes. The sequence is disposed after it has been enumerated.
                            EVRIVIKUtility.Verify(FEKOperations.GetAllOperations(out operations));
                            if (operations != null)
                            {
                                using (operations)
                                {
                                    foreach (var oper in operations)
                                    {
                                        // Every operation is indexed three ways: by int id, by
                                        // Guid and by shortcut. Dictionary.Add throws on a
                                        // duplicate key, and the catch below passes that on.
                                        this.intOpers.Add(oper.Id.IntId, oper);
                                        this.guidOpers.Add(oper.Id.GuidId, oper);
                                        this.shortcutOpers.Add(oper.Shortcut, oper);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Clearing again drops any partly filled maps, so a failed load never
                            // leaves the three indexes out of step.
                            this.Clear();
                            this.lastPopulate = DateTime.MinValue;
                            throw;
                        }
                    }
                }
            }
        }
    }
}
