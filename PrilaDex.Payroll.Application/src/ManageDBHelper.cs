/*
 * Runs database index and statistics maintenance for the payroll application. Each of the four
 * maintenance methods wraps one IDatabaseIndexesManagement call in the same bracket. First it
 * takes the KIP DAL plugin and the ZENTEDEX handlers out through ManagePermissionsHelper and loads
 * the modules via ICreateCompany. After the call it unloads the modules and puts the plugin and
 * handlers back. Plugin results and module-load failures collect in a CResult, which the user sees
 * only when it holds an error. ReinstallIndexes is the older route, which hands the reinstall work
 * to a waiting dialog instead.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Windows;
using Cyvetro.Modules.Administration.ZENTEDEX.Common;
using Unity;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Payroll.ViewLayer.Controls;
using Lorvomex.Common.Subjects;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Payroll.Interfaces;
using Lorvomex.Common.Defs;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Static helpers for database index and statistics maintenance. Each maintenance method
    /// unregisters the KIP DAL plugin and detaches the ZENTEDEX permission and user events, loads the
    /// modules, runs one operation, then restores everything in reverse.
    /// </summary>
    public class ManageDBHelper
    {
        /// <summary>
        /// Generowanie domyślnych indeksów w bazie danych
        /// </summary>
        public static void GenerateDbIndexes()
        {
            // res gathers the outcome of the plugin calls and any module-load failure, and the
            // method shows it at the end only if res.Error is set.
            CResult res = new CResult("Generowanie domyślnych indeksów w bazie danych");

            // The unregister result reaches res before res.Success decides whether maintenance
            // runs at all. The handlers are detached whether or not unregistering succeeded.
            res.Check(KDCyvetroAdminModuleExtensions.UnregisterKIPDALPlugin());
            ManagePermissionsHelper.RemoveEventsFromZENTEDEXModuleExt();

            if (res.Success)
            {
                // ICreateCompany supplies FModulesLoad and FModulesUnLoad, which bracket the
                // operation so the modules stay loaded only while it runs.
                ICreateCompany createCompany = DIContainer.Container.Resolve<ICreateCompany>();

                // When the modules fail to load, nothing runs; the plugin and events are restored
                // and an error is recorded.
                if (createCompany.FModulesLoad())
                {
                    // The try starts only after a successful load, so FModulesUnLoad in finally
                    // runs only for modules that were actually loaded. If the index operation
                    // throws, finally still restores the plugin and handlers. The exception then
                    // leaves the method, and res is never shown.
                    try
                    {
                        if (DIContainer.Container != null)
                        {
                            IDatabaseIndexesManagement databaseIndexesManagement =
                                DIContainer.Container.Resolve<IDatabaseIndexesManagement>();
                            databaseIndexesManagement.GenerateDefaultDbIndexes();
                        }
                        else
                        {
                            // This message goes straight to the user instead of into res, so it
                            // does not set res.Error and does not trigger ShowResult below.
                            UserInteraction.ShowErrorMessage("Operacja nie powiodła się. Nie została odnaleziona instancja kontenera DI");
                        }
                    }
                    finally
                    {
                        // Teardown mirrors setup in reverse: modules unload first, then the plugin
                        // is registered again and the handlers reattached. This undoes the
                        // unregister-then-detach order at the start of the method.
                        createCompany.FModulesUnLoad();
                        res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                        ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    }
                }
                else
                {
                    // The plugin and handlers are restored even when loading fails, because they
                    // were removed before the load attempt. The added exception sets res.Error, so
                    // the user sees why nothing ran.
                    res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                    ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    res.Add(new Exception("Operacja nie powiodła się. Nie udało się załadować modułów"));
                }
            }

            // Only failures are reported; a successful run finishes silently.
            if (res.Error)
                UserInteraction.ShowResult(res);
        }

        /// <summary>
        /// Przebudowanie domyślnych indeksów w bazie danych
        /// </summary>
        public static void RebuildDbIndexes()
        {
            // Uses the same bracket as GenerateDbIndexes, and only the IDatabaseIndexesManagement
            // call differs. A change to the setup or teardown order therefore has to be made in
            // all four maintenance methods.
            CResult res = new CResult("Przebudowanie domyślnych indeksów w bazie danych");

            res.Check(KDCyvetroAdminModuleExtensions.UnregisterKIPDALPlugin());
            ManagePermissionsHelper.RemoveEventsFromZENTEDEXModuleExt();

            if (res.Success)
            {
                ICreateCompany createCompany = DIContainer.Container.Resolve<ICreateCompany>();

                if (createCompany.FModulesLoad())
                {
                    try
                    {
                        if (DIContainer.Container != null)
                        {
                            IDatabaseIndexesManagement databaseIndexesManagement =
                                DIContainer.Container.Resolve<IDatabaseIndexesManagement>();
                            databaseIndexesManagement.RebuildIndexes();
                        }
                        else
                        {
                            UserInteraction.ShowErrorMessage("Operacja nie powiodła się. Nie została odnaleziona instancja kontenera DI");
                        }
                    }
                    finally
                    {
                        // The same reverse teardown as in GenerateDbIndexes, and it also runs when
                        // RebuildIndexes throws.
                        createCompany.FModulesUnLoad();
                        res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                        ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    }
                }
                else
                {
                    res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                    ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    res.Add(new Exception("Operacja nie powiodła się. Nie udało się załadować modułów"));
                }
            }

            if (res.Error)
                UserInteraction.ShowResult(res);
        }

        /// <summary>
        /// Przebudowanie i nadpisanie domyślnych indeksów w bazie danych
        /// </summary>
        public static void ForceRebuildDbIndexes()
        {
            // Differs from RebuildDbIndexes only in calling ForceRebuildIndexes. Errors come back
            // the same two ways: through res, or through the direct DI-container message.
            CResult res = new CResult("Przebudowanie i nadpisanie domyślnych indeksów w bazie danych");

            res.Check(KDCyvetroAdminModuleExtensions.UnregisterKIPDALPlugin());
            ManagePermissionsHelper.RemoveEventsFromZENTEDEXModuleExt();

            if (res.Success)
            {
                ICreateCompany createCompany = DIContainer.Container.Resolve<ICreateCompany>();

                if (createCompany.FModulesLoad())
                {
                    try
                    {
                        if (DIContainer.Container != null)
                        {
                            IDatabaseIndexesManagement databaseIndexesManagement =
                                DIContainer.Container.Resolve<IDatabaseIndexesManagement>();
                            databaseIndexesManagement.ForceRebuildIndexes();
                        }
                        else
                        {
                            UserInteraction.ShowErrorMessage("Operacja nie powiodła się. Nie została odnaleziona instancja kontenera DI");
                        }
                    }
                    finally
                    {
                        createCompany.FModulesUnLoad();
                        res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                        ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    }
                }
                else
                {
                    // A failed module load restores the plugin and handlers before recording the
                    // error, exactly as in the other maintenance methods.
                    res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                    ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    res.Add(new Exception("Operacja nie powiodła się. Nie udało się załadować modułów"));
                }
            }

            if (res.Error)
                UserInteraction.ShowResult(res);
        }

        /// <summary>
        /// Aktualizacja statystyk w bazie danych
        /// </summary>
        public static void UpdateDbStatistics()
        {
            // The statistics update runs inside the same plugin, handler and module bracket as the
            // index operations.
            CResult res = new CResult("Aktualizacja statystyk w bazie danych");

            res.Check(KDCyvetroAdminModuleExtensions.UnregisterKIPDALPlugin());
            ManagePermissionsHelper.RemoveEventsFromZENTEDEXModuleExt();

            if (res.Success)
            {
                ICreateCompany createCompany = DIContainer.Container.Resolve<ICreateCompany>();

                if (createCompany.FModulesLoad())
                {
                    try
                    {
                        if (DIContainer.Container != null)
                        {
                            IDatabaseIndexesManagement databaseIndexesManagement =
                                DIContainer.Container.Resolve<IDatabaseIndexesManagement>();
                            databaseIndexesManagement.UpdateStatistics();
                        }
                        else
                        {
                            UserInteraction.ShowErrorMessage("Operacja nie powiodła się. Nie została odnaleziona instancja kontenera DI");
                        }
                    }
                    finally
                    {
                        // Teardown order matches the other maintenance methods, so all four leave
                        // the plugin and handlers in the same state.
                        createCompany.FModulesUnLoad();
                        res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                        ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    }
                }
                else
                {
                    res.Check(KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin());
                    ManagePermissionsHelper.AddEventsFromZENTEDEXModuleExt();
                    res.Add(new Exception("Operacja nie powiodła się. Nie udało się załadować modułów"));
                }
            }

            if (res.Error)
                UserInteraction.ShowResult(res);
        }

        /// <summary>
        /// Marked obsolete in favour of the generate and rebuild methods above. Unlike them, it
        /// does not unregister the plugin, detach handlers or load modules itself.
        /// </summary>
        [ObsoleteFrom("20.40.102.0")]
        [Obsolete("Proszę korzystać z metod do generowania i przebudowania indesków")]
        public static bool ReinstallIndexes()
        {
            CResult res = CResult.New("Reinstalacja indeksów w bazie danych");

            if (DIContainer.Container != null)
            {
                IShellNavigator shellNavigator = DIContainer.Container.Resolve<IShellNavigator>();

                // The task is created but not started here; it goes to WaitingWindowControl
                // together with the container. Its body passes null to ReinstallDBIndexes and adds
                // the returned result to res. Errors therefore reach the HasErrors check below
                // only after the task has run.
                var reinstallTask = new Task<IResult>(() => res.Add(KDCyvetroAdminModuleExtensions.ReinstallDBIndexes(null)));
                
                shellNavigator.ShowDialog(new WaitingWindowControl(DIContainer.Container, reinstallTask, "Proszę czekać, trwa reinstalacja indeksów w bazie danych"), string.Empty, WindowLayoutType.Dialog);
                
            }
            else
            {
                res.Add(new Exception("Operacja nie powiodła się. Nie została odnaleziona instancja DIContainer"));
            }

            // Errors appear as a short plain message rather than through ShowResult. The return
            // value mirrors res.Success so the caller can react.
            if (res.HasErrors())
                UserInteraction.ShowMessage(res.ToStringShort());

            return res.Success;
        }

    }
}
