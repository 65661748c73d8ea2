using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.DAL;
using Lorvomex.Modules.Conflicts;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Lorvomex.Modules.ModulesManager;
using Lorvomex.Modules.Options;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.Modules
{
	/// <summary>
	/// The CMN modules come in through the program's own start: a session is opened, the instance
	/// is entered with a module list naming the module's assembly (as the list FModules builds),
	/// the loader finds the module's class in that assembly, prepares and initializes it, and the
	/// menus the modules provide go into the FOGS main window; then the instance is left and the
	/// session closed.
	/// </summary>
	[Collection("sessions")]
	public class ModulesStartTests
	{
		static readonly string CoreTail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";

		/// <summary>What the started instance showed: its modules and the main window's menu bar.</summary>
		class Started
		{
			public IModule[] Modules;
			public List<BarItem> MenuItems = new List<BarItem>();
			public ToolStrip MenuBar;
		}

		static void RunInstance(string sessionId, string moduleAssembly, Action<Started> check)
		{
			RunInstance(sessionId, moduleAssembly == null ? new string[0] : new[] { moduleAssembly }, check);
		}

		/// <summary>The shell's list: FModules' core CMN modules, the SQL Server plugin, About, Versions and the administration module.</summary>
		static readonly string[] ShellModules = { "Lorvomex.Modules.DAL", "Lorvomex.Modules.Login", "Lorvomex.Modules.Users",
			"Lorvomex.Modules.Hierarchy", "Lorvomex.Modules.Options", "Lorvomex.Modules.Conflicts", "Lorvomex.Modules.Company",
			"Lorvomex.Modules.Subjects", "Lorvomex.Modules.DALPlugin.MSSQL", "Lorvomex.Modules.About", "Cyvetro.Modules.Versions",
			"Lorvomex.Modules.Administration" };

		static void RunInstance(string sessionId, string[] moduleAssemblies, Action<Started> check, bool shellMenuMap = false)
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession(sessionId, false, out tag));
			DaltedorForm mainForm = new DaltedorForm { IsMdiContainer = true, Text = "Lorvomex", Width = 900, Height = 600 };
			BarManager manager = new BarManager { Form = mainForm };
			Bar mainMenu = new Bar(manager, "Menu") { DockStyle = BarDockStyle.Top };
			manager.MainMenu = mainMenu;
			Started started = new Started { MenuBar = mainMenu.ToolStrip };
			FOGS.Menu.MenuNeedRefreshHandler refresh = (links, items) =>
			{
				// The main window shows the menu FOGS builds from the map and the modules' items.
				mainMenu.ClearLinks();
				foreach (BarItemLink link in links)
					mainMenu.AddItem(link.Item);
				started.MenuItems = items;
			};
			List<IModuleToLoad> toLoad = new List<IModuleToLoad>();
			foreach (string moduleAssembly in moduleAssemblies)
				toLoad.Add(new CModuleToLoad(new AssemblyName(moduleAssembly + CoreTail), true));
			// The marker keeps EnterInstance from adding CommonData (Lorvomex.Modules.CommonData), which needs a database to start.
			toLoad.Add(CModuleToLoad.SuppressLoadingCommonDataModule);
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;
			bool entered = false;
			try
			{
				Ui.Ok(FOGS.SetMainForm(mainForm));
				mainForm.Show();
				Ui.Pump();
				if (shellMenuMap)
				{
					// FOGS.Menu reads the map the shell embeds from the entry assembly (here the test runner's):
					// it is handed to FOGS as that start would read it.
					Stream map = Assembly.Load("Lorvomex.Shell").GetManifestResourceStream("Lorvomex.Shell.menumap.xml");
					object[] args = { new XmlTextReader(new StreamReader(map)), new IModuleMenu[0], null, null };
					Ui.Ok((IResult)typeof(FOGS.Menu).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
						.Single(m => m.Name == "BuildMenuTreeAccordingToMap" && m.GetParameters()[0].ParameterType == typeof(XmlTextReader)).Invoke(null, args));
				}
				FOGS.Menu.MenuNeedRefresh += refresh;
				FModules.ModulesListToLoadCompleting += list;

				Assert.Equal(ApplicationState.Unloaded, FApplication.State);
				Ui.Ok(FApplication.EnterInstance("ModulesTest"));
				entered = true;
				Assert.Equal(ApplicationState.Loaded, FApplication.State);

				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				started.Modules = loaded;
				foreach (IModule module in loaded)
					Assert.Equal(ModuleState.Initialized, module.Controller.State);

				// The modules' menus go into the main window's menu map, as the shell puts them there.
				List<IModuleMenuItem> items = FModules.GetModulesInterfaceImplementations<IModuleMenuProvider>()
					.Where(p => p.Menu != null).SelectMany(p => p.Menu).ToList();
				if (items.Count > 0)
					Ui.Ok(FOGS.Menu.AddMenuItemsToMenuTree(items));
				Ui.Pump();

				check(started);
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				FOGS.Menu.MenuNeedRefresh -= refresh;
				if (entered)
				{
					Ui.Ok(FApplication.ExitInstance());
					Assert.Equal(ApplicationState.Unloaded, FApplication.State);
				}
				FOGS.Deinitialize();
				mainForm.Dispose();
				// The login module (which the DAL module needs) leaves its LoginRequired handler on FLoginService's
				// process-wide event when it is unloaded: take it off, as LoginModuleTests does.
				FieldInfo field = typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static);
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)field.GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is Lorvomex.Modules.Login.LoginModule))
						FLoginService.LoginRequired -= handler;
				Ui.Ok(FCommonServer.CloseSession(sessionId, tag));
			}
		}

		static T Single<T>(IModule[] modules) where T : IModule
		{
			return Assert.IsType<T>(Assert.Single(modules, m => m is T));
		}

		[Fact]
		public void ModulesManagerIsLoadedWithEveryInstance()
		{
			// EnterInstance puts the modules manager (Lorvomex.Modules.ModulesManager) on every list itself: the list given names
			// no module, and the loader still finds it by its assembly name.
			RunInstance("mods-manager", null, started =>
			{
				bool onList;
				Ui.Ok(FModules.IsModuleToLoadOnList(new AssemblyName("Lorvomex.Modules.ModulesManager" + CoreTail), out onList));
				Assert.True(onList);
				ModuleManager manager = Single<ModuleManager>(started.Modules);
				Assert.Equal("{C845E853-89C8-4a61-A03C-EAC55310E2E9}", manager.Guid);
				Assert.Equal("Zewnętrzne moduły użytkownika", manager.Name);
				// It has no menu of its own: it asks about external modules while they load.
				Assert.False(manager is IModuleMenuProvider);
			});
		}

		[Fact]
		public void ModulesManagerKeepsOutTheExternalModulesTheUserRefused()
		{
			RunInstance("mods-manager-ext", null, started =>
			{
				Single<ModuleManager>(started.Modules);

				// Add-ins from outside the trusted source (their names carry another public key
				// token) are loaded into the running instance. The user's saved decisions, which the
				// manager keeps per assembly, say: Conflicts may load, Options may not. (Without a
				// saved decision the manager asks in a dialog; it hides the WPF splash first, which
				// does not run under Mono.)
				CModuleToLoad allowed = new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Conflicts" + CoreTail), false, true);
				CModuleToLoad refused = new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Options" + CoreTail), false, true);
				ExternalModulesEntity decisions = new ExternalModulesEntity();
				decisions[allowed.AssemblyName.FullName] = false;
				decisions[refused.AssemblyName.FullName] = true;
				bool exists;
				Ui.Ok(FConfig.EntityExists("EXT_MODULES_ENTITY_NAME", ConfigEntryScope.User, out exists));
				if (exists)
					Ui.Ok(FConfig.SetEntityValue("EXT_MODULES_ENTITY_NAME", decisions, ConfigEntryScope.User));
				else
					Ui.Ok(FConfig.DefineEntity("EXT_MODULES_ENTITY_NAME", decisions, ConfigEntryScope.User));

				IResult load = FModules.Load(new IModuleToLoad[] { allowed, refused });
				Assert.True(load.Success);

				IModule[] modules;
				Ui.Ok(FModules.GetModules(out modules));
				ConflictsModule conflicts = Single<ConflictsModule>(modules);
				Assert.Equal(ModuleState.Initialized, conflicts.Controller.State);
				Assert.DoesNotContain(modules, m => m is OptionsModule);
				Assert.Contains(refused.WarningList, w => w.Contains("Lorvomex.Modules.Options"));
				Assert.Empty(allowed.WarningList);
			});
		}

		[Fact]
		public void OptionsModuleIsLoadedAndItsSettingsItemIsInTheMainWindowMenu()
		{
			RunInstance("mods-options", "Lorvomex.Modules.Options", started =>
			{
				OptionsModule options = Single<OptionsModule>(started.Modules);
				Single<ModuleManager>(started.Modules);

				bool contains;
				Ui.Ok(FOGS.Menu.ContainsMenuItem("Options", out contains));
				Assert.True(contains);
				BarItem item = Assert.Single(started.MenuItems, i => i.Caption == "&Ustawienia");
				ToolStripItem shown = started.MenuBar.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Ustawienia");
				Assert.True(shown.Visible);

				// Choosing it opens the settings window over the main window, with a page group for
				// each loaded module that has options (none of the modules loaded here has any).
				string title = null;
				int groups = -1;
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
				answer.Tick += (s, e) =>
				{
					FormModulesOptions form = Application.OpenForms.OfType<FormModulesOptions>().FirstOrDefault();
					if (form == null || !form.Visible)
						return;
					answer.Stop();
					title = form.Text;
					groups = Ui.All<TreeView>(form).Single().Nodes.Count;
					((IButtonControl)Ui.All<Control>(form).Single(c => c.Text == "Anuluj")).PerformClick();
				};
				answer.Start();
				shown.PerformClick();
				answer.Stop();
				answer.Dispose();
				Assert.Equal("Ustawienia", title);
				Assert.Equal(0, groups);
				Assert.Empty(Application.OpenForms.OfType<FormModulesOptions>());
			});
		}

		[Fact]
		public void MSSQLPluginModuleIsLoadedAndRegistersItsPlugin()
		{
			// The SQL Server data plugin, which the CMN program's list adds by name (CMNLibs_MSSQL, the shell), with
			// the DAL module it requires (and the login module the DAL module requires).
			RunInstance("mods-mssql", new[] { "Lorvomex.Modules.Login", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin.MSSQL" }, started =>
			{
				MSSQLModule mssql = Single<MSSQLModule>(started.Modules);
				Assert.Equal("{401B662A-35C8-4b5f-BC37-DBE062770E40}", mssql.Guid);
				Assert.Equal("Obsługa Microsoft SQL Server", mssql.Name);
				// Initializing registered its two plugins with the DAL: the default one (SQL Server) is the main one.
				Assert.Equal(2, mssql.DALPluginRegistrations.Count);
				IDALPluginRegistrationInfo main;
				Ui.Ok(FDALPlugin.GetMainPluginRegistrationInfo(out main));
				Assert.Equal(mssql.DALPluginRegistrations[0].RuntimeRegUId, main.RuntimeRegUId);
				Assert.Null(mssql.Menu);
			});
		}

		static ToolStripItem[] Items(ToolStrip bar, string menu)
		{
			return ((ToolStripDropDownItem)bar.Items.Cast<ToolStripItem>().Single(i => i.Text == menu)).DropDownItems.Cast<ToolStripItem>().ToArray();
		}

		[Fact]
		public void TheShellsMenuMapGivesTheTopMenusCaptionsAndPutsTheModulesItemsInThem()
		{
			RunInstance("mods-shell-map", ShellModules, started =>
			{
				Assert.Equal(new[] { "&Firma", "&Kartoteki", "&Narzędzia", "&Administracja", "Pomo&c" },
					started.MenuBar.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
				Assert.Contains(Items(started.MenuBar, "&Firma"), i => i.Text == "&Otwórz firmę" && i.Available);
				Assert.Contains(Items(started.MenuBar, "&Narzędzia"), i => i.Text == "&Ustawienia" && i.Available);
				Assert.Contains(Items(started.MenuBar, "&Administracja"), i => i.Text == "&Lista firm" && i.Available);
				Assert.Contains(Items(started.MenuBar, "Pomo&c"), i => i.Text == "&Pomoc" && i.Available);
				// No place of the map, no group and no item is shown under its id.
				Assert.DoesNotContain(started.MenuItems, i => i.Caption.Contains("PMI_") || i.Caption.Contains("MI_") || i.Caption.Contains("GRUPA_"));
			}, true);
		}

		[Fact]
		public void TheIndexGenerationItemShowsThatTheIndexServiceIsMissing()
		{
			RunInstance("mods-admin-indexes", ShellModules, started =>
			{
				// No module of this list provides the database index service.
				ToolStripMenuItem generate = FModules.GetModulesInterfaceImplementations<IModuleMenuProvider>().Where(p => p.Menu != null)
					.SelectMany(p => p.Menu).Select(i => i.MenuItem).Single(i => i != null && i.Text == "Generuj domyślne wartości indeksów bazy danych");
				int shown = 0;
				UserInteractionResultHandler show = (owner, message, title, interactions, type, def, result, subs, subCount, inner, innerCount) =>
				{
					shown++;
					return InteractionResult.OK;
				};
				UserInteraction.ShowResultHandler += show;
				try
				{
					generate.PerformClick();
				}
				finally
				{
					UserInteraction.ShowResultHandler -= show;
				}
				Assert.Equal(1, shown);
			});
		}

		[Fact]
		public void TheAdministrationItemsOpenTheirWindowsAndTheCompanyItemsAskForTheDataConfiguration()
		{
			RunInstance("mods-shell-items", ShellModules, started =>
			{
				Form main = started.MenuBar.FindForm();
				Type[] windows = { typeof(Lorvomex.Common.UI.DAL.EnabledModulesControl), typeof(Lorvomex.Modules.Administration.FunctionalitiesMasterControl),
					typeof(Lorvomex.Common.UI.DAL.TraceLogControl) };
				string[] texts = { "Włączone moduły", "Zdefiniowane &funkcjonalności", "Log &operacji" };
				for (int i = 0; i < texts.Length; i++)
				{
					Items(started.MenuBar, "&Administracja").Single(t => t.Text == texts[i]).PerformClick();
					Ui.Pump();
					DaltedorForm child = Assert.IsType<DaltedorForm>(Assert.Single(main.MdiChildren));
					Assert.Equal(windows[i], child.MainControlType());
					child.Close();
					Ui.Pump();
				}

				// Creating and joining a company ask for the data plugins' configuration (here refused); creating asks
				// the main plugin to create the database.
				IDALPluginRegistrationInfo plugin;
				Ui.Ok(FDALPlugin.GetMainPluginRegistrationInfo(out plugin));
				List<object> createDB = new List<object>();
				DALConfigurationRequiredEventHandler configure = args =>
				{
					createDB.Add(args.DALUIConfiguration.GetValue(plugin.RuntimeRegUId, "IfCreateDB"));
					return CResult.New("Konfiguracja").Add(new DALException("Anulowano"));
				};
				// Each refusal is shown as the item's result (here taken by the test, not by a window).
				int shown = 0;
				UserInteractionResultHandler show = (owner, message, title, interactions, type, def, result, subs, subCount, inner, innerCount) =>
				{
					shown++;
					return InteractionResult.OK;
				};
				UserInteraction.ShowResultHandler += show;
				DALFInitialization.DALConfigurationRequired += configure;
				try
				{
					Items(started.MenuBar, "&Firma").Single(t => t.Text == "&Utwórz firmę").PerformClick();
					Items(started.MenuBar, "&Firma").Single(t => t.Text == "&Dołącz firmę").PerformClick();
				}
				finally
				{
					DALFInitialization.DALConfigurationRequired -= configure;
					UserInteraction.ShowResultHandler -= show;
				}
				Assert.Equal(new object[] { true, null }, createDB.ToArray());
				Assert.Equal(2, shown);
			}, true);
		}

		[Fact]
		public void TheSettingsWindowShowsTheDataModulesPageAndTheAdministrationPageWithItsData()
		{
			RunInstance("mods-options-pages", new[] { "Lorvomex.Modules.Login", "Lorvomex.Modules.DAL", "Lorvomex.Modules.Options", "Lorvomex.Modules.Administration" }, started =>
			{
				string[] pages = null;
				string[] adminPage = null;
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
				answer.Tick += (s, e) =>
				{
					FormModulesOptions form = Application.OpenForms.OfType<FormModulesOptions>().FirstOrDefault();
					if (form == null || !form.Visible)
						return;
					answer.Stop();
					TreeView tree = Ui.All<TreeView>(form).Single();
					pages = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).ToArray();
					// Choosing the administration page shows it with the settings it reads.
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Administracja systemem");
					Ui.Pump();
					adminPage = Ui.All<TextBox>(form).Select(t => t.Text).ToArray();
					((IButtonControl)Ui.All<Control>(form).Single(c => c.Text == "Anuluj")).PerformClick();
				};
				answer.Start();
				started.MenuBar.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Ustawienia").PerformClick();
				answer.Stop();
				answer.Dispose();
				Assert.Equal(new[] { "Ustawienia wtyczek dostępu do danych", "Administracja systemem" }, pages);
				Assert.Contains(adminPage, t => t.Length > 0);
			});
		}

		[Fact]
		public void ConflictsModuleIsLoadedAndInitialized()
		{
			RunInstance("mods-conflicts", "Lorvomex.Modules.Conflicts", started =>
			{
				ConflictsModule conflicts = Single<ConflictsModule>(started.Modules);
				Assert.Equal("{1DB6DEA8-0685-4c46-A9AF-59CCE0752038}", conflicts.Guid);
				Assert.Equal("Konflikty obiektów biznesowych", conflicts.Name);
				Assert.False(conflicts is IModuleMenuProvider);
			});
		}
	}
}
