using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Modules.CommonData;
using Lorvomex.Modules.DAL;
using Lorvomex.Modules.Login;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.CommonData
{
	/// <summary>
	/// The CommonData module (Lorvomex.Modules.CommonData) comes in through the program's loader: in a session that has a
	/// CommonData session opened beside it, entering the instance puts "Lorvomex.Modules.CommonData"
	/// on the module list by itself, and FModules loads and initializes the module after the DAL
	/// module it depends on (which needs the login module).
	/// </summary>
	[Collection("sessions")]
	public class CommonDataModuleTests
	{
		[Fact]
		public void SessionWithCommonDataLoadsTheCommonDataModule()
		{
			const string sessionId = "commondata-module";
			string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
			List<IModuleToLoad> toLoad = new List<IModuleToLoad>
			{
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Login" + tail), true),
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + tail), true)
			};
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;

			string tag, commonDataTag = null;
			Ui.Ok(FCommonServer.OpenSession(sessionId, false, out tag));
			FModules.ModulesListToLoadCompleting += list;
			bool entered = false;
			try
			{
				Ui.Ok(FCommonServer.CommonData.OpenSession(out commonDataTag));
				Assert.Equal(CommonDataState.WithCommonData, FCommonServer.CurrentSession.CommonDataSessionState);

				Ui.Ok(FApplication.EnterInstance("CommonDataTest"));
				entered = true;

				bool onList;
				Ui.Ok(FModules.IsModuleToLoadOnList(new AssemblyName("Lorvomex.Modules.CommonData" + tail), out onList));
				Assert.True(onList);
				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				CommonDataModule commonData = Assert.IsType<CommonDataModule>(Assert.Single(loaded, m => m is CommonDataModule));
				Assert.Equal("{4AAE6E6E-E9FC-4705-8AC9-303EC9C8A55D}", commonData.Guid);
				Assert.Equal(ModuleState.Initialized, commonData.Controller.State);
				int dal = Array.FindIndex(loaded, m => m is DALModule);
				Assert.InRange(dal, 0, Array.IndexOf(loaded, commonData) - 1);
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				if (entered)
					Ui.Ok(FApplication.ExitInstance());
				// As in LoginModuleTests: the login module leaves its handler on FLoginService's process-wide event.
				FieldInfo field = typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static);
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)field.GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is LoginModule))
						FLoginService.LoginRequired -= handler;
				if (commonDataTag != null)
					Ui.Ok(FCommonServer.CommonData.CloseSession(commonDataTag));
				Ui.Ok(FCommonServer.CloseSession(sessionId, tag));
			}
		}
	}
}
