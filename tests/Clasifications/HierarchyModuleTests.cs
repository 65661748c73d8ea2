using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraBars;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Users;
using Lorvomex.Modules.Hierarchy;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.Clasifications
{
	/// <summary>
	/// The hierarchy module (Lorvomex.Modules.Hierarchy) comes in through the program's start: the instance is entered with a list naming
	/// "Lorvomex.Modules.Hierarchy" (with the DAL and login modules it needs), FModules loads and initializes it, and its menu (the dictionaries item and the
	/// classification definitions item) goes into the FOGS main window.
	/// </summary>
	[Collection("sessions")]
	public class HierarchyModuleTests
	{
		[Fact]
		public void HierarchyModuleIsLoadedAndItsMenuIsInTheMainWindow()
		{
			string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
			List<IModuleToLoad> toLoad = new List<IModuleToLoad>
			{
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Login" + tail), true),
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DAL" + tail), true),
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Hierarchy" + tail), true),
				CModuleToLoad.SuppressLoadingCommonDataModule
			};
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;

			string tag;
			Ui.Ok(FCommonServer.OpenSession("hierarchy-module", false, out tag));
			DaltedorForm mainForm = new DaltedorForm { IsMdiContainer = true, Text = "Lorvomex", Width = 900, Height = 600 };
			BarManager manager = new BarManager { Form = mainForm };
			Bar mainMenu = new Bar(manager, "Menu") { DockStyle = BarDockStyle.Top };
			manager.MainMenu = mainMenu;
			List<BarItem> menuItems = new List<BarItem>();
			FOGS.Menu.MenuNeedRefreshHandler refresh = (links, items) =>
			{
				mainMenu.ClearLinks();
				foreach (BarItemLink link in links)
					mainMenu.AddItem(link.Item);
				menuItems = items;
			};
			bool entered = false;
			try
			{
				Ui.Ok(FOGS.SetMainForm(mainForm));
				mainForm.Show();
				Ui.Pump();
				FOGS.Menu.MenuNeedRefresh += refresh;
				FModules.ModulesListToLoadCompleting += list;

				Ui.Ok(FApplication.EnterInstance("HierarchyTest"));
				entered = true;
				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				HierarchyModule hierarchy = Assert.IsType<HierarchyModule>(Assert.Single(loaded, m => m is HierarchyModule));
				Assert.Equal(ModuleState.Initialized, hierarchy.Controller.State);
				Assert.Equal("{83C0CD94-B840-4ab5-81B0-4266E56C64F5}", hierarchy.Guid);

				List<IModuleMenuItem> items = FModules.GetModulesInterfaceImplementations<IModuleMenuProvider>()
					.Where(p => p.Menu != null).SelectMany(p => p.Menu).ToList();
				Ui.Ok(FOGS.Menu.AddMenuItemsToMenuTree(items));
				Ui.Pump();

				bool contains;
				Ui.Ok(FOGS.Menu.ContainsMenuItem("COMMON_DICTIONARIES", out contains));
				Assert.True(contains);
				Ui.Ok(FOGS.Menu.ContainsMenuItem("COMMON_CLASIFICATIONDEFS", out contains));
				Assert.True(contains);
				Assert.Contains(menuItems, i => i.Caption == "&Słowniki");
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				FOGS.Menu.MenuNeedRefresh -= refresh;
				if (entered)
					Ui.Ok(FApplication.ExitInstance());
				FOGS.Deinitialize();
				mainForm.Dispose();
				// The login module (which the DAL module needs) leaves its LoginRequired handler on FLoginService's
				// process-wide event when it is unloaded: take it off, as LoginModuleTests does.
				FieldInfo field = typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static);
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)field.GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is Lorvomex.Modules.Login.LoginModule))
						FLoginService.LoginRequired -= handler;
				Ui.Ok(FCommonServer.CloseSession("hierarchy-module", tag));
			}
		}
	}
}
