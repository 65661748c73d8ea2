/*
 * Sets up the payroll desktop application at startup on top of a session-aware Prism bootstrapper
 * that uses Unity. The inherited run calls the overrides here: the container gets its service
 * mappings, the module catalog gets the feature modules, and once modules are initialized the
 * shell navigator and feature loaders are resolved and session events are hooked. The public
 * isOleVersion flag is read by several of these overrides. When it is true, company management,
 * loaders, splash and notification modules are left out, so it has to be set before Run. Session
 * open and close then toggle permission events and configure the help provider, and the CMN
 * library loader asks OnAssemblyNamesListToLoad for the plug-in assemblies to load.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Cyvetro.Kadry.ZENTEDEXAppServices;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using Unity;
using Unity.Lifetime;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Administration.SQL.Module;
using PrilaDex.Anonymization.SQL.Module;
using PrilaDex.App.Interfaces;
using PrilaDex.BackupOnline.Service;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.CMNLibs.Module;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf;
using PrilaDex.CommonDocuments.Client;
using PrilaDex.Company.SQL.Module;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Database.Interfaces;
using PrilaDex.Database.SQL.Module;
using PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin;
using PrilaDex.Cyvetro.Dictionaries.Extended;
using PrilaDex.Cyvetro.Dictionaries.SQL.Module;
using PrilaDex.Cyvetro.Dictionaries.Interfaces.Services;
using PrilaDex.LockService.Module;
using PrilaDex.MFCApplication.ShellNavigator;
using PrilaDex.Navigation.WPF.Module;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.SQL.Module;
using PrilaDex.Payroll.ApplicationLayer;
using PrilaDex.Payroll.Common.ApplicationLayer.PPK;
using PrilaDex.Payroll.Common.Interfaces.CustomDisplayElement;
using PrilaDex.Payroll.Common.Interfaces.PPK;
using PrilaDex.Payroll.Common.Module.CustomDisplayElement;
using PrilaDex.Payroll.Common.Module.ImportExcel;
using PrilaDex.Payroll.Common.Module.NewEmployeeWizard;
using PrilaDex.Payroll.Common.Module.PPK;
using PrilaDex.Payroll.Common.ViewLayer.CustomDisplayElement.Services;
using PrilaDex.Payroll.eZLA.ApplicationLayer;
using PrilaDex.Payroll.eZLA.Interfaces;
using PrilaDex.Payroll.eZLA.Module;
using PrilaDex.Payroll.GUS.Interfaces;
using PrilaDex.Payroll.GUS.Module;
using PrilaDex.Payroll.GUS.ViewLayer.Services;
using PrilaDex.Payroll.HRsys.ApplicationLayer.Services;
using PrilaDex.Payroll.HRsys.Interfaces;
using PrilaDex.Payroll.HRsys.Module;
using PrilaDex.Payroll.Interfaces;
using PrilaDex.Payroll.Interfaces.Business;
using PrilaDex.Payroll.Module;
using PrilaDex.Payroll.Notifications.Module;
using PrilaDex.Payroll.PayerZus.Module;
using PrilaDex.Payroll.PersonalFiles.Module;
using PrilaDex.Payroll.Reminders.ApplicationLayer.Services;
using PrilaDex.Payroll.Reminders.Interfaces;
using PrilaDex.Payroll.Reminders.Module;
using PrilaDex.PIT.Module;
using PrilaDex.SplashAndLogin.Controls;
using PrilaDex.Users.Module;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.Users;
using Cyvetro.Kadry.X3;
using Lorvomex.Common.DAL;

namespace PrilaDex.Payroll.Application
{
    public class KDBootstrapper : CommonSessionAwareBootstrapper
    {
        public KDBootstrapper()
        {
            // Both inherited fields are given one ApplicationInfo object. That object is created
            // directly here, not by the container.
            productLineInfo = applicationInfo = new ApplicationInfo();

            // Adds two wildcard namespace patterns, one for payroll types and one for PIT types,
            // to the inherited TypeNamesToLogExceptions list.
            TypeNamesToLogExceptions.AddRange(new[] { "PrilaDex.Payroll.*", "PrilaDex.PIT.*" });
        }

        /// <summary>
        /// Defaults to false, which gives the full build. A caller must set it before Run, because
        /// ConfigureContainer, ShowSplash, ConfigureModuleCatalog and InitializeModules each read
        /// it. Changing it afterwards does not undo what was already registered or loaded.
        /// </summary>
        public bool isOleVersion = false;

        protected override DependencyObject CreateShell()
        {
            return null; // Creation is done in InitializeShell.
        }

        protected override void ConfigureContainer()
        {
            // Base registrations run first. The later resolve of ISessionWithGUI relies on a
            // registration made outside this method, because nothing below maps it.
            base.ConfigureContainer();
            // ContainerControlledLifetimeManager makes a mapping a singleton within this
            // container, while mappings without a lifetime manager create a new object on every
            // resolve. Mapping IEnumerable of IExceptionHandlerPlugin to the array type lets the
            // enumerable be resolved through Unity's array resolution, which gathers the named
            // plug-in registrations.
            Container.GetContainer()
                .RegisterInstance<IModuleRightToCheck>(new ModuleRightToCheck(Payroll.Interfaces.KDConstants.PermissionToModuleGuid))
                .RegisterType<IApplicationInfo, ApplicationInfo>(new ContainerControlledLifetimeManager())
                .RegisterType<IKDApplicationInfo, ApplicationInfo>(new ContainerControlledLifetimeManager())
                .RegisterType<IProductLineInfo, ApplicationInfo>(new ContainerControlledLifetimeManager())
                .RegisterType<IUIApplicationInfo, UIApplicationInfo>()
                .RegisterType<IDisconnectCompanyService, DisconnectCompanyService>()
                .RegisterType<IDictionarySynchronizationService, DictionarySynchronizationService>()
                .RegisterType<IBusinessLine, ProductBusinessLine>(new ContainerControlledLifetimeManager())
                .RegisterType<IApplicationFolders, KDApplicationFolders>()
                .RegisterType<IShellNavigator, ShellNavigatorMFC>(new ContainerControlledLifetimeManager())
                .RegisterType<IAppNavigator, MfcMdiAppNavigator>(new ContainerControlledLifetimeManager())
                .RegisterType<IMdiWpfViewsManager, MdiWpfViewsManager>(new ContainerControlledLifetimeManager())
                .RegisterType<ILinkConfigurator, LinkConfigurator>(new ContainerControlledLifetimeManager())
                .RegisterType<PrilaDex.Common.Metadata.API.Services.ICustomizationTypesProvider, PayrollCustomizationTypesProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<IShowWindow, KDShowWindow>(new ContainerControlledLifetimeManager())
                .RegisterType<ICompanyDataListService, CompanyInfoService>(new ContainerControlledLifetimeManager())
                .RegisterType<ICompanyListService, KDCompanyListService>(new ContainerControlledLifetimeManager())
                .RegisterType<IShowMessage, DXShowMessage>()
                .RegisterType<IExceptionHandler, ExceptionHandler>()
                .RegisterType<IEnumerable<IExceptionHandlerPlugin>, IExceptionHandlerPlugin[]>()
                .RegisterType<ICMNLibsRunParams, CMNLibsRunParams4ZENTEDEX>(new ContainerControlledLifetimeManager())
                .RegisterType<IModulesExtender, ModulesExtender>(new ContainerControlledLifetimeManager())
                .RegisterType<IModulesContainer, ModulesContainer>(new ContainerControlledLifetimeManager())
                .RegisterType<IAppStateManager, AppStateManager>(new ContainerControlledLifetimeManager())
                .RegisterType<ISettingsService, SettingsService>(new ContainerControlledLifetimeManager());

            // Company creation, upgrade and joining, the feature loaders, splash parameters,
            // online help and zip codes are registered only in the non-OLE build.
            // InitializeModules resolves the four loaders under the same condition, so both checks
            // must stay in step, because Unity cannot resolve an interface that has no mapping.
            if (isOleVersion == false)
            {
                Container.GetContainer().RegisterTypeWithOurPolicy<ICreateCompany, CreateCompany>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IUpgradeCompany, UpgradeCompany>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IJoinCompany, JoinCompany>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IRemindersLoader, RemindersLoader>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IHRsysLoader, HRsysLoader>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IEzlaLoader, EzlaLoader>(new ContainerControlledLifetimeManager());
                Container.GetContainer().RegisterTypeWithOurPolicy<IPpkLoader, PpkLoader>(new ContainerControlledLifetimeManager());
                Container.GetContainer()
                    .RegisterType<ISplashViewModelParameters, SplashViewModelParameters>()
                    .RegisterType<IHelpOnline, HelpOnlineID>(new ContainerControlledLifetimeManager())
                    .RegisterType<IZipCodeMgr, ZipCodeMgr>(new ContainerControlledLifetimeManager());
            }

            // These mappings are made in both builds. ISessionData is registered here in every
            // case, but InitializeModules resolves it early only in the non-OLE build; in the OLE
            // build it is created on first use.
            Container.GetContainer()
                .RegisterType<IRepairService, RepairService>(new ContainerControlledLifetimeManager())
                .RegisterType<ICustomDisplayElementService, CustomDisplayElementService>(new ContainerControlledLifetimeManager())
                .RegisterType<ISessionData, SessionData>(new ContainerControlledLifetimeManager())
                .RegisterType<ISplashViewModelParameters, SplashViewModelParameters>()
                .RegisterType<ILicencesAdminApp, KDLicencesAdminApp>(new ContainerControlledLifetimeManager())
                .RegisterType<ISettingsSafe, SettingsSafe>(new ContainerControlledLifetimeManager())
                .RegisterType<ISettingsHelper, SettingsHelper>(new ContainerControlledLifetimeManager())
                .RegisterType<IOnlineBackupService, OnlineBackupService>();

            // Uses the same condition as ShowSplash, so the session reports a GUI exactly when a
            // splash is shown. In the OLE build WithGUI is false whatever
            // BootstrapperRunner.ShowSplash says.
            Container.Resolve<ISessionWithGUI>().WithGUI = (isOleVersion == false && BootstrapperRunner.ShowSplash);

            // These two singletons use the RegisterTypeWithOurPolicy extension and are registered
            // after the session GUI flag has been set.
            Container.GetContainer().RegisterTypeWithOurPolicy<IReportsUIService, ReportsUIService>(new ContainerControlledLifetimeManager());
            Container.GetContainer().RegisterTypeWithOurPolicy<IHideUserRoles, PayrollHideUserRoles>(new ContainerControlledLifetimeManager());
        }

        protected override void ShowSplash()
        {
            // No splash is shown in the OLE build, or when BootstrapperRunner.ShowSplash is off.
            // The view is resolved from the container so that its dependencies are injected.
            if (isOleVersion == false && BootstrapperRunner.ShowSplash)
            {
                SplashManager.Show(Container.Resolve<SplashView>(), true);
            }
        }

        public new void Run()
        {
            // Run is declared with new rather than override. VerifySystemVersion is therefore set
            // only when Run is called through a KDBootstrapper reference, and a call through the
            // base type skips the next line.
            base.Run();
            // Set only after the whole base startup has returned, so it is not yet on while
            // modules are being initialized.
            FModulesVersions.VerifySystemVersion = true;
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            // A concrete ModuleCatalog must be returned here because ConfigureModuleCatalog casts
            // to it. Any other IModuleCatalog type would make that cast throw
            // InvalidCastException.
            return new ModuleCatalog();
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog catalog)
        {
            base.ConfigureModuleCatalog(catalog);

            ModuleCatalog moduleCatalog = (ModuleCatalog)catalog;

            // Infrastructure modules such as navigation, CMN libraries, metadata, administration,
            // database, users and dictionaries are added ahead of the payroll feature modules.
            moduleCatalog.AddModule(typeof(NavigationModule));
            moduleCatalog.AddModule(typeof(CMNLibsModule));
            moduleCatalog.AddModule(typeof(PrilaDex.Common.Metadata.Module.MetadataModule));
            moduleCatalog.AddModule(typeof(AdministrationSQLModule));
            moduleCatalog.AddModule(typeof(DatabaseSQLModule));
            moduleCatalog.AddModule(typeof(UsersExtendedSQLModule));
            moduleCatalog.AddModule(typeof(DictionariesSQLModule));
            moduleCatalog.AddModule(typeof(LockServiceModule));
            moduleCatalog.AddModule(typeof(CompanySQLModule));
            moduleCatalog.AddModule(typeof(OnlineLicencingSQLModule));
            // The notifications and reminders modules are left out of the OLE build, in line with
            // the reminders loader, which is also skipped there.
            if(isOleVersion==false)
            {
                moduleCatalog.AddModule(typeof(NotificationsModule));
                moduleCatalog.AddModule(typeof(PayrollRemindersModule));
            }
            moduleCatalog.AddModule(typeof(PayrollModule));
            moduleCatalog.AddModule(typeof(AnonymizationSQLModule));
            moduleCatalog.AddModule(typeof(PayrollPersonalFilesModule));
            moduleCatalog.AddModule(typeof(PayrollGusModule));
            moduleCatalog.AddModule(typeof(PITModule));
            moduleCatalog.AddModule(typeof(PayrollPayerModule));
            moduleCatalog.AddModule(typeof(HRsysModule));
            moduleCatalog.AddModule(typeof(EzlaModule));
            moduleCatalog.AddModule(typeof(PPKModule));
            moduleCatalog.AddModule(typeof(ImportExcelModule));
            moduleCatalog.AddModule(typeof(EmployeeWizardModule));
            moduleCatalog.AddModule(typeof(CustomDisplayElementModule));
        }

        protected override void InitializeModules()
        {
            // Base initialization runs first so that the modules' own registrations exist before
            // the resolves below. Resolving IShellNavigator creates its singleton now rather than
            // on first use.
            base.InitializeModules();
            Container.Resolve<IShellNavigator>();
            // The handler is attached only after modules are initialized. It supplies the assembly
            // list whenever the CMN library raises the event.
            Container.Resolve<ICMNLibs>().AssemblyNamesListToLoadCompleting += OnAssemblyNamesListToLoad;
            if(isOleVersion==false)
            {
                // These resolves are made only to create the singleton loaders now. The returned
                // objects are discarded, and the container keeps them.
                Container.Resolve<IRemindersLoader>();
                Container.Resolve<IHRsysLoader>();
                Container.Resolve<IEzlaLoader>();
                Container.Resolve<IPpkLoader>();
                Container.Resolve<ISessionData>();
            }
            // The handlers form a pair: opening a session enables permission events and closing
            // one disables them.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
            FCommonServer.SessionClosing += FCommonServer_SessionClosing;
        }

        private void FCommonServer_SessionClosing(object sender, SessionArgs e)
        {
            // Undoes what FCommonServer_SessionOpened enables, so permission events stay active
            // only while a session is open.
            ManagePermissionsHelper.ManagePermissionsEvents(false);
        }

        /// <summary>
        // Obsługa eventu otwarcia sesji.
        /// </summary>
        private void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // Permission events are enabled first. Resolving IApplicationInfo then creates that
            // singleton at session open, before the help settings read FApplication.Info.
            ManagePermissionsHelper.ManagePermissionsEvents(true);
            Container.Resolve<IApplicationInfo>();
            HelpProvider.OnlineHelp = true;
            HelpProvider.ProductLine = "-";
            // The readable application version is copied on every session open. Product line "-"
            // and module code "kd" are fixed values.
            HelpProvider.ModuleVersion = FApplication.Info.ApplicationReadableVersion;
            HelpProvider.ModuleCode = "kd";
        }

        protected void OnAssemblyNamesListToLoad(out IEnumerable<AssemblyName> modulesToLoad)
        {
            List<AssemblyName> list = new List<AssemblyName>();
            // EVRIVIKUtility.Verify checks the result of GetServiceModulesToLoad before
            // serviceModulesToLoad is enumerated; the service modules go first in the list, then
            // the client-document modules, then the two fixed assemblies.
            EVRIVIKUtility.Verify(FKDFAppServices.GetServiceModulesToLoad(out IEnumerable<IModuleToLoad> serviceModulesToLoad));
            // If the service call yields no modules, nothing is added here and the list starts
            // with the client-document modules.
            foreach (IModuleToLoad moduleToLoad in serviceModulesToLoad)
            {
                list.Add(moduleToLoad.AssemblyName);
            }

            // An empty data-set list is passed to ClientFacade.Init. Init must run before
            // GetModulesToLoad, whose modules are appended after the service modules.
            List<string> dataSets = new List<string>();
            ClientFacade.Init(new CyvetroApplicationLinePlugin(), dataSets, true, false);
            foreach (IModuleToLoad moduleToLoad in ClientFacade.GetModulesToLoad())
            {
                list.Add(moduleToLoad.AssemblyName);
            }

            AssemblyName assemblyName;
            // The X3Services assembly name is built as a full display name with the version
            // reported by CyvetroX3Module.GetCoreVersion(), so the plug-in loaded must match that
            // core version exactly, not just the simple name.
            string s = ", Version = " + CyvetroX3Module.GetCoreVersion().ToString() + ", Culture=\"\", PublicKeyToken=94f0c0fc2739de1f";
            assemblyName = new AssemblyName("Cyvetro.Modules.X3Services" + s);
            list.Add(assemblyName);

            // The HRsys CMN name takes the version of the assembly that defines
            // HRCCyvetroAdminModule, as loaded in this process, so the requested assembly matches
            // the referenced build. If that version is null, the ?. operator yields null and the
            // concatenation inserts an empty string.
            string ownerTypeString = ", Version = " + typeof(PrilaDex.Payroll.HRsys.ModuleCMN.HRCCyvetroAdminModule).Assembly.GetName().Version?.ToString() + ", Culture = neutral, PublicKeyToken = 3342f0000400c525";
            assemblyName = new AssemblyName("PrilaDex.Payroll.HRsys.ModuleCMN" + ownerTypeString);
            list.Add(assemblyName);

            // The out parameter is assigned only here at the end. Any exception thrown above
            // leaves the method before modulesToLoad is set.
            modulesToLoad = list;
        }

        protected override void InitializeShell(DependencyObject shell)
        {
            // This delegates entirely to the base implementation; no payroll-specific shell setup
            // is added.
            base.InitializeShell(shell);
        }
    }
}
