/*
 * Reads and changes roles, which users hold them and which operations they grant, all stored
 * through the DAL in the Roles and EffPerm tables of DSEffPermissions. A membership is an EffPerm
 * row with UserId and RoleId set and no OperId, and an operation grant is a row with RoleId and
 * OperId set and no UserId, so every reader and writer here adds those null conditions. The
 * administrator role is known by a fixed Guid; its int id is cached per session in CSessionData by
 * Initialize or lazily by AUID. Public changes first pass HasAdminRole, which reads the current
 * user's active roles. SaveRole and RemoveRole run their writes inside one TransScope, completed
 * only when no step reported an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Roles (table Roles of DSEffPermissions) and what they hold, both kept in EffPerm as the
	/// logon check of FUsers.TryUser reads them: a user has a role through an EffPerm row with the
	/// user's UserId, the role's RoleId and no OperId; a role grants an operation through an EffPerm
	/// row with the role's RoleId, the OperId and no UserId. Changing roles needs the administrator
	/// role (AUID) of the current user.
	/// </summary>
	public static class FRoles
	{
		/// <summary>
		/// Guid of the administrator role.
		/// </summary>
		private static readonly Guid AdminRoleGuid = new Guid("F49610C9-37CD-4F62-8FEC-AA778C886476");

		/// <summary>
		/// Guid of the role "Administrator IT", which holds the download-and-install-updates
		/// operation instead of the administrator role (AddAdminITRole).
		/// </summary>
		private static readonly Guid AdminITRoleGuid = new Guid("6A2F4C1E-3B7D-4E58-9C0A-1D2E3F405162");

		/// <summary>
		/// Backing delegate of RolesReading; GetRoles reads it into a local before invoking it.
		/// </summary>
		private static EventHandler<RolesReadingEventArgs> rolesReadingHandlers;

		/// <summary>
		/// Raised before roles are read (GetRoles): handlers name roles that the reader does not see.
		/// </summary>
		public static event EventHandler<RolesReadingEventArgs> RolesReading
		{
			// Add and remove are serialized on the type object; combining delegates builds a new
			// delegate, so a reader of the field sees either the old or the new list, never a
			// partial one.
			add { lock (typeof(FRoles)) rolesReadingHandlers += value; }
			remove { lock (typeof(FRoles)) rolesReadingHandlers -= value; }
		}

		#region Session data

		/// <summary>
		/// Per-session state: Initialized guards the one-time setup, and AURoleId holds the
		/// administrator role's identifier once it has been read.
		/// </summary>
		private class CSessionData
		{
			/// <summary>
			/// BoolLock is used both as the lock object of Initialize and as a bool, through its
			/// State.
			/// </summary>
			public BoolLock Initialized = new BoolLock(false);
			public IIdentifier AURoleId;
		}

		/// <summary>
		/// Needs an open current session. The lock keeps two threads of one session from each
		/// creating and storing their own CSessionData; the first call stores a new instance under
		/// the session key, and later calls return that same instance.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				lock (typeof(CSessionData))
				{
					CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(Resource.FROLES_SESSION_DATA);
					if (data == null)
					{
						data = new CSessionData();
						FCommonServer.CurrentSession[Resource.FROLES_SESSION_DATA] = data;
					}
					return data;
				}
			}
		}

		#endregion

		/// <summary>
		/// Prepares the roles of the session once: the administrator role's id is read from the
		/// database of the session (AUID). The roles' tables (DSEffPermissions) are registered with
		/// the DAL by FGroups and FDelegations.
		/// </summary>
		public static IResult Initialize()
		{
			// The lock on Initialized makes concurrent calls of one session run the read once;
			// later calls return an empty result at once.
			CResult result = new CResult(Resource.INIT_ROLE);
			try
			{
				CSessionData data = SessionData;
				lock (data.Initialized)
				{
					if (data.Initialized)
						return result;
					IIdentifier auId;
					// A failed or empty read leaves AURoleId null but still marks the session
					// initialized, so the id is read again only lazily by AUID.
					if (result.Check(_GetRoleId(AdminRoleGuid, out auId)).Success && !CIdentifier.IsNullOrEmpty(auId))
						data.AURoleId = auId;
					data.Initialized.State = true;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// The administrator role: its Guid, with the int id of the database of the session once it
		/// has been read.
		/// </summary>
		public static IIdentifier AUID
		{
			get
			{
				// Without an open session there is nowhere to cache the id, so an identifier built
				// from the Guid alone is returned.
				if (!FCommonServer.CurrentSessionOpened)
					return new CIdentifier(AdminRoleGuid);
				CSessionData data = SessionData;
				// Covers sessions where Initialize was not run or could not read the id; a failed
				// read is not cached, so the next call tries again.
				if (data.AURoleId == null)
				{
					IIdentifier id;
					if (_GetRoleId(AdminRoleGuid, out id).Success && !CIdentifier.IsNullOrEmpty(id))
						data.AURoleId = id;
					else
						return new CIdentifier(AdminRoleGuid);
				}
				return data.AURoleId;
			}
		}

		#region Reading

		/// <summary>
		/// A missing row is no error here: roleId stays null and the result succeeds, so callers
		/// check the id with IsNullOrEmpty.
		/// </summary>
		private static IResult _GetRoleId(Guid roleGuid, out IIdentifier roleId)
		{
			roleId = null;
			CResult result = new CResult(Resource.GetRoleData);
			try
			{
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.GUIDColumn, SSOperationType.Equal, roleGuid)))).Success
					&& table.Count > 0)
					roleId = new CIdentifier(table[0].Id, table[0].GUID);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Condition selecting a role by an identifier: its int id when it has one, else its Guid.
		/// </summary>
		private static ICondition _RoleCondition(DSEffPermissions.RolesDataTable table, IIdentifier roleId)
		{
			// Tests the Local flag bitwise, so an identifier carrying other flags besides Local is
			// still matched by its int id.
			if ((roleId.Kind & IdentifierKind.Local) == IdentifierKind.Local)
				return new CCondition(table.IdColumn, SSOperationType.Equal, roleId.IntId);
			return new CCondition(table.GUIDColumn, SSOperationType.Equal, roleId.GuidId);
		}

		private static IResult _ReadRole(IIdentifier roleId, out DSEffPermissions.RolesRow row)
		{
			row = null;
			// A null roleId stops here with the validator's error, before any query runs.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.GetRoleData, new CParamValidator("roleId", roleId, null));
			if (result.Error)
				return result;
			try
			{
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, _RoleCondition(table, roleId)))).Success)
				{
					// Unlike _GetRoleId, a role that does not exist is an error, and every caller
					// stops on it.
					if (table.Count == 0)
						result.Add(new UsersGeneralException(Resource.EXC_ROLE_NOT_FOUND));
					else
						row = table[0];
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static CRole _RoleFromRow(DSEffPermissions.RolesRow row)
		{
			// A null Description column becomes an empty string in the CRole.
			return new CRole(new CIdentifier(row.Id, row.GUID), row.Name, row.IsDescriptionNull() ? String.Empty : row.Description, row.SystemRole, row.GlobalRole);
		}

		/// <summary>
		/// role stays null whenever _ReadRole fails, including when the role is not found.
		/// </summary>
		public static IResult GetRoleData(IIdentifier roleId, out IRole role)
		{
			role = null;
			CResult result = new CResult(Resource.GetRoleData);
			DSEffPermissions.RolesRow row;
			if (result.Check(_ReadRole(roleId, out row)).Success)
				role = _RoleFromRow(row);
			return result;
		}

		/// <summary>
		/// The roles, without those the RolesReading handlers hide.
		/// </summary>
		public static IResult GetRoles(out DREnumerable<CRole> roles)
		{
			roles = null;
			CResult result = new CResult(Resource.GetRoleData);
			try
			{
				// Handlers fill args.InvisibleRolesConditions; those conditions become the
				// where-conditions of the request below.
				RolesReadingEventArgs args = new RolesReadingEventArgs();
				// The local copy keeps a concurrent remove from clearing the field between the
				// null check and the call.
				EventHandler<RolesReadingEventArgs> handlers = rolesReadingHandlers;
				if (handlers != null)
					handlers(null, args);

				DSEffPermissions ds = new DSEffPermissions();
				List<IResultColumn> resultColumns = CDALRequest.GetResCols(ds.Roles);
				// With the DataReader modifier the rows come back as an open reader; DREnumerable
				// builds CRole objects from it as the caller enumerates, after this method has
				// returned.
				CDALRequest request = new CDALRequest(ds.Roles, ds, resultColumns, null, args.InvisibleRolesConditions.ToList(), null, null, null, ResultSetModifiers.DataReader);
				IDALResult dalResult = DALFExec.ExecuteCmd(request);
				if (result.Check(dalResult).Success)
					roles = new DREnumerable<CRole>(dalResult.DataReader);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// exists is true when at least one role has exactly this name; a null name fails
		/// validation and leaves exists false.
		/// </summary>
		public static IResult IsRoleExists(string roleName, out bool exists)
		{
			exists = false;
			CResult result = EVRIVIKParamsValidator.Validate(Resource.GetRoleName, new CParamValidator("roleName", roleName, null));
			if (result.Error)
				return result;
			try
			{
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.NameColumn, SSOperationType.Equal, roleName)))).Success)
					exists = table.Count > 0;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		public static IResult GetRolesIdsByGuids(IEnumerable<Guid> guids, out ICollection<IIdentifier> rolesIds)
		{
			rolesIds = new List<IIdentifier>();
			CResult result = new CResult(Resource.GetRoleData);
			try
			{
				// A null sequence counts as empty; with no Guids the method succeeds without a
				// query. Guids with no matching role are left out, so rolesIds can be shorter than
				// the input.
				List<Guid> list = guids == null ? new List<Guid>() : guids.ToList();
				if (list.Count == 0)
					return result;
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.GUIDColumn, SSOperationType.In, list)))).Success)
				{
					foreach (DSEffPermissions.RolesRow row in table)
						rolesIds.Add(new CIdentifier(row.Id, row.GUID));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// EffPerm rows of the role's members (UserId set, no OperId).
		/// </summary>
		private static IResult _ReadMemberships(ICondition[] conditions, out DSEffPermissions.EffPermDataTable table)
		{
			// The caller's conditions are copied and two are added. For example, a condition
			// RoleId = 5 becomes RoleId = 5, UserId not null, OperId null, which yields only
			// membership rows of role 5.
			table = new DSEffPermissions.EffPermDataTable();
			CResult result = new CResult(Resource.GetUsers4Role);
			try
			{
				List<ICondition> all = new List<ICondition>(conditions);
				all.Add(new CCondition(table.UserIdColumn, SSOperationType.IsNotNull, DBNull.Value));
				all.Add(new CCondition(table.OperIdColumn, SSOperationType.IsNull, DBNull.Value));
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, all.ToArray())));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Returns an error when the role is not found.
		/// </summary>
		public static IResult GetUsersIdsByRole(IIdentifier roleId, out List<IIdentifier> usersIds)
		{
			usersIds = new List<IIdentifier>();
			CResult result = new CResult(Resource.GetUsers4Role);
			DSEffPermissions.RolesRow role;
			if (!result.Check(_ReadRole(roleId, out role)).Success)
				return result;
			DSEffPermissions.EffPermDataTable memberships;
			DSEffPermissions.EffPermDataTable tmp = new DSEffPermissions.EffPermDataTable();
			if (!result.Check(_ReadMemberships(new ICondition[] { new CCondition(tmp.RoleIdColumn, SSOperationType.Equal, role.Id) }, out memberships)).Success)
				return result;
			// Distinct because a user can have several membership rows for one role. Unlike
			// GetRoles4User, ActiveFrom and ActiveTo are not checked here, so memberships outside
			// their active period are counted too.
			foreach (int userId in memberships.Select(r => r.UserId).Distinct())
			{
				IUser user;
				// Each user is looked up by int id with an empty Guid; users that GetUser returns
				// as null are skipped, and a failed lookup adds its error while the loop goes on.
				if (result.Check(FUsers.GetUser(new CIdentifier(userId, Guid.Empty), out user)).Success && user != null)
					usersIds.Add(new CIdentifier(user.Id));
			}
			return result;
		}

		public static IResult GetOperationsIdsByRole(IIdentifier roleId, out List<IIdentifier> operationsIds)
		{
			operationsIds = new List<IIdentifier>();
			CResult result = new CResult(Resource.GetAllOperations4Set);
			DSEffPermissions.RolesRow role;
			if (!result.Check(_ReadRole(roleId, out role)).Success)
				return result;
			try
			{
				DSEffPermissions ds = new DSEffPermissions();
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ds.EffPerm,
					new CCondition(ds.EffPerm.RoleIdColumn, SSOperationType.Equal, role.Id),
					new CCondition(ds.EffPerm.UserIdColumn, SSOperationType.IsNull, DBNull.Value),
					new CCondition(ds.EffPerm.OperIdColumn, SSOperationType.IsNotNull, DBNull.Value)))).Success)
					return result;
				// Two steps: the role's grant rows give the int operation ids, then EKOperations
				// maps them to identifiers carrying both the int id and the Guid.
				List<int> operIds = ds.EffPerm.Select(r => r.OperId).Distinct().ToList();
				// A role with no grants succeeds with an empty list and no In query over an empty
				// list.
				if (operIds.Count == 0)
					return result;
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ds.EKOperations,
					new CCondition(ds.EKOperations.OperationIdColumn, SSOperationType.In, operIds)))).Success)
				{
					foreach (DSEffPermissions.EKOperationsRow row in ds.EKOperations)
						operationsIds.Add(new CIdentifier(row.OperationId, row.Guid));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// The roles the user has (active now).
		/// </summary>
		public static IResult GetRoles4User(IIdentifier userId, out DSEffPermissions.RolesDataTable roles)
		{
			// roles starts empty and stays empty on every failure or early return, so callers can
			// use it without a null check.
			roles = new DSEffPermissions.RolesDataTable();
			CResult result = EVRIVIKParamsValidator.Validate(Resource.GetRoles4User, new CParamValidator("userId", userId, null));
			if (result.Error)
				return result;
			try
			{
				IUser user;
				if (!result.Check(FUsers.GetUser(userId, out user)).Success || user == null)
					return result;
				DSEffPermissions.EffPermDataTable tmp = new DSEffPermissions.EffPermDataTable();
				DSEffPermissions.EffPermDataTable memberships;
				// Memberships are read by the user's int id taken from FUsers, so userId can be
				// any identifier GetUser accepts.
				if (!result.Check(_ReadMemberships(new ICondition[] { new CCondition(tmp.UserIdColumn, SSOperationType.Equal, user.Id.IntId) }, out memberships)).Success)
					return result;
				// A null bound is open and both bounds are inclusive. For example, ActiveFrom null
				// with ActiveTo yesterday excludes the row, while ActiveFrom today with ActiveTo
				// null keeps it.
				DateTime now = EVRIVIKDateTime.Now;
				List<int> roleIds = memberships
					.Where(r => !r.IsRoleIdNull()
						&& (r.IsActiveFromNull() || r.ActiveFrom <= now)
						&& (r.IsActiveToNull() || r.ActiveTo >= now))
					.Select(r => r.RoleId).Distinct().ToList();
				// The roles are read only when at least one is active, which avoids an In query
				// over an empty list.
				if (roleIds.Count > 0)
					result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(roles, new CCondition(roles.IdColumn, SSOperationType.In, roleIds))));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// The users who have the (global) role.
		/// </summary>
		public static IResult GetUsersByGlobalRole(IIdentifier roleId, out DSUsers.UsersDataTable users)
		{
			// Reads member ids through GetUsersIdsByRole, then the users' rows by those int ids;
			// the role's GlobalRole flag is not checked.
			users = new DSUsers.UsersDataTable();
			CResult result = new CResult(Resource.GetUsers4Role);
			List<IIdentifier> usersIds;
			if (!result.Check(GetUsersIdsByRole(roleId, out usersIds)).Success || usersIds.Count == 0)
				return result;
			try
			{
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(users,
					new CCondition(users.IdColumn, SSOperationType.In, usersIds.Select(i => i.IntId).ToList()))));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		#endregion

		#region Administrator role

		/// <summary>
		/// Whether the user has the administrator role (active now).
		/// </summary>
		public static IResult HasAdminRole(IIdentifier userId, out bool hasAdminRole)
		{
			// A null or empty userId gives success with false and no query.
			hasAdminRole = false;
			CResult result = new CResult(Resource.HAS_ADMIN_ROLE);
			if (CIdentifier.IsNullOrEmpty(userId))
				return result;
			DSEffPermissions.RolesDataTable roles;
			if (result.Check(GetRoles4User(userId, out roles)).Success)
				hasAdminRole = roles.Any(r => r.GUID == AdminRoleGuid);
			return result;
		}

		/// <summary>
		/// Whether the current user has the administrator role.
		/// </summary>
		public static IResult HasAdminRole(out bool hasAdminRole)
		{
			hasAdminRole = false;
			CResult result = new CResult(Resource.HAS_ADMIN_ROLE);
			IIdentifier userId;
			// If the current user id cannot be got, that error is returned and hasAdminRole stays
			// false.
			if (result.Check(FLoginService.GetCurrentUserId(out userId)).Success)
				result.Check(HasAdminRole(userId, out hasAdminRole));
			return result;
		}

		/// <summary>
		/// An error (UsersNotInAURoleException-like access denial) unless the current user has the
		/// administrator role.
		/// </summary>
		public static IResult HasAdminRole()
		{
			// The result also carries an error when the check itself fails; callers only test
			// Success.
			CResult result = new CResult(Resource.HAS_ADMIN_ROLE);
			bool hasAdminRole;
			if (result.Check(HasAdminRole(out hasAdminRole)).Success && !hasAdminRole)
				result.Add(new UsersGeneralException(FUsersResource.USER_NOT_IN_AU_ROLE, CurrentLoginData.UserName));
			return result;
		}

		/// <summary>
		/// Whether the administrator role has at most one member.
		/// </summary>
		internal static IResult _IsLastUserAdminRole(out bool isLast)
		{
			// Counts at or below one, so an administrator role with no members also counts as
			// last. Inactive memberships count, since GetUsersIdsByRole ignores the active period.
			isLast = false;
			CResult result = new CResult(Resource.LAST_AU_IN_ROLE);
			List<IIdentifier> usersIds;
			if (result.Check(GetUsersIdsByRole(new CIdentifier(AdminRoleGuid), out usersIds)).Success)
				isLast = usersIds.Count <= 1;
			return result;
		}

		#endregion

		#region Changing

		public static IResult NewRole(out IRole role)
		{
			// Nothing is stored: the new Guid matches no row, so the first SaveRole of this role
			// inserts it.
			role = new CRole(new CIdentifier(Guid.NewGuid()), String.Empty, String.Empty, false, false);
			return new CResult(Resource.NEW_ROLE);
		}

		/// <summary>
		/// A role needs a name no other role has; valid tells whether it does.
		/// </summary>
		public static IResult ValidateRole(IRole role, out bool valid)
		{
			valid = false;
			// Validates the role and its name before the duplicate check dereferences role.Name.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.VALIDATE_ROLE,
				new CParamValidator("role", role, null),
				new CParamValidator("role.Name", role == null ? null : role.Name, null, String.Empty));
			if (result.Error)
				return result;
			try
			{
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				// Only a role with the same name and a different Guid is a duplicate. Saving role
				// X under its own unchanged name finds X's row only, which is allowed.
				if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.NameColumn, SSOperationType.Equal, role.Name)))).Success
					&& table.Any(r => r.GUID != role.Id.GuidId))
					result.Add(new UsersGeneralException(Resource.ROLE_NAME_DUPLICATED));
				// Mirrors the result, so it is also false when the read failed.
				valid = result.Success;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Saves the role (new or changed) with its operations and users, as the role lists them;
		/// needs the administrator role. A system role's data stays as it is.
		/// </summary>
		public static IResult SaveRole(IRole role)
		{
			CResult result = new CResult(Resource.SAVE_ROLES_DATA);
			bool valid;
			// Validation comes before the administrator check, and both must pass before the
			// transaction opens.
			if (!result.Check(ValidateRole(role, out valid)).Success || !valid || !result.Check(HasAdminRole()).Success)
				return result;
			try
			{
				// Every write below is rolled back unless scope.Complete runs, and it runs only
				// when every step succeeded.
				using (TransScope scope = new TransScope())
				{
					DSEffPermissions ds = new DSEffPermissions();
					if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ds.Roles, new CCondition(ds.Roles.GUIDColumn, SSOperationType.Equal, role.Id.GuidId)))).Success)
						return result;
					DSEffPermissions.RolesRow row;
					// No row with the Guid means a new role; SystemRole is taken from the IRole
					// only on insert and is never changed on update.
					if (ds.Roles.Count == 0)
					{
						row = ds.Roles.NewRolesRow();
						row.GUID = role.Id.GuidId;
						row.SystemRole = role.SystemRole;
						row.GlobalRole = role.GlobalRole;
						row.Name = role.Name;
						row.Description = role.Description ?? String.Empty;
						ds.Roles.AddRolesRow(row);
					}
					else
					{
						row = ds.Roles[0];
						// Leaving here disposes the scope without Complete, so nothing is written.
						if (row.SystemRole)
						{
							result.Add(new UsersGeneralException(Resource.EXC_OPERATIONS_ON_SYSTEM_ROLE_FORBIDDEN));
							return result;
						}
						row.Name = role.Name;
						row.Description = role.Description ?? String.Empty;
						row.GlobalRole = role.GlobalRole;
					}
					// The role row is saved first because the operation and membership rows below
					// refer to it through row.Id.
					if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ds.Roles))).Success)
						return result;

					IIdentifier roleId = new CIdentifier(row.Id, row.GUID);
					// Operations are synced as a difference by Guid; see _SetRoleOperations.
					result.Check(_SetRoleOperations(roleId, role.OperationsIds));
					// Users already holding the role are skipped by _AddUserToRole; errors are
					// collected and the loop goes on, but any error keeps the transaction from
					// completing.
					foreach (IIdentifier userId in role.UsersIds)
						result.Check(_AddUserToRole(userId, roleId));
					List<IIdentifier> current;
					if (result.Check(GetUsersIdsByRole(roleId, out current)).Success)
					{
						// Removes members the role no longer lists, compared by Guid; removing the
						// last member of the administrator role fails, and that failure cancels
						// the whole save.
						foreach (IIdentifier userId in current.Where(u => !role.UsersIds.Any(r => r.GuidId == u.GuidId)))
							result.Check(_RemoveUserFromRole(userId, roleId));
					}
					if (result.Success)
						scope.Complete();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Removes the role and what it holds; needs the administrator role. System roles and the
		/// administrator role stay.
		/// </summary>
		public static IResult RemoveRole(IRole role)
		{
			// A null role fails validation before the administrator check.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.DELETE_ROLE, new CParamValidator("role", role, null));
			if (result.Error || !result.Check(HasAdminRole()).Success)
				return result;
			try
			{
				DSEffPermissions.RolesRow row;
				if (!result.Check(_ReadRole(role.Id, out row)).Success)
					return result;
				// The administrator role is protected by its Guid even when its row is not marked
				// SystemRole.
				if (row.SystemRole || row.GUID == AdminRoleGuid)
				{
					result.Add(new UsersGeneralException(Resource.EXC_OPERATIONS_ON_SYSTEM_ROLE_FORBIDDEN));
					return result;
				}
				using (TransScope scope = new TransScope())
				{
					DSEffPermissions.EffPermDataTable perms = new DSEffPermissions.EffPermDataTable();
					// Reads every EffPerm row with this RoleId, memberships and operation grants
					// alike, so none is left pointing at the deleted role.
					if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(perms, new CCondition(perms.RoleIdColumn, SSOperationType.Equal, row.Id)))).Success)
						return result;
					// Iterates a copy, since deleting rows while enumerating the table itself can
					// change it.
					foreach (DSEffPermissions.EffPermRow perm in perms.ToList())
						perm.Delete();
					result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", perms)));
					row.Delete();
					// row.Table is the table _ReadRole filled, so saving it writes the role's
					// deletion.
					result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", row.Table)));
					if (result.Success)
						scope.Complete();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Equal when name, description, kind, operations and users are the same.
		/// </summary>
		public static IResult CompareRoles(IRole role1, IRole role2, out bool equal)
		{
			equal = false;
			CResult result = EVRIVIKParamsValidator.Validate("CompareRoles",
				new CParamValidator("role1", role1, null), new CParamValidator("role2", role2, null));
			if (result.Error)
				return result;
			try
			{
				// Sets ignore order and duplicates: operations {A, B, A} and {B, A} compare equal.
				// A null list throws, which is caught below and leaves equal false with an error.
				equal = role1.Id.GuidId == role2.Id.GuidId
					&& role1.Name == role2.Name
					&& role1.Description == role2.Description
					&& role1.SystemRole == role2.SystemRole
					&& role1.GlobalRole == role2.GlobalRole
					&& new HashSet<Guid>(role1.OperationsIds.Select(i => i.GuidId)).SetEquals(role2.OperationsIds.Select(i => i.GuidId))
					&& new HashSet<Guid>(role1.UsersIds.Select(i => i.GuidId)).SetEquals(role2.UsersIds.Select(i => i.GuidId));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Gives the user the role (an EffPerm membership row), unless the user has it already.
		/// </summary>
		private static IResult _AddUserToRole(IIdentifier userId, IIdentifier roleId)
		{
			// When GetUser returns no user, the method returns success and adds nothing.
			CResult result = new CResult(Resource.ADD_USER_ROLE);
			try
			{
				IUser user;
				DSEffPermissions.RolesRow role;
				if (!result.Check(FUsers.GetUser(userId, out user)).Success || user == null
					|| !result.Check(_ReadRole(roleId, out role)).Success)
					return result;
				DSEffPermissions.EffPermDataTable tmp = new DSEffPermissions.EffPermDataTable();
				DSEffPermissions.EffPermDataTable memberships;
				// Any existing membership row for the pair, whatever its active period, means
				// nothing is added.
				if (!result.Check(_ReadMemberships(new ICondition[] {
					new CCondition(tmp.UserIdColumn, SSOperationType.Equal, user.Id.IntId),
					new CCondition(tmp.RoleIdColumn, SSOperationType.Equal, role.Id) }, out memberships)).Success || memberships.Count > 0)
					return result;
				IIdentifier auId;
				// The current user id is stored as AUId of the new row; the call's result is not
				// checked, and AUId stays unset when the id is empty.
				FLoginService.GetCurrentUserIdWithoutLogon(out auId);
				DSEffPermissions.EffPermRow row = memberships.NewEffPermRow();
				row.Guid = Guid.NewGuid();
				row.UserId = user.Id.IntId;
				row.RoleId = role.Id;
				if (!CIdentifier.IsNullOrEmpty(auId))
					row.AUId = auId.IntId;
				// The widest bounds keep the membership active under the time filter of
				// GetRoles4User.
				row.ActiveFrom = EVRIVIKDateTime.MinValue;
				row.ActiveTo = EVRIVIKDateTime.MaxValue;
				memberships.AddEffPermRow(row);
				// memberships is empty at this point, so the save inserts only the new row.
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", memberships)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static IResult _RemoveUserFromRole(IIdentifier userId, IIdentifier roleId)
		{
			CResult result = new CResult(Resource.DEL_USER_ROLE);
			try
			{
				IUser user;
				DSEffPermissions.RolesRow role;
				if (!result.Check(FUsers.GetUser(userId, out user)).Success || user == null
					|| !result.Check(_ReadRole(roleId, out role)).Success)
					return result;
				// Only for the administrator role: removal is refused while it has at most one
				// member. For example, with only user A as a member, removing A yields
				// LastAUInRoleException and nothing changes.
				if (role.GUID == AdminRoleGuid)
				{
					bool isLast;
					if (!result.Check(_IsLastUserAdminRole(out isLast)).Success)
						return result;
					if (isLast)
					{
						result.Add(new LastAUInRoleException());
						return result;
					}
				}
				DSEffPermissions.EffPermDataTable tmp = new DSEffPermissions.EffPermDataTable();
				DSEffPermissions.EffPermDataTable memberships;
				if (!result.Check(_ReadMemberships(new ICondition[] {
					new CCondition(tmp.UserIdColumn, SSOperationType.Equal, user.Id.IntId),
					new CCondition(tmp.RoleIdColumn, SSOperationType.Equal, role.Id) }, out memberships)).Success)
					return result;
				// Deletes every membership row of the pair, whatever its active period.
				foreach (DSEffPermissions.EffPermRow row in memberships.ToList())
					row.Delete();
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", memberships)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Makes the role's operation rows those of operationsIds (rows added and removed).
		/// </summary>
		private static IResult _SetRoleOperations(IIdentifier roleId, IEnumerable<IIdentifier> operationsIds)
		{
			// Diff by Guid: current {A, B} and wanted {B, C} add C and remove A. The removal runs
			// even when the addition reported an error.
			CResult result = new CResult(Resource.ADD_OPER_ROLE);
			List<IIdentifier> current;
			if (!result.Check(GetOperationsIdsByRole(roleId, out current)).Success)
				return result;
			List<IIdentifier> wanted = operationsIds.ToList();
			result.Check(_AddOperations(roleId, wanted.Where(o => !current.Any(c => c.GuidId == o.GuidId))));
			result.Check(_RemoveOperations(roleId, current.Where(c => !wanted.Any(o => o.GuidId == c.GuidId))));
			return result;
		}

		private static IResult _ReadOperationIds(IEnumerable<IIdentifier> operations, out List<int> operIds)
		{
			operIds = new List<int>();
			CResult result = new CResult(Resource.GetAllOperations4Set);
			// Null entries are dropped and Guids deduplicated; Guids with no operation row yield
			// no id.
			List<Guid> guids = operations.Where(o => o != null).Select(o => o.GuidId).Distinct().ToList();
			if (guids.Count == 0)
				return result;
			DSEffPermissions.EKOperationsDataTable table = new DSEffPermissions.EKOperationsDataTable();
			if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.GuidColumn, SSOperationType.In, guids)))).Success)
				operIds = table.Select(r => r.OperationId).ToList();
			return result;
		}

		private static IResult _AddOperations(IIdentifier roleId, IEnumerable<IIdentifier> operations)
		{
			CResult result = new CResult(Resource.ADD_OPER_ROLE);
			try
			{
				DSEffPermissions.RolesRow role;
				List<int> operIds;
				// Stops when the role is missing or none of the operations resolved to an id.
				if (!result.Check(_ReadRole(roleId, out role)).Success || !result.Check(_ReadOperationIds(operations, out operIds)).Success || operIds.Count == 0)
					return result;
				DSEffPermissions.EffPermDataTable table = new DSEffPermissions.EffPermDataTable();
				// Reads the role's existing grants among these operations, so only missing ones
				// are added and repeated calls create no duplicates.
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
					new CCondition(table.RoleIdColumn, SSOperationType.Equal, role.Id),
					new CCondition(table.UserIdColumn, SSOperationType.IsNull, DBNull.Value),
					new CCondition(table.OperIdColumn, SSOperationType.In, operIds)))).Success)
					return result;
				IIdentifier auId;
				FLoginService.GetCurrentUserIdWithoutLogon(out auId);
				// operIds can hold several ids for one Guid only if EKOperations has several rows
				// with that Guid; each missing id gets its own grant row.
				foreach (int operId in operIds.Where(o => !table.Any(r => r.OperId == o)))
				{
					DSEffPermissions.EffPermRow row = table.NewEffPermRow();
					row.Guid = Guid.NewGuid();
					row.RoleId = role.Id;
					row.OperId = operId;
					if (!CIdentifier.IsNullOrEmpty(auId))
						row.AUId = auId.IntId;
					// Widest bounds, as for memberships.
					row.ActiveFrom = EVRIVIKDateTime.MinValue;
					row.ActiveTo = EVRIVIKDateTime.MaxValue;
					table.AddEffPermRow(row);
				}
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static IResult _RemoveOperations(IIdentifier roleId, IEnumerable<IIdentifier> operations)
		{
			CResult result = new CResult(Resource.DEL_OPER_ROLE);
			try
			{
				DSEffPermissions.RolesRow role;
				List<int> operIds;
				// Same early stop as _AddOperations.
				if (!result.Check(_ReadRole(roleId, out role)).Success || !result.Check(_ReadOperationIds(operations, out operIds)).Success || operIds.Count == 0)
					return result;
				DSEffPermissions.EffPermDataTable table = new DSEffPermissions.EffPermDataTable();
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
					new CCondition(table.RoleIdColumn, SSOperationType.Equal, role.Id),
					new CCondition(table.UserIdColumn, SSOperationType.IsNull, DBNull.Value),
					new CCondition(table.OperIdColumn, SSOperationType.In, operIds)))).Success)
					return result;
				// Deletes all grant rows of the role for these operations; rows for other
				// operations stay.
				foreach (DSEffPermissions.EffPermRow row in table.ToList())
					row.Delete();
				result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Adds the operations to the role; needs the administrator role.
		/// </summary>
		public static IResult AddOperToRole(IIdentifier roleId, IEnumerable<IIdentifier> operations)
		{
			// Validates, then requires the administrator role, before changing anything.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.ADD_OPER_ROLE,
				new CParamValidator("roleId", roleId, null), new CParamValidator("operations", operations, null));
			if (result.Error || !result.Check(HasAdminRole()).Success)
				return result;
			result.Check(_AddOperations(roleId, operations));
			return result;
		}

		/// <summary>
		/// Gives the user a global role; needs the administrator role.
		/// </summary>
		public static IResult AddUserToGlobalRole(IIdentifier userId, IIdentifier roleId)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.ADD_USER_ROLE,
				new CParamValidator("userId", userId, null), new CParamValidator("roleId", roleId, null));
			if (result.Error || !result.Check(HasAdminRole()).Success)
				return result;
			DSEffPermissions.RolesRow role;
			if (!result.Check(_ReadRole(roleId, out role)).Success)
				return result;
			// Only roles marked GlobalRole can be given through this method.
			if (!role.GlobalRole)
			{
				result.Add(new UsersGeneralException(Resource.EXC_ROLE_NOT_GLOBAL));
				return result;
			}
			result.Check(_AddUserToRole(userId, roleId));
			return result;
		}

		/// <summary>
		/// Gives the first user of a new company the administrator role (nobody holds it yet, so no
		/// administrator is there to grant it).
		/// </summary>
		public static IResult AddFirstAdminUser(IUser user)
		{
			// A null user fails validation.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.EX_AU_USER_ADDITION_FAILED, new CParamValidator("user", user, null));
			if (result.Error)
				return result;
			List<IIdentifier> admins;
			if (!result.Check(GetUsersIdsByRole(new CIdentifier(AdminRoleGuid), out admins)).Success)
				return result;
			// The administrator check applies only when the role already has members; with none,
			// any caller may add the first one.
			if (admins.Count > 0)
			{
				result.Check(HasAdminRole());
				if (result.Error)
					return result;
			}
			// The role is read by its Guid; if its row does not exist, _ReadRole reports it as not
			// found.
			result.Check(_AddUserToRole(user.Id, new CIdentifier(AdminRoleGuid)));
			return result;
		}

		/// <summary>
		/// The download-and-install-updates operation (FCommonPermissions) given to the
		/// administrator role.
		/// </summary>
		public static IResult AddSAOperToAdmin()
		{
			// Unlike AddOperToRole, no HasAdminRole check is made here; an operation already
			// granted is skipped by _AddOperations.
			return _AddOperations(new CIdentifier(AdminRoleGuid), new IIdentifier[] { new CIdentifier(FCommonPermissions.DownloadAndInstallUpdatesPermissionGuid) });
		}

		/// <summary>
		/// The download-and-install-updates operation taken from the administrator role (it moves to
		/// the role "Administrator IT").
		/// </summary>
		public static IResult RemoveSAOperFromAdmin()
		{
			// Without the administrator check as well; when the role has no such grant, the delete
			// saves nothing.
			return _RemoveOperations(new CIdentifier(AdminRoleGuid), new IIdentifier[] { new CIdentifier(FCommonPermissions.DownloadAndInstallUpdatesPermissionGuid) });
		}

		/// <summary>
		/// The global system role "Administrator IT" with the download-and-install-updates
		/// operation; nothing to do when it exists.
		/// </summary>
		public static IResult AddAdminITRole()
		{
			// Repeatable: the role row is inserted only when missing, and the grant step skips an
			// existing grant, so a second call writes nothing.
			CResult result = new CResult(Resource.ADD_ROLE);
			try
			{
				DSEffPermissions.RolesDataTable table = new DSEffPermissions.RolesDataTable();
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.GUIDColumn, SSOperationType.Equal, AdminITRoleGuid)))).Success)
					return result;
				if (table.Count == 0)
				{
					DSEffPermissions.RolesRow row = table.NewRolesRow();
					row.GUID = AdminITRoleGuid;
					row.Name = "Administrator IT";
					row.Description = Resource.DownloadAndInstallUpdatesPermissionDescription;
					row.GlobalRole = true;
					row.SystemRole = true;
					table.AddRolesRow(row);
					if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table))).Success)
						return result;
				}
				result.Check(_AddOperations(new CIdentifier(AdminITRoleGuid), new IIdentifier[] { new CIdentifier(FCommonPermissions.DownloadAndInstallUpdatesPermissionGuid) }));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Every user with the administrator role gets the role "Administrator IT".
		/// </summary>
		public static IResult AddAdminITRoleToAdmins()
		{
			// Not run in a transaction: each administrator is handled on its own, users who
			// already hold the role are skipped, and errors are collected while the loop goes on.
			CResult result = new CResult(Resource.ADD_USER_ROLE);
			List<IIdentifier> admins;
			if (!result.Check(GetUsersIdsByRole(new CIdentifier(AdminRoleGuid), out admins)).Success)
				return result;
			foreach (IIdentifier admin in admins)
				result.Check(_AddUserToRole(admin, new CIdentifier(AdminITRoleGuid)));
			return result;
		}

		#endregion
	}
}
