/*
 * Connects a Microsoft SQL Server back end to the DAL framework as a module. InternalPrepare
 * registers two plugin registrations: a default one and a resource one that points at the default
 * one's parameter id. The handler the constructor subscribes to RegisterEntitiesEvent then adds
 * the server-level commands and a server-time entity. The module holds a per-workstation
 * dictionary of configured databases, keyed by server-and-database name; every change is saved
 * through FConfig and read back, and a registered resolver merges conflicting copies. When a UI is
 * allowed, framework prompts (DAL configuration, database property fixes, uninstalling disabled
 * modules) become user dialogs. It also supplies server time to FTimeManagement and wizard pages,
 * and counts repeated transaction-subsystem failures until it asks the application to exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Transactions;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.UI.DAL.Interfaces;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Modules.DALPlugin.MSSQL.UI;
using Lorvomex.Common.Defs.TimeSync;
using Lorvomex.Common.Defs.Server;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    /// <summary>
    /// Moduł wtyczki dostępu do danych obsługującej serwer bazy danych Microsoft SQL.
    /// </summary>
    public sealed class MSSQLModule : CModule, IMainDALPluginModule, IPluginParemetersProvider, ICreateCompanyWizardPagesProvider, ICompanyConnectionControlProvider, IModuleMenuProvider, IDivideCompanyWizardPagesProvider, IModuleIndexesSettings
    {
        /// <summary>
        /// Identyfikator modułu.
        /// </summary>
        private const string
            MODULE_GUID = "{401B662A-35C8-4b5f-BC37-DBE062770E40}";
        /// <summary>
        /// Rejestracje wtyczek modułu.
        /// </summary>
        private CDALPluginRegistration m_plugReg;
        /// <summary>
        /// Registration of the resource plugin; set in RegisterPlugins after m_plugReg and used by
        /// the entity-registration handler for the install-resource command. Both registrations
        /// stay null until InternalPrepare has run RegisterPlugins.
        /// </summary>
        private CDALPluginRegistration m_plugReg2;
        

        /// <summary>
        /// Parametry wtyczki.
        /// </summary>
        private DALPluginParameterHolderList pluginParams;

        /// <summary>
        /// Obiekt obsługi wtyczki zasobów.
        /// </summary>
        private MSSQLServerDALPluginResource m_plugin2;

        /// <summary>
        /// Worked thresholds: a repeat failure 2 minutes after the previous one lies inside the 20
        /// s to 5 min window and counts as critical; one 10 s after is not reported; one 90 minutes
        /// after resets the count.
        /// </summary>
        private const int maxcriticalFailsCount = 3;        //ile ostrzeżeń o powtarzających się problemach z MSDTC pokazujemy, zanim aplikacja zakończy pracę
        private const int criticalfreqeverymin = 5;         //problemy występujące częściej niż co criticalfreqeverymin minut są uznawane za krytyczne
        private const int mincriticalreportintervalsec = 20;//problemy występujące częściej niż co mincriticalreportintervalsec sekund nie są zgłaszane
        private const int spancriticalcountresethour = 1;   //co ile godzin przerwy resetujemy ilość wystąpień krytycznej awarii
        /// <summary>
        /// Read and written only inside TransactionsSubsystemDown under the lock on m_transfails,
        /// so concurrent failures update it one at a time.
        /// </summary>
        private int m_criticalFailsCount = 0;             //ilość ostatnich krytycznych błędów; zeruje sie jeśli przerwa pomiędzy wystąpieniami jest dłuższa niż spancriticalcountresethour

        /// <summary>
        /// Identyfikator modułu.
        /// </summary>
        /// <returns>Identyfikator.</returns>
        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        /// <summary>
        /// Nazwa modułu.
        /// </summary>
        /// <returns>Nazwa.</returns>
        protected override string ModuleName()
        {
            return "Obsługa Microsoft SQL Server";
        }

        /// <summary>
        /// Opis modułu.
        /// </summary>
        /// <returns>Opis.</returns>
        protected override string ModuleDesc()
        {
            return "Moduł obsługi silnika bazy danych Microsoft SQL Server";
        }

        /// <summary>
        /// Declares a single required dependency, with ModuleDependencyOrder.Before, on the module
        /// with the given identifier.
        /// </summary>
        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            return new ModuleDependency[] { 
                new ModuleDependency(
                this, 
                "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}",
                ModuleDependencyOrder.Before,
                ModuleDependencyPresence.Required
                ) 
            };
        }

        /// <summary>
        /// In-memory copy of the workstation configuration; LoadConfiguredDatabases replaces it
        /// with a clone of the stored value, so references taken earlier do not see later reloads.
        /// </summary>
        ConfiguredDatabases m_ConfiguredDatabases = new ConfiguredDatabases();
        /// <summary>
        /// One recorded transaction-subsystem failure: the result that reported it and the local
        /// time from EVRIVIKDateTime.Now when the record was created.
        /// </summary>
        [Serializable]
        class _transfail
        {
            /// <summary>
            /// Timestamp is taken at construction, so records added in sequence have non-decreasing
            /// times as far as EVRIVIKDateTime.Now is monotonic.
            /// </summary>
            public _transfail(IResult r) { result = r; timestamp = EVRIVIKDateTime.Now; }
            public IResult result;
            public DateTime timestamp;
            /// <summary>
            /// Prints only the date part of the timestamp, followed by the result text.
            /// </summary>
            public override string ToString()
            {
                return EVRIVIKUtility.FormatString("Trans fail at {0}:\n {1}",
                    timestamp.ToShortDateString(), result.ToString());
            }
        }
        /// <summary>
        /// History of non-aborted failures, and also the lock object that serializes
        /// TransactionsSubsystemDown; entries are only appended.
        /// </summary>
        List<_transfail> m_transfails = new List<_transfail>();
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MSSQLModule()
            : base()
        {
            //rejestracja się w modułach DAL
            DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
        }

        /// <summary>
        /// Rejestry plugina
        /// </summary>
        public IList<IDALPluginRegistrationInfo> DALPluginRegistrations
        {
            get
            {
                // Builds a new two-element array on each get; entries are null before
                // RegisterPlugins has assigned them.
                return new IDALPluginRegistrationInfo[] { m_plugReg, m_plugReg2 };
            }
        }

        /// <summary>
        /// Rejestruje zaimplementowaną przez moduł wtyczkę.
        /// </summary>
        /// <returns>Wynik wykonania metody.</returns>
        private IResult RegisterPlugins()
        {
            // Order matters: the default plugin is registered and its current parameters fetched
            // into pluginParams before the resource plugin is created, because the second
            // registration copies the first one's RuntimeRegUId. Returns early when checking a
            // registration result yields false; exceptions are added to the result rather than
            // thrown.
            CResult result = CResult.New("RegisterPlugins");

            try
            {
                //tworzenie rejestracji wtyczki
                IDALPlugin plugin = new MSSQLServerDALPluginDefault();
                m_plugReg = new CDALPluginRegistration(
                    plugin,
                    plugin.ServedCommands
                );
                m_plugReg.DefaultPlugin = true;// this is default plugin 
                //rejestracja
                if (!(bool)result.Check(DALFRegistration.RegisterPlugin(m_plugReg)))
                    return result;
                //ustawienie parametrów domyślnych wtyczki
                result.Check(FDALPlugin.GetCurrentParameters(m_plugReg.RuntimeRegUId, out pluginParams));

                //zasoby
                m_plugin2 = new MSSQLServerDALPluginResource();
                m_plugReg2 = new CDALPluginRegistration(
                    m_plugin2,
                    m_plugin2.ServedCommands
                );
                // The resource registration takes its parameters id from the default registration,
                // read only after that one was passed to RegisterPlugin.
                m_plugReg2.ParamsRegUId = m_plugReg.RuntimeRegUId;
                //rejestracja
                if (!(bool)result.Check(DALFRegistration.RegisterPlugin(m_plugReg2)))
                    return result;

            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Adds the server-wide commands under the reserved any-entity name and registers the
        /// GetTime entity. It reads m_plugReg2 and m_plugin2, so RegisterPlugins must already have
        /// run; otherwise the loop over m_plugin2 throws. Each AddCommand failure is recorded
        /// through Check and does not stop the later registrations.
        /// </summary>
        private IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            CResult result = new CResult("DALFRegistration_RegisterEntitiesEvent");

            // Only the install-resource command is bound explicitly to the resource registration;
            // the other AddCommand calls pass no registration list.
            IDALPluginRegistration[] PR = { m_plugReg2 };
            result.Check(DALFRegistration.AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallResource", PR));

            /************************************************************************************/
            //Informacja o obsłudze historii przez serwer
            //Musi zostać zarejestrowane, aby było dostępne w GetServerProperties - używanie --> HistorySupported
            result.Check(DALFRegistration.AddCommand("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.HistorySupportedOnServerSide"));

            // Commands the resource plugin serves are added unless they also appear among its
            // stored procedure names, which are skipped here.
            foreach (string cmdName in m_plugin2.ServedCommands)
            {
                if (!m_plugin2.StoredProceduresNames.Contains(cmdName))
                    result.Check(DALFRegistration.AddCommand("EVRIVIKReservedAnyEntity", cmdName));
            }
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetDatabaseProperties"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetServerProperties"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.ValidateServerProperties"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetDBUserProperties"
                )
            );
            //polecenia dotyczace serwera i baz danych
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetServerLogins"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetServerDatabases"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetServerDatabasesForAppOwner"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetServerDatabasesByType"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetCompanyShortInfo"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallServerLogins"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallServerLoginsAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCreateDBUsers"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCreateDBUsersAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBExists"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBUser"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandCheckDBUserAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandGetIntegratedUserGroups"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightsToCreateDatabase"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightsToCreateDatabaseAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightToJoinDatabase"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightToJoinDatabaseAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightsToAddLogins"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandHasUserRightsToAddLoginsAzure"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "SetDatabaseTypeProperty"
                )
            );
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetServerDatabasesInformations"
                )
            );
            //indeksy--reset i rebuild
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GenerateDefaultDatabaseIndexesSettings"));
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "RebuildDatabaseIndexes"));
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "RebuildTableIndexes"));
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "UpdateStatisticsForRebuiltIndexesTables"));
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetDatabaseSize"));            
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetDatabaseIndexesSettingsTablesNames"));          
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EnableFilestreamForDatabase"));
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "GetDatabaseFilestreamPath"));            
            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "FixDefaultLanguageForServerLogins"));
            /************************************************************************************/

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommand.GetServerVersion"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "IsTableDataChanged"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsAzure"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "CloudCommands.IsAws"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.AddMissingPermissions"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.DeleteAllPermissionsFromTargetUser"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.DownloadPermissionRangeFromTargetUserId"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.GrantAccessPermissionsToUser"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.GenericSelect"
                )
            );

            result.Check(
                DALFRegistration.AddCommand(
                    "EVRIVIKReservedAnyEntity", "STEffPerm.GenericInsert"
                )
            );

            // The GetTime table is put into a named DataSet, because RegisterEntitiesDefault
            // receives the table's DataSet rather than the table.
            DataTable GetTimeTable = new GetTimeDataTable();
            DataSet GetTimeDataSet = new DataSet("GetTimeDataSet");
            GetTimeDataSet.Tables.Add(GetTimeTable);

            // These two registrations go through EVRIVIKUtility.Verify instead of result.Check, so
            // their outcome is not part of the returned result.
            EVRIVIKUtility.Verify(
                DALFRegistration.RegisterEntitiesDefault(GetTimeTable.DataSet, false, false)
            );
            EVRIVIKUtility.Verify(
                DALFRegistration.AddCommand(
                    GetTimeTable.TableName,
                    "EVRIVIKReservedCommand.GetTime"
                )
            );

            return result;
        }

        /// <summary>
        /// Reloads workstation-client-scoped config and, when an entry stored under Guid holds a
        /// ConfiguredDatabases, replaces the in-memory copy with a clone. If the entry is missing
        /// or of another type, the previous in-memory dictionary is kept.
        /// </summary>
        IResult LoadConfiguredDatabases()
        {
            CResult result = CResult.New("LoadConfiguredDatabases");

            try
            {
                // Config load is bounded by a 10 second timeout argument and limited to the
                // workstation-client-dependent scope used by every read and write in this class.
                result.CheckAndVerify(
                    FConfig.LoadConfig(
                    TimeSpan.FromSeconds(10),
                    ConfigEntryScope.WorkstationClientDependent
                ));
                bool entityExists; object o;
                result.CheckAndVerify(FConfig.EntityExists(Guid, ConfigEntryScope.WorkstationClientDependent, out entityExists));
                if (entityExists)
                {
                    o = null;
                    result.CheckAndVerify(
                        FConfig.GetEntityValue(
                        Guid,
                        ConfigEntryScope.WorkstationClientDependent,
                        out o
                    ));

                    // The type test also rejects null, so a stored null leaves the current
                    // dictionary unchanged.
                    if (o is ConfiguredDatabases)
                    {
                        m_ConfiguredDatabases = (ConfiguredDatabases)(o as ConfiguredDatabases).Clone();
                    }
                }
                // Ensures callers such as the Add/Remove methods always find a dictionary to work
                // on.
                if (m_ConfiguredDatabases == null)
                    m_ConfiguredDatabases = new ConfiguredDatabases();
                // LoadDateTime is not serialized, so it is set here on every load;
                // ResolvePluginConfigProblems compares entry modification times against it.
                m_ConfiguredDatabases.LoadDateTime = FConfig.GetLoadTime(ConfigEntryScope.WorkstationClientDependent);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes a clone of the in-memory dictionary, so later edits do not reach the stored
        /// object, then saves and reloads so memory matches what was stored.
        /// </summary>
        IResult SaveConfiguredDatabases()
        {
            CResult result = CResult.New("SaveConfiguredDatabases");

            try
            {
                bool entityExists;
                result.CheckAndVerify(FConfig.EntityExists(Guid, ConfigEntryScope.WorkstationClientDependent, out entityExists));
                //Konfiguracja baz zapisana na stacji roboczej				
                ConfiguredDatabases tmpCD = (ConfiguredDatabases)m_ConfiguredDatabases.Clone();
                // An existing entry is overwritten with SetEntityValue; a first save has to create
                // it with DefineEntity.
                if (entityExists)
                {
                    result.CheckAndVerify(
                        FConfig.SetEntityValue(
                            Guid,
                            tmpCD,
                            ConfigEntryScope.WorkstationClientDependent
                        )
                    );
                }
                else
                {
                    result.CheckAndVerify(
                        FConfig.DefineEntity(
                            Guid,
                            tmpCD,
                            ConfigEntryScope.WorkstationClientDependent
                        )
                    );
                }

                // Persists the scope; without this the set or define above would stay only in the
                // loaded configuration.
                result.CheckAndVerify(
                    FConfig.SaveConfig(
                    ConfigEntryScope.WorkstationClientDependent
                ));
                // Reloading replaces m_ConfiguredDatabases with a fresh clone and refreshes
                // LoadDateTime to the new load time.
                result.Check(LoadConfiguredDatabases());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Validation fails for a null argument or an empty ServerAndDatabaseName. Otherwise it
        /// inserts or overwrites the entry for that name and saves at once; the dictionary compares
        /// names ignoring case, so "SRV\DB" and "srv\db" share one entry.
        /// </summary>
        public IResult AddConfiguredDatabaseParameters(IConfiguredDatabaseParameters icdp)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "AddConfiguredDatabaseParameters",
                new CParamValidator("icdp", icdp, icdp != null && !String.IsNullOrEmpty(icdp.ConfDBInfo.ServerAndDatabaseName))
            );
            if (!result)
                return result;

            try
            {
                // The key is taken as given; unlike GetConfiguredDatabaseParameters, brackets are
                // not stripped here.
                string key = icdp.ConfDBInfo.ServerAndDatabaseName;
                CConfiguredDatabaseParameters cdcp = new CConfiguredDatabaseParameters(icdp);
                //Konfiguracja bazy danych
                if (m_ConfiguredDatabases.ContainsKey(key))
                    m_ConfiguredDatabases[key] = cdcp;
                else
                    m_ConfiguredDatabases.Add(key, cdcp);
                // Every successful add is persisted immediately and followed by a reload.
                result.Check(SaveConfiguredDatabases());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// A name that is not configured is not an error; nothing is saved in that case.
        /// </summary>
        public IResult RemoveDatabaseConfiguration(IConfiguredDatabaseInfo confDBInfo)
        {
            CResult result = CResult.New("RemoveDatabaseConfiguration");

            try
            {
                // Lookup ignores case through the dictionary comparer.
                if (m_ConfiguredDatabases.ContainsKey(confDBInfo.ServerAndDatabaseName))
                {
                    m_ConfiguredDatabases.Remove(confDBInfo.ServerAndDatabaseName);
                    result.Check(SaveConfiguredDatabases());
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Both names are validated first. The old entry is removed and the new one upserted, with
        /// a single save at the end; when both names are equal this is a plain replacement.
        /// </summary>
        public IResult ReplaceDatabaseConfiguration(IConfiguredDatabaseInfo oldConfDBInfo, IConfiguredDatabaseParameters icdp)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ReplaceDatabaseConfiguration",
                new CParamValidator("icdp", icdp, icdp != null && !String.IsNullOrEmpty(icdp.ConfDBInfo.ServerAndDatabaseName)),
                new CParamValidator("oldConfDBInfo", oldConfDBInfo, oldConfDBInfo != null && !String.IsNullOrEmpty(oldConfDBInfo.ServerAndDatabaseName))
            );
            if (!result)
                return result;

            try
            {
                //stara konfiguracja
                if (m_ConfiguredDatabases.ContainsKey(oldConfDBInfo.ServerAndDatabaseName))
                {
                    // Removing the old key first means a renamed database does not leave its
                    // previous entry behind.
                    m_ConfiguredDatabases.Remove(oldConfDBInfo.ServerAndDatabaseName);
                }

                // The new entry overwrites any existing configuration stored under the target
                // name.
                string key = icdp.ConfDBInfo.ServerAndDatabaseName;
                CConfiguredDatabaseParameters cdcp = new CConfiguredDatabaseParameters(icdp);
                //Konfiguracja bazy danych
                if (m_ConfiguredDatabases.ContainsKey(key))
                    m_ConfiguredDatabases[key] = cdcp;
                else
                    m_ConfiguredDatabases.Add(key, cdcp);
                result.Check(SaveConfiguredDatabases());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Reloads first so the list reflects stored configuration. A failed load is only recorded,
        /// and the list is still built from whatever dictionary is in memory.
        /// </summary>
        public IResult GetConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> configsList)
        {
            CResult result = CResult.New("GetConfiguredDatabasesInfos");
            // Config errors are recorded in result but do not stop the list from being built.
            result.Check(LoadConfiguredDatabases());

            // The out parameter is assigned before the try, so it is defined even if an exception
            // is caught later.
            configsList = null;

            try
            {
                configsList = new List<IConfiguredDatabaseInfo>();
                foreach (CConfiguredDatabaseParameters cdp in m_ConfiguredDatabases.Values)
                {
                    configsList.Add(new CConfiguredDatabaseInfo(cdp.ConfDBInfo));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Registered in InternalPrepare as the default plugin's configured-parameters delegate. It
        /// fills icdp.PluginParams with a copy of the stored parameters; when no entry matches,
        /// icdp is left unchanged and the result is successful.
        /// </summary>
        private IResult GetConfiguredDatabaseParameters(IConfiguredDatabaseParameters icdp)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "GetConfiguredDatabaseParameters",
                new CParamValidator(
                "icdp",
                icdp,
                icdp != null && icdp.ConfDBInfo != null && !String.IsNullOrEmpty(icdp.ConfDBInfo.ServerAndDatabaseName)
           )
       );
            if (!result)
                return result;

            try
            {
                CConfiguredDatabaseParameters cdbi;
                // Square brackets are removed before lookup, e.g. "[Firma1]" becomes "Firma1",
                // matching keys stored without brackets.
                string key = icdp.ConfDBInfo.ServerAndDatabaseName.Replace("[", "").Replace("]", "");
                //Konfiguracja bazy danych
                if (m_ConfiguredDatabases.TryGetValue(key, out cdbi))
                {
                    // Cloning keeps the caller's changes from altering the cached configuration.
                    icdp.PluginParams = cdbi.PluginParams.Clone();
                    // A stored true value of CreateMisingDB is turned off in the copy handed out,
                    // so the caller does not receive a set create flag from saved configuration.
                    if (icdp.PluginParams.Contains("CreateMisingDB") && icdp.PluginParams.GetHoldedBoolValue("CreateMisingDB"))
                    {
                        icdp.PluginParams.HoldOnBoolValue("CreateMisingDB", false);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Maps one flag to the three-argument overload: connect when not creating, create when
        /// creating, and do not exit on cancel.
        /// </summary>
        IResult OpenDBForm(bool bCreate)
        {
            return OpenDBForm(!bCreate, bCreate, false);
        }

        /// <summary>
        /// Shows the attach wizard modally; any result other than OK is reported as a
        /// DALPluginConfigurationCanceledException for the default plugin instance.
        /// </summary>
        IResult OpenDBForm(bool canConnect, bool canCreate, bool exitAppOnCancel)
        {
            var result = EVRIVIKParamsValidator.Validate("MSSQLModule.OpenDBForm");

            try
            {
                using (var form = new AttachFirmWizardForm())
                {
                    // The wizard needs the default registration's id, so RegisterPlugins must have
                    // run before this is called.
                    form.PluginGuid = m_plugReg.RuntimeRegUId;
                    // Closing the dialog in any way but OK, including Cancel or the window close
                    // button, counts as cancellation.
                    if (DialogResult.OK != form.ShowDialog())
                    {
                        var e = new DALPluginConfigurationCanceledException(m_plugReg.Instance);
                        result.Add(e);
                    }
                    if (!result.Success)
                        return result;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Sprawdza czy konfiuracja wtyczki jest wymagana i otwiera odpowiednie okna w miarę potrzeby.
        /// </summary>
        /// <param name="args">Parametry konfiguracji DAL.</param>
        /// <returns>Rezultat.</returns>
        private IResult DALFInitialization_DALConfigurationRequired(DALConfigurationRequiredEventArgs args)
        {
            // Runs only when the session allows UI. Parameter errors from plugin initialization
            // are first shown as readable messages, then the three wizard switches are read from
            // the DAL UI configuration and the database wizard is opened.
            CResult result = CResult.New("Obsługa konfiguracji DAL");

            try
            {
                if (FCommonServer.CurrentSession.UiAllowed)
                {
                    //tutaj wylapujemy bledy lacznosci i odpowiednio komunikujemy w kolejnym wywolaniu walidacji, wcześniej tworzymy jeden wyjątek
                    if (args.PluginsInitializationResult.Error)
                    {
                        // A copy of the initialization result receives the explanatory infos, so
                        // the framework's own result object is not altered.
                        CResult tempresult = new CResult(args.PluginsInitializationResult);

                        // Only DALPluginParameterIncorrectException errors are translated; the
                        // true argument is passed to GetErrors as given.
                        foreach (DALPluginParameterIncorrectException dpe in tempresult.GetErrors<DALPluginParameterIncorrectException>(true))
                        {
                            // Parameter names compare in lower case, so "SQLServer" and
                            // "sqlserver" give the same message; unknown names add no info.
                            switch (dpe.ParamName.ToLower())
                            {
                                case "database":
                                    tempresult.AddInfo("Baza danych nie istnieje lub jest niedostępna");
                                    break;
                                case "sauser":
                                    tempresult.AddInfo("Nieudane uwierzytelnienie użytkownika dla administracyjnego połączenia do serwera bazy danych");
                                    break;
                                case "username":
                                    tempresult.AddInfo("Nieudane uwierzytelnienie użytkownika dla połączenia do serwera bazy danych");
                                    break;
                                case "sqlserver":
                                    tempresult.AddInfo("Nieudane połączenie z serwerem bazy danych");
                                    break;
                            }
                        }

                        // The combined result, including the original errors, is shown before the
                        // wizard opens.
                        UserInteraction.ShowResult(tempresult);
                    }

                    // Fallback values used when a key is absent from the UI configuration.
                    bool ifConnectDB = true, ifCreateDB = false, exitAppOnCancel = true;

                    DALUIConfiguration dALUIConfiguration = args.DALUIConfiguration;
                    object value = dALUIConfiguration.GetValue(m_plugReg.RuntimeRegUId, "IfConnectDB");
                    if (value != null)
                    {
                        // Only a value whose text equals "True" exactly gives true; "true" or "1"
                        // give false.
                        ifConnectDB = value.ToString() == bool.TrueString;
                    }
                    value = dALUIConfiguration.GetValue(m_plugReg.RuntimeRegUId, "IfCreateDB");
                    if (value != null)
                        ifCreateDB = value.ToString() == bool.TrueString;
                    value = dALUIConfiguration.GetValue(m_plugReg.RuntimeRegUId, "ExitAppOnCancel");
                    if (value != null)
                        exitAppOnCancel = value.ToString() == bool.TrueString;

                    //otworz okno dostepu do bazy danych
                    result.Check(OpenDBForm(ifConnectDB, ifCreateDB, exitAppOnCancel));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Operacje w poczatkowej fazie konfiguracji DAL
        /// </summary>
        /// <returns>Rezultat.</returns>
        public IResult DALFInitialization_ConfigurationInProgress(object sender, ref DALUIConfigurationEventArgs cfg)
        {
            // Declares the three boolean switches for the default plugin that
            // DALFInitialization_DALConfigurationRequired reads back by the same names.
            CResult result = new CResult(Resource.UIConfigurationError);

            result.Check(cfg.UIConfigurationValues.Add(
                this.m_plugReg.RuntimeRegUId,
                "IfConnectDB",
                new bool_UIConfigurationElement(true, true)));
            result.Check(cfg.UIConfigurationValues.Add(
                this.m_plugReg.RuntimeRegUId,
                "IfCreateDB",
                new bool_UIConfigurationElement(false, true)));

            // The declared initial value here is false, while the reader falls back to true only
            // when the key is missing altogether.
            result.Check(cfg.UIConfigurationValues.Add(
                this.m_plugReg.RuntimeRegUId,
                "ExitAppOnCancel",
                new bool_UIConfigurationElement(false, true)));
            
            return result;
        }

        /// <summary>
        /// Called by the framework for TransactionException and DALTransactionException. Aborted
        /// transactions are only traced. Any other failure is recorded and, from the time since the
        /// previous failure, counted as critical, sporadic or too frequent to report. The finally
        /// block asks the application to exit once the critical count passes the maximum; otherwise
        /// it marks a CResult as failed.
        /// </summary>
        private void TransactionsSubsystemDown(IResult res, Exception e)
        {
            lock (m_transfails)
            {
                // This early return is outside the try, so the finally below does not run: no
                // record, no count change, and res is not marked as failed.
                if (e is TransactionAbortedException)
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "MSSQLModule.TransactionsSubsystemDown", "MSDTC: Transaction aborted",
                        e
                    );
                    return;
                }
                try
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "MSSQLModule.TransactionsSubsystemDown", "DTC nie działa",
                        res
                    );
                    // Recorded before the interval check, so the span below always compares this
                    // failure with the one before it.
                    m_transfails.Add(new _transfail(res));

                    // The first failure has no predecessor and always gets the plain notice in the
                    // else branch.
                    if (m_transfails.Count > 1)
                    {
                        int i = m_transfails.Count;
                        // Example: previous failure at 10:00:00 and this one at 10:02:30 give a 2
                        // min 30 s span.
                        TimeSpan span = m_transfails[i - 1].timestamp.Subtract(m_transfails[i - 2].timestamp);
                        // Both bounds are strict: a span of exactly 20 s or exactly 5 min falls to
                        // the else branch.
                        if ((span > new TimeSpan(0, 0, mincriticalreportintervalsec)) && (span < new TimeSpan(0, criticalfreqeverymin, 0)))
                        {//występuje w okresie mniejszym niż criticalfreqeverymin
                            m_criticalFailsCount++;
                            // Trace with failures 2 min apart: the 2nd failure shows warning 1,
                            // the 3rd warning 2, the 4th the final warning, and the 5th raises the
                            // count to 4, so the finally requests exit.
                            if (m_criticalFailsCount < maxcriticalFailsCount)
                            {
                                UserInteraction.ShowResult(
                                    EVRIVIKUtility.FormatString(
                                        "Ostrzeżenie nr {0}.\n Występują powtarzające się problemy z dostępem do usługi systemowej MS DTC.\n Jeśli problem nie zostanie usunięty, po ostrzeżeniu nr {1} aplikacja zakończy pracę. Proszę koniecznie poinformować administratora systemu. \n (Kombinacja klawiszy \"Lewy Alt+PrintScreen\" skopiuje zawartość tego okna do schowka.)\n Należy skonfigurować MSDTC zgodnie z dokumentacją i zapewnić odpowiednie zasoby. \n\n Ostatnia operacja zmiany danych nie powiodła się.",
                                        m_criticalFailsCount,
                                        maxcriticalFailsCount),
                                    "Problem z dostępem do usług systemowych",
                                    PossibleInteractions.OK,
                                    InteractionType.Error,
                                    res);
                            }
                            else if (m_criticalFailsCount == maxcriticalFailsCount)
                            {
                                // Final warning shown when the count reaches the maximum exactly;
                                // the next critical repeat pushes it over and ends the
                                // application.
                                UserInteraction.ShowResult(
                                    EVRIVIKUtility.FormatString(
                                        " Występują powtarzające się problemy z dostępem do usługi systemowej MS DTC.\n Jeśli problem nie zostanie usunięty, przy następnym wystąpieniu problemu aplikacja zakończy pracę. Proszę koniecznie poinformować administratora systemu. \n (Kombinacja klawiszy \"Lewy Alt+PrintScreen\" skopiuje zawartość tego okna do schowka.)\n Należy skonfigurować MSDTC zgodnie z dokumentacją i zapewnić odpowiednie zasoby. \n\n Ostatnia operacja zmiany danych nie powiodła się.",
                                        m_criticalFailsCount,
                                         maxcriticalFailsCount),
                                    "Problem z dostępem do usług systemowych",
                                    PossibleInteractions.OK,
                                    InteractionType.Error,
                                    res);
                            }
                        }
                        else
                        {
                            // A quiet period of more than one hour clears the critical count, so
                            // later repeats start counting from warning 1 again.
                            if (span > new TimeSpan(spancriticalcountresethour, 0, 0))
                            {
                                m_criticalFailsCount = 0;
                            }
                            // Spans of 20 s or less show nothing, though the finally still marks
                            // res as failed.
                            if (span > new TimeSpan(0, 0, mincriticalreportintervalsec))
                            {
                                UserInteraction.ShowResult("Występują sporadyczne problemy z dostępem do usług systemowych (MS DTC).\n Proszę poinformować administratora systemu. \n (Kombinacja klawiszy \"Lewy Alt+PrintScreen\" skopiuje zawartość tego okna do schowka.)\n Należy skonfigurować MSDTC zgodnie z dokumentacją i zapewnić odpowiednie zasoby. \n\n Ostatnia operacja zmiany danych nie powiodła się.", "Problem z dostępem do usług systemowych", PossibleInteractions.OK, InteractionType.Error, res);
                            }
                        }
                    }
                    else
                    {
                        // The first recorded failure is always reported, whatever the count.
                        UserInteraction.ShowResult("Wystąpił problem z dostępem do usług systemowych(MS DTC).\n Proszę poinformować administratora systemu. \n (Kombinacja klawiszy \"Lewy Alt+PrintScreen\" skopiuje zawartość tego okna do schowka.)\n Należy skonfigurować MSDTC zgodnie z dokumentacją i zapewnić odpowiednie zasoby. \n\n Ostatnia operacja zmiany danych nie powiodła się.", "Problem z dostępem do usług systemowych", PossibleInteractions.OK, InteractionType.Error, res);
                    }
                }
                catch (Exception) //jeśli próba poinformowania (jeden lub drugi UserInteraction.) nie powiodła się, należy wyłączyć
                {
                    // If showing any message throws, the module treats the failure as
                    // unrecoverable: it tries one more message, traces the whole history and
                    // requests exit.
                    UserInteraction.ShowResult("Nie działa MS DTC. Należy je skonfigurować na serwerze MSSQL i na stacji roboczej wg dokumentacji. Aplikacja przerwie pracę.", "Źle skonfigurowane DTC", PossibleInteractions.OK, InteractionType.Error, res);
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "MSSQLModule.TransactionsSubsystemDown", "DTC nie działa", m_transfails.ToArray());
                    EVRIVIKUtility.Verify(FCore.RequestApplicationExit());
                }
                finally
                {
                    try
                    {
                        // Runs after every non-aborted failure, including after the catch, so the
                        // count check and failure marking happen on each path.
                        if (m_criticalFailsCount > maxcriticalFailsCount)
                        {
                            UserInteraction.ShowResult("Nie działa MS DTC. Należy je skonfigurować na serwerze MSSQL i na stacji roboczej wg dokumentacji. Aplikacja przerwie pracę.", "Źle skonfigurowane DTC", PossibleInteractions.OK, InteractionType.Error, res);
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "MSSQLModule.TransactionsSubsystemDown", "DTC nie działa", m_transfails.ToArray());
                            EVRIVIKUtility.Verify(FCore.RequestApplicationExit());
                        }
                        else if (res is CResult)
                        {
                            ((CResult)res).AddInfo("Ostatnia operacja zmiany danych nie powiodła się. Proszę ponowić próbę");
                            ((CResult)res).SetFailure();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception while ending or marking the result also leads to an exit
                        // request.
                        EVRIVIKUtility.Verify(FCore.RequestApplicationExit());
                    }
                }
            }
        }


        /// <summary>
        /// Handler for FTimeManagement.ExternalDateTimeProvider. It runs the GetTime command and
        /// puts the server's DateTime into e.Item; without an attached module, or with a reply
        /// lacking the "Default" entry, it throws DALException to the caller.
        /// </summary>
        private void SQLServerExternalTimeProvider(object sender, ItemEventArgs<DateTime> e)
        {
            // Guards against querying the server before the module is attached.
            if (Controller.State != ModuleState.Attached)
                throw new DALException("Brak połączenia z serwerem SQL.");

            DataTable table = new GetTimeDataTable();
            // Uses the GetTime command that the entity-registration handler bound to the
            // GetTimeDataTable name.
            CDALRequest request = new CDALRequest("EVRIVIKReservedCommand.GetTime", table);
            DateTime iniTime = DateTime.Now;
            IDALResult iDALResult = DALFExec.ExecuteCmd(request);
            IResult result = iDALResult;        

            EVRIVIKUtility.Verify(iDALResult);
            TimeSpan resultDiff = DateTime.Now - iniTime;
            // An empty ResultData or one without "Default" is treated as a bad server reply.
            if (result.ResultData.Count == 0 ||!result.ResultData.ContainsKey("Default"))
                throw new DALException("Zła odpowiedź serwera SQL na pytanie o czas serwerowy");
            // The cast throws InvalidCastException if the server returns a non-DateTime value.
            DateTime serverTime = (DateTime)result.ResultData["Default"];
            serverTime.Subtract(resultDiff);
            e.Item = serverTime;
        }


        /// <summary>
        /// Subscribes the time provider only when a current session is open; otherwise no provider
        /// is attached.
        /// </summary>
        private void AttachSQLServerExternalTimeProvider()
        {
            if (Lorvomex.Common.Defs.FCommonServer.CurrentSessionOpened)
            {
                if (Lorvomex.Common.Defs.FCommonServer.CurrentSession.CommonDataInitialized)
                {
                    // With common data initialized, the subscription is made inside a
                    // CommonDataSessionScope; the handler itself is the same in both branches.
                    using (CommonDataSessionScope cssc = new CommonDataSessionScope())
                    {
                        FTimeManagement.ExternalDateTimeProvider += new EventHandler<ItemEventArgs<DateTime>>(SQLServerExternalTimeProvider);
                    }
                }
                else
                {
                    FTimeManagement.ExternalDateTimeProvider += new EventHandler<ItemEventArgs<DateTime>>(SQLServerExternalTimeProvider);
                }
            }
        }
        /// <summary>
        /// Wewnętrzne procedury inicjalizacji modułu.
        /// </summary>
        /// <returns>Rezultat.</returns>
        public override IResult InternalPrepare()
        {
            // Runs the base preparation first and stops on its error, then registers the plugins;
            // a failed registration returns before any event hooks are attached.
            CResult result = CResult.New(ModuleResources.ModuleInternalPrepare, ((IModule)this).Name);
            result.Add(base.InternalPrepare());
            if (result.Error)
                return result;
            try
            {
                //rejestracja pluginów
                if (!(bool)result.Check(RegisterPlugins()))
                    return result;
                // Attached after RegisterPlugins, so the GetTime command's plugins exist before
                // the provider can be called.
                AttachSQLServerExternalTimeProvider();

                // The DAL configuration dialogs are hooked only in sessions that allow UI.
                if (FCommonServer.CurrentSession.UiAllowed)
                {
                    DALFInitialization.DALConfigurationRequired += DALFInitialization_DALConfigurationRequired;
                    DALFInitialization.ConfigurationInProgress += DALFInitialization_ConfigurationInProgress;
                }

                // Paired with the unsubscriptions in InternalUnprepare.
                FDatabase.AskUserAboutFixingDatabaseProperties += OnAskUserAboutFixingDBProperties;
                FDatabase.AskUserAboutUninstallDisabledModules += OnAskUserAboutUninstallDisabledModules;
                // The same handler serves both transaction exception types, so both feed one
                // failure history and one critical count.
                result.Add(
                        FCore.RegisterActionOnCriticalEvents(
                        typeof(TransactionException),
                        TransactionsSubsystemDown
                    )
                );
                result.Add(
                        FCore.RegisterActionOnCriticalEvents(
                        typeof(DALTransactionException),
                        TransactionsSubsystemDown
                    )
                );

                // Conflicts for this module's configuration entry are merged by
                // ResolvePluginConfigProblems, which acts only on the key MODULE_GUID.
                result.Add(FContext.RegisterMergeConflictResolver(((IModule)this).Guid, ResolvePluginConfigProblems));
                // Keyed by the default registration's runtime id, which RegisterPlugins has just
                // set.
                result.Add(FDALPlugin.RegisterPluginConfiguredDatabaseParametersDelegate(m_plugReg.RuntimeRegUId, GetConfiguredDatabaseParameters));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// User-scope configuration key for the "do not show again" choice of the
        /// compatibility-level question.
        /// </summary>
        private const string CompLevMsgKey = "CL_{7E18561A-9FF0-4393-B580-AB5181DB25BF}";

        /// <summary>
        /// Asks whether to change the compatibility level of PropertiesToFix[0]; the caller ensures
        /// exactly one property with both values present. Declining, or a dialog suppressed by the
        /// user's stored choice, adds SkippedCorrectCLException to the result. Ticking the checkbox
        /// stores false under CompLevMsgKey.
        /// </summary>
        private IResult CompatibilityLevelMsg(FixDatabasePropertiesQuestionEventsArgs args)
        {

            CResult result = new CResult("CompatibilityLevelMsg");

            // Defaults to showing the question when no setting exists or its stored value is null.
            object data = true;
            bool exist = false;

            result.CheckAndVerify(
                FConfig.EntityExists(CompLevMsgKey, ConfigEntryScope.User, out exist));

            if (exist)
            {
                result.CheckAndVerify(
                        FConfig.GetEntityValue(
                            CompLevMsgKey,
                            ConfigEntryScope.User, out data
                        )
                    );
                if(data == null)
                {
                    data = true;
                }
            }
            // During a database upgrade the question is shown even if the user chose not to see it
            // again.
            bool show = DatabaseUpgradingScope.Upgrading || (bool)data;

            CheckBoxOptions chb = new CheckBoxOptions(!DatabaseUpgradingScope.Upgrading, false, "Nie pokazuj ponownie");
            // Short-circuit: when show is false the dialog is never opened and the property is
            // reported as skipped.
            if (!show || DaltedorMessageBox.Show((IWin32Window)null,
    String.Format("Compatibility Level ma ustawioną wartość [{0}], która obniża wydajność. \n" +
    "Zalecana jest zmiana na wartość [{1}]. \n" +
    "Czy Compatibility Level ma zostać przestawiona na właściwy poziom?",
    args.PropertiesToFix[0].ProperitesValue, args.PropertiesToFix[0].ProperitesRecomendedValue),
    Resource.ChangeCLevTitle,
    MessageBoxButtons.YesNo, MessageBoxIcon.None,
            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, chb) != DialogResult.Yes)
            {
                // A skipped compatibility level is reported through this exception rather than the
                // generic property exception.
                result.Add(new SkippedCorrectCLException(args.PropertiesToFix[0]));
            }
            // chb.Checked is read whether or not the dialog was shown.
            if (chb.Checked)
            {
                // Errors from storing the choice go into interResult, which is not merged into the
                // returned result.
                CResult interResult = new CResult(
                    (FConfig.EntityExists(CompLevMsgKey, ConfigEntryScope.User, out exist)));
                if (exist)
                {
                    interResult.CheckAndVerify(
                        FConfig.SetEntityValue(
                            CompLevMsgKey,
                            false,
                            ConfigEntryScope.User
                        )
                    );
                }
                else
                {
                    interResult.CheckAndVerify(
                        FConfig.DefineEntity(
                           CompLevMsgKey,
                            false,
                            ConfigEntryScope.User
                        )
                    );
                }
                //save configuration
                interResult.CheckAndVerify(
                   DALFInitialization.SaveDatabaseConfig());
            }
            return result;
        }
        /// <summary>
        /// Handles the framework question before database properties are fixed. Properties the user
        /// declines are returned as entries in the result; without UI, or with an empty list, the
        /// result stays empty.
        /// </summary>
        private IResult OnAskUserAboutFixingDBProperties(object sender, FixDatabasePropertiesQuestionEventsArgs args)
        {
            CResult result = new CResult("OnAskUserAboutFixingDBProperties");

            try
            {
                if (FCommonServer.CurrentSession.UiAllowed)
                {
                    // A single compatibility-level property with both current and recommended
                    // values gets the dedicated dialog; any other single property gets the generic
                    // Yes/No question.
                    if (args.PropertiesToFix.Length == 1)
                    {
                        // The property name is compared ignoring case.
                        if (
                            String.Compare(args.PropertiesToFix[0].ProperitesName, "compatibility level", StringComparison.OrdinalIgnoreCase) == 0
                            && !String.IsNullOrEmpty(args.PropertiesToFix[0].ProperitesValue) && !String.IsNullOrEmpty(args.PropertiesToFix[0].ProperitesRecomendedValue)
                        )
                        {
                            result.Add(CompatibilityLevelMsg(args));
                            return result;
                        }
                        else
                            if (UserInteraction.ShowMessage(
                            String.Format(Resource.QuestionChangeDBProperty, args.PropertiesToFix[0].ProperitesName),
                            String.Format(Resource.WrongDBProperty, args.PropertiesToFix[0].ProperitesName),
                            PossibleInteractions.YesNo
                        ) != InteractionResult.Yes)
                        {
                            // The declined property's exception is added to the result.
                            result.Add(args.PropertiesToFix[0]);
                        }
                    }
                    else if (args.PropertiesToFix.Length > 1)
                    {
                        // For names A and B the loop builds ", A, B", and Remove(0, 1) below drops
                        // only the first comma, giving " A, B".
                        string props = String.Empty;
                        foreach (IncorrectDatabasePropertiesException ex in args.PropertiesToFix)
                        {
                            props += String.Format(", {0}", ex.ProperitesName);
                        }
                        // The list is non-empty here because this branch requires more than one
                        // property, so the string is never empty when removing.
                        props = props.Remove(0, 1);

                        if (UserInteraction.ShowMessage(
                            String.Format(Resource.QuestionChangeDBProperties, props),
                            Resource.WrongDBProperties,
                            PossibleInteractions.YesNo
                        ) != InteractionResult.Yes)
                        {
                            // One question covers all properties; a refusal reports every one of
                            // them.
                            foreach (IncorrectDatabasePropertiesException ex in args.PropertiesToFix)
                            {
                                result.Add(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Any answer other than Yes, including closing the dialog, cancels the uninstall through
        /// args.CancelEvent; the result only carries exceptions.
        /// </summary>
        private IResult OnAskUserAboutUninstallDisabledModules(object sender, UninstallingModulesEventArgs args)
        {
            CResult result = new CResult("OnUninstallingDisabledModules");

            try
            {
                InteractionResult res = UserInteraction.ShowMessage(
                        String.Format(
                            Resource.UninstallDisabledModulesQuestion,
                            Environment.NewLine
                        ),
                        Resource.UninstallDisabledModulesTitle,
                        PossibleInteractions.YesNo,
                        InteractionType.Warning
                    );

                if (res != InteractionResult.Yes)
                {
                    args.CancelEvent("Nie zostały odinstalowane wyłączone moduły");
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }


        /// <summary>
        /// Uruchomienie modułu z obsługą wyjątków.
        /// </summary>
        /// <param name="controller">Kontroler modułu.</param>
        /// <returns>Rezultat.</returns>
        protected override IResult Controller_StartModule(IModuleController controller)
        {
            CResult result = CResult.New(ModuleResources.ModuleStart, ((IModule)this).Name);

            result.Add(
                base.Controller_StartModule(controller)
            );

            // Module-specific start work runs only after the base start succeeded.
            if (result.Error)
                return result;

            try
            {
                // Data history is deinitialized and then initialized again, so each module start
                // begins from a fresh initialization.
                result.AddAndVerify(FDataHistory.Deinitialize());
                result.AddAndVerify(FDataHistory.Initialize());

                var form = FOGS.UsingOGSMainForm;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Zatrzymanie modułu z obsługą wyjątków.
        /// </summary>
        /// <param name="controller">Kontroler modułu.</param>
        /// <returns>Rezultat.</returns>
        protected override IResult Controller_StopModule(IModuleController controller)
        {
            CResult result = CResult.New(ModuleResources.ModuleStop, ((IModule)this).Name);
            try
            {
                var form = FOGS.UsingOGSMainForm;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            // The base stop runs after this module's own stop work and even if that work failed.
            result.Add(base.Controller_StopModule(controller));

            return result;
        }

        /// <summary>
        /// Wewnętrzne procedury deinicjalizacji modułu.
        /// </summary>
        /// <returns>Rezultat.</returns>
        public override IResult InternalUnprepare()
        {
            var result = CResult.New(ModuleResources.ModuleInternalUnprepare, ((IModule)this).Name);

            try
            {
                // Detaches the two FDatabase handlers attached in InternalPrepare before base
                // deinitialization runs.
                FDatabase.AskUserAboutFixingDatabaseProperties -= OnAskUserAboutFixingDBProperties;
                FDatabase.AskUserAboutUninstallDisabledModules -= OnAskUserAboutUninstallDisabledModules;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            result.Add(base.InternalUnprepare());

            return result;
        }

        /// <summary>
        /// Procedura wczytuje konfigurację modułu z obiektu właściwego konkretnej aplikacji.
        /// </summary>
        /// <param name="controller">kontroler modułu.</param>
        /// <param name="workstConfig">Konfiguracja stacji roboczej.</param>
        /// <returns>Rezultat.</returns>
        protected override IResult Controller_LoadModuleConfiguration(IModuleController controller, object workstConfig)
        {
            var result = CResult.New(ModuleResources.ModuleLoadConfiguration, ((IModule)this).Name);

            // The workstConfig argument is not used; configured databases are read from FConfig.
            result.Check(LoadConfiguredDatabases());

            return result;
        }

        /// <summary>
        /// Procedura zapisuje konfigurację modułu w obiekcie właściwym konkretnej aplikacji.
        /// </summary>
        /// <param name="controller">Kontroler modułu.</param>
        /// <param name="workstConfig">Konfiguracja lokalna stacji roboczej.</param>
        /// <returns>Rezultat.</returns>
        protected override IResult Controller_SaveModuleConfiguration(IModuleController controller, out object workstConfig)
        {
            var result = CResult.New(ModuleResources.ModuleSaveConfiguration, ((IModule)this).Name);
            // Nothing is returned for the application object; configured databases are persisted
            // by SaveConfiguredDatabases whenever they change.
            workstConfig = null;

            return result;
        }


        /// <summary>
        /// Merge callback registered with FContext. For the key MODULE_GUID it edits the
        /// ConfiguredDatabases in dstValue using srcValue and the two timestamps; other keys are
        /// left untouched. The "." key is never added or removed by the merge loops.
        /// </summary>
        void ResolvePluginConfigProblems(string keyName, object srcValue, ref object dstValue, DateTime storedTimestamp, DateTime currentTimestamp)
        {
            if (keyName == MODULE_GUID)
            {
                ConfiguredDatabases DB = dstValue as ConfiguredDatabases;
                ConfiguredDatabases SDB = srcValue as ConfiguredDatabases;
                // If the destination is not a ConfiguredDatabases (null included), the source
                // object is taken as it is.
                if (DB == null)
                {
                    dstValue = SDB;
                    return;
                }
                else if (SDB == null)
                {
                    // With no usable source the destination is kept unchanged.
                    return;
                }

                IList<string> list = new List<string>();
                foreach (var pair in DB)
                {
                    if (pair.Key == ".")
                        continue;
                    string key = pair.Key;
                    // A destination entry missing from the source is dropped only if it was last
                    // modified before storedTimestamp; e.g. with storedTimestamp 12:00, an entry
                    // modified at 11:00 is removed and one modified at 12:30 is kept.
                    if (!SDB.ContainsKey(key) && DB[key].ConfDBInfo.LastModified < storedTimestamp)
                    {
                        list.Add(key);
                    }
                }
                // Removal runs in a second loop because changing a SortedDictionary while
                // enumerating it throws InvalidOperationException.
                foreach (var key in list)
                {
                    if (DB.ContainsKey(key))
                        DB.Remove(key);
                }

                // Source entries either replace a destination entry or are added as new ones.
                foreach (var pair in SDB)
                {
                    if (pair.Key == ".")
                        continue;
                    string key = pair.Key;
                    if (DB.ContainsKey(key))
                    {

                        // Entries present on both sides take the source value only when
                        // currentTimestamp is earlier than storedTimestamp.
                        if (currentTimestamp < storedTimestamp)
                        {
                            DB[key] = SDB[key];
                        }

                    }
                    else if (m_ConfiguredDatabases.LoadDateTime < SDB[key].ConfDBInfo.LastModified)
                    {
                        // New source entries are added only if modified after this module last
                        // loaded its configuration; e.g. LoadDateTime 10:00 admits an entry
                        // modified at 10:05 but not one from 09:55.
                        DB.Add(key, SDB[key]);
                    }
                }
            }
        }

        #region IPluginParemetersProvider Members

        /// <summary>
        /// Parametry plugina. 
        /// </summary>
        public DALPluginParameterHolderList PluginParameters
        {
            // Filled by RegisterPlugins from FDALPlugin.GetCurrentParameters; null before that.
            get { return pluginParams; }
        }

        /// <summary>
        /// Pobiera odwołanie do identyfikatora wtyczki.
        /// </summary>
        public Guid PluginGuid
        {
            get
            {
                // Requires RegisterPlugins to have assigned m_plugReg.
                return m_plugReg.RuntimeRegUId;
            }
        }

        #endregion

        #region ICreateCompanyWizardPagesProvider Members

        /// <summary>
        /// Builds the create-company wizard in order: server and user page, new database page,
        /// administrator users page, ordinary users page and the final create page. Exceptions are
        /// collected into the result, leaving any pages already added in the list.
        /// </summary>
        public IResult GetWizardPages(out IList<IDaltedorWizardPage> wizardPages)
        {
            CResult result = new CResult("Tworzenie stron wizarda");
            wizardPages = new List<IDaltedorWizardPage>();

            try
            {
                var dbuserpage = new DBUserServerPage();
                dbuserpage.SetIsAccountCreatorOnUserControl(false);
                // Server-name changes on the first page are re-raised through OnServerNameChange,
                // which the two users pages subscribe to below.
                dbuserpage.OnServerNameChange += OnServerNameChangeInform;
                wizardPages.Add(dbuserpage);
                wizardPages.Add(new NewDBPage());
                var userspage1 = new DBUsersPage(admin: true, joinCompany: false);
                // Each call adds the new pages' handlers to the shared module-level event field.
                OnServerNameChange += userspage1.ServerNameChanged;
                wizardPages.Add(userspage1);
                var userspage2 = new DBUsersPage(admin: false, joinCompany: false);
                OnServerNameChange += userspage2.ServerNameChanged;
                wizardPages.Add(userspage2);
                wizardPages.Add((IDaltedorWizardPage)new CreateCompanyPage());

            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Re-raises the server page's event with this module as sender; the null check skips
        /// raising when no page is subscribed.
        /// </summary>
        public void OnServerNameChangeInform(object sender, ServerNamePassEventArgs e)
        {
            if (OnServerNameChange != null)
            {
                OnServerNameChange(this, e);
            }
        }

        /// <summary>
        /// Public delegate field rather than an event, combined with += from GetWizardPages.
        /// </summary>
        public System.EventHandler<ServerNamePassEventArgs> OnServerNameChange; //tego pola nie można inicjować ponieważ w trakcie działania programu mogą być już "zaczepione" do niego metody

        #endregion

        #region ICompanyConnectionControlProvider Members

        public DaltedorUIControl CreateConnectionDataControl(CConfiguredDatabaseInfo cdbi)
        {

            // Each call creates a new control whose data supplier wraps the given database info.
            return new CompanyConnDataControl()
            {
                DataSupplier = new CompanyConnDataSupplier(cdbi)
            };
        }

        #endregion

        #region IModuleMenuProvider Members

        /// <summary>
        /// Property to get module menu.
        /// </summary>
        public IModuleMenu Menu
        {
            // Always null, since PrepareModuleMenu returns null.
            get { return PrepareModuleMenu(); }
        }

        #endregion


        #region IModuleIndexesSettings

        public List<string> IndexesSettings
        {
            // Returns a new one-element list on every get.
            get { return new List<string>() { Lorvomex.Modules.DALPlugin.MSSQL.IndexesSettings.SSCommon_IndexesSettings }; }
        }
        #endregion

        #region Prepare Menu

        /// <summary>
        /// Kept as the single source for Menu.
        /// </summary>
        private IModuleMenu PrepareModuleMenu()
        {
            //Nie ma w tym module żadnego menu
            return null;
        }

        #endregion

        #region IDivideCompanyWizardPagesProvider Members

        /// <summary>
        /// Builds the divide-company wizard: application user check, divide check, licence move,
        /// then the divide page.
        /// </summary>
        public IResult GetDivideCompanyWizardPages(out IList<IDaltedorWizardPage> wizardPages)
        {
            CResult result = new CResult("Tworzenie stron wizarda");
            wizardPages = new List<IDaltedorWizardPage>();

            try
            {
                wizardPages.Add(new CheckAppUser4DividePage());
                wizardPages.Add(new Check4DividePage());
                wizardPages.Add(new LicenceMove4DividePage());
                wizardPages.Add(new DivideCompanyPage());
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Skonfigurowane bazy danych zapisywane na stacji roboczej.
        /// </summary>
        [Serializable]
        private class ConfiguredDatabases : SortedDictionary<string, CConfiguredDatabaseParameters>, ICloneable, ICopyFrom
        {
            /// <summary>
            /// Serialized with the dictionary; set to the local time at construction and copied by
            /// CopyFrom.
            /// </summary>
            private DateTime creationDate;
            /// <summary>
            /// Not serialized, so after deserialization it holds default(DateTime) until
            /// LoadConfiguredDatabases sets it.
            /// </summary>
            [NonSerialized]
            private DateTime loadDateTime;

            /// <summary>
            /// Data utworzenia konfiguracji.
            /// </summary>
            public DateTime CreationDate
            {
                get { return creationDate; }
            }

            /// <summary>
            /// Czas wczytania konfiguracji.
            /// </summary>
            public DateTime LoadDateTime
            {
                get { return loadDateTime; }
                set { loadDateTime = value; }
            }

            [OnDeserialized]
            private void OnDeserialized(StreamingContext context)
            {
            }

            /// <summary>
            /// The comparer makes keys case-insensitive and keeps entries sorted by name under
            /// invariant-culture rules.
            /// </summary>
            public ConfiguredDatabases()
                : base(StringComparer.InvariantCultureIgnoreCase)
            {
                creationDate = DateTime.Now;
            }

            /// <summary>
            /// Copy constructor used by Clone; it must use the same comparer so the copy treats
            /// keys alike.
            /// </summary>
            public ConfiguredDatabases(ConfiguredDatabases src)
                : base(StringComparer.InvariantCultureIgnoreCase)
            {
                CopyFrom(src);
            }

            /// <summary>
            /// Two dictionaries are equal when they hold the same count and each key maps to an
            /// equal value; CreationDate and LoadDateTime are ignored.
            /// </summary>
            public override bool Equals(object obj)
            {
                ConfiguredDatabases other = obj as ConfiguredDatabases;
                if (other == null || other.Count != Count)
                    return false;
                foreach (var pair in this)
                {
                    if (!other.ContainsKey(pair.Key))
                        return false;
                    if (!this[pair.Key].Equals(other[pair.Key]))
                        return false;
                }
                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// CopyFrom adds the source entries without calling Clone on the values.
            /// </summary>
            public object Clone()
            {
                return new ConfiguredDatabases(this);
            }

            /// <summary>
            /// Copies entries and both dates; a source that is not a ConfiguredDatabases (null
            /// included) is ignored.
            /// </summary>
            public void CopyFrom(object source)
            {
                ConfiguredDatabases src = source as ConfiguredDatabases;
                if (src != null)
                {
                    foreach (var pair in src)
                    {
                        // Add throws ArgumentException on a key already present, so this is meant
                        // for an empty target such as the one from the copy constructor.
                        Add(pair.Key, pair.Value);
                    }
                    creationDate = src.CreationDate;
                    loadDateTime = src.LoadDateTime;
                }
            }
        }
    }
}
