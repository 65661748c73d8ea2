/*
 * Defines the hierarchy module as the loader sees it: its id, name, description and dependencies,
 * plus its whole life cycle. The constructor prepares the static helper classes. Install, upgrade
 * and service start then call each helper's Install, Upgrade or Initialize, passing every result
 * to Check on one CResult that is returned. Controller_StartModule runs InitializeServices only
 * after the base start succeeds, and Controller_StopModule deinitializes the services before the
 * base stop. InternalPrepare subscribes to logon and logoff events and registers the XML and FK
 * import/export components, and InternalUnprepare removes those subscriptions. The logon handlers
 * show or hide the two menu items that the Menu property builds.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.Resources;

#endregion


namespace Lorvomex.Modules.Hierarchy
{
	/// <summary>
	/// Moduł obsługi hierarchii.
	/// </summary>
	public sealed class HierarchyModule : CModule, IModuleMenuProvider
	{
		#region Private methods

		/// <summary>
		/// Pobranie z użytkownika listy wybranych użytkowników
		/// </summary>
		/// <returns></returns>
		private IUser[] _GetSelectedUser()
		{
			// The selector is disposed on both paths. The method returns null when the dialog does
			// not end with OK, so callers of the handler must accept null.
			using (SelectUsersMasterControl _userSelector = new SelectUsersMasterControl())
			{
				if (FOGS.RunControl(_userSelector, "Wybór użytkownika", new DaltedorForm(), FOGS.RunState.Modal).ModalResult == DialogResult.OK)
					return _userSelector.SelectedUsers;
				return null;
			}
		}

		#endregion

		#region IModule
		/// <summary>
		/// Fixed module identity returned by ModuleGuid; other modules name this one by this string
		/// in their dependency lists.
		/// </summary>
		private const string HIERARCHY_GUID = "{83C0CD94-B840-4ab5-81B0-4266E56C64F5}";
		protected override string ModuleGuid()
		{
			return HIERARCHY_GUID;
		}

		protected override string ModuleName()
		{
			return "Hierarchie i struktury biznesowe";
		}

		protected override string ModuleDesc()
		{
			return "Moduł dostarcza funkcjonalność manipulacji danymi za pomocą struktur i hierarchii danych";
		}

		/// <summary>
		/// One dependency is required; the other is optional and has no ordering constraint.
		/// </summary>
		protected override ICollection<ModuleDependency> GetDependentOnModules()
		{
			// zdefiniuj zależności wobec innych modułów
			return new ModuleDependency[] 
			{ 
				new ModuleDependency(this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", ModuleDependencyPresence.Required),
				new ModuleDependency(this, "{12C2F0C5-1712-4e16-8B8A-8D3266C6AAA0}", ModuleDependencyOrder.NoOrder,ModuleDependencyPresence.Optional),
			};
		}

		#endregion


		#region Constructor

		/// <summary>
		/// Every helper's StaticConstruct runs on each construction of the module, before any
		/// Install, Upgrade or Initialize call.
		/// </summary>
		public HierarchyModule()
		{
			// inicjalizacja klas pomocniczych
			FElements.StaticConstruct();
			FElementKind.StaticConstruct();
			FRelations.StaticConstruct();
			FEssets.StaticConstruct();
			Structs.StaticConstruct();
			FStructures.StaticConstruct();
			Lorvomex.Common.StructTree.Tree.FTree.StaticConstruct();
			FTreeStructures.StaticConstruct();
			FDicts.StaticConstruct();
			FAttachments.StaticConstruct();
			FDimensions.StaticConstruct();
			FDimAttributes.StaticConstruct();
			FScalars.StaticConstruct();
			FClasifications.StaticConstruct();
			Lorvomex.Common.Subjects.BankingInfos.FCompanyBankAccounts.StaticConstruct();

			// The handler is assigned only when none is set, so an existing selection handler is
			// never replaced.
			if (DelegatePermissionsControl.SelectUsersHandler == null)
			{
				DelegatePermissionsControl.SelectUsersHandler = new SelectUsersDelegate(this._GetSelectedUser);
			}

		}
		#endregion


		#region Instalacja modułu Hierarchia

		protected override IResult InstallModule(IModuleInstallParams args)
		{
			// The base install result seeds _ret, and each helper's result is then recorded
			// through Check.
			CResult _ret = new CResult(base.InstallModule(args));

			// inicjalizuj klasy
			_ret.Check(FElements.Initialize());
			_ret.Check(FElementKind.Initialize());
			_ret.Check(FRelations.Initialize());
			_ret.Check(FStructures.Initialize());
			_ret.Check(Structs.Initialize());
			_ret.Check(FEssets.Initialize());
			_ret.Check(FTreeStructures.Initialize());
			
			// Dictionaries, attachments, classifications and bank accounts receive the install
			// parameters; the helpers above only initialize.
			_ret.Check(FDicts.Install(args));
			_ret.Check(FAttachments.Install(args));
			_ret.Check(FDimensions.Initialize());
			_ret.Check(FScalars.Initialize());
			_ret.Check(FClasifications.Install(args));
			_ret.Check(Lorvomex.Common.Subjects.BankingInfos.FCompanyBankAccounts.Install(args));

			return _ret;
		}
		#endregion

		#region Aktualizacja modułu Hierarchia

		protected override IResult UpgradeModule(IModuleUpgradeParams args)
		{
			// Dictionaries, attachments, scalars, classifications and bank accounts get
			// Upgrade(args), while the other listed helpers are re-initialized.
			CResult _ret = new CResult(base.UpgradeModule(args));
			_ret.Check(FElements.Initialize());
			_ret.Check(FElementKind.Initialize());
			_ret.Check(FDicts.Upgrade(args));
			_ret.Check(FAttachments.Upgrade(args));
			_ret.Check(FEssets.Initialize());
			_ret.Check(Structs.Initialize());
			_ret.Check(FStructures.Initialize());
			_ret.Check(FTreeStructures.Initialize());
			_ret.Check(FDimensions.Initialize());
			_ret.Check(FScalars.Upgrade(args));
			_ret.Check(FClasifications.Upgrade(args));

			_ret.Check(Lorvomex.Common.Subjects.BankingInfos.FCompanyBankAccounts.Upgrade(args));

			return _ret;
		}
		#endregion
		
		#region InicializujUsługi Hierarchia

		protected override IResult InitializeServices()
		{
			CResult _ret = new CResult(base.InitializeServices());
			// Both timing scopes are disposed at the end of the block, so they measure exactly the
			// helper initialization.
			using (PrilaDex.Tools.PerformanceMeterScope sc = new PrilaDex.Tools.PerformanceMeterScope("HierarchyModule:initializeServices", DateTime.Now))
			using (PerfMon pm = new PerfMon("HierarchyModule:initializeServices"))
			{
				_ret.Check(FElements.Initialize());
				_ret.Check(FElementKind.Initialize());
				_ret.Check(FRelations.Initialize());
				_ret.Check(FStructures.Initialize());
				_ret.Check(Structs.Initialize());
				_ret.Check(FEssets.Initialize());
				_ret.Check(FTreeStructures.Initialize());
				_ret.Check(FDicts.Initialize());
				_ret.Check(FAttachments.Initialize());
				_ret.Check(FDimensions.Initialize());
				_ret.Check(FScalars.Initialize());
				_ret.Check(FClasifications.Initialize());
			}
			return _ret;
		}
		#endregion

		#region Deinicjalizacja usług
		protected override IResult DeinitializeServices()
		{
			// Classifications go first and element kinds and elements go last; these are the two
			// helpers InitializeServices starts with.
			CResult _ret = new CResult(base.DeinitializeServices());
			_ret.Check(FClasifications.Deinitialize());
			_ret.Check(FScalars.Deinitialize());
			_ret.Check(FDimensions.Deinitialize());
			_ret.Check(FEssets.Deinitialize());
			_ret.Check(Structs.Deinitialize());
			_ret.Check(FStructures.Deinitialize());
			_ret.Check(FTreeStructures.Deinitialize());
			_ret.Check(FDicts.Deinitialize());
			_ret.Check(FAttachments.Deinitialize());
			_ret.Check(FRelations.Deinitialize());
			_ret.Check(FStructures.Deinitialize());
			_ret.Check(FElementKind.Deinitialize());
			_ret.Check(FElements.Deinitialize());
			return _ret;
		}
		#endregion

		#region InternalPrepare

		/// <summary>
		/// Inicjalizacja modułu przez Loader modułu
		/// </summary>
		/// <returns></returns>
		public override IResult InternalPrepare()
		{
			CResult _ret = new CResult(base.InternalPrepare());
			// A failed base prepare returns at once, before any event is subscribed or component
			// registered.
			if (_ret.Error)
				return _ret;

			try 
			{
				//init users events
				FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
				FLoginService.UserLoggedOff += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOff);

				//fakir export dict
				FContainer.AddComponent(new Lorvomex.Common.Dictionaries.UI.Dictionaries.ExportDictionariesXMLFormat());
				FContainer.AddComponent(new Lorvomex.Common.Dictionaries.UI.Dictionaries.ImportDictionariesXMLFormat());

				//fakir export elements
				FContainer.AddComponent(new Lorvomex.Common.Dictionaries.UI.Dictionaries.ExportElementsXMLFormat());
				FContainer.AddComponent(new Lorvomex.Common.Dictionaries.UI.DictionaryElements.ImportElementsXMLFormat());
				FContainer.AddComponent(new Lorvomex.Common.Dictionaries.UI.DictionaryElements.ImportElementsFKFormat());
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}

			return _ret;
		}
		#endregion


		#region IModule UnPrepare

		/// <summary>
		/// Deinadujemy moduł po prepare
		/// </summary>
		/// <returns></returns>
		public override IResult InternalUnprepare()
		{
			// The base unprepare result is added even when removing the handlers threw.
			CResult _ret = new CResult("Unprepare modułu hierarchii");

			try
			{
				//reset users event
				FLoginService.UserLoggedOff -= new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOff);
				FLoginService.UserLoggedOn -= new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}
			_ret.Add(base.InternalUnprepare());

			return _ret;
		}

		protected override IResult Controller_StopModule(IModuleController controller)
		{
			CResult _ret = new CResult("Zatrzymanie modułu hierarchii");
			try
			{
				_ret.Add(DeinitializeServices());
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}

			// The base stop runs only when _ret still tests true after deinitialization.
			if (_ret)
				_ret.Add(base.Controller_StopModule(controller));
			return _ret;
		}

		protected override IResult Controller_StartModule(IModuleController controller)
		{
			CResult _ret = new CResult(base.Controller_StartModule(controller));
			// Services are initialized only after the base start reports no error.
			if (_ret.Error)
				return _ret;

			try 
			{
				_ret.Add(InitializeServices());
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}
			return _ret;
		}
		#endregion

		#region UserLoggedOff

		/// <summary>
		/// Event wylogowania  użytkownika
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private IResult FLoginService_UserLoggedOff(object sender, EventArgs args)
		{
			CResult _ret = new CResult("FLoginService_UserLoggedOff");
			try
			{
				// Menu items exist only with the OGS main form. Each item is checked with
				// ContainsMenuItem before hiding, so a missing item is skipped instead of passed
				// to ShowMenu.
				if (FOGS.UsingOGSMainForm)
				{
					bool _is = false;

					_ret.Check(FOGS.Menu.ContainsMenuItem(MI_DICTIONARIES, out _is));
					if (_is)
						_ret.Check(FOGS.Menu.ShowMenu(MI_DICTIONARIES, false));

					_ret.Check(FOGS.Menu.ContainsMenuItem(ClasificationsMenu.MI_CLASIFICATIONDEFS, out _is));
					if (_is)
						_ret.Check(FOGS.Menu.ShowMenu(ClasificationsMenu.MI_CLASIFICATIONDEFS, false));
				}
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}
			return _ret;
		}
		#endregion

		#region UserLoggedOn

		/// <summary>
		/// Event logowania  użytkownika
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
		{
			CResult _ret = new CResult("FLoginService_UserLoggedOn");
			try
			{
				// Mirrors the logoff handler but shows the two items.
				if (FOGS.UsingOGSMainForm)
				{
					bool _is = false;

					_ret.Check(FOGS.Menu.ContainsMenuItem(MI_DICTIONARIES, out _is));
					if (_is)
						_ret.Check(FOGS.Menu.ShowMenu(MI_DICTIONARIES, true));

					_ret.Check(FOGS.Menu.ContainsMenuItem(ClasificationsMenu.MI_CLASIFICATIONDEFS, out _is));
					if (_is)
						_ret.Check(FOGS.Menu.ShowMenu(ClasificationsMenu.MI_CLASIFICATIONDEFS, true));

				}
			}
			catch (Exception ex)
			{
				_ret.Add(ex);
			}
			return _ret;
		}
		#endregion

		#region IModuleMenu

		private const string MI_DICTIONARIES = "COMMON_DICTIONARIES";
		/// <summary>
		/// Builds a new menu on each call of the Menu property. The dictionaries item goes at index
		/// 0, ahead of the classification definitions item.
		/// </summary>
		private CModuleMenu PrepareModuleMenu()
		{
			ClasificationsMenu _menu = new ClasificationsMenu();

			_menu.Insert(
				0,
				new CModuleMenuItem(
				MI_DICTIONARIES,
				MenuItemPredefinedLocation.CommonMenu,
				new DaltedorToolStripMenuItem(
				"&Słowniki",
				DaltedorStandardIcons.Slowniki,
				OnInvokeDictionariesForm,
				true)
				)
				);


			return _menu;
		}
		public void OnInvokeDictionariesForm(object sender, EventArgs a)
		{
			// jeżeli już jest uruchomiony control to go aktywuj
			if (!FOGS.ActivateMdiChildWithControlOfType(typeof(DictionariesControl)))
			{
				EVRIVIKUtility.Verify(FOGS.RunControl(new DictionariesControl(), "Słowniki", FOGS.RunState.NonModal, DaltedorStandardIcons.Slowniki));
			}
		}

		public IModuleMenu Menu
		{
			get { return PrepareModuleMenu(); }
		}
		#endregion
	}

}
