using Backend.Tests.Handel;
using Backend.Tests.Metadata;
using PrilaDex.Common.SQL.DAL.Repositories;
using PrilaDex.Users.DAL.Repositories;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// Layout settings read while nobody is signed in: there are none, and the settings repository is not asked.
	/// </summary>
	public class LayoutSettingsWithoutUserTests
	{
		[Fact]
		public void NamedLayoutSettingIsNoneWithoutUser()
		{
			var service = new CommonLayoutSettingsService(null, new HandelCoreTestModuleRegistrationTests.LoginServiceStub(), null);

			Assert.Null(service.ReadLayoutSetting("HM", "PositionsGrid", "Układ 1"));
		}

		[Fact]
		public void CardIndexListsNoLayoutsWithoutUser()
		{
			var adapter = new CardIndexUserSettingsRepositoryAdapter(new HandelCoreTestModuleRegistrationTests.LoginServiceStub(), null, new CustomizationExecutionTests.ApplicationInfo());

			Assert.Empty(adapter.GetLayoutSettings("PositionsGrid"));
		}
	}
}
