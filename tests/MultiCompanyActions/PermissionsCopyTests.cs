/*
 * Tests MultiCompanyPermissionsService.CopyPermissions against a repository for the target
 * company, whose ids differ from the source's. Source permissions carry source ids, SourceData
 * names those ids, and the repository gives target ids for the same names, so the inserted records
 * are expected to carry target ids. The repository records every insert and counts insert calls.
 * Its other members throw, so the tests pass only if the copy never calls them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Models.Compare;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using Xunit;

namespace Backend.Tests.MultiCompanyActions
{
	/// <summary>
	/// Copying a user's permissions into another company (MultiCompanyPermissionsService over a repository fake of
	/// the target company): ids are mapped by name, what the target user holds already is not inserted again, and
	/// duplicates stop the copy.
	/// </summary>
	public class PermissionsCopyTests
	{
		/// <summary>
		/// Settable permission record. The tests fill only OperId, SetId and UserId.
		/// </summary>
		private sealed class Perm : ISTEffPerm
		{
			public int Id { get; set; }
			public int OperId { get; set; }
			public int SetId { get; set; }
			public int UserId { get; set; }
			public int GroupId { get; set; }
			public int RoleId { get; set; }
			public int ElementId { get; set; }
			public int AUId { get; set; }
			public Guid Guid { get; set; }
			public DateTime ActiveTo { get; set; }
			public DateTime ActiveFrom { get; set; }
			public DateTime St_last_modified { get; set; }
		}

		/// <summary>
		/// The target company: operations OP_READ = 10, OP_WRITE = 11, set SET_A = 20; user 7 holds OP_READ in SET_A.
		/// </summary>
		private sealed class TargetRepository : IPermissionsRepository
		{
			/// <summary>
			/// Inserted collects every permission passed to any insert. InsertCalls counts the
			/// calls, so a test can prove nothing was written.
			/// </summary>
			public List<ISTEffPerm> Inserted { get; } = new List<ISTEffPerm>();
			public int InsertCalls { get; private set; }

			/// <summary>
			/// User 7 already holds OP_READ in SET_A, which is (10, 20) in target ids. Any other
			/// user holds nothing.
			/// </summary>
			public IEnumerable<ISTEffPerm> GetPermissionsRangeFromUserId(int targetUserId) =>
				targetUserId == 7 ? new List<ISTEffPerm> { new Perm { OperId = 10, SetId = 20, UserId = 7 } } : new List<ISTEffPerm>();

			public bool InsertPermissionRange(IEnumerable<ISTEffPerm> permissionRange)
			{
				InsertCalls++;
				Inserted.AddRange(permissionRange);
				return true;
			}

			/// <summary>
			/// Target ids by name: OP_READ is 10 and OP_WRITE is 11. The middle tuple item is 0 in
			/// both rows.
			/// </summary>
			public IEnumerable<(int id, int id2, string code)> GetCompareDataForAllOperations() => new[] { (10, 0, "OP_READ"), (11, 0, "OP_WRITE") };
			public IEnumerable<(int id, int id2, string code)> GetCompareDataForAllStElements() => new (int, int, string)[0];
			public IEnumerable<(int id, int id2, string code)> GetCompareDataForAllStElementKinds() => new (int, int, string)[0];
			public IEnumerable<(int id, string code)> GetCompareDataForAllStRoles() => new (int, string)[0];
			public IEnumerable<(int id, string code)> GetCompareDataForAllStGroups() => new (int, string)[0];
			/// <summary>
			/// SET_A is 20 in the target, against 5 in the source.
			/// </summary>
			public IEnumerable<(int id, string code)> GetCompareDataForAllStSets() => new[] { (20, "SET_A") };
			public IEnumerable<(int id, string code)> GetCompareDataForAllStSetsDefs() => new (int, string)[0];

			/// <summary>
			/// Members the copy should not touch throw, and the event ignores handlers.
			/// </summary>
			public bool IsAdmin => throw new NotImplementedException();
			public event EventHandler<PermissionsChangedEventArgs> PermissionsChanged { add { } remove { } }
			public bool VerifyAccess(User user, OperationId Id) => throw new NotImplementedException();
			public bool VerifyAccess(User user, IEnumerable<OperationId> operationIds) => throw new NotImplementedException();
			public IList<OperationId> VerifyAccess2(User user, IEnumerable<OperationId> operationIds) => throw new NotImplementedException();
			public bool VerifyAccessSkipLicencing(User user, OperationId Id) => throw new NotImplementedException();
			public bool VerifyAccessSkipLicencing(User user, IEnumerable<OperationId> operationIds) => throw new NotImplementedException();
			public void GrantAccess(User user, OperationId Id) => throw new NotImplementedException();
			public void GrantAccess(User user, IEnumerable<OperationId> operationIds) => throw new NotImplementedException();
			public void DenyAccess(User user, OperationId Id) => throw new NotImplementedException();
			public void DenyAccess(User user, IEnumerable<OperationId> operationIds) => throw new NotImplementedException();
			public bool IsAdminUser(User user) => throw new NotImplementedException();
			public bool IsUserInRole(User user, string roleName) => throw new NotImplementedException();
			public bool AddMissing(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId) => throw new NotImplementedException();
			public bool ReplaceAll(IEnumerable<int> sourceUserIdList, int modyinfgUserId, int currentLoggedUserId) => throw new NotImplementedException();
		}

		/// <summary>
		/// The source company: OP_READ = 1, OP_WRITE = 2, SET_A = 5.
		/// </summary>
		private static PermissionFullCompareDataSet SourceData() => new PermissionFullCompareDataSet(
			operations: new[] { (1, 0, "OP_READ"), (2, 0, "OP_WRITE") },
			stElements: new (int, int, string)[0],
			stElementKinds: new (int, int, string)[0],
			stRoles: new (int, string)[0],
			stGroups: new (int, string)[0],
			stSets: new[] { (5, "SET_A") },
			stSetsDefs: new (int, string)[0]);

		[Fact]
		public void Permissions_are_mapped_by_name_and_only_those_the_target_user_lacks_are_inserted()
		{
			var repository = new TargetRepository();
			var source = new List<ISTEffPerm>
			{
				new Perm { OperId = 1, SetId = 5, UserId = 3 },
				new Perm { OperId = 2, SetId = 5, UserId = 3 },
			};

			// Trace: source (1, 5) maps by name to OP_READ/SET_A, which is (10, 20), and user 7
			// already holds it, so it is dropped. Source (2, 5) maps to (11, 20) and is inserted.
			// The arguments are target user 7, logged-in user 99, true for didUserExists, and null
			// for the removed-permissions collection.
			bool copied = new MultiCompanyPermissionsService(repository).CopyPermissions(7, 99, true, source, null, SourceData());

			Assert.True(copied);
			// The one inserted record carries the target user 7 as UserId and the logged-in user's
			// 99 as AUId.
			var inserted = Assert.Single(repository.Inserted);
			Assert.Equal(11, inserted.OperId);
			Assert.Equal(20, inserted.SetId);
			Assert.Equal(7, inserted.UserId);
			Assert.Equal(99, inserted.AUId);
		}

		[Fact]
		public void A_permission_given_twice_stops_the_copy()
		{
			var repository = new TargetRepository();
			var source = new List<ISTEffPerm>
			{
				new Perm { OperId = 2, SetId = 5, UserId = 3 },
				new Perm { OperId = 2, SetId = 5, UserId = 3 },
			};

			// The same OP_WRITE/SET_A permission appears twice for user 8, who holds nothing. The
			// call must return false and never insert.
			Assert.False(new MultiCompanyPermissionsService(repository).CopyPermissions(8, 99, false, source, null, SourceData()));
			Assert.Equal(0, repository.InsertCalls);
		}

		[Fact]
		public void A_permission_whose_operation_the_target_lacks_is_left_out_and_the_rest_copied()
		{
			var repository = new TargetRepository();
			// This source knows an operation name, OP_SOURCE_ONLY with id 3, that the target
			// repository does not list.
			var sourceData = new PermissionFullCompareDataSet(
				operations: new[] { (2, 0, "OP_WRITE"), (3, 0, "OP_SOURCE_ONLY") },
				stElements: new (int, int, string)[0],
				stElementKinds: new (int, int, string)[0],
				stRoles: new (int, string)[0],
				stGroups: new (int, string)[0],
				stSets: new[] { (5, "SET_A") },
				stSetsDefs: new (int, string)[0]);
			var source = new List<ISTEffPerm>
			{
				new Perm { OperId = 3, SetId = 5, UserId = 3 },
				new Perm { OperId = 2, SetId = 5, UserId = 3 },
			};

			// OperId 3 has no matching name in the target, so it is left out without failing the
			// copy. OperId 2 is OP_WRITE and becomes 11.
			Assert.True(new MultiCompanyPermissionsService(repository).CopyPermissions(8, 99, false, source, null, sourceData));
			var inserted = Assert.Single(repository.Inserted);
			Assert.Equal(11, inserted.OperId);
		}

		[Fact]
		public void Nothing_to_copy_succeeds_without_writing()
		{
			var repository = new TargetRepository();

			// An empty source list returns true without any insert call.
			Assert.True(new MultiCompanyPermissionsService(repository).CopyPermissions(8, 99, false, new List<ISTEffPerm>(), null, SourceData()));
			Assert.Equal(0, repository.InsertCalls);
		}
	}
}
