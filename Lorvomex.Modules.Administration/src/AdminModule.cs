/*
 * Implements the system administration module, which joins the host application as a module,
 * supplies a menu and an options list, and reacts to application, login, licence, company-upgrade
 * and database events. InternalPrepare attaches handlers to those static event sources and
 * InternalUnprepare detaches them. The user handlers, the firm-logged-off handler and the licence
 * handler call ManageMenu, which shows or hides menu items by whether a firm is logged on and
 * whether the user holds the admin role. PrepareModuleMenu builds the item tree that ManageMenu
 * later toggles through the same MI_ string keys, so both must use identical keys. Each menu
 * handler opens or reactivates a non-modal window, calls a service taken from the service locator,
 * or opens a file or web address. Failures are gathered in a CResult, which most handlers show to
 * the user.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.UI.Company;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;

namespace Lorvomex.Modules.Administration
{
	/// <summary>
	/// Moduł Administracji Systemem
	/// </summary>
	public class AdminModule : CModule, IWinFormsConfigurableModule, IModuleMenuProvider
	{
		/// <summary>
		/// Identifier the base class gets back from ModuleGuid(). Other modules that declare a
		/// dependency on this module would have to use this same string.
		/// </summary>
		public const string MODULE_GUID = "{12C2F0C5-1712-4e16-8B8A-8D3266C6AAA0}";

		/// <summary>
		/// Help provider used by Menu_Help. The constructor fills its namespace, module code and
		/// version from m_admHelpAttribute, so its HelpNamespace is set before any menu click can
		/// read it.
		/// </summary>
		private DaltedorHelpProvider m_helpProvider = new DaltedorHelpProvider();
		private DaltedorADMHelpAttribute m_admHelpAttribute = new DaltedorADMHelpAttribute();

		/// <summary>
		/// Menu item keys. Each key is passed to CModuleMenuItem in PrepareModuleMenu and again to
		/// FOGS.Menu.ShowMenu in ManageMenu. Renaming a value in one place only would leave an item
		/// that can no longer be toggled. MI_LICENCES is also used as the window title in
		/// Menu_Licences.
		/// </summary>
		private const string MI_USER_LIST = "UserList";
		private const string MI_FIRM_LIST = "FirmList";
		private const string MI_MODULES_VERS = "ModulesVers";
		private const string MI_LICENCES = "Licencje";
		private const string MI_VISIBLE_MODULES = "WidoczneModuły";
		private const string MI_ENABLED_MODULES = "WłączoneModuły";
		private const string MI_FUNCTIONALITIES = "Funkcjonalności";
		private const string MI_OPERATION_LOG = "LogOperacji";
		private const string MI_HELP = "Help";
		private const string MI_MANUAL = "Manual";
		private const string MI_LICENCE_AGREEMENT = "LicenceAgreement";
		private const string MI_SEND_PROBLEM = "SendProblemToSage";
		private const string MI_EBOK = "eBOK";
		private const string MI_HISTORY = "HistoriaDanych";
		private const string MI_LOGON_FAILED = "NiepowodzenieLogowania";
		private const string MI_ATTACHMENTS_CONFIGURE = "MI_ATTACHMENTS_CONFIGURE";
		private const string MI_DB_MANAGEMENT = "MI_DB_MANAGEMENT";
		private const string MI_DB_ADVANCED_MANAGEMENT = "MI_DB_ADVANCED_MANAGEMENT";
		private const string MI_GENERATE_INDEXES = "MI_GENERATE_INDEXES";
		private const string MI_UPDATE_STATISTICS = "MI_UPDATE_STATISTICS";
		private const string MI_REBUILD_INDEXES = "MI_REBUILD_INDEXES";
		private const string MI_FORCE_REBUILD_INDEXES = "MI_FORCE_REBUILD_INDEXES";
		private const string MI_FIX_DBUSERS_DEFAULT_LANGUAGE = "MI_FIX_DBUSERS_DEFAULT_LANGUAGE";

		/// <summary>
		/// Copies the help settings from the attribute into the provider. Menu_Help tests
		/// HelpNamespace as a file path, so these assignments must happen before the menu is used.
		/// </summary>
		public AdminModule()
		{
			m_helpProvider.HelpNamespace = m_admHelpAttribute.Namespace;
			m_helpProvider.ModuleCode = m_admHelpAttribute.ModuleCode;
			m_helpProvider.ModuleVersion = m_admHelpAttribute.ModuleVersion;
		}

		#region eventhanndling

		/// <summary>
		/// Refreshes menu visibility after a user logs off. The result of ManageMenu is checked
		/// into a result named after the handler.
		/// </summary>
		private IResult FLoginService_UserLoggedOff(object sender, EventArgs args)
		{
			return CResult.New("FLoginService_UserLoggedOff").Check(ManageMenu());
		}

		private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
		{
			return CResult.New("FLoginService_UserLoggedOn").Check(ManageMenu());
		}
		private IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
		{
			return CResult.New("FApplication_FirmLoggedOff").Check(ManageMenu());
		}
		/// <summary>
		/// Returns an empty result named after the handler. No menu refresh is done here.
		/// </summary>
		private IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
		{
			return CResult.New("FApplication_FirmLoggedOn");
		}
		#endregion

		#region internal (imitate CModule)
		protected override string ModuleGuid()
		{
			return MODULE_GUID;
		}
		protected override string ModuleName()
		{
			return "Moduł Administracji Systemem";
		}
		protected override string ModuleDesc()
		{
			return "Umożliwia dokonywanie zmian konfiguracyjnych systemu.";
		}
		/// <summary>
		/// Declares one required dependency on another module, identified by its GUID. The module
		/// framework evaluates this list, not this class.
		/// </summary>
		protected override ICollection<ModuleDependency> GetDependentOnModules()
		{
			return new List<ModuleDependency>
			{
				new ModuleDependency(this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", ModuleDependencyPresence.Required)
			};
		}

		/// <summary>
		/// Builds a fresh list with a single options page on each call. The Options property calls
		/// this every time it is read.
		/// </summary>
		protected List<IOptionsItem> PrepareOptions()
		{
			return new List<IOptionsItem>
			{
				new AdminOptionsMain(),
			};
		}

		/// <summary>
		/// inicjalizacja modułu
		/// </summary>
		/// <returns></returns>
		public override IResult InternalPrepare()
		{
			// The base preparation runs first, and its result seeds this one. Any exception thrown
			// while subscribing is added to the result, not rethrown, so handlers attached before
			// the failure stay attached.
			CResult result = new CResult(base.InternalPrepare());
			try
			{
				// rejestracja zdarzeń logowania
				FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
				FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
				FLoginService.UserLoggedOn += FLoginService_UserLoggedOn;
				FLoginService.UserLoggedOff += FLoginService_UserLoggedOff;

				// The licence-changed handler is attached only when online licensing is off. With
				// online licensing on, licence changes do not trigger a menu refresh through this
				// module.
				if (!FTemporaryOnlineLicencing.Settings.Online)
				{
					FLicencing.LicenceChanged += FLicencing_LicenceChanged;
				}

				// These two company handlers show the upgrade wizard, or run the upgrade directly
				// when no UI is allowed.
				FCompany.UpgradeDBAndCompanyNeeded += FCompany_UpgradeDBAndCompanyNeeded;
				FCompany.CantStartDBAndCompanyUpgrade += FCompany_CantStartDBAndCompanyUpgrade;

				FDatabase.DisableRegisteredNotInstalledModules += FDatabase_DisableRegisteredNotInstalledModules;
			}
			catch (Exception e)
			{
				// Exceptions are turned into result errors, so the caller sees a failed result
				// instead of an exception.
				result.Add(e);
			}

			return result;
		}

		private IResult FLicencing_LicenceChanged(object sender, Lorvomex.Common.Licencing.LicenceChangedEventArgs args)
		{
			return ManageMenu();
		}

		/// <summary>
		/// Shows the upgrade wizard for a failed upgrade start, seeded with args.Result. The wizard
		/// is skipped when the session has no UI, or when args.Result already holds a
		/// CompanyActionInstallOrUpgradeCancelException error. A cancelled upgrade therefore does
		/// not reopen the wizard.
		/// </summary>
		private IResult FCompany_CantStartDBAndCompanyUpgrade(object sender, CantStartDBAndCompanyUpgradeEventArgs args)
		{
			CResult res = new CResult("FCompany_CantStartDBAndCompanyUpgrade");

			if (FCommonServer.CurrentSession.UiAllowed && args.Result.GetErrors(
				true,
				typeof(CompanyActionInstallOrUpgradeCancelException)).Length == 0)
			{
				// ShowDialog blocks until the wizard closes. Its WizardResult is then checked into
				// the handler's result, and the using block disposes the form.
				using (UpgradeFirmWizardForm form = new UpgradeFirmWizardForm(args.Result))
				{
					form.ShowDialog();
					res.Check(form.WizardResult);
				}
			}

			return res;
		}

		/// <summary>
		/// Handles the need to upgrade the database and company data. With UI, the modules to
		/// install or upgrade and the "just migrated" flag go to the wizard. Without UI, the
		/// upgrade runs directly with no prompts.
		/// </summary>
		private IResult FCompany_UpgradeDBAndCompanyNeeded(object sender, UpgradeDBAndCompanyNeededEventArgs args)
		{
			CResult res = new CResult("FCompany_UpgradeDBAndCompanyNeeded");
			if (FCommonServer.CurrentSession.UiAllowed)
			{
				IEnumerable<IModuleDataBaseVersion> modulesToInstallOrUpdate = null;
				// A null args is tolerated in the UI branch. The module list then stays null and
				// the migrated flag becomes false, so the wizard gets null, null, false.
				if (args != null)
				{
					modulesToInstallOrUpdate = args.ModulesToInstallOrUpgrade.Values;
				}

				using (UpgradeFirmWizardForm form = new UpgradeFirmWizardForm(null,
					modulesToInstallOrUpdate, args != null && args.DatabaseHasJustBeenMigrated))
				{
					form.ShowDialog();
					res.Check(form.WizardResult);
				}
			}
			else
			{
				// Without UI there is nobody to confirm, so FCompany.UpgradeDBAndCompany is called
				// directly and its result is returned.
				res.Check(FCompany.UpgradeDBAndCompany());
			}

			return res;
		}

		/// <summary>
		/// Asks the user whether modules that are registered but not installed may be disabled, and
		/// cancels the event on any answer other than No. Nothing is asked when there is no UI,
		/// args is null, or the module list is empty.
		/// </summary>
		private IResult FDatabase_DisableRegisteredNotInstalledModules(object sender, DisableModulesEventArgs args)
		{
			CResult res = new CResult("FDatabase_DisableRegisteredNotInstalledModules");

			if (FCommonServer.CurrentSession.UiAllowed && args != null && args.Modules.Count > 0)
			{
				bool allAreSoft = true;
				// Stops at the first module that is not a soft case. For example, with modules A
				// (an IRegisteredModule3 with ExplicitRemove false) and B (ExplicitRemove true), A
				// passes, B sets allAreSoft to false, and the prompt is shown.
				foreach (IModuleDataBaseVersion2 module in args.Modules)
				{
					IRegisteredModule db;
					res.Check(FModulesVersions.GetRegisteredModule(module.Code, out db));
					IRegisteredModule3 db3 = db as IRegisteredModule3;
					// A registered module that is not an IRegisteredModule3, including a null out
					// value, counts as not soft. A single such module is enough to require the
					// question.
					if (db3 == null || db3.ExplicitRemove)
					{
						allAreSoft = false;
						break;
					}
				}

				// When every module is a soft case, the handler returns without asking and without
				// cancelling, so the disabling proceeds.
				if (allAreSoft)
				{
					return res;
				}

				// Chooses the plural or singular question by count. Module names are joined one
				// per line into the format string, so two modules give "A" and "B" on separate
				// lines under the plural text.
				string message = string.Format(args.Modules.Count > 1 ? Resources.AskEnableModules :
					Resources.AskEnableModule,
					string.Join(Environment.NewLine, args.Modules.Select(m => m.Name)));

				PossibleInteractions interactions = PossibleInteractions.YesNo;
				InteractionType interactionType = InteractionType.Question;

				// The comparison is against No. Yes, or any other result from ShowMessage, cancels
				// the event with the given message. Only an explicit No lets the modules be
				// disabled.
				const InteractionResult PRESSED = InteractionResult.No;
				if (PRESSED != UserInteraction.ShowMessage(message, Resources.EnableModules, interactions, interactionType))
				{
					args.CancelEvent("Wyłączanie modułów zostało anulowane przez użytkownika");
				}
			}

			return res;
		}

        /// <summary>
        /// The four controller overrides only wrap the base result in a new CResult and add no
        /// behaviour of their own.
        /// </summary>
        protected override IResult Controller_InitializeModule(IModuleController controller)
		{
			return new CResult(base.Controller_InitializeModule(controller));
		}
		protected override IResult Controller_StartModule(IModuleController controller)
		{
			return new CResult(base.Controller_StartModule(controller));
		}
		protected override IResult Controller_StopModule(IModuleController controller)
		{
			return new CResult(base.Controller_StopModule(controller));
		}
		protected override IResult Controller_DeinitializeModule(IModuleController controller)
		{
			return new CResult(base.Controller_DeinitializeModule(controller));
		}

		/// <summary>
		/// Detaches the handlers attached in InternalPrepare, collecting any exception into the
		/// result in the same way.
		/// </summary>
		public override IResult InternalUnprepare()
		{
			CResult result = new CResult("Zamykanie instancji modułu Wzorcowego");
			try
			{
				// odpinanie handlerów
				FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
				FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
				FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
				FLoginService.UserLoggedOff -= FLoginService_UserLoggedOff;

				FCompany.UpgradeDBAndCompanyNeeded -= FCompany_UpgradeDBAndCompanyNeeded;
				FCompany.CantStartDBAndCompanyUpgrade -= FCompany_CantStartDBAndCompanyUpgrade;

				FDatabase.DisableRegisteredNotInstalledModules -= FDatabase_DisableRegisteredNotInstalledModules;
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#endregion

		#region IModuleMenuProvider members

		/// <summary>
		/// Builds a new menu tree on every call, because the Menu property calls it on each read.
		/// Items are placed either at predefined locations or under custom paths.
		/// </summary>
		protected CModuleMenu PrepareModuleMenu()
		{
			CModuleMenu result = new CModuleMenu();

			// Each CModuleMenuItem pairs an MI_ key with a location and a tool-strip item with
			// text, icon and click handler. The optional last bool is passed to the tool-strip
			// item as given.
			result.Add(new CModuleMenuItem(
				AdminModule.MI_USER_LIST,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("&Zalogowani użytkownicy", DaltedorStandardIcons.User, Menu_UserList, true)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_FIRM_LIST,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("&Lista firm", DaltedorStandardIcons.FirmList, Menu_FirmList)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_MODULES_VERS,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("&Wersje modułów", DaltedorStandardIcons.None, Menu_ModulesVersions, true)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_LICENCES,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Li&cencje", DaltedorStandardIcons.Licences, Menu_Licences, true)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_VISIBLE_MODULES,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Widoczne &moduły", DaltedorStandardIcons.None, Menu_VisibleModulesControl, true)
				));

			result.Add(new CModuleMenuItem(
				AdminModule.MI_ENABLED_MODULES,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Włączone moduły", DaltedorStandardIcons.ModulesSelected, Menu_EnableModulesControl)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_FUNCTIONALITIES,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Zdefiniowane &funkcjonalności", DaltedorStandardIcons.None, Menu_Functionalities)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_OPERATION_LOG,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Log &operacji", DaltedorStandardIcons.None, Menu_OperationLog)
				));

			// These four items go to the application settings location. The eBOK item goes to
			// Other, and the remaining items go to the user-defined window location.
			result.Add(new CModuleMenuItem(
				AdminModule.MI_HELP,
				MenuItemPredefinedLocation.ApplicationSettings,
				new DaltedorToolStripMenuItem("&Pomoc", DaltedorStandardIcons.Help, Menu_Help)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_MANUAL,
				MenuItemPredefinedLocation.ApplicationSettings,
				new DaltedorToolStripMenuItem("Podręczni&k użytkownika", DaltedorStandardIcons.Podrecznik, Menu_Manual)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_LICENCE_AGREEMENT,
				MenuItemPredefinedLocation.ApplicationSettings,
				new DaltedorToolStripMenuItem("&Umowa licencyjna", null, Menu_LicenceAgreement)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_SEND_PROBLEM,
				MenuItemPredefinedLocation.ApplicationSettings,
				new DaltedorToolStripMenuItem("Zgłoszenie problemu", DaltedorStandardIcons.ZgloszenieProblemu, Menu_SendProblem, false)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_HISTORY,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("&Historia danych", DaltedorStandardIcons.None, Menu_History, true)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_LOGON_FAILED,
				MenuItemPredefinedLocation.UserDefinedWindow,
				new DaltedorToolStripMenuItem("Nieudane logowania", DaltedorStandardIcons.LogIn, Menu_LogonFailed, true)
				));
			result.Add(new CModuleMenuItem(
				AdminModule.MI_EBOK,
				MenuItemPredefinedLocation.Other,
				new DaltedorToolStripMenuItem("&Zaloguj się do eBOK", DaltedorStandardIcons.None, Menu_eBok, false)
				));

			// The attachments item exists only when the application config contains a
			// FileStreamAttachment key, whatever its value. ManageMenu repeats the same check
			// before toggling the item, so it never toggles an item that was never added.
			if (ConfigurationManager.AppSettings.AllKeys.Contains("FileStreamAttachment"))
			{
				result.Add(new CModuleMenuItem(
					AdminModule.MI_ATTACHMENTS_CONFIGURE,
					MenuItemPredefinedLocation.UserDefinedWindow,
					new DaltedorToolStripMenuItem("Konfiguracja załączników", DaltedorStandardIcons.None, Menu_AttachmentsConfig, true)
				));
			}

			// zarządzanie indeksami w bazie danych
			result.Add(new CModuleMenuItem(
				AdminModule.MI_DB_MANAGEMENT,
				MenuItemPredefinedLocation.UserDefinedWindow,
				true
				));

			// The DB management entry is added above with a bool instead of a tool-strip item.
			// This path places children under it, from PMI_ADMINISTRATION down to the
			// MI_DB_MANAGEMENT key.
			CCustomModuleMenuItemLocation miDbManageLocation =
				new CCustomModuleMenuItemLocation("PMI_ADMINISTRATION\\" + AdminModule.MI_DB_MANAGEMENT);

			string message = "Zaawansowane zarządzanie indeksami w bazie danych";
			// This deeper path places items under the advanced submenu, the
			// MI_DB_ADVANCED_MANAGEMENT item, which itself sits under the management path.
			CCustomModuleMenuItemLocation miDbAdvancedManageLocation =
				new CCustomModuleMenuItemLocation(
					$"PMI_ADMINISTRATION\\{AdminModule.MI_DB_MANAGEMENT}\\{AdminModule.MI_DB_ADVANCED_MANAGEMENT}");

			// The advanced submenu item has text only and no click handler, so it only groups the
			// generate-indexes and update-statistics items added next.
			result.Add(new CModuleMenuItem(
				AdminModule.MI_DB_ADVANCED_MANAGEMENT,
				miDbManageLocation,
				new DaltedorToolStripMenuItem(message)
				));

			//  wygenerowanie domyślnych SQl-i budujacych indeksy
			result.Add(new CModuleMenuItem(
				AdminModule.MI_GENERATE_INDEXES,
				miDbAdvancedManageLocation,
				new DaltedorToolStripMenuItem("Generuj domyślne wartości indeksów bazy danych", DaltedorStandardIcons.GenerateDbIndexes,
					Menu_GenerateDefaultDBIndexes, true)
				));

			//  wygenerowanie domyślnych SQl-i aktualizujących statystyki
			result.Add(new CModuleMenuItem(
				AdminModule.MI_UPDATE_STATISTICS,
				miDbAdvancedManageLocation,
				new DaltedorToolStripMenuItem("Wykonaj operację aktualizacji statystyk (update statistics)",
					DaltedorStandardIcons.UpdateStatisticsDb, Menu_UpdateStatistics, true)
				));

			//  przebudowanie indeksów domyślnymi wartościami
			result.Add(new CModuleMenuItem(
				AdminModule.MI_REBUILD_INDEXES,
				miDbManageLocation,
				new DaltedorToolStripMenuItem("Przebuduj indeksy bazy danych wartościami domyślnymi",
					DaltedorStandardIcons.RebuildDbIndexes, Menu_RebuildDBIndexes, true)
				));

			//  przebudowanie indeksów domyślnymi wartościami (nadpisanie)
			result.Add(new CModuleMenuItem(
				AdminModule.MI_FORCE_REBUILD_INDEXES,
				miDbManageLocation,
				new DaltedorToolStripMenuItem("Przebuduj i nadpisz wszystkie indeksy bazy danych wartościami domyślnymi",
					DaltedorStandardIcons.ForceRebuildDbIndexes, Menu_ForceRebuildDBIndexes, true)
				));

			//  naprawa domyślnych języków w definicjach użytkowników bazy danych
			result.Add(new CModuleMenuItem(
				AdminModule.MI_FIX_DBUSERS_DEFAULT_LANGUAGE,
				miDbManageLocation,
				new DaltedorToolStripMenuItem("Napraw użytkowników bazy danych", DaltedorStandardIcons.None,
					Menu_FixDBUsersDefaultLanguage, true)
				));

			return result;
		}

		/// <summary>
		/// Sets item visibility from the login state, and only when the OGS main form is in use.
		/// With a firm logged on and an admin user, the user list, admin and database items are
		/// shown and the firm list is hidden. With no firm, the firm list is shown and the
		/// firm-dependent items are hidden.
		/// </summary>
		private IResult ManageMenu()
		{
			CResult result = CResult.New("ManageMenu");

			// When the OGS main form is not used, nothing is toggled and an empty result is
			// returned.
			if (FOGS.UsingOGSMainForm)
			{
				// czy zalogowany jest aktywny użytkownik
				bool bolActiveUserLogged = false;
				bolActiveUserLogged = FLoginService.IsAnyUserLoggedIn();

				// czy zalogowany jest administrator
				bool bolIsAdmin = false;
				// The admin role is queried only when some user is logged in, so with nobody
				// logged in bolIsAdmin stays false and all admin-gated items are hidden.
				if (bolActiveUserLogged)
					result.Check(FRoles.HasAdminRole(out bolIsAdmin));

				// wszystki pozycje zależne od logowania
				if (bolIsAdmin && (FApplication.State == ApplicationState.FirmLoggedOn))
					result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_USER_LIST, true));
				else
					result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_USER_LIST, false));

				// The firm list is the inverse of the other items: it is shown only while no firm
				// is logged on.
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_FIRM_LIST, !(FApplication.State == ApplicationState.FirmLoggedOn)));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_MODULES_VERS, FApplication.State == ApplicationState.FirmLoggedOn));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_LICENCES, FApplication.State == ApplicationState.FirmLoggedOn));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_VISIBLE_MODULES, FApplication.State == ApplicationState.FirmLoggedOn));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_HISTORY, FApplication.State == ApplicationState.FirmLoggedOn));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_LOGON_FAILED, FApplication.State == ApplicationState.FirmLoggedOn));
				// The same config-key test as in PrepareModuleMenu keeps ShowMenu from being
				// called for an attachments item that was never added.
				if (ConfigurationManager.AppSettings.AllKeys.Contains("FileStreamAttachment"))
				{
					result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_ATTACHMENTS_CONFIGURE,
						FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				}

				// The DB maintenance items need both a logged-on firm and the admin role. The
				// advanced submenu item itself is not toggled here, and neither are the
				// enabled-modules, functionalities, operation-log, help, manual, licence-agreement
				// and send-problem items.
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_DB_MANAGEMENT,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_GENERATE_INDEXES,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_REBUILD_INDEXES,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_FORCE_REBUILD_INDEXES,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_UPDATE_STATISTICS,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_FIX_DBUSERS_DEFAULT_LANGUAGE,
					FApplication.State == ApplicationState.FirmLoggedOn && bolIsAdmin));
				// The eBOK item is always shown, whatever the login state.
				result.Check(FOGS.Menu.ShowMenu(AdminModule.MI_EBOK, true));
			}

			return result;
		}

		/// <summary>
		/// Sends a problem report through the licensing service with a null argument. Only an error
		/// result is reported, as its text.
		/// </summary>
		private void Menu_SendProblem(object sender, EventArgs args)
		{
			IResult res = FLicencing.SendProblemToSAGE(null);

			if (res.Error)
			{
				UserInteraction.ShowErrorMessage(res.ToString());
			}
		}

		private void Menu_UserList(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_UserList");
			try
			{
				// When no existing MDI child hosting this control type can be activated, a new
				// control is created and run non-modally. The other window handlers follow the
				// same pattern.
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(DaltedorLoggedOnUsers)))
				{
					result.Add(FOGS.RunControl(new DaltedorLoggedOnUsers(), "Zalogowani użytkownicy", FOGS.RunState.NonModal, DaltedorStandardIcons.User));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		private void Menu_FirmList(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_FirmList");
			try
			{
				result.Add(OpenCompaniesList());
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		/// <summary>
		/// Public and static, so code outside this class can open or reactivate the companies list
		/// without a module instance. Menu_FirmList wraps it with error display.
		/// </summary>
		public static IResult OpenCompaniesList()
		{
			CResult result = CResult.New("Open_FirmList");

			// The list control is created with true passed to its constructor, and errors from
			// RunControl are added to the result for the caller to handle.
			if (!FOGS.ActivateMdiChildWithControlOfType(typeof(ConfiguredFirmsMasterControl)))
				result.Add(FOGS.RunControl(new ConfiguredFirmsMasterControl(true), "Lista firm", FOGS.RunState.NonModal, DaltedorStandardIcons.FirmList));

			return result;
		}

		private void Menu_ModulesVersions(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_ModulesVersions");
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(ModulesVersionsCtrl)))
				{
					result.Add(FOGS.RunControl(new ModulesVersionsCtrl(), "Wersje modułów", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		private void Menu_Licences(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_Licences");
			try
			{
				// Only the exact value "1" selects the WPF licences control. A missing key gives
				// null, which, like any other value, falls back to the older control.
				if (ConfigurationManager.AppSettings["AllowNewListLicence"] == "1")
				{
					if (!FOGS.ActivateMdiChildWithControlOfType(typeof(Lorvomex.Common.Licencing.UI.LicencesControlWPF)))
					{
						// The window title is the MI_LICENCES key value, not a display text.
						result.Add(FOGS.RunControl(new Lorvomex.Common.Licencing.UI.LicencesControlWPF(), MI_LICENCES, FOGS.RunState.NonModal, DaltedorStandardIcons.Licences));
					}
				}
				else
				{
					if (!FOGS.ActivateMdiChildWithControlOfType(typeof(Lorvomex.Common.Licencing.UI.LicencesControl)))
					{
						result.Add(FOGS.RunControl(new Lorvomex.Common.Licencing.UI.LicencesControl(), MI_LICENCES, FOGS.RunState.NonModal, DaltedorStandardIcons.Licences));
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		private void Menu_VisibleModulesControl(object sender, EventArgs args)
		{
			CResult result = CResult.New("Widoczne moduły");
			VisibleModulesControl ctrl = null;
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(VisibleModulesControl)))
				{
					ctrl = new VisibleModulesControl(FCompany.ConfiguredDatabaseInfo);
					// Sets a help keyword on the new control before it runs.
					// Menu_EnableModulesControl sets the same keyword value.
					ctrl.HelpProvider.SetHelpKeyword(ctrl, "176144");
					result.Add(FOGS.RunControl(ctrl, "Widoczne moduły", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		private void Menu_EnableModulesControl(object sender, EventArgs args)
		{
			CResult result = CResult.New("Włączone moduły");
			EnabledModulesControl ctrl = null;
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(EnabledModulesControl)))
				{
					ctrl = new EnabledModulesControl(FCompany.ConfiguredDatabaseInfo);
					ctrl.HelpProvider.SetHelpKeyword(ctrl, "176144");
					result.Add(FOGS.RunControl(ctrl, "Włączone moduły (Debug)", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		/// <summary>
		/// This handler collects errors into res but never shows them, unlike the four index
		/// handlers and Menu_FixDBUsersDefaultLanguage, which show res when it holds an error.
		/// </summary>
		private void Menu_AttachmentsConfig(object sender, EventArgs args)
		{
			CResult res = CResult.New("Konfiguracja parametrów załączników");
			try
			{
				// Resolves the attachments configuration service. A null result is turned into an
				// exception so that it lands in res like any other failure.
				Common.Defs.Interfaces.IAttachmentsConfigUIServiceCMN attachmentsConfig =
					FServiceLocator.GetInstance<Common.Defs.Interfaces.IAttachmentsConfigUIServiceCMN>();

				if (attachmentsConfig == null)
				{
					// nie powinno się zdarzyć
					throw new ObjectNotFoundException("Konfiguracja parametrów załączników nie jest dostępna");
				}

				attachmentsConfig.AttachmentsConfigShow();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
		}

		/// <summary>
		/// Resolves the index management service and asks it to generate default index definitions.
		/// A missing service becomes an exception with a resource message, and any error is shown
		/// in the finally block.
		/// </summary>
		private void Menu_GenerateDefaultDBIndexes(Object sender, EventArgs args)
		{
			CResult res = CResult.New("Generowanie domyślnych danych dla indeksów w bazie danych");
			try
			{
				Common.DAL.IDatabaseIndexesManagementCMN dbIndexService =
					FServiceLocator.GetInstance<Common.DAL.IDatabaseIndexesManagementCMN>();

				if (dbIndexService == null)
				{
					throw new ObjectNotFoundException(Resources.UnavailableDbIndexesManagementService);
				}

				dbIndexService.GenerateDefaultDbIndexes();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (res.Error)
				{
					UserInteraction.ShowResult(res);
				}
			}
		}

		/// <summary>
		/// Same flow as Menu_GenerateDefaultDBIndexes, but calls RebuildIndexes on the service.
		/// </summary>
		private void Menu_RebuildDBIndexes(Object sender, EventArgs args)
		{
			CResult res = CResult.New("Przebudowanie indeksów domyślnymi wartościami");
			try
			{
				Common.DAL.IDatabaseIndexesManagementCMN dbIndexService =
					FServiceLocator.GetInstance<Common.DAL.IDatabaseIndexesManagementCMN>();

				if (dbIndexService == null)
				{
					throw new ObjectNotFoundException(Resources.UnavailableDbIndexesManagementService);
				}

				dbIndexService.RebuildIndexes();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (res.Error)
				{
					UserInteraction.ShowResult(res);
				}
			}
		}

		/// <summary>
		/// Same flow as the rebuild handler, but calls ForceRebuildIndexes. The extra inner braces
		/// only form a block and change nothing.
		/// </summary>
		private void Menu_ForceRebuildDBIndexes(Object sender, EventArgs args)
		{
			CResult res = CResult.New("Przebudowanie indeksów domyślnymi wartościami z nadpisaniem wszystkich wartości");
			{
				try
				{
					Common.DAL.IDatabaseIndexesManagementCMN dbIndexService =
						FServiceLocator.GetInstance<Common.DAL.IDatabaseIndexesManagementCMN>();

					if (dbIndexService == null)
					{
						throw new ObjectNotFoundException(Resources.UnavailableDbIndexesManagementService);
					}

					dbIndexService.ForceRebuildIndexes();
				}
				catch (Exception e)
				{
					res.Add(e);
				}
				finally
				{
					if (res.Error)
					{
						UserInteraction.ShowResult(res);
					}
				}
			}
		}

		/// <summary>
		/// Same locate, null-check, call and show-on-error flow, using the database users default
		/// language service and its fix method.
		/// </summary>
		private void Menu_FixDBUsersDefaultLanguage(Object sender, EventArgs args)
		{
			CResult res = CResult.New("Naprawa domyślnego języka dla użytkowników bazy danych");
			try
			{
				Common.DAL.IDatabaseUsersDefaultLanguageSettingsCMN dbUsersDefaultLangService =
					FServiceLocator.GetInstance<Common.DAL.IDatabaseUsersDefaultLanguageSettingsCMN>();

				if (dbUsersDefaultLangService == null)
				{
					throw new ObjectNotFoundException(Resources.UnavailableDbUsersDefaultLanguageSettingsService);
				}

				dbUsersDefaultLangService.FixDatabaseUsersDefaultLanguage();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (res.Error)
				{
					UserInteraction.ShowResult(res);
				}
			}
		}

		/// <summary>
		/// Same flow as the other index handlers, calling UpdateStatistics on the index management
		/// service.
		/// </summary>
		private void Menu_UpdateStatistics(Object sender, EventArgs args)
		{
			CResult res = CResult.New("Aktualizacja statystyk w tabelach bazy danych z ostatnio przebudowanymi indeksami");
			try
			{
				Common.DAL.IDatabaseIndexesManagementCMN dbIndexService =
					FServiceLocator.GetInstance<Common.DAL.IDatabaseIndexesManagementCMN>();

				if (dbIndexService == null)
				{
					throw new ObjectNotFoundException(Resources.UnavailableDbIndexesManagementService);
				}

				dbIndexService.UpdateStatistics();
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (res.Error)
				{
					UserInteraction.ShowResult(res);
				}
			}
		}

		/// <summary>
		/// Opens or reactivates the data history settings window with its own help keyword.
		/// </summary>
		private void Menu_History(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_History");
            HistorySettingsControl ctrl = null;
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(HistorySettingsControl)))
				{
					ctrl = new HistorySettingsControl();
					ctrl.HelpProvider.SetHelpKeyword(ctrl, "176141");
					result.Add(FOGS.RunControl(ctrl, "Historia danych", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		/// <summary>
		/// Opens help when online help is enabled or the help namespace names an existing file.
		/// Otherwise it reports the missing file path in an error dialog.
		/// </summary>
		private void Menu_Help(object sender, EventArgs args)
		{
			if (DaltedorHelpSettingsAttribute.OnlineHelp || File.Exists(m_helpProvider.HelpNamespace))
			{
				Control x = new Control();
				string helpKeyword = m_helpProvider.GetHelpKeyword(x);
				Help.ShowHelp(null, m_helpProvider.HelpNamespace);
			}
			else
			{
				UserInteraction.ShowMessage(string.Format("Brak pliku pomocy '{0}'", m_helpProvider.HelpNamespace),
					"Błąd", PossibleInteractions.OK,
					InteractionType.Error);
			}
		}

		private void Menu_Manual(object sender, EventArgs args)
		{
			// Builds the manual path from the entry assembly's folder. An entry assembly in folder
			// D gives D\Dokumentacja\Podręcznik użytkownika - Administracja.pdf.
			string path = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), @"Dokumentacja\"), @"Podręcznik użytkownika - Administracja.pdf");
			try
			{
				if (!File.Exists(path))
				{
					UserInteraction.ShowErrorMessage(string.Format("Brak pliku '{0}'.", path));
				}
				else
				{
					// Process.Start opens the PDF with the system's default handler for that file
					// type. Exceptions from it are caught below and shown with the path.
					System.Diagnostics.Process.Start(path);
				}
			}
			catch (Exception ex)
			{
				UserInteraction.ShowErrorMessage(string.Format("Błąd otwierania pliku '{0}': {1}", path, ex.Message));
			}
		}

		private void Menu_LicenceAgreement(object sender, EventArgs args)
		{
			// Builds the agreement path from the startup folder, the Dokumentacja subfolder and a
			// file name supplied by FResources. The rest follows the same exists-then-open flow as
			// Menu_Manual.
			string path = Path.Combine(Application.StartupPath, Path.Combine("Dokumentacja", FResources.LicenceAgreementFileName));
			if (string.IsNullOrEmpty(path)) return;
			try
			{
				if (!File.Exists(path))
				{
					UserInteraction.ShowErrorMessage(string.Format("Brak pliku '{0}'.", path));
				}
				else
				{
					System.Diagnostics.Process.Start(path);
				}
			}
			catch (Exception ex)
			{
				UserInteraction.ShowErrorMessage(string.Format("Błąd otwierania pliku '{0}': {1}", path, ex.Message));
			}
		}

		/// <summary>
		/// Opens a fixed web address with the system's default handler. Exceptions are not caught
		/// here.
		/// </summary>
		private void Menu_eBok(object sender, EventArgs args)
		{
			System.Diagnostics.Process.Start("https://helpdesk.example/hc/pl/articles/360019193000");
		}

		/// <summary>
		/// Opens or reactivates the functionalities window. In online licensing mode, it first
		/// installs the default data of the CMN module.
		/// </summary>
		private void Menu_Functionalities(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_Functionalities");
			try
			{
				// The CMN data install runs only in online mode. The default version built from
				// the registered CMN module is added to an install parameter set for the current
				// system version.
				if (FTemporaryOnlineLicencing.Settings.Online)
				{
					// domyślna wersja modułu dla CMN potrzebna do wstawienia domyślnych funkcjonalności
					IRegisteredModule registeredModule;
					FModulesVersions.GetRegisteredModule("CMN", out registeredModule);
					// The version is built from the registered CMN module and marked Installing
					// with no previous version, stamped now, and aimed at the current system
					// version.
					CModuleDataBaseVersion defaultModuleVersion = new CModuleDataBaseVersion(registeredModule);

					// Ustaw atrybuty
					defaultModuleVersion.PreviousVersion = null;
					defaultModuleVersion.InstallDate = EVRIVIKDateTime.Now;
					defaultModuleVersion.VersionState = EVersionState.Installing;
					CModulesInstallParams data = new CModulesInstallParams();
					data.TargetSystemVersion = FModulesVersions.SystemVersion;
					data.Add(defaultModuleVersion.Code, new CModuleInstallParams(defaultModuleVersion));

					// The install runs inside a WorkingModulesScope for "CMN", which the using
					// block disposes right after InstallData returns. Its result is added, and the
					// window still opens afterwards if no exception was thrown.
					using (new WorkingModulesScope(new[] { "CMN" }))
					{
						result.Add(FDALInstaller.InstallData(data));
					}
				}

				// Dodaj control
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(FunctionalitiesMasterControl)))
				{
					result.Add(FOGS.RunControl(new FunctionalitiesMasterControl(), "Zdefiniowane funkcjonalności", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		/// <summary>
		/// Opens or reactivates the operation log window, using the same activate-or-create
		/// pattern.
		/// </summary>
		private void Menu_OperationLog(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_OperationLog");
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(TraceLogControl)))
				{
					result.Add(FOGS.RunControl(new TraceLogControl(), "Log operacji", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		/// <summary>
		/// Opens or reactivates the failed logon list window, using the same activate-or-create
		/// pattern.
		/// </summary>
		private void Menu_LogonFailed(object sender, EventArgs args)
		{
			CResult result = CResult.New("Menu_LogonFailed");
			try
			{
				if (!FOGS.ActivateMdiChildWithControlOfType(typeof(LogonFailedListControl)))
				{
					result.Add(FOGS.RunControl(new LogonFailedListControl(), "Nieudane logowania", FOGS.RunState.NonModal));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			finally
			{
				if (result.Error)
				{
					UserInteraction.ShowResult(result);
				}
			}
		}

		#endregion
		#region IModuleMenuProvider Members

		/// <summary>
		/// Each read builds a brand-new menu through PrepareModuleMenu, so callers should not
		/// expect the same instance twice.
		/// </summary>
		public IModuleMenu Menu
		{
			get
			{
				return PrepareModuleMenu();
			}
		}

		#endregion

		#region IOptionsProvider Members

		/// <summary>
		/// Each read returns a new list from PrepareOptions.
		/// </summary>
		public List<IOptionsItem> Options
		{
			get { return PrepareOptions(); }
		}

		#endregion
	}
}
