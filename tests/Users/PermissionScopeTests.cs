using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// The per-thread permission scope cache of Lorvomex.Common.Users: which requests a scope counts
	/// as already granted.
	/// </summary>
	[Collection("sessions")]
	public class PermissionScopeTests : IDisposable
	{
		// The option value the callers (FEmployees, FSubjects, ...) cast for an internal scope.
		private const int PermissionInternal = 0x0AFE0AFE;

		private readonly string sessionId = "permscope-" + Guid.NewGuid();
		private readonly string ownerTag;

		public PermissionScopeTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		private static PermissionRequest Request(int user, int set, int operation, params PermissionRequest[] delegated)
		{
			return new PermissionRequest(new CIdentifier(user, Guid.Empty), new CIdentifier(set, Guid.Empty),
				new CIdentifier(operation, Guid.Empty), string.Empty, new List<PermissionRequest>(delegated));
		}

		[Fact]
		public void AnotherUsersRequestWithTheSameHashIsNotTakenAsGranted()
		{
			PermissionRequest granted = Request(1, 2, 7);
			PermissionRequest other = Request(2, 1, 7);
			Assert.Equal(granted.GetHashCode(), other.GetHashCode());

			using (PermissionScope scope = new PermissionScope((PermissionScopeOption)PermissionInternal, granted))
			{
				Assert.True(PermissionScope.IsInVerifiedScope(new List<PermissionRequest> { granted }));
				Assert.False(PermissionScope.IsInVerifiedScope(new List<PermissionRequest> { other }));
				// Not served from the cache, the request goes to FPermissions.VerifyAccess, which fails here
				// without a database.
				Assert.Throws<Exception>(() => scope.Request(other));
			}
		}

		[Fact]
		public void ANestedScopeEntersTheDelegatedRequestsOfARequestGrantedAbove()
		{
			PermissionRequest delegatedRequest = Request(1, 2, 8);

			using (new PermissionScope((PermissionScopeOption)PermissionInternal, Request(1, 2, 7)))
			using (new PermissionScope(PermissionScopeOption.UseInherited, Request(1, 2, 7, delegatedRequest)))
			{
				Assert.True(PermissionScope.IsInVerifiedScope(new List<PermissionRequest> { delegatedRequest }));
			}
		}
	}
}
