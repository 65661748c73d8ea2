using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyvetro.Modules.Versions;
using DevExpress.XtraBars;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using Prism.Unity;

namespace Lorvomex.Shell
{
	/// <summary>
	/// The start of the CMN program: opens the server session, sets the session's container for
	/// FServiceLocator, enters the instance (FApplication loads the module list through FModules), shows
	/// the main window with the modules' menus, and on close exits the instance and closes the session.
	/// A failing step is shown as the program shows any result (UserInteraction.ShowResult) and ends
	/// the start.
	/// </summary>
	static class Program
	{
		const string SessionId = "Lorvomex.Shell";
		const string ClientId = "Lorvomex";

		[STAThread]
		static int Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// The message and result boxes register for the session when it opens.
			DaltedorMessageBoxForm.StaticConstruct();
			DaltedorInfoBoxForm.StaticConstruct();

			string ownerTag;
			IResult result = OpenSession(out ownerTag);
			if (result.Error)
			{
				Console.Error.WriteLine(result.ToString());
				return 1;
			}

			int exitCode = 0;
			ModulesListToLoadCompletingEventHandler moduleList = ModulesToLoad;
			FModules.ModulesListToLoadCompleting += moduleList;
			try
			{
				result = FApplication.EnterInstance(ClientId, ClientId);
				if (result.Error)
				{
					Report("Uruchamianie programu", result);
					return 1;
				}

				try
				{
					exitCode = Run();
				}
				finally
				{
					result = FApplication.ExitInstance();
					if (result.Error)
					{
						Report("Zamykanie programu", result);
						exitCode = 1;
					}
				}
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= moduleList;
				FOGS.Deinitialize();
				result = FCommonServer.CloseSession(SessionId, ownerTag);
				if (result.Error)
				{
					Console.Error.WriteLine(result.ToString());
					exitCode = 1;
				}
			}
			return exitCode;
		}

		/// <summary>
		/// Opens the server session and sets its container, as the PrilaDex bootstrapper does
		/// (SessionAwareBootstrapper): the modules' FServiceLocator.GetInstance resolves from it.
		/// </summary>
		static IResult OpenSession(out string ownerTag)
		{
			IResult result = FCommonServer.OpenSession(SessionId, true, out ownerTag);
			if (result.Success)
				FServiceLocator.Set(new UnityContainerExtension());
			return result;
		}

		/// <summary>
		/// The main window: the modules' menu items go into the FOGS menu map, and the menu FOGS builds
		/// from it is the window's menu bar.
		/// </summary>
		static int Run()
		{
			using (DaltedorForm mainForm = new DaltedorForm { IsMdiContainer = true, Text = "Lorvomex", Width = 1024, Height = 700 })
			{
				BarManager manager = new BarManager { Form = mainForm };
				Bar mainMenu = new Bar(manager, "Menu") { DockStyle = BarDockStyle.Top };
				manager.MainMenu = mainMenu;
				FOGS.Menu.MenuNeedRefreshHandler refresh = (links, items) =>
				{
					mainMenu.ClearLinks();
					foreach (BarItemLink link in links)
						mainMenu.AddItem(link.Item);
				};
				FOGS.Menu.MenuNeedRefresh += refresh;
				try
				{
					IResult result = FOGS.SetMainForm(mainForm);
					if (result.Success)
					{
						List<IModuleMenuItem> items = FModules.GetModulesInterfaceImplementations<IModuleMenuProvider>()
							.Where(p => p.Menu != null).SelectMany(p => p.Menu).ToList();
						if (items.Count > 0)
							result = FOGS.Menu.AddMenuItemsToMenuTree(items);
					}
					if (result.Error)
					{
						Report("Uruchamianie programu", result);
						return 1;
					}
					Application.Run(mainForm);
				}
				finally
				{
					FOGS.Menu.MenuNeedRefresh -= refresh;
				}
			}
			return 0;
		}

		/// <summary>
		/// The CMN program's list (CMNLibs_MSSQL): the CMN modules, as FModules names them, the SQL Server
		/// data plugin, About, and the Versions module, which registers the system versions that opening
		/// a company needs; the administration module, which CMNLibs_MSSQL takes instead of Versions for
		/// programs that register their versions themselves, stays on the list for its menus.
		/// </summary>
		static void ModulesToLoad(out IEnumerable<IModuleToLoad> modulesToLoad)
		{
			string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
			string versionsTail = ", Version = " + typeof(CyvetroVersionsModule).Assembly.GetName().Version + ", Culture = neutral, PublicKeytoken = 0caf12c287a8ddfa";
			IList<IModuleToLoad> core;
			CResult.Verify(FModules.GetCoreCMNModulesToLoad(out core));
			List<IModuleToLoad> list = new List<IModuleToLoad>(core);
			list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.DALPlugin.MSSQL" + tail), true));
			list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.About" + tail), true));
			list.Add(new CModuleToLoad(new AssemblyName("Cyvetro.Modules.Versions" + versionsTail), true));
			list.Add(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Administration" + tail), true));
			modulesToLoad = list;
		}

		static void Report(string title, IResult result)
		{
			Console.Error.WriteLine(result.ToString());
			UserInteraction.ShowResult(title, result);
		}
	}
}
