/*
 * Checks that a scope naming Modify twice adds that permission while open and removes it after
 * disposal.
 */
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class CanChangeScopeTests
	{
		[Fact]
		public void ScopeListingAChangeTypeTwiceRevokesItOnDispose()
		{
			using (new CanChangeScope(typeof(CanChangeScopeTests), DataChangeType.Modify, DataChangeType.Modify))
				Assert.True(CanChangeScope.IsPermissionAdded(typeof(CanChangeScopeTests), DataChangeType.Modify));
			// Listing the type twice must not leave it added.
			Assert.False(CanChangeScope.IsPermissionAdded(typeof(CanChangeScopeTests), DataChangeType.Modify));
		}
	}
}
