/*
 * Tests the login service, role checks and permission reads in a session where nobody is logged
 * on. xunit makes a new instance for each test, so the constructor opens a session under its own
 * Guid-based id and Dispose closes it with the tag OpenSession returned. The permission tests
 * route reads to a plug-in that keeps the requests it receives, call private FPermissions methods
 * through reflection, and check the recorded request rather than data from a server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Backend.Tests.StructTree;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// What the login service and the role checks decide in a session where nobody is logged on:
	/// no user, no administrator role, and a logon asked for through LoginRequiredInt.
	/// </summary>
	[Collection("sessions")]
	public class LoginAndPermissionTests : IDisposable
	{
		private readonly string sessionId = "users-" + Guid.NewGuid();
		/// <summary>
		/// Tag returned by OpenSession; CloseSession needs it together with the id to close this
		/// test's session.
		/// </summary>
		private readonly string ownerTag;

		public LoginAndPermissionTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void NobodyIsLoggedOnInANewSession()
		{
			IIdentifier userId;

			Assert.False(FLoginService.IsAnyUserLoggedIn());
			Assert.True(FLoginService.GetCurrentUserIdWithoutLogon(out userId).Success);
			Assert.True(CIdentifier.IsNullOrEmpty(userId));
			// With nobody logged on, asking for the logon lock is expected to throw, while not
			// asking for it returns something that can be disposed at once.
			Assert.Throws<FLoginServiceLockWrongStateException>(() => FLoginService.AcquireLogonLockIf(true));
			using (FLoginService.AcquireLogonLockIf(false)) { }
		}

		[Fact]
		public void AUserIsAskedForThroughLoginRequiredIntAndItsAbsenceIsAnError()
		{
			int asked = 0;
			EventHandler<EventArgs> handler = (s, e) => asked++;
			FLoginService.LoginRequiredInt += handler;
			try
			{
				IIdentifier userId;
				// The call raises LoginRequiredInt once; the handler logs nobody on, so the result
				// carries UsersNotLoggedInException and the id stays empty.
				IResult result = FLoginService.GetCurrentUserId(out userId);

				Assert.Equal(1, asked);
				Assert.True(result.Error);
				Assert.True(result.HasErrors(false, typeof(UsersNotLoggedInException)));
				Assert.True(CIdentifier.IsNullOrEmpty(userId));
			}
			finally
			{
				// LoginRequiredInt is a static event, so the handler is removed even when an
				// assertion fails, keeping it from counting in later tests.
				FLoginService.LoginRequiredInt -= handler;
			}
		}

		[Fact]
		public void WithoutALoggedOnUserTheAdministratorRoleIsRefused()
		{
			bool isAdmin;

			// Without an id the check fails with nobody logged on, while an explicit empty id
			// succeeds and reports no administrator role; the out value is false either way.
			Assert.True(FRoles.HasAdminRole().Error);
			FRoles.HasAdminRole(out isAdmin);
			Assert.False(isAdmin);
			Assert.True(FRoles.HasAdminRole(CIdentifier.Empty, out isAdmin).Success);
			Assert.False(isAdmin);
		}

		[Fact]
		public void RolesCannotBeChangedWithoutTheAdministratorRole()
		{
			IRole role;
			// Making a role needs no administrator role, but adding a user or an operation to it
			// does, so both later calls must fail.
			Assert.True(FRoles.NewRole(out role).Success);
			role.Name = "Rola testowa";

			Assert.True(FRoles.AddUserToGlobalRole(new CIdentifier(Guid.NewGuid()), role.Id).Error);
			Assert.True(FRoles.AddOperToRole(role.Id, new[] { new CIdentifier(Guid.NewGuid()) }).Error);
		}

		[Fact]
		public void TheAdministratorRoleIsNeverHiddenFromTheRolesRead()
		{
			Guid other = Guid.NewGuid();
			RolesReadingEventArgs args = new RolesReadingEventArgs();
			// The id of FRoles.AUID is passed among the hidden roles, yet only the other id may
			// reach the NotIn condition.
			args.AddInvisibleRolesIds(new List<IIdentifier> { new CIdentifier(FRoles.AUID.GuidId), new CIdentifier(other) });

			ICondition condition = args.InvisibleRolesConditions.Single();
			List<Guid> hidden = ((IEnumerable<Guid>)condition.Value).ToList();

			Assert.Equal(SSOperationType.NotIn, condition.Comparision);
			Assert.Equal(new[] { other }, hidden);
		}

		private class RecordingPlugin : MSSQLServerDALPluginDefault
		{
			/// <summary>
			/// The last request handed to GetDataAdapter, kept so the test can rebuild its WHERE
			/// clause.
			/// </summary>
			public IDALInternalRequest Request;

			public override IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
			{
				Request = req;
				return base.GetDataAdapter(req, out adapter);
			}
		}

		[Fact]
		public void EffectivePermissionsOfUsersGivenByNumberAndByGuidFilterTheNumberedUsersByTheirNumbers()
		{
			RecordingPlugin plugin = new RecordingPlugin();
			var registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace, new[] { "EVRIVIKReservedMultiEntityRead" });
			Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
			Assert.True(DALFRegistration.RegisterEntities(new DSEffPermissions(), false, false, new IDALPluginRegistration[] { registration }, null).Success);
			Assert.True(DALFRegistration.RegisterEntities(new DSDefPermissions(), false, false, new IDALPluginRegistration[] { registration }, null).Success);

			// One user by number and one by Guid; the read itself fails at the plug-in's missing connection.
			MethodInfo read = typeof(FPermissions).GetMethod("_GetEffectivePermissions", BindingFlags.Static | BindingFlags.NonPublic, null,
				new[] { typeof(DataTable).MakeByRefType(), typeof(ICollection<IIdentifier>), typeof(ICollection<IIdentifier>), typeof(ICollection<IIdentifier>), typeof(int).MakeByRefType(), typeof(bool) }, null);
			// The return value is ignored: the read fails without a connection, but the request
			// has been recorded by then. The first user has number 7 and an empty Guid, the second
			// only a Guid.
			read.Invoke(null, new object[] { null, new List<IIdentifier> { new CIdentifier(7, Guid.Empty), new CIdentifier(Guid.NewGuid()) }, null, new List<IIdentifier>(), 0, false });

			MethodInfo prepareWhere = typeof(MSSQLServerDALPluginDefault).GetMethod("PrepareWhere", BindingFlags.Instance | BindingFlags.NonPublic);
			string where = prepareWhere.Invoke(plugin, new object[] { plugin.Request, false }).ToString();
			Assert.Contains("UserId", where);
			// Spaces are removed first, so the number 7 matches whether the list is written as (7)
			// or ( 7 ).
			Assert.Contains("(7)", where.Replace(" ", string.Empty));
		}

		[Fact]
		public void AccessToOperationsOnSetsGivenAsLazySequencesIsFilteredByThemAndGrantedWhenEveryPairIsFound()
		{
			StructTreeDataTests.WithRecordedReads(plugin =>
			{
				// The server finds the one user, set and operation asked for.
				DataTable found = new DataTable();
				found.Columns.Add("UserId", typeof(int));
				found.Columns.Add("SetId", typeof(int));
				found.Columns.Add("OperId", typeof(int));
				found.Rows.Add(5, 2, 3);
				// One row for user 5, set 2 and operation 3, given as the answer to the read named
				// LastJoinRead.
				plugin.Answers["LastJoinRead"] = found;

				MethodInfo verify = typeof(FPermissions).GetMethod("_VerifyAccess", BindingFlags.Static | BindingFlags.NonPublic, null,
					new[] { typeof(IIdentifier), typeof(IEnumerable<IIdentifier>), typeof(IEnumerable<IIdentifier>), typeof(bool).MakeByRefType(), typeof(bool), typeof(IEnumerable<IIdentifier>).MakeByRefType() }, null);
				// The sets and operations are lazy Select sequences rather than arrays; the false
				// at index 3 is the ref flag, which Invoke writes back into this array.
				object[] args = { new CIdentifier(5, Guid.Empty), new[] { 2 }.Select(id => (IIdentifier)new CIdentifier(id, Guid.Empty)),
					new[] { 3 }.Select(id => (IIdentifier)new CIdentifier(id, Guid.Empty)), false, false, null };
				IResult result = (IResult)verify.Invoke(null, args);

				Assert.True(result.Success);
				Assert.True((bool)args[3]);
				// Exactly one read is expected, filtering sets and operations with In conditions
				// built from the sequences.
				IDALInternalRequest read = Assert.Single(plugin.Requests);
				Assert.Contains(read.AddsCond, c => c.Column != null && c.Column.ColumnName == "SetId" && c.Comparision == SSOperationType.In);
				Assert.Contains(read.AddsCond, c => c.Column != null && c.Column.ColumnName == "OperId" && c.Comparision == SSOperationType.In);
			}, new DSEffPermissions(), new DSDefPermissions());
		}

		[Fact]
		public void AccessToElementsGivenByGuidCountsOnlyThePermissionsOnThoseElements()
		{
			StructTreeDataTests.WithRecordedReads(plugin =>
			{
				// A logged-on user, and the permissions service taken as initialized (that reads the server).
				FCommonServer.CurrentSession[CurrentLoginData.DataName] = new LoginData { UserId = new CIdentifier(5, Guid.NewGuid()) };
				object sessionData = typeof(FPermissions).GetProperty("SessionData", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				((BoolLock)sessionData.GetType().GetField("Initialized").GetValue(sessionData)).State = true;

				bool granted;
				// The user and the operation are given by number, the single element only by Guid;
				// the granted flag is not checked.
				FPermissions.VerifyAccessToElements(new CIdentifier(5, Guid.Empty), new IIdentifier[] { new CIdentifier(Guid.NewGuid()) },
					new IIdentifier[] { new CIdentifier(3, Guid.Empty) }, out granted);

				// The read fails here (no server); only permissions on the elements asked for may be counted.
				string select = plugin.MakeSelectStm(Assert.Single(plugin.Requests));
				Assert.Matches(@"INNER JOIN \S*\[STElements\]", select);
			}, new DSEffPermissions(), new DSDefPermissions());
		}
	}
}
