/*
 * Plugs company handling into the application's module system: it registers the company and backup
 * menu entries and keeps their visibility and enabled state in step with whether a company is
 * open. InternalPrepare subscribes to application, login and company-list events, and
 * InternalUnprepare removes the same handlers, so the two must run as a pair. The FirmLoggedOn,
 * FirmLoggedOff and CompaniesListChanged events all lead to ManageMenu, which reads the
 * application state and toggles items by the string ids that PrepareModuleMenu assigned. Each menu
 * click handler catches exceptions into a CResult and shows it to the user rather than letting
 * them escape. A small serializable configuration object is passed to and from the module
 * controller as is.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.UI.Company;
using PrilaDex.Functionality;

namespace Lorvomex.Modules.Company
{
    public sealed class CompanyModule : CModule, IModuleMenuProvider
    {

        /// <summary>
        /// Identity the module reports through ModuleGuid; the dependency list below refers to
        /// other modules the same way, so this value must stay stable for anything that depends on
        /// this module.
        /// </summary>
        private const String MODULE_GUID = "{55a9752c-6114-47d2-8bef-d6714e635faa}";

        /// <summary>
        /// Menu item ids are used twice: PrepareModuleMenu creates items under them and ManageMenu
        /// shows, hides, enables and disables items by the same strings. A renamed constant keeps
        /// both sides in step, but a literal id elsewhere would silently stop matching.
        /// </summary>
        private const String MI_FIRM_OPEN = "FirmOpen";
        private const String MI_FIRM_CLOSE = "FirmClose";
        private const String MI_FIRM_CREATE = "FirmCreate";
        private const String MI_FIRM_JOIN = "JoinCompany";
        private const String MI_FIRM_DATA = "FirmData";

        private const String MI_APP_CLOSE = "AppClose";

        private const String MI_BACKUP_RUN      = "BackupRun";
        private const String MI_BACKUP_RESTORE  = "BackupRestore";
        private const String MI_BACKUP_SETTINGS = "BackupSettings";
        private const String MI_BACKUP_SETTINGS_ONLINE = "BackupSettingsOnline";
        /// <summary>
        /// Id of the group entry for the backup items; PrepareModuleMenu also spells the same text
        /// as the last segment of the custom location path, so the two must be changed together.
        /// </summary>
        private const String MI_GRUPA_D = "GRUPA_Backup_Company";

        /// <summary>
        /// Starts as an empty instance so the save path has an object to return even if the
        /// controller never supplies a stored configuration.
        /// </summary>
        private ModuleConfiguration m_Configuration = new ModuleConfiguration();

        protected override String ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override String ModuleName()
        {
            return "Moduł obsługi firmy";
        }

        protected override String ModuleDesc()
        {
            return "Obsługuje otwieranie i zamykanie firmy";
        }

        /// <summary>
        /// Both listed modules are marked Required and ordered Before this one; they are named only
        /// by identifier, so a changed identifier breaks the dependency without a compile error.
        /// </summary>
        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            return new ModuleDependency[] {
                new ModuleDependency( this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", 
                                                    ModuleDependencyOrder.Before, ModuleDependencyPresence.Required),
                new ModuleDependency( this, "{5A04623F-EC5E-4154-ADAB-56080556C717}", 
                                                    ModuleDependencyOrder.Before, ModuleDependencyPresence.Required)
            };
        }

        #region Configuration

        /// <summary>
        /// Marked Serializable because the controller receives this object from the save handler
        /// and passes it back on load.
        /// </summary>
        [ Serializable ]
        class ModuleConfiguration {

            IConfiguredDatabaseInfo m_LastDBConfig;
            #region Class Properties
            public IConfiguredDatabaseInfo LastDBConfig
            {
                get{ return m_LastDBConfig; }
                set{ m_LastDBConfig = value; }
            }
            #endregion
        }

        /// <summary>
        /// Only an object of exactly this configuration type replaces the current one. Null or any
        /// other type leaves m_Configuration untouched, and the result is returned without
        /// reporting a problem in either case.
        /// </summary>
        protected override IResult Controller_LoadModuleConfiguration( IModuleController controller, object configuration )
        {
            CResult       final = CResult.New( ModuleResources.ModuleLoadConfiguration, Name );

            if ( configuration is ModuleConfiguration )
            {
                 m_Configuration = configuration as ModuleConfiguration;

            }

            return final;
        }

        /// <summary>
        /// Hands out the live instance rather than a copy, so later changes to m_Configuration are
        /// visible through the object the controller got.
        /// </summary>
        protected override IResult Controller_SaveModuleConfiguration( IModuleController controller, out object configuration )
        {
            CResult       final = CResult.New( ModuleResources.ModuleSaveConfiguration, Name );

            configuration = m_Configuration;

            return final;
        }

        #endregion

        /// <summary>
        /// Base preparation runs first; if the result rejects it, the method returns before any
        /// event is subscribed, so a failed base step leaves no handlers attached.
        /// </summary>
        public override IResult InternalPrepare()
        {
            CResult final = CResult.New( ModuleResources.ModuleInternalPrepare, Name );

            if ( !final.Add( base.InternalPrepare() ) ) return final;

            // Any exception during subscription is recorded in the result instead of thrown.
            // Subscriptions made before the failing line stay in place, and InternalUnprepare
            // removes them again.
            try
            {
                FApplication.FirmLoggedOn += new ResultEventHandler< EventArgs >( FApplication_FirmLoggedOn );
                FApplication.FirmLoggedOff += new ResultEventHandler< EventArgs >( FApplication_FirmLoggedOff );

                FLoginService.UserLoggedOn += new ResultEventHandler< EventArgs >( FLoginService_UserLoggedOn );
                FLoginService.UserLoggedOff += new ResultEventHandler< EventArgs >( FLoginService_UserLoggedOff );

                FCompany.CompaniesListChanged += CompaniesListChanged;

                FFunctionality.StaticConstruct();
            }
            catch ( Exception e )
            {
                final.Add( e );
            }

            return final;
        }

        /// <summary>
        /// A change in the list of companies can alter what the menu should offer, so it simply
        /// recomputes the menu; the returned result is discarded because this handler has no return
        /// value.
        /// </summary>
        private void CompaniesListChanged( object sender, CompaniesListChangedEventArgs args )
        {
            ManageMenu();
        }

        /// <summary>
        /// The login handlers only return a named result and do no other work; they exist so the
        /// module has matching subscribe and unsubscribe pairs for these events.
        /// </summary>
        private IResult FLoginService_UserLoggedOff( Object sender, EventArgs args )
        {
            return CResult.New( "FLoginService_UserLoggedOff" );
        }

        private IResult FLoginService_UserLoggedOn( Object sender, EventArgs args )
        {
            return CResult.New( "FLoginService_UserLoggedOn" );
        }

        /// <summary>
        /// Opening and closing a company both flip the menu between its two states, so both
        /// handlers delegate to ManageMenu and pass its result back to whoever raised the event.
        /// </summary>
        private IResult FApplication_FirmLoggedOff( Object sender, EventArgs args )
        {
            return CResult.New( "FApplication_FirmLoggedOff" )
                        .Check( ManageMenu() );
        }

        private IResult FApplication_FirmLoggedOn( Object sender, EventArgs args )
        {
            return CResult.New( "FApplication_FirmLoggedOn" )
                                .Check( ManageMenu() );
        }

        /// <summary>
        /// The controller is validated before the base start runs. The method returns final on both
        /// paths, so whether the base step succeeds shows only in the result it carries.
        /// </summary>
        protected override IResult Controller_StartModule( IModuleController controller )
        {
            CResult final = CResult.New( ModuleResources.ModuleStart, Name )
                                .Validate( ( controller, "controller", false ) );

            if ( !final.Check( base.Controller_StartModule( controller ) ) ) return final;

            return final;
        }

        /// <summary>
        /// Mirrors InternalPrepare in reverse: handlers are detached first and the base is
        /// unprepared last. Base unpreparation still runs when detaching throws, because the
        /// exception is caught and recorded.
        /// </summary>
        public override IResult InternalUnprepare()
        {
            CResult final = CResult.New( ModuleResources.ModuleInternalUnprepare, Name );

            try
            {
                // Removal with a new delegate instance works because delegates built from the same
                // target and method compare equal, so the handler added in InternalPrepare is
                // found and removed.
                FApplication.FirmLoggedOn -= new ResultEventHandler< EventArgs >( FApplication_FirmLoggedOn );
                FApplication.FirmLoggedOff -= new ResultEventHandler< EventArgs >( FApplication_FirmLoggedOff );
                FLoginService.UserLoggedOn -= new ResultEventHandler< EventArgs >( FLoginService_UserLoggedOn );
                FLoginService.UserLoggedOff -= new ResultEventHandler< EventArgs >( FLoginService_UserLoggedOff );

                FCompany.CompaniesListChanged -= CompaniesListChanged;
            }
            catch ( Exception e )
            {
                final.Add( e );
            }

            final.Add( base.InternalUnprepare() );

            return final;
        }

        #region .: Menu :.

        /// <summary>
        /// Does nothing when the main form is not in use and then returns an empty, successful
        /// result. For example, with ApplicationState.FirmLoggedOn the flag is true: Close, Data
        /// and the four backup items are shown and enabled, and Open is hidden.
        /// </summary>
        private IResult ManageMenu()
        {
            CResult  final = CResult.New( "ManageMenu" );

            if ( FOGS.UsingOGSMainForm )
            {
                Boolean  lFirmLogged = ( FApplication.State == ApplicationState.FirmLoggedOn );

                final.Check( FOGS.Menu.ShowMenu( MI_FIRM_CLOSE, lFirmLogged ) );
                final.Check( FOGS.Menu.ShowMenu( MI_FIRM_OPEN, !lFirmLogged ) );
                final.Check( FOGS.Menu.ShowMenu( MI_FIRM_DATA, lFirmLogged ) );

                final.Check( FOGS.Menu.ShowMenu( MI_BACKUP_RUN, lFirmLogged ) );
                final.Check( FOGS.Menu.ShowMenu( MI_BACKUP_RESTORE, lFirmLogged ) );
                final.Check( FOGS.Menu.ShowMenu( MI_BACKUP_SETTINGS, lFirmLogged ) );
                final.Check( FOGS.Menu.ShowMenu( MI_BACKUP_SETTINGS_ONLINE, lFirmLogged ) );


                // Enabling is set only for items that the lines above have just made visible in
                // this branch; items being hidden keep whatever enabled state they already had.
                if ( !lFirmLogged )
                {
                    // Held as a local that is always true, so Open is always enabled here.
                    Boolean  lRightFirmCreate = true;
                    final.Check( FOGS.Menu.EnableMenu( MI_FIRM_OPEN, !lFirmLogged && lRightFirmCreate ) );
                    final.Check( FOGS.Menu.EnableMenu( MI_FIRM_DATA, false ) );
                }
                else
                {
                    final.Check( FOGS.Menu.EnableMenu( MI_FIRM_CLOSE, lFirmLogged ) );


                    final.Check( FOGS.Menu.EnableMenu( MI_FIRM_DATA, true ) );
                    final.Check( FOGS.Menu.EnableMenu( MI_BACKUP_RUN, true ) );
                    final.Check( FOGS.Menu.EnableMenu( MI_BACKUP_RESTORE, true ) );
                    final.Check( FOGS.Menu.EnableMenu( MI_BACKUP_SETTINGS, true ) );
                    final.Check( FOGS.Menu.EnableMenu( MI_BACKUP_SETTINGS_ONLINE, true ) );
                }
            }

            return final;
        }

        /// <summary>
        /// Builds a new item list on every call, with every handler bound to a method of this
        /// instance. The group entry created with the true flag is added before the backup items
        /// that sit under it.
        /// </summary>
        private CModuleMenu PrepareModuleMenu()
        {
            List< IModuleMenuItem > mis = new List<IModuleMenuItem>() {
                new CModuleMenuItem( 
                            MI_FIRM_DATA, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "Dane &firmy",
                                    DaltedorStandardIcons.Firm,
                                    Menu_FirmData, 
                                    true, 
                                    false 
                                ) 
                            ) ,

                new CModuleMenuItem( 
                            MI_FIRM_OPEN, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "&Otwórz firmę",
                                    DaltedorStandardIcons.FirmOpen,
                                    Menu_FirmOpen, 
                                    false, 
                                    true 
                                ) 
                            ) ,

                new CModuleMenuItem( 
                            MI_FIRM_CREATE, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "&Utwórz firmę",
                                    DaltedorStandardIcons.FirmNew,
                                    Menu_FirmCreate 
                                ) 
                            ) ,

                new CModuleMenuItem( 
                            MI_FIRM_JOIN, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "&Dołącz firmę",
                                    DaltedorStandardIcons.FirmJoin,
                                    Menu_FirmJoin 
                                ) 
                            ) ,

                new CModuleMenuItem( 
                            MI_FIRM_CLOSE, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "&Zamknij firmę", 
                                    DaltedorStandardIcons.FirmClose,
                                    Menu_FirmClose, 
                                    true, 
                                    false 
                                ) 
                            ) ,


                new CModuleMenuItem( 
                            MI_APP_CLOSE, 
                            MenuItemPredefinedLocation.Company, 
                            new DaltedorToolStripMenuItem(
                                    "&Zamknij aplikację",
                                    DaltedorStandardIcons.Close,
                                    Menu_AppClose,
                                    false,
                                    true
                                ) 
                            ),

                new CModuleMenuItem(
                            MI_GRUPA_D,
                            MenuItemPredefinedLocation.Company,
                            true
                            )
            };

            // Backup items are placed under a custom path rather than a predefined location; the
            // path nests them in the company menu under the group entry created above.
            CCustomModuleMenuItemLocation lBZmenuItem = new CCustomModuleMenuItemLocation("PMI_COMPANY\\GRUPA_Backup_Company");

            mis.Add(new CModuleMenuItem(
                            MI_BACKUP_RUN,
                            lBZmenuItem,
                            new DaltedorToolStripMenuItem(
                                    "Wykonaj kopię &bezpieczeństwa...",
                                    DaltedorStandardIcons.FirmBackup,
                                    Menu_BackupRun,
                                    true,
                                    false
                                ) 
                            )
                );
            mis.Add(new CModuleMenuItem(
                            MI_BACKUP_RESTORE,
                            lBZmenuItem,
                            new DaltedorToolStripMenuItem(
                                    "Odtwarzanie kopii bezpieczeństwa...",
                                    DaltedorStandardIcons.None,
                                    Menu_BackupRestore,
                                    true,
                                    false
                                ) 
                            )
                );
            mis.Add(new CModuleMenuItem(
                            MI_BACKUP_SETTINGS,
                            lBZmenuItem,
                            new DaltedorToolStripMenuItem(
                                    "Ustawienia kopii bezpieczeństwa",
                                    DaltedorStandardIcons.None,
                                    Menu_BackupSettings,
                                    true,
                                    false
                                ) 
                            )
                );
            mis.Add(new CModuleMenuItem(
                            MI_BACKUP_SETTINGS_ONLINE,
                            lBZmenuItem,
                            new DaltedorToolStripMenuItem(
                                    "Ustawienia kopii online",
                                    DaltedorStandardIcons.None,
                                    Menu_BackupSettingsOnline,
                                    true,
                                    false
                                ) 
                            )
                );


            return new CModuleMenu( mis );
        }

        /// <summary>
        /// The login controller drives the open dialog itself; only an exception is caught here and
        /// shown to the user.
        /// </summary>
        private void Menu_FirmOpen( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Otwieranie firmy" );
            try
            {
                LogInController ctrl = new LogInController();

                ctrl.Login( true );
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( !final )
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// The wait cursor is scoped with using so it is restored even when CloseCompany throws.
        /// </summary>
        private void Menu_FirmClose( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Zamykanie firmy" );

            try
            {
                using ( new CursorScope( Cursors.WaitCursor ) )
                {
                    final.Check( FCompany.CloseCompany() );
                }
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                // A LoggingOffCancelledException is treated as a cancellation, not a failure. The
                // first one may show an information message if it asks for one, and all matching
                // errors are then removed, so when nothing else went wrong the error dialog below
                // is skipped.
                if ( !final )
                {
                    Exception[] errs = final.GetErrors( true, typeof( LoggingOffCancelledException ) );
                    if ( errs != null && errs.Length > 0)
                    {
                        var e = errs[0] as LoggingOffCancelledException;

                        if ( e != null && e.ShowMessage ) UserInteraction.ShowMessage( e.Message, "Zamykanie firmy", PossibleInteractions.OK, InteractionType.Information );

                        final.RemoveError( errs );

                    }
                }

                if ( !final )
                    UserInteraction.ShowResult( final );
            }
        }
        /// <summary>
        /// The two DAL events are subscribed only for the duration of plugin configuration and
        /// always removed in finally, including when configuration fails and the method returns
        /// early.
        /// </summary>
        private void Menu_FirmCreate( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Tworzenie firmy" );

            try
            {
                DALFInitialization.DataBaseCreated += new DataBaseCreatedEventHandler( DALFInitialization_DataBaseCreated );
                DALFInitialization.ConfigurationInProgress += new ConfigurationInProgressEventHandler( DALFInitialization_ConfigurationInProgress );

                // When configuration does not succeed, the return still passes through finally,
                // which unsubscribes and shows the failed result.
                if ( !final.Check( DALFInitialization.ConfigureDALPlugins() ) ) return;

                // After a successful configuration, resources are released and plugin parameters
                // reset to empty, so the newly configured database is not left attached to the
                // running session.
                final.Check( DALFInitialization.ReleaseAllResources() );
                final.Check( FDALPlugin.SetPluginsParametersEmpty() );
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                DALFInitialization.DataBaseCreated -= new DataBaseCreatedEventHandler( DALFInitialization_DataBaseCreated );
                DALFInitialization.ConfigurationInProgress -= new ConfigurationInProgressEventHandler( DALFInitialization_ConfigurationInProgress );

                // The success message appears only when every step above succeeded; any recorded
                // error shows the full result instead.
                if ( final )
                    UserInteraction.ShowMessage( "Firma została utworzona" );
                else
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// Uses the same plugin configuration as company creation but without the DAL event
        /// handlers, so the configuration values are not preset and no tables or resources are
        /// installed here.
        /// </summary>
        private void Menu_FirmJoin ( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Dołączanie firmy" );

            try
            {
                if ( !final.Check( DALFInitialization.ConfigureDALPlugins() ) ) return;
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( final )
                    UserInteraction.ShowMessage( "Firma została dołączona" );
                else
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// The data editor opens only while a user is logged on; otherwise the click does nothing
        /// and reports nothing.
        /// </summary>
        private void Menu_FirmData( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Dane firmy" );

            try
            {
                // Sanity Check
                if ( FLoginService.IsAnyUserLoggedIn() )
                    final.Add( FOGS.RunControl( new NewCompanyData(), "Dane firmy", FOGS.RunState.Modal, DaltedorStandardIcons.Firm ) );
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( final.Error )
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// Any exception thrown while closing the main form is recorded and shown to the user
        /// instead of propagating out of the menu event.
        /// </summary>
        private void Menu_AppClose( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Zamykanie aplikacji" );

            try
            {
                FOGS.CloseMainForm();
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( !final )
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// The backup handlers share one pattern: they act only while a user is logged on and fetch
        /// the backup UI service at click time from the service locator, so a missing registration
        /// shows up as an exception in the result.
        /// </summary>
        private void Menu_BackupRun( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Backup Run" );

            try
            {
                if ( FLoginService.IsAnyUserLoggedIn() )
                    FServiceLocator.GetInstance<ICompanyBackupUIForCMN>().StartBackupProcess();
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( final.Error )
                    UserInteraction.ShowResult( final );
            }
        }

        private void Menu_BackupRestore( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Backup Restore" );

            try
            {
                if (FLoginService.IsAnyUserLoggedIn())
                {
                    Int32 count;
                    // A count of 1 or less skips the prompt. For example, a count of 3 asks the
                    // user first, and answering No returns before restoring; finally then finds no
                    // error, so nothing is shown.
                    FLoginService.GetLoggedOnUserCount( out count, true );

                    if(count>1 && InteractionResult.No == UserInteraction.ShowMessage( "Do bazy danych są zalogowani użytkownicy, czy kontynuować ?", "Odtwarzanie kopii bezpieczeńśtwa", PossibleInteractions.YesNo, InteractionType.Warning ) )
                    {
                        return;
                    }

                    FServiceLocator.GetInstance<ICompanyBackupUIForCMN>().StartRestoreProcess();
                }
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if (final.Error)
                    UserInteraction.ShowResult(final);
            }
        }

        /// <summary>
        /// Opens the backup settings through the same service lookup and logged-on check as the
        /// backup run handler.
        /// </summary>
        private void Menu_BackupSettings( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Backup Settings" );

            try
            {
                if ( FLoginService.IsAnyUserLoggedIn() )
                    FServiceLocator.GetInstance<ICompanyBackupUIForCMN>().ShowSettings();
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( final.Error )
                    UserInteraction.ShowResult( final );
            }
        }

        /// <summary>
        /// Opens the online backup settings the same way; exceptions from the lookup or the dialog
        /// are shown only when the result reports an error.
        /// </summary>
        private void Menu_BackupSettingsOnline( Object sender, EventArgs args )
        {
            CResult final = CResult.New( "Backup Settings Online" );

            try
            {
                if ( FLoginService.IsAnyUserLoggedIn() )
                    FServiceLocator.GetInstance<ICompanyBackupUIForCMN>().ShowOnlineSettings();
            }
            catch ( Exception e )
            {
                final.Add( e );
            }
            finally
            {
                if ( final.Error )
                    UserInteraction.ShowResult( final );
            }
        }

        #endregion

        #region .: Events handlers :.

        /// <summary>
        /// Raised during plugin configuration while company creation is subscribed. It presets two
        /// values keyed by the main plugin's runtime registration id: IfConnectDB false and
        /// IfCreateDB true. If the registration info cannot be read, nothing is added.
        /// </summary>
        private IResult DALFInitialization_ConfigurationInProgress( Object sender, ref DALUIConfigurationEventArgs cfg )
        {
            CResult  final = new CResult( "DALFInitialization_ConfigurationInProgress" );

            if ( !final.Check( FDALPlugin.GetMainPluginRegistrationInfo( out IDALPluginRegistrationInfo info ) ) ) return final;

            final.Check( cfg.UIConfigurationValues.Add( info.RuntimeRegUId, "IfConnectDB", new bool_UIConfigurationElement(false, false) ) );            
            final.Check( cfg.UIConfigurationValues.Add( info.RuntimeRegUId, "IfCreateDB", new bool_UIConfigurationElement( true, false ) ) );

            return final;
        }

        /// <summary>
        /// Runs only while company creation is subscribed. Tables are installed before resources,
        /// and failures are shown here because this handler has no way to pass its result back to
        /// Menu_FirmCreate.
        /// </summary>
        private void DALFInitialization_DataBaseCreated( string serverName, string dataBaseName )
        {
            CResult  final = CResult.New( "DALFInitialization_DataBaseCreated" );

            final.Check( FDALInstaller.InstallTables() );

            final.Check( FDALInstaller.InstallResources() );

            if ( !final ) UserInteraction.ShowResult( final );
        }
        #endregion

        #region IModuleMenuProvider Members
        /// <summary>
        /// Each read builds a fresh menu through PrepareModuleMenu, so callers get new item objects
        /// every time rather than a cached instance.
        /// </summary>
        public IModuleMenu Menu
        {
            get { return PrepareModuleMenu(); }
        }
        #endregion
    }
}
