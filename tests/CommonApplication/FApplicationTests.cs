using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.CommonApplication
{
	/// <summary>
	/// FApplication's instance of a session: entered once, it keeps its client id and business line.
	/// </summary>
	[Collection("sessions")]
	public class FApplicationTests
	{
		[Fact]
		public void ASecondEnterInstanceIsRefusedAndLeavesTheRunningInstanceAsItWas()
		{
			// The marker keeps EnterInstance from adding CommonData (Lorvomex.Modules.CommonData), which needs a database to start.
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) =>
				modules = new IModuleToLoad[] { CModuleToLoad.SuppressLoadingCommonDataModule };
			string tag;
			Ui.Ok(FCommonServer.OpenSession("app-enter-twice", false, out tag));
			FModules.ModulesListToLoadCompleting += list;
			try
			{
				Ui.Ok(FApplication.EnterInstance("AppTest", "AppTest", string.Empty, "Lorvomex ERP"));
				try
				{
					Assert.True(FApplication.EnterInstance("OtherClient", "OtherClient", string.Empty, "Other line").Error);
					Assert.Equal(ApplicationState.Loaded, FApplication.State);
					Assert.Equal("AppTest", FEnvironment.Commons.ClientId);
					Assert.Equal("Lorvomex ERP", FApplication.ProductBusinessLine);
				}
				finally
				{
					Ui.Ok(FApplication.ExitInstance());
				}
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				Ui.Ok(FCommonServer.CloseSession("app-enter-twice", tag));
			}
		}
	}
}
