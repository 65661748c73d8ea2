/*
 * Checks how CRegisteredModule picks its version. Two of the three registered pairs share the
 * highest system version, 21.0, and of those two the pair with module version 2.1 wins over 2.0.
 */
using System;
using Lorvomex.Common.DAL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Choice of the module version among the registered database versions.
	/// </summary>
	public class CRegisteredModuleTests
	{
		[Fact]
		public void TwoVersionsForTheHighestSystemVersion_NewestIsChosen()
		{
			CRegisteredModule module = new CRegisteredModule(Guid.NewGuid(), "KH", "Kontrahenci", new Version(2, 1),
				new CRegisteredModuleVersion(new Version(1, 0), new Version(20, 0)),
				new CRegisteredModuleVersion(new Version(2, 0), new Version(21, 0)),
				new CRegisteredModuleVersion(new Version(2, 1), new Version(21, 0)));

			Assert.Equal(new Version(21, 0), module.SystemVersion);
			Assert.Equal(new Version(2, 1), module.Version);
		}
	}
}
