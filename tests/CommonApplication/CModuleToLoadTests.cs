using Lorvomex.Common.Application;
using Xunit;

namespace Backend.Tests.CommonApplication
{
	/// <summary>
	/// A module to load as the configuration writes it: Value="" [; Required=""] [; External=""].
	/// </summary>
	public class CModuleToLoadTests
	{
		[Fact]
		public void AConfigurationValueWithOnlyTheNamePartNamesTheModule()
		{
			CModuleToLoad module = CModuleToLoad.Parse("Value=\"Lorvomex.Modules.Conflicts\"");

			Assert.Equal("Lorvomex.Modules.Conflicts", module.AssemblyName.Name, true);
			Assert.True(module.Required);
		}
	}
}
