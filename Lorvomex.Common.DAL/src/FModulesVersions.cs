/*
 * Keeps, for each server session, the system versions and modules that the running program
 * registers, and reads and writes their rows in the modules-versions table. RegisterSystemVersions
 * must run before RegisterModule, which builds, for each registered system version, the module
 * version that goes with it. The query methods merge table rows read through
 * _GetModulesVersionsReader with that registry to decide which modules need install or upgrade and
 * which are enabled or disabled, and changes are written through _SaveModuleVersion. Enabling and
 * disabling follow linked module codes recursively. Most public methods catch exceptions into the
 * returned CResult instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Transactions;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Klasa implementuje statycznie mechanizm obsługi wersji modułów systemu.
	/// </summary>
	/// <remarks>
	/// Wymagana jest sesja z serwera.
	/// </remarks>
	public static class FModulesVersions
	{
		#region Fields

		/// <summary>
		/// Code of the row that stores the system itself next to the module rows; several queries
		/// filter it out or add it to code lists so it is not treated as a module.
		/// </summary>
		public const string SystemCode = "SYS";

		/// <summary>
		/// Command name passed to DALFExec by _GetBeforeCommonDataModulesVersions to look up a
		/// module's version for a registered module that has no row in the modules-versions table.
		/// </summary>
		public const string Command_GetBeforeCDVersion_SA = "GetBeforeCDVersion_SA";

		#endregion Fields

		#region Properties

		/// <summary>
		/// Used as the Name of the system row when SaveSystemVersion writes it and when migration
		/// rewrites that row.
		/// </summary>
		public static string SystemName
		{
			get 
			{
				return FResources.SystemNameInMessage;
			}
        }

        /// <summary>
        /// Gets the registry for the current server session, stored under this class's name; the
        /// first access in a session creates an empty instance and stores it, so each session has
        /// its own registry and FCommonServer.CurrentSession must be available.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string url = typeof(FModulesVersions).Name;
                CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(url);
                if (sessionData == null)
                {
                    sessionData = new CSessionData();
                    FCommonServer.CurrentSession[url] = sessionData;
                }

                return sessionData;
            }
        }

        /// <summary>
        /// Per-session registry shared by every method of the class.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Kept sorted ascending by RegisterSystemVersions, so index 0 is the lowest registered
            /// version and the last index the highest; RegisterModule, SystemVersion and
            /// GetSystemVersion rely on that order.
            /// </summary>
            public List<Version> RegisteredSystemVersions = new List<Version>();
            /// <summary>
            /// Keyed by module code; RegisterModule uses Add, so a second module with the same code
            /// is rejected.
            /// </summary>
            public Dictionary<string, IRegisteredModule> RegisteredModules = new Dictionary<string, IRegisteredModule>();
        } 

        #endregion Properties

        /// <summary>
        /// Runs once per type load: it hooks session opening, and it sets VerifySystemVersion to
        /// false so that by default upgrade checks compare module versions rather than system
        /// versions.
        /// </summary>
        static FModulesVersions()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
			VerifySystemVersion = false;
		}

        /// <summary>
        /// When a session opens, subscribes the entity registration, database migration and
        /// enabled-module-code handlers of this class.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			DALFRegistration.RegisterEntitiesEvent += FModulesVersions.DALFRegistration_RegisterEntitiesEvent;
			FDatabase.MigrateDatabase += FModulesVersions.FDatabase_MigrateDatabase;
            FModules.EnabledModulesCodes += FModules_EnabledModulesCodes;
        }

        /// <summary>
        /// Answers FModules with the codes of the modules whose rows are enabled; the codes are a
        /// lazy Select over the list read from the table.
        /// </summary>
        static void FModules_EnabledModulesCodes(out IEnumerable<string> modulesCodes)
        {
            IList<IRegisteredModule3> modules;
            GetEnabledModules(out modules);
            modulesCodes = modules.Select(m => m.Code);
        }

        /// <summary>
        /// Registers the modules-versions dataset so its table can be used by the data layer.
        /// </summary>
        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
			return DALFRegistration.RegisterEntitiesDefault(new DSModulesVersions());
        }

		#region Service

		/// <summary>
		/// Has no work to do and returns an empty result; the save and read methods still check it
		/// before running.
		/// </summary>
		public static IResult Initialize()
		{
			CResult res = new CResult("Initialize");
			return res;
		}

		public static IResult Deinitialize()
		{
			CResult res = new CResult("Deinitialize");

			return res;
		}

		/// <summary>
		/// Asks the installer whether the modules-versions table exists; installed stays false when
		/// the check throws.
		/// </summary>
		public static IResult IsServiceInstalled(out bool installed)
		{
			CResult res = new CResult("IsServiceInstalled");
			installed = false;

			try
			{
				DSModulesVersions.ModulesVersionsDataTable moduleVersionDT = new DSModulesVersions.ModulesVersionsDataTable();

				res.CheckAndVerify(FDALInstaller.IsTableInstalled(moduleVersionDT, null, out installed));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Creates the modules-versions table; SaveModuleVersion calls it when IsServiceInstalled
		/// reports the table missing.
		/// </summary>
		public static IResult InstallService()
		{
			CResult res = new CResult("InstallService");
			try
			{
				DSModulesVersions.ModulesVersionsDataTable moduleVersionDT = new DSModulesVersions.ModulesVersionsDataTable();

				res.CheckAndVerify(FDALInstaller.InstallTable(moduleVersionDT, null));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// On install, inserts the business line information.
		/// </summary>
		public static IResult Install(IModuleInstallParams installParams)
		{
			CResult res = new CResult("Install");
			try
			{
                res.Add(FDatabase.InsertBusinessLineInfo());
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// On upgrade, inserts the business line information only when UpgradingModuleToVersion
		/// reports that this upgrade reaches version 20.0.
		/// </summary>
		public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
		{
			CResult res = new CResult("Upgrade");
			try
			{
				if (upgradeParams.UpgradingModuleToVersion(new Version(20, 0)))
				{
					res.Add(FDatabase.InsertBusinessLineInfo());
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// With the application unloaded the table is taken as up to date without asking the
		/// database; otherwise the installer decides.
		/// </summary>
		private static bool IsModulesVersionsTableActual()
		{
			bool result = FApplication.State.Equals(ApplicationState.Unloaded);
			if (!result)
			{
				IResult res = FDALInstaller.IsTableActual(new DSModulesVersions.ModulesVersionsDataTable(), out result);
				if (res.Error)
				{
					// Errors of type DALDumyDBException are removed before Verify, so only other
					// errors from the check get through.
					Exception[] errors = res.GetErrors(true, typeof(DALDumyDBException));
					if ((errors != null) && (errors.Length > 0))
					{
						res.RemoveError(errors);
					}

					CResult.Verify(res);
				}
			}
			return result;
        }

		/// <summary>
		/// Zwraca kolumny wersji modułów uzależnione od stanu aktualności modułu.
		/// </summary>
		/// <param name="dt">Tabela, której kolumny mają zostać 'sprawdzone'.</param>
		/// <returns>Listę kolumn pasujacych do stanu aktualności tabeli.</returns>
		private static List<IResultColumn> GetModulesVersionsColumns(DataTable dt)
		{
			// The columns come from dt itself; moduleVersionDT only supplies the Enabled column
			// name, and a new table stands in when dt is of another type.
			List<IResultColumn> result = new List<IResultColumn>();

			DSModulesVersions.ModulesVersionsDataTable moduleVersionDT = dt as DSModulesVersions.ModulesVersionsDataTable;
			if(moduleVersionDT == null)
                moduleVersionDT = new DSModulesVersions.ModulesVersionsDataTable();

            // When the table is up to date every column is returned; otherwise Enabled is left
            // out, so requests built from this list do not select or filter on it.
            if (IsModulesVersionsTableActual())
            {
                foreach (DataColumn column in dt.Columns)
                {
                    result.Add(new CResultColumn(column));
                }
            }
            else
            {
                foreach (DataColumn column in dt.Columns)
                {
                    if (!column.ColumnName.Equals(moduleVersionDT.EnabledColumn.ColumnName))
                        result.Add(new CResultColumn(column));
                }
            }
			return result;
        }
		#endregion

		#region System version

		/// <summary>
		/// Returns a copy of the highest registered system version, the last one after sorting, and
		/// throws when none is registered.
		/// </summary>
		public static Version SystemVersion
		{
			get
			{
                Version systemVersion = null;

                if (SessionData.RegisteredSystemVersions != null && SessionData.RegisteredSystemVersions.Count > 0)
                {
                    systemVersion = (Version)SessionData.RegisteredSystemVersions[SessionData.RegisteredSystemVersions.Count - 1].Clone();
                }

                if (systemVersion == null)
					throw new ModulesVersionsException("Brak zarejestrowanej wersji systemu.");

                return systemVersion;
			}
		}

        #region Register system versions

        /// <summary>
        /// Replaces the list with a sorted copy of the argument, so later changes to the caller's
        /// list do not reach the registry; a null argument ends in a caught exception.
        /// </summary>
        public static IResult RegisterSystemVersions(IList<Version> systemVersions)
		{
            CResult result = EVRIVIKParamsValidator.Validate("RegisterSystemVersions");

			try
			{
				// Set system versions
                SessionData.RegisteredSystemVersions = new List<Version>(systemVersions);
				SessionData.RegisteredSystemVersions.Sort();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;

		}

		/// <summary>
		/// Returns a copy, so callers that change the list do not change the registry.
		/// </summary>
		public static IResult GetRegisteredSystemVersions(out List<Version> systemVersions)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredSystemVersions");
			systemVersions = null;

			try
			{
                systemVersions = new List<Version>(SessionData.RegisteredSystemVersions);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		#endregion

		#endregion 

		#region Register modules

		private static bool MajorMinorEquals(this Version ver1, Version ver2)
		{
			return ver1.Major == ver2.Major && ver1.Minor == ver2.Minor;
		}
		/// <summary>
		/// Builds a copy of the module whose version list has one entry per registered system
		/// version, in ascending system version order, and stores it under the module's code; a
		/// duplicate code makes Dictionary.Add throw, which ends in the result and leaves the first
		/// registration in place.
		/// </summary>
		public static IResult RegisterModule(IRegisteredModule registeredModule)
		{
			CResult result = EVRIVIKParamsValidator.Validate("RegisterModule");

			try
			{
				if(!SessionData.RegisteredSystemVersions.Any())
					throw new ModulesVersionsException("Nie zarejestrowano żadnych wersji systemu bazy danych");

				CRegisteredModule module = new CRegisteredModule(registeredModule);
				module.RegisteredModuleVersions.Clear();

				// Z tego przypisania bierze się ograniczenie
				// Do instalacji i 'aktualizacji' danych nie będą brane moduły posiadające wersję sytemu starszą niż
				// najstarsza wersja systemu zarejestrowanego.
				// Moduły o wersji systemu patch (np. 14.2.1.0) zostaną uwzględnione w run-time,
				// ponieważ GetModulesVersionsToInstallOrUpgrade porównuje je z wersją systemu minor (np. 14.2.0.0)

				Version lowestSysVer = SessionData.RegisteredSystemVersions[0];

				// Module versions declared for a system version at or above the lowest registered
				// one take part in the per-version matching below.
				List<IRegisteredModuleVersion> insideMVs = registeredModule.RegisteredModuleVersions.Where(rmv => rmv.SystemVersion >= lowestSysVer).ToList();
				Version lowestSysVerInYear = new Version(lowestSysVer.Major, 0, 1, 0);
				// Versions declared below the lowest registered system version but within the same
				// major line, for example an entry for 14.1 when the lowest is 14.2.
				List<IRegisteredModuleVersion> outsideMVsInYear = registeredModule.RegisteredModuleVersions.
																	Where(rmv => rmv.SystemVersion < lowestSysVer && rmv.SystemVersion >= lowestSysVerInYear).ToList();
				// When no declared entry sits exactly at the start of the major line, a synthetic
				// one is added whose module version equals that system version, so the list below
				// has at least one candidate.
				if (!outsideMVsInYear.Any(mv => mv.SystemVersion == lowestSysVerInYear))
				{
					outsideMVsInYear.Add(new CRegisteredModuleVersion(lowestSysVerInYear, lowestSysVerInYear));
				}
				
				// Carries the module version from an earlier system version forward to later minor
				// versions for which the module declares nothing.
				Version lastVersion = null;
				foreach (Version sysVer in SessionData.RegisteredSystemVersions)
				{
					// An exact system version match is tried first; only when there is none does a
					// major and minor match pick up patch versions.
					IEnumerable<IRegisteredModuleVersion> sysVerMVs = insideMVs.Where(rmv => rmv.SystemVersion.Equals(sysVer));
					if (!sysVerMVs.Any())
					{
						sysVerMVs = insideMVs.Where(rmv => rmv.SystemVersion.MajorMinorEquals(sysVer));
					}

					// Two declared entries for the same system version cannot be told apart, so
					// registration fails.
					if (sysVerMVs.Count() > 1)
					{
						throw new ModulesVersionsException("Moduł '{0}' rejestruje {1} razy wersję modułu dla wersji {2} {3}",
							registeredModule.Code, sysVerMVs.Count(), sysVer, FResources.SystemNameInMessage_D);
					}

					IRegisteredModuleVersion modVer = sysVerMVs.SingleOrDefault();

					if (modVer == null)
					{
						// A missing entry for a version with minor 0 gets a module version equal
						// to the system version, and that value becomes the one carried forward.
						if (sysVer.Minor == 0)
						{
							modVer = new CRegisteredModuleVersion(sysVer, sysVer);
							lastVersion = sysVer;
						}
						else
						{
							// The first system version with no entry and no carried value takes
							// the highest module version from the entries below the lowest
							// registered version.
							if (lastVersion == null)
							{
								if(outsideMVsInYear.Any())
									lastVersion = outsideMVsInYear.Select(v => v.Version).Max();
								else
									throw new ModulesVersionsException("Brak wersji modułu '{0}' dla wersji {1} {2}", registeredModule.Code, sysVer, FResources.SystemNameInMessage_D);
							}

							modVer = new CRegisteredModuleVersion(lastVersion, sysVer);
						}
					}
					else
					{
						// A matched entry becomes the carried value, and an entry matched only by
						// major and minor has its SystemVersion rewritten to the registered one,
						// so exact lookups such as GetRegisteredModuleVersion find it; this
						// changes the object the caller passed in.
						lastVersion = modVer.Version;

						if (!modVer.SystemVersion.Equals(sysVer) && modVer.SystemVersion.MajorMinorEquals(sysVer))
							modVer.SystemVersion = sysVer;
					}
					module.RegisteredModuleVersions.Add(modVer);
				}

				// Runs after the per-version list is complete.
				module.FetchHighestVersionFromRegistered();
                SessionData.RegisteredModules.Add(module.Code, module);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

        /// <summary>
        /// Returns a new dictionary holding the same module objects: adding or removing entries
        /// leaves the registry unchanged, but changes to a module object are seen by the registry.
        /// </summary>
        public static IResult GetRegisteredModules(out Dictionary<string, IRegisteredModule> registeredModules)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModules");
			registeredModules = null;

			try
			{
                registeredModules = new Dictionary<string, IRegisteredModule>(SessionData.RegisteredModules);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Returns the registered module objects as a list, in the dictionary's enumeration order.
		/// </summary>
		public static IResult GetRegisteredModules(out IList<IRegisteredModule> registeredModules)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModules");
			registeredModules = null;

			try
			{
                registeredModules = SessionData.RegisteredModules.Select(item => item.Value).ToList();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Finds the registered modules that list linkedModuleCode among their linked codes, that
		/// is, the modules that link to it.
		/// </summary>
		public static IResult GetRegisteredLinkedModules(string linkedModuleCode, out IEnumerable<IRegisteredModule3> modules)
		{
			CResult res = new CResult("Pobieranie zarejestrowanych modułów");
			modules = null;

			try
			{
				IList<IRegisteredModule> registeredModules;
				res.Add(GetRegisteredModules(out registeredModules));
				if (res)
				{
					// The query is lazy, so it runs when the caller enumerates it, outside this
					// method's try.
					modules = registeredModules.Select(m => m as IRegisteredModule3).Where(m => m.LinkedModulesCodes.Contains(linkedModuleCode));
				}
			}
			catch
			{
			}

			return res;
		}

		/// <summary>
		/// Returns the codes in a new list, so callers may add to it without changing the registry.
		/// </summary>
		public static IResult GetRegisteredModulesCodes(out IList<string> registeredModulesCodes)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModulesCodes");
			registeredModulesCodes = null;

			try
			{
                registeredModulesCodes = new List<string>(SessionData.RegisteredModules.Keys);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// An unknown code leaves registeredModule null with a successful result, so callers must
		/// check for null themselves.
		/// </summary>
		public static IResult GetRegisteredModule(string moduleCode, out IRegisteredModule registeredModule)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModuleVersions");
			registeredModule = null;

			try
			{
                SessionData.RegisteredModules.TryGetValue(moduleCode, out registeredModule);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// An unknown module is an error, but a system version with no matching entry gives null
		/// with success; matching uses exact Equals on the system version.
		/// </summary>
		public static IResult GetRegisteredModuleVersion(string moduleCode, Version systemVersion, out IRegisteredModuleVersion moduleVersion)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModuleVersion");
			moduleVersion = null;

			try
			{
				IRegisteredModule module;
                if (!SessionData.RegisteredModules.TryGetValue(moduleCode, out module) || module == null)
					throw new ModulesVersionsException("Brak zarejestrowanego modułu '{0}' {1}", moduleCode, FResources.SystemNameInMessage_D);

				foreach (var item in module.RegisteredModuleVersions)
				{
					if (item.SystemVersion.Equals(systemVersion))
					{
						moduleVersion = item;
						break;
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
		/// Removing a code that is not registered does nothing.
		/// </summary>
		public static IResult UnregisterModule(string moduleCode)
		{
			CResult result = EVRIVIKParamsValidator.Validate("UnregisterModule");

			try
			{
                SessionData.RegisteredModules.Remove(moduleCode);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Sets the state on the registry object itself, so every holder of that module sees it; an
		/// unknown code is turned into an error here because GetRegisteredModule alone reports
		/// success.
		/// </summary>
		public static IResult ReportModuleState(string moduleCode, RegisteredModuleState moduleState)
		{
			CResult result = EVRIVIKParamsValidator.Validate("ReportModuleState");
			try
			{
				IRegisteredModule module;
				if(!result.Check(GetRegisteredModule(moduleCode, out module)))
					return result;

				if (module == null)
					throw new ModulesVersionsException("Nie można zaraportować stanu modułu o kodzie '{0}'.\nModuł nie jest zarejestrowany.", moduleCode);

				module.State = moduleState;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Scans all registered modules and keeps those whose State equals moduleState; none
		/// matching gives an empty list.
		/// </summary>
		public static IResult GetRegisteredModulesReportingState(RegisteredModuleState moduleState, out IList<IRegisteredModule> modules)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModulesReportingState");
			modules = null;
			try
			{
				List<IRegisteredModule> retModules = new List<IRegisteredModule>();
                foreach (IRegisteredModule item in SessionData.RegisteredModules.Values)
				{
					if (item.State == moduleState)
						retModules.Add(item);
				}

				modules = retModules;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Same filter as GetRegisteredModulesReportingState, but returns only the codes.
		/// </summary>
		public static IResult GetRegisteredModulesCodesReportingState(RegisteredModuleState moduleState, out IList<String> modulesCodes)
		{
			CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModulesCodesReportingState");
			modulesCodes = null;
			try
			{
				List<String> retModulesCodes = new List<String>();
                foreach (IRegisteredModule item in SessionData.RegisteredModules.Values)
				{
					if (item.State == moduleState)
						retModulesCodes.Add(item.Code);
				}

				modulesCodes = retModulesCodes;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		#endregion

		#region Modules

		/// <summary>
		/// Pobiera, czy podany moduł jest włączony.
		/// </summary>
		/// <param name="moduleCode">Kod modułu, którego stan chcemy poznać.</param>
		/// <param name="isEnabled">Zwracany stan włączanie modułu.</param>
		/// <returns>Wynik działania metody.</returns>
		public static IResult IsModuleEnabled(string moduleCode, out bool isEnabled)
		{
			// Reads only the Enabled column of rows with this code; with several rows the last one
			// read wins, and with no row isEnabled stays false.
			CResult result = CResult.New("Sprawdzenie czy moduł {0} jest włączony", moduleCode);
			isEnabled = false;
			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                List<IResultColumn> resultColumns = new List<IResultColumn> { new CResultColumn(dt.EnabledColumn) };
                List<ICondition> conditions = new List<ICondition> { new CCondition(dt.CodeColumn, moduleCode) };
                CDALRequest req = new CDALRequest(dt, resultColumns, conditions, null, null, null, ResultSetModifiers.DataReader);

				IDALResult dalResult = DALFExec.ExecuteCmd(req);
				result.AddAndVerify(dalResult);

				if (dalResult.DataReader != null)
				{
					try
					{
						while (dalResult.DataReader.Read())
						{
							isEnabled = dalResult.DataReader.GetBoolean(0);
						}
					}
					finally
					{
						// The reader is closed in finally so it does not stay open when GetBoolean
						// throws.
						if (!dalResult.DataReader.IsClosed)
							dalResult.DataReader.Close();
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
		/// Pobiera listę modułów wyłączonych.
		/// </summary>
		/// <param name="modules">Zwraca listę wyłączonych modułów.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult GetDisabledModules(out IList<IRegisteredModule3> modules)
		{
			// Reads the disabled modules once through the private overload and exposes them
			// through the IRegisteredModule3 interface.
			CResult res = new CResult("Pobieranie wyłączonych modułów");
			
			// Pobieranie wyłączonych modułów.
			IList<CModuleDataBaseVersion> modVers;
			// The private overload sets modVers to a new list before its try, so the conversion
			// below gets whatever was read before any error.
			res.Add(FModulesVersions.GetDisabledModules(out modVers));
            modules = modVers.ToList<IRegisteredModule3>();

			return res;
		}

		public static IResult GetDisabledModules(out IList<IModuleDataBaseVersion2> modules)
		{
			// Same as the overload above, exposed as IModuleDataBaseVersion2.
			CResult res = new CResult("Pobieranie wyłączonych modułów");

			// Pobieranie wyłączonych modułów.
			IList<CModuleDataBaseVersion> modVers;
			res.Add(FModulesVersions.GetDisabledModules(out modVers));
            modules = modVers.ToList<IModuleDataBaseVersion2>();

			return res;
		}
        
        /// <summary>
        /// Reads rows whose Enabled is false and, for codes that are registered as
        /// IRegisteredModule3, copies CanDisable, LinkedModulesCodes and ExplicitRemove from the
        /// registry; rows for unregistered codes keep the values CModuleDataBaseVersion gives them.
        /// </summary>
        private static IResult GetDisabledModules(out IList<CModuleDataBaseVersion> modules)
        {
            CResult res = new CResult("Pobieranie wyłączonych modułów z bazy danych");

            DALDataReader reader = null;
            modules = new List<CModuleDataBaseVersion>();
            try
            {
                DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                // _GetModulesVersionsReader drops conditions on columns outside the result set, so
                // when the table is not up to date this filter is dropped and every row is read.
                ICondition con = new CCondition(dt.EnabledColumn, false);
                res.Add(_GetModulesVersionsReader(out reader, con));

                if (res)
                {
                    if (reader != null)
                    {
                        CModuleDataBaseVersion modVer = null;
                        while (reader.Read())
                        {
                            modVer = new CModuleDataBaseVersion();
                            modVer.Read(reader, new Dictionary<string, string>());
							IRegisteredModule registeredModule;
							res.CheckAndVerify(FModulesVersions.GetRegisteredModule(modVer.Code, out registeredModule));
							if (registeredModule != null)
							{
								IRegisteredModule3 registeredModule3 = registeredModule as IRegisteredModule3;
								if (registeredModule3 != null)
								{
									modVer.CanDisable = registeredModule3.CanDisable;
									modVer.LinkedModulesCodes = registeredModule3.LinkedModulesCodes;
									modVer.ExplicitRemove = registeredModule3.ExplicitRemove;
								}
							}
                            modules.Add(modVer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                // The reader is closed here on every path, including failures while reading rows.
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }

            return res;
        }

		/// <summary>
		/// Pobiera listę modułów włączonych.
		/// </summary>
		/// <param name="modules">Zwraca listę włączonych modułów.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult GetEnabledModules(out IList<IRegisteredModule3> modules)
		{
			// Reads the enabled modules once and exposes them through the IRegisteredModule3
			// interface.
			CResult res = new CResult("Pobieranie włączonych modułów");

			// Pobieranie włączonych modułów.
			IList<CModuleDataBaseVersion> modVers;
			res.Add(FModulesVersions.GetEnabledModules(out modVers));
            modules = modVers.ToList<IRegisteredModule3>();

			return res;
		}

		public static IResult GetEnabledModules(out IList<IModuleDataBaseVersion2> modules)
		{
			// Same as the overload above, exposed as IModuleDataBaseVersion2.
			CResult res = new CResult("Pobieranie włączonych modułów");

			// Pobieranie włączonych modułów.
			IList<CModuleDataBaseVersion> modVers;
			res.Add(FModulesVersions.GetEnabledModules(out modVers));
            modules = modVers.ToList<IModuleDataBaseVersion2>();

			return res;
        }

        /// <summary>
        /// Mirror of the disabled-modules reader with Enabled true; the same column check can drop
        /// this filter, and then every row is returned as enabled.
        /// </summary>
        private static IResult GetEnabledModules(out IList<CModuleDataBaseVersion> modules)
        {
            CResult res = new CResult("Pobieranie włączonych modułów z bazy danych");

            DALDataReader reader = null;
            modules = new List<CModuleDataBaseVersion>();
            try
            {
                DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                ICondition con = new CCondition(dt.EnabledColumn, true);
                res.Add(_GetModulesVersionsReader(out reader, con));

                if (res)
                {
                    if (reader != null)
                    {
                        CModuleDataBaseVersion modVer = null;
                        while (reader.Read())
                        {
                            modVer = new CModuleDataBaseVersion();
                            modVer.Read(reader, new Dictionary<string, string>());
							IRegisteredModule registeredModule;
							res.CheckAndVerify(FModulesVersions.GetRegisteredModule(modVer.Code, out registeredModule));
							if (registeredModule != null)
							{
								IRegisteredModule3 registeredModule3 = registeredModule as IRegisteredModule3;
								if (registeredModule3 != null)
								{
									modVer.CanDisable = registeredModule3.CanDisable;
									modVer.LinkedModulesCodes = registeredModule3.LinkedModulesCodes;
									modVer.ExplicitRemove = registeredModule3.ExplicitRemove;
								}
							}
                            modules.Add(modVer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }

            return res;
        }

		/// <summary>
		/// Pobiera listę modułów posiadających pusty zarejestrowany i zainstalowany moduł.
		/// </summary>
		/// <param name="modules">Zwracana lista modułów.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult GetModulesToUninstall(out IList<string> modules)
		{
			CResult result = CResult.New("Pobranie wyłączonych i nie odinstalowanych modułów");
			modules = new List<string>();

			DALDataReader reader = null;
			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();

				CCondition conDisable = new CCondition(dt.EnabledColumn, false);
				CCondition conNoVersion = new CCondition(dt.VersionColumn, SSOperationType.Equal, "0.0.0.0");

				result.AddAndVerify(_GetModulesVersionsReader(out reader, conDisable, conNoVersion));
				if (reader != null)
				{
					CModuleDataBaseVersion currVer = null;
					while (reader.Read())
					{
						currVer = new CModuleDataBaseVersion();
						currVer.Read(reader, new Dictionary<string, string>());
						// Checks Enabled again because the Enabled condition is dropped when the
						// table is not up to date, and then the query returns enabled rows too.
						if (!currVer.Enabled)
						{
							IRegisteredModule registeredMod;
							// Rows for codes that are not registered are skipped.
							result.AddAndVerify(FModulesVersions.GetRegisteredModule(currVer.Code, out registeredMod));
							if (registeredMod != null)
							{
								modules.Add(registeredMod.Code);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (reader != null && !reader.IsClosed)
					reader.Close();
			}
			return result;
		}

		/// <summary>
		/// Zwraca modułu, które zostały zainstalowane (są w bazie danych), ale ,ie zostały zarejestrowane, oraz są włączone.
		/// </summary>
		/// <param name="modules">Lista modułów do zwrócenia.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult GetEnabledNotRegisteredModules(out IList<IModuleDataBaseVersion2> modules)
		{
			// Lists enabled table rows whose code is not registered; the system code is added to
			// the registered list so the system row is not reported.
			CResult result = CResult.New("Pobieranie listy zainstalowanych i nie zarejestrowanych modułów");

			try
			{
				IList<string> registeredModules;
				IList<IModuleDataBaseVersion2> enabledModVers;

				result.AddAndVerify(GetEnabledModules(out enabledModVers));
				result.AddAndVerify(GetRegisteredModulesCodes(out registeredModules));

				// The code list is a fresh copy from GetRegisteredModulesCodes, so adding the
				// system code does not change the registry.
				if (!registeredModules.Contains(SystemCode))
					registeredModules.Add(SystemCode);

				modules =
					enabledModVers.Where(
						m => !registeredModules.Any(
							rm => rm.Equals(m.Code))).ToList();
			}
			catch (Exception ex)
			{
				// On failure the caller gets an empty list rather than null.
				modules = new List<IModuleDataBaseVersion2>();
				result.Add(ex);				
			}

			return result;
		}

		/// <summary>
		/// Loads every row, selects the requested codes and passes the full set along so linked
		/// modules can be found among the same objects; null or empty input does nothing.
		/// </summary>
		public static IResult EnableModules(IEnumerable<string> modulesCodes)
		{
			CResult result = new CResult("Włączenie modułów");
			try
			{
				if (modulesCodes != null && modulesCodes.Count() > 0)
				{
					IList<IModuleDataBaseVersion> modVers;
					result.CheckAndVerify(GetModulesVersions(out modVers));

					var modVers2 = modVers.Select(m => m as IModuleDataBaseVersion2);
					var modVersToEnable = modVers2.Where(m => modulesCodes.Contains(m.Code));

                    result.CheckAndVerify(EnableModules(modVersToEnable, modVers2));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// For each module, sets Enabled, writes the row, then enables the linked modules that are
		/// still disabled by calling itself.
		/// </summary>
		private static IResult EnableModules(IEnumerable<IModuleDataBaseVersion2> modulesToEnable, IEnumerable<IModuleDataBaseVersion2> modulesDBVersion2)
		{
			CResult res = new CResult("Włączanie modułów");

			if (modulesToEnable != null)
			{
				foreach (var modVer2 in modulesToEnable)
				{
					if (modVer2 != null)
					{
						CResult modRes = new CResult(string.Format("Włączanie modułu {0}", modVer2.Name));

						try
						{
							// Enabled is set before the recursion, and the linked-module filter
							// skips enabled objects, so two modules that link to each other do not
							// loop: enabling A enables B, and B's link back to A is skipped.
							if (!modVer2.Enabled)
								modVer2.Enabled = true;

							modRes.CheckAndVerify(FModulesVersions._ModifyModuleVersion(modVer2));

							IRegisteredModule regMod;
							modRes.CheckAndVerify(FModulesVersions.GetRegisteredModule(modVer2.Code, out regMod));

							IRegisteredModule3 regMod3 = regMod as IRegisteredModule3;
							if (regMod3 != null)
							{
								var modulesToEnable2 = modulesDBVersion2.Where(m => !m.Enabled && regMod3.LinkedModulesCodes.Contains(m.Code)).ToList();
								modRes.CheckAndVerify(EnableModules(modulesToEnable2, modulesDBVersion2));
							}
						}
						catch
						{
							res.Add(modRes);
							break;
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Wyłącza zadane moduły.
		/// </summary>
		/// <param name="modulesCodes">Lista kodów modułów do wyłączenia.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult DisableModules(IEnumerable<string> modulesCodes)
		{
			CResult res = new CResult("Wyłączanie modułów");

			if (modulesCodes != null && modulesCodes.Count() > 0)
			{
				try
				{
					IList<IModuleDataBaseVersion2> modVers;
					res.CheckAndVerify(GetEnabledModules(out modVers));

					var modulesToDisable = modVers.Where(m => modulesCodes.Contains(m.Code)).ToList();
					res.CheckAndVerify(DisableModules(modulesToDisable, modVers, new List<string>()));
				}
				catch (Exception ex)
				{
					res.Add(ex);
				}
			}

			return res;
		}

		/// <summary>
		/// Wyłącza moduły podane jako parametr, rekurencyjnie wyłącza z modułami powiązanymi.
		/// </summary>
		/// <param name="modules">Moduły do wyłączenia.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult DisableModules(IEnumerable<IModuleDataBaseVersion2> modules)
		{
			CResult res = new CResult("Wyłączanie modułów");

			if (modules != null && modules.Count() > 0)
			{
				try
				{
					IList<IModuleDataBaseVersion2> enabledModules;
					res.CheckAndVerify(GetEnabledModules(out enabledModules));
					res.CheckAndVerify(DisableModules(modules, enabledModules, new List<string>()));
				}
				catch (Exception ex)
				{
					res.Add(ex);
				}
			}

			return res;
		}

		/// <summary>
		/// Wyłącza moduły podane jako parametr, rekurencyjnie wyłącza z modułami powiązanymi.
		/// </summary>
		/// <param name="modules">Lista modułów do wyłączenia.</param>
		/// <param name="enabledModules">Lista modułów włączonych.</param>
		/// <param name="disabledModules">Lista kodów modułów wyłączonych w aktualnym wywołaniu.</param>
		/// <returns>Wynik działania funkcji.</returns>
		private static IResult DisableModules(IEnumerable<IModuleDataBaseVersion2> modules, IEnumerable<IModuleDataBaseVersion2> enabledModules, IList<string> disabledModules)
		{
			CResult res = new CResult("Wyłączanie modułów");

			foreach (var modVer2 in modules)
			{
				if (modVer2 != null)
				{
					CResult modRes = new CResult(string.Format("Wyłączanie modułu {0}", modVer2.Name));

					try
					{
						if (modVer2.Enabled)
						{
							IRegisteredModule regMod;
							modRes.Add(GetRegisteredModule(modVer2.Code, out regMod));

							IRegisteredModule3 regMod3 = regMod as IRegisteredModule3;
							if (regMod3 != null && regMod3.CanDisable)
							{
								// The module is stopped before its row is saved as disabled.
								modRes.AddAndVerify(FModules.StopModules(new Guid[] { modVer2.Id.GuidId }));

								modVer2.Enabled = false;
								modRes.AddAndVerify(_SaveModuleVersion(modVer2));
								// Recorded so later recursion does not try to disable this module
								// again.
								disabledModules.Add(modVer2.Code);

								// Later checks in this call and in the recursion see this module
								// as no longer enabled.
								enabledModules = enabledModules.Where(em => !em.Code.Equals(modVer2.Code));

								List<IModuleDataBaseVersion2> modulesToDisable = new List<IModuleDataBaseVersion2>();
								foreach (var linkedModuleCode in regMod3.LinkedModulesCodes)
								{
									IRegisteredModule linkedRegisteredMod;
									modRes.AddAndVerify(GetRegisteredModule(linkedModuleCode, out linkedRegisteredMod));
									IRegisteredModule3 linkedRegisteredMod3 = linkedRegisteredMod as IRegisteredModule3;

									// Linked modules already in the current request or already
									// disabled in this run are skipped, as are those registered
									// with ExplicitRemove.
									if (!modules.Any(m => m.Code.Equals(linkedModuleCode)) && !disabledModules.Contains(linkedModuleCode))
									{
										if (linkedRegisteredMod3 == null || !linkedRegisteredMod3.ExplicitRemove)
										{
											var enabledLinkedModule = enabledModules.FirstOrDefault(m => m.Code.Equals(linkedModuleCode));
											if (enabledLinkedModule != null)
											{
												IEnumerable<IRegisteredModule3> enabledLinkedLinkedModules;
												modRes.Add(GetRegisteredLinkedModules(linkedModuleCode, out enabledLinkedLinkedModules));
												// A linked module stays enabled while another
												// enabled module still links to it; for example, A
												// and B both link to C, and disabling A leaves C
												// because B still links to it.
												if (enabledLinkedLinkedModules.Where(l => enabledModules.Any(m => m.Code.Equals(l.Code))).Count() == 0)
												{
													modulesToDisable.Add(enabledLinkedModule);
												}
											}
											else
											{
												// A linked module that is not among the enabled rows
												// is passed on as a new version object built from
												// its registration.
												modulesToDisable.Add(new CModuleDataBaseVersion(linkedRegisteredMod));
											}
										}
									}
								}

								// Linked results are added without verification, so a failure
								// there does not stop this loop.
								modRes.Add(DisableModules(modulesToDisable, enabledModules, disabledModules));
							}
						}
					}
					catch
					{
						// The first failing module adds its result and stops the loop; modules
						// already saved stay disabled.
						res.Add(modRes);
						break;
					}
				}
			}

			return res;
		}

        internal static IResult MarkModulesAsUnistalled(IList<string> codes)
        {
			CResult result = CResult.New("Oznaczenie modułów jako odinstalowane");

			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
				List<IResultColumn> resCols = GetModulesVersionsColumns(dt);

				// Without codes or without the Enabled column there is nothing to mark, so the
				// method does nothing.
				if (codes.Count > 0 && resCols.Any(c => c.Column.ColumnName.Equals(dt.EnabledColumn.ColumnName)))
				{
					List<ICondition> cons = new List<ICondition>();
					foreach (var code in codes)
					{
						// Each condition uses Or, so a row matching any one of the codes is
						// loaded.
						cons.Add(new CCondition(SSLogic.Or, dt.CodeColumn, SSOperationType.Equal, code));
					}

					// This request fills dt with the matching rows that the loop below changes.
					result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest(dt, cons.ToArray())));

					foreach (DSModulesVersions.ModulesVersionsRow row in dt)
					{
						row.Enabled = false;
						row.SystemVersion = "0.0.0.0";
						row.Version = "0.0.0.0";
						row.VersionState = 0;
					}

					result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", dt)));
				} 
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		internal static IResult ForceDisableModules(IEnumerable<IModuleDataBaseVersion> modules)
		{
			CResult result = CResult.New("Wymuszone wyłącznie modułów bez ich deinstalacji");

			try
			{
				if (modules != null && modules.Count() > 0)
				{
					DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
					List<IResultColumn> resCols = GetModulesVersionsColumns(dt);

					if (resCols.Any(c => c.Column.ColumnName.Equals(dt.EnabledColumn.ColumnName)))
					{
						IList<IRegisteredModule3> modules3;
						result.AddAndVerify(GetEnabledModules(out modules3));

						List<string> existsCodes = new List<string>();

						List<ICondition> cons = new List<ICondition>();
						foreach (var m in modules)
						{
							cons.Add(new CCondition(SSLogic.Or, dt.CodeColumn, SSOperationType.Equal, m.Code));
						}

						result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest(dt, cons.ToArray())));

						foreach (DSModulesVersions.ModulesVersionsRow row in dt)
						{
							row.Enabled = false;
							// Codes found here are not inserted again by the loop below.
							existsCodes.Add(row.Code);
						}

						foreach (var m in modules.Where(m => !m.Installed && !existsCodes.Contains(m.Code)))
						{
							DSModulesVersions.ModulesVersionsRow newRow = dt.NewModulesVersionsRow();
							newRow.Code = m.Code;
							newRow.Enabled = false;
							newRow.Guid = m.Id.GuidId;
							newRow.InstallDate = DateTime.Now;
							newRow.Name = m.Name;
							newRow.SystemVersion = "0.0.0.0";
							newRow.Version = "0.0.0.0";
							newRow.VersionState = 0;
							dt.AddModulesVersionsRow(newRow);
						}

						result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", dt)));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		#endregion 

		#region Database version

		/// <summary>
		/// Requires at least one registered system version and one registered module;
		/// _GetAllRegisteredModulesVersionsFromDatabase stops when this fails.
		/// </summary>
		public static IResult CheckRegisteredModulesAndSystemVersions()
		{
			CResult result = new CResult("CheckRegisteredModulesAndSystemVersions");
			try
			{
                if (SessionData.RegisteredSystemVersions == null || SessionData.RegisteredSystemVersions.Count == 0)
					throw new ModulesVersionsException("Brak zarejestrowanych wersji {0}", FResources.SystemNameInMessage_D );

                if (SessionData.RegisteredModules.Count == 0)
					throw new ModulesVersionsException("Brak zarejestrowanych modułów {0}", FResources.SystemNameInMessage_D);
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

        /// <summary>
        /// Kept for compatibility and throws on every call.
        /// </summary>
        [Obsolete, ObsoleteFrom("18.10.10.0")]
		public static IResult CheckModulesVersionsAreActualOrConvertable(EConfigurationProductLine? migrationNeededFrom = null)
		{
            throw new NotSupportedException();
		}

		/// <summary>
		/// Only the result matters: the list of modules to install or upgrade is computed and
		/// thrown away. With database information the check works from that data instead of reading
		/// the table.
		/// </summary>
		public static IResult CheckModulesVersionsAreActualOrConvertable(DatabaseMigrationParameters neededMigrationParameters, DatabaseInformations databaseInformations = null)
		{
			CResult result = new CResult("CheckModulesVersionsAreActualOrConvertable");
            IList<IModuleDataBaseVersion> modulesVersionsToInstallOrUpgrade;
            if (databaseInformations != null)
            {
                result.Check(GetModulesVersionsToInstallOrUpgrade(out modulesVersionsToInstallOrUpgrade, neededMigrationParameters, databaseInformations));
            }
            else
            {
                result.Check(GetModulesVersionsToInstallOrUpgrade(out modulesVersionsToInstallOrUpgrade, neededMigrationParameters));
            }
			return result;
		}

		/// <summary>
		/// Fails when the table, without the system row, holds a module code that is not
		/// registered.
		/// </summary>
		public static IResult CheckInstalledModulesAreRegistered()
		{
			CResult result = new CResult("Sprawdzenie czy są wszystkie moduły wymagane do przeprowadzenia konwersji");
			try
			{
                IList<String> moduleCodes;
				IList<IModuleDataBaseVersion> modulesVersionsDatabase;
				result.AddAndVerify(_GetModulesVersionsFromDatabase(out modulesVersionsDatabase, false));
                result.AddAndVerify(GetRegisteredModulesCodes(out moduleCodes));
				if (modulesVersionsDatabase.Any(m => !moduleCodes.Contains(m.Code)))
				{
					result.Add(new ModulesVersionsException("Nie są zarejestrowane wszystkie moduły wymagane do przeprowadzenia konwersji"));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Keeps only the installed entries of the install-or-upgrade list, which are the upgrades.
		/// </summary>
		public static IResult GetModulesVersionsToUpgrade(out IList<IModuleDataBaseVersion> versions)
		{
			CResult result = new CResult("GetModulesVersionsToUpgrade");
			versions = null;
			try
			{
				IList<IModuleDataBaseVersion> modulesVersionsToInstallOrUpgrade;

				result.CheckAndVerify(GetModulesVersionsToInstallOrUpgrade(out modulesVersionsToInstallOrUpgrade));
				
				versions = new List<IModuleDataBaseVersion>();
				foreach (var item in modulesVersionsToInstallOrUpgrade)
				{
					if (item.Installed)
					{
						versions.Add(item);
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
        /// When true, checks compare each module's SystemVersion with the registered system
        /// versions; when false, they compare the module's Version with the versions its
        /// registration lists.
        /// </summary>
        static public bool VerifySystemVersion
        {
            get;
            set;
        }
        /// <summary>
        /// Kept for compatibility and throws on every call.
        /// </summary>
        [Obsolete, ObsoleteFrom("18.10.10.0")]
        public static IResult GetModulesVersionsToInstallOrUpgrade(out IList<IModuleDataBaseVersion> versions, EConfigurationProductLine? migrationNeededFrom)
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Same check with no product line migration parameters.
		/// </summary>
		public static IResult GetModulesVersionsToInstallOrUpgrade(out IList<IModuleDataBaseVersion> versions)
		{
            return GetModulesVersionsToInstallOrUpgrade(out versions, (DatabaseMigrationParameters)null);
		}

        /// <summary>
        /// Works from supplied database information rather than the table: the system row must be
        /// in state OK, the database must not be newer than the program, and each enabled module
        /// must be at a known version; modules not installed or below the highest version are
        /// returned.
        /// </summary>
        private static IResult GetModulesVersionsToInstallOrUpgrade(out IList<IModuleDataBaseVersion> versions, DatabaseMigrationParameters neededMigrationParameters, DatabaseInformations databaseInformations)
        {
            CResult result = new CResult("GetModulesVersionsToInstallOrUpgrade");
            versions = null;

            try
            {
                if (databaseInformations != null &&
                    !Lorvomex.Common.Defs.ExtensionMethods.IsEmptyVersion(databaseInformations.SystemVersion))
                {
                    // The state of the system row decides first; First throws when there is no
                    // system row, and that exception ends in the result.
                    var versionState = databaseInformations.ModulesVersions.First(d => d.Code.Equals(FModulesVersions.SystemCode))?.VersionState;
                    if (versionState != EVersionState.OK)
                    {
                        if (versionState == EVersionState.UpgradeError || versionState == EVersionState.Upgrading)
                            result.Add(new LastDBConversionFailedException("Konwersja danych {0} do wersji '{1}' nie zakończyła się poprawnie", FResources.SystemNameInMessage_D, versionState));
                        else if (versionState == EVersionState.Installing || versionState == EVersionState.InstallError)
                            result.Add(new ModulesVersionsException("Instalacja danych {0} w wersji '{1}' nie zakończyła się poprawnie", FResources.SystemNameInMessage_D, versionState));
                        else
                            result.Add(new ModulesVersionsException("Niepoprawny stan danych {0}: '{1}:{2}'", FResources.SystemNameInMessage_D, EVRIVIKEnumDescription.GetDescription(versionState), versionState));
                        return result;
                    }

                    List<Version> registeredVersions = new List<Version>();
                    result.CheckAndVerify(FModulesVersions.GetRegisteredSystemVersions(out registeredVersions));

                    // Source system version of a product line migration; a database version
                    // missing from the registry is accepted only when it equals this value.
                    Version migratedFrom = neededMigrationParameters != null ? FContainer.GetComponent<IProductLineMigrationSupplier>().GetMigrationSourceSystemVersion(neededMigrationParameters.ActualProductLine) : null;

                    string targetDatabaseName = string.Empty;
                    // True only for two configured business lines, when the service locator is set
                    // and it reports a multi-company database; such databases skip the per-module
                    // newer and unsupported checks below.
                    bool isMultiCompanyDatabase =
                        (FConfig.ConfigBusinessLine.Equals(FApplication.GetConfigBusinessLine("Lorvomex ERP")) ||
                         FConfig.ConfigBusinessLine.Equals(FApplication.GetConfigBusinessLine("Lorvomex Kadry i Płace"))) &&
                        FServiceLocator.IsSet && FServiceLocator
                                         .GetInstance<IMultiCompanyDatabaseCMN>()
                                         .IsMultiCompanyDatabase(FDatabase.ServerName, FDatabase.DatabaseName, ref targetDatabaseName);

                    if (FModulesVersions.VerifySystemVersion)
                    {
                        //musza byc wersje systemowe zarejestrowane i pasujace
                        if (DatabaseOpeningScope.Opening || !isMultiCompanyDatabase)
                        {
                            if (databaseInformations.SystemVersion > FModulesVersions.SystemVersion)
                            {
                                result.Add(new SystemOrModuleVersionTooHihgException(databaseInformations.SystemVersion,
                                    "Baza danych jest w nowszej wersji {0} od wersji aktualnie uruchomionego programu {1}.\nOtwórz bazę w nowszej wersji {2}.",
                                    databaseInformations.SystemVersion,
                                    FModulesVersions.SystemVersion,
                                    FResources.SystemNameInMessage_D));
                                return result;
                            }

                            // A database version the program does not register fails unless it is
                            // the migration source.
                            if (!registeredVersions.Contains(databaseInformations.SystemVersion))// Modules are in version which isn't supported
                            {
                                if (neededMigrationParameters == null || migratedFrom == null || migratedFrom != databaseInformations.SystemVersion)
                                {
                                    result.Add(new IncompatibleModulesVersionsException("Baza danych {0} jest w wersji {1} nieobsługiwanej przez program i nie ma możliwości jej skonwertowania.",
                                                                                 FResources.SystemNameInMessage_D,
                                                                                 databaseInformations.SystemVersion));
                                    return result;
                                }
                            }
                        }
                    }

                    // Counts installed rows with a non-empty version; with more than one row, the
                    // system row and at least one module must be installed. For example, three
                    // rows with only the system row installed give a count of 1, which fails.
                    int installedModulesCount = databaseInformations.ModulesVersions.Count(v => v.Installed &&
                                                                                                !Lorvomex.Common.Defs.ExtensionMethods.IsEmptyVersion(v.Version));
                    // Series of the ERP modules and SYS module was installed
                    if ((installedModulesCount < 2 && databaseInformations.ModulesVersions.Count > 1) ||
                        installedModulesCount < 1)
                    {
                        result.Add(new IncompatibleModulesVersionsException("Brak wymaganych modułów. Baza danych '{1}' nie jest poprawną bazą {0}.", FResources.SystemNameInMessage_D, FDatabase.DatabaseName));
                        return result;
                    }

                    versions = new List<IModuleDataBaseVersion>();
                    foreach (var mv in databaseInformations.ModulesVersions)
                    {
                        // The system row was checked above and is not a module to install or
                        // upgrade.
                        if (mv.Code.Equals(FModulesVersions.SystemCode))
                            continue;

                        // Disabled modules are skipped entirely.
                        if (mv.Enabled)
                        {
                            if (mv.VersionState != EVersionState.OK)
                            {
                                if (mv.VersionState == EVersionState.UpgradeError || mv.VersionState == EVersionState.Upgrading)
                                    result.Add(new LastDBConversionFailedException("Konwersja danych modułu '{0}' do wersji '{1}' nie zakończyła się poprawnie: {2}", mv.Name, mv.Version, mv.VersionInfo));
                                else if (mv.VersionState == EVersionState.Installing || mv.VersionState == EVersionState.InstallError)
                                    result.Add(new ModulesVersionsException("Instalacja danych modułu '{0}' w wersji '{1}' nie zakończyła się poprawnie: {2}", mv.Name, mv.Version, mv.VersionInfo));
                                else
                                    result.Add(new ModulesVersionsException("Niepoprawny stan danych modułu '{0}': '{1}: {2}'", mv.Name, mv.VersionState.GetDescription(), mv.VersionInfo));
                            }
                            else
                            {
                                // Picks what to compare according to VerifySystemVersion.
                                IEnumerable<Version> versionsToCompare;
                                Version moduleVersions, maxSystemVersion;
                                if (FModulesVersions.VerifySystemVersion)
                                {
                                    //w folderach znajdują się pliki scriptów do konwersji z aktualnej wersji systemu
                                    // na najnowszą wersję systemu
                                    moduleVersions = mv.SystemVersion;
                                    maxSystemVersion = FModulesVersions.SystemVersion;
                                    versionsToCompare = registeredVersions;
                                }
                                else
                                {
                                    moduleVersions = mv.Version;
                                    IRegisteredModule regMod;
                                    result.CheckAndVerify(FModulesVersions.GetRegisteredModule(mv.Code, out regMod));
                                    versionsToCompare = regMod.RegisteredModuleVersions.Select(rmv => rmv.Version);
                                    maxSystemVersion = versionsToCompare.Max();
                                }
                                if (!isMultiCompanyDatabase)
                                {
                                    if (moduleVersions > maxSystemVersion)
                                    {
                                        result.Add(new IncompatibleModulesVersionsException(
                                            "Baza danych modułu '{1}' jest w wersji {2} nowszej od uruchomionej wersji {0}.\nProszę otworzyć bazę w nowszej wersji {0}.",
                                                                                             FResources.SystemNameInMessage_D, mv.Name, moduleVersions));
                                        // Break ends the loop, so later modules are not examined;
                                        // entries added before stay in the list.
                                        break;
                                    }
                                    else
                                    {
                                        // An installed module at a version the registry does not
                                        // list fails unless its SystemVersion equals the migration
                                        // source.
                                        if (mv.Installed && !moduleVersions.IsEmptyVersion() && !versionsToCompare.Contains(moduleVersions))//sprawdzenie czy jest w rejestrze
                                        {
                                            if (neededMigrationParameters == null || migratedFrom == null || migratedFrom != mv.SystemVersion)
                                            {
                                                result.Add(new IncompatibleModulesVersionsException(
                                                    "Baza danych modułu '{1}' jest w wersji {2} nieobsługiwanej przez aktualną wersję {0} i nie ma możliwości jej skonwertowania.",
                                                    FResources.SystemNameInMessage_D, mv.Name, moduleVersions));
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Once any error is in the result, including a bad state on an
                                // earlier module, later modules are no longer added.
                                if (result)
                                {
                                    // Example with VerifySystemVersion false and registered
                                    // versions 2.0 and 2.1: a row at 2.0 differs from the maximum
                                    // 2.1 and is added, while a row at 2.1 is not.
                                    if ((!mv.Installed || moduleVersions != maxSystemVersion))//instalacja nie istniejąca lub upgrade
                                    {
                                        versions.Add(mv);//bedzie uruchamiana konwersja
                                    }

                                }
                            }
                        }
                    }
                }
                else
                    throw new ModulesVersionsException("Brak zarejestrowanej wersji systemu");
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
		
        #region CheckModulesInstallOrUpgradeNeeded

		/// <summary>
		/// Reads the table merged with the registry, takes the system row out, and applies the same
		/// checks as the overload that takes database information to the remaining modules.
		/// </summary>
		internal static IResult GetModulesVersionsToInstallOrUpgrade(out IList<IModuleDataBaseVersion> versions, DatabaseMigrationParameters neededMigrationParameters)
		{
			CResult result = new CResult("GetModulesVersionsToInstallOrUpgrade");
			versions = null;
			try
			{
                IList<IModuleDataBaseVersion> modulesVersions = null;
				// The merged list keeps only registered codes and the system row, and adds
				// not-installed entries with empty versions for registered modules missing from
				// the table.
				result.CheckAndVerify(_GetAllRegisteredModulesVersionsFromDatabase(out modulesVersions, true));
                
                IModuleDataBaseVersion systemVersion = null;
                if (modulesVersions != null)
				{
					List<Version> registeredVersions = new List<Version>();
					result.CheckAndVerify(FModulesVersions.GetRegisteredSystemVersions(out registeredVersions));

                    Version migratedFrom = neededMigrationParameters != null ? FContainer.GetComponent<IProductLineMigrationSupplier>().GetMigrationSourceSystemVersion(neededMigrationParameters.ActualProductLine) : null;

					// The system row is taken out, so the counts and the module loop below see
					// only modules.
					systemVersion = modulesVersions.FirstOrDefault(v => string.Equals(v.Code, FModulesVersions.SystemCode));
					if (systemVersion != null)
						modulesVersions.Remove(systemVersion);


                    if (systemVersion.VersionState != EVersionState.OK)
					{
						if (systemVersion.VersionState == EVersionState.UpgradeError || systemVersion.VersionState == EVersionState.Upgrading)
							result.Add(new LastDBConversionFailedException("Konwersja danych {0} do wersji '{1}' nie zakończyła się poprawnie", FResources.SystemNameInMessage_D, systemVersion.SystemVersion));
						else if (systemVersion.VersionState == EVersionState.Installing || systemVersion.VersionState == EVersionState.InstallError)
							result.Add(new ModulesVersionsException("Instalacja danych {0} w wersji '{1}' nie zakończyła się poprawnie", FResources.SystemNameInMessage_D, systemVersion.SystemVersion));
						else
							result.Add(new ModulesVersionsException("Niepoprawny stan danych {0}: '{1}:{2}'", FResources.SystemNameInMessage_D, systemVersion.VersionState.GetDescription(), systemVersion.VersionInfo));
						return result;
					}

                    string targetDatabaseName = string.Empty;
                    bool isMultiCompanyDatabase =
                        (FConfig.ConfigBusinessLine.Equals(FApplication.GetConfigBusinessLine("Lorvomex ERP")) ||
                         FConfig.ConfigBusinessLine.Equals(FApplication.GetConfigBusinessLine("Lorvomex Kadry i Płace"))) &&
                        FServiceLocator.IsSet && FServiceLocator
                                         .GetInstance<IMultiCompanyDatabaseCMN>()
                                         .IsMultiCompanyDatabase(FDatabase.ServerName, FDatabase.DatabaseName, ref targetDatabaseName);

                    if (FModulesVersions.VerifySystemVersion)
					{
                        //musza byc wersje systemowe zarejestrowane i pasujace
                        if (DatabaseOpeningScope.Opening || !isMultiCompanyDatabase)
                        {
                            if (systemVersion.SystemVersion > FModulesVersions.SystemVersion)
                            {
                                result.Add(new SystemOrModuleVersionTooHihgException(systemVersion.SystemVersion,
                                    "Baza danych jest w nowszej wersji {0} od wersji aktualnie uruchomionego programu {1}.\nOtwórz bazę w nowszej wersji {2}.",
                                    systemVersion.SystemVersion,
                                    FModulesVersions.SystemVersion,
                                    FResources.SystemNameInMessage_D));
                                return result;
                            }

                            if (!registeredVersions.Contains(systemVersion.SystemVersion))// Modules are in version which isn't supported
                            {
                                if (neededMigrationParameters == null || migratedFrom == null || migratedFrom != systemVersion.SystemVersion)
                                {
                                    result.Add(new IncompatibleModulesVersionsException("Baza danych {0} jest w wersji {1} nieobsługiwanej przez program i nie ma możliwości jej skonwertowania.",
                                                                                 FResources.SystemNameInMessage_D,
                                                                                 systemVersion.SystemVersion));
                                    return result;
                                }
                            }
                        }
                        
                    }

					// With the system row removed, two or more module rows need at least two
					// installed modules and a single row needs one.
					int installedModulesCount = modulesVersions.Count(v => v.Installed &&
                                                                           !Lorvomex.Common.Defs.ExtensionMethods.IsEmptyVersion(v.Version));
                    // Series of the ERP modules and SYS module was installed
                    if ((installedModulesCount < 2 && modulesVersions.Count > 1) ||
                        installedModulesCount < 1)
                    {
						result.Add(new IncompatibleModulesVersionsException("Brak wymaganych modułów. Baza danych '{1}' nie jest poprawną bazą {0}.", FResources.SystemNameInMessage_D, FDatabase.DatabaseName));
                        return result;
                    }

					versions = new List<IModuleDataBaseVersion>();
					foreach (var mv in modulesVersions)
					{
                        // Every entry here comes from CModuleDataBaseVersion objects, which the
                        // code treats as IModuleDataBaseVersion2.
                        IModuleDataBaseVersion2 modVer2 = mv as IModuleDataBaseVersion2;

						if (modVer2.Enabled)
						{
							if (mv.VersionState != EVersionState.OK)
							{
								if (mv.VersionState == EVersionState.UpgradeError || mv.VersionState == EVersionState.Upgrading)
									result.Add(new LastDBConversionFailedException("Konwersja danych modułu '{0}' do wersji '{1}' nie zakończyła się poprawnie: {2}", mv.Name, mv.Version, mv.VersionInfo));
								else if (mv.VersionState == EVersionState.Installing || mv.VersionState == EVersionState.InstallError)
									result.Add(new ModulesVersionsException("Instalacja danych modułu '{0}' w wersji '{1}' nie zakończyła się poprawnie: {2}", mv.Name, mv.Version, mv.VersionInfo));
								else
									result.Add(new ModulesVersionsException("Niepoprawny stan danych modułu '{0}': '{1}: {2}'", mv.Name, mv.VersionState.GetDescription(), mv.VersionInfo));
							}
							else
							{
                                IEnumerable<Version> versionsToCompare;
                                Version moduleVersions, maxSystemVersion;
                                if (FModulesVersions.VerifySystemVersion)
                                {
									//w folderach znajdują się pliki scriptów do konwersji z aktualnej wersji systemu
									// na najnowszą wersję systemu
                                    moduleVersions = mv.SystemVersion;
                                    maxSystemVersion = FModulesVersions.SystemVersion;
                                    versionsToCompare = registeredVersions;
                                }
                                else
                                {
									//konwersja modułu do najnowszwej wersji modułu
                                    moduleVersions = mv.Version;
                                    IRegisteredModule regMod;
                                    result.CheckAndVerify(FModulesVersions.GetRegisteredModule(mv.Code, out regMod));
                                    versionsToCompare = regMod.RegisteredModuleVersions.Select(rmv => rmv.Version);
                                    maxSystemVersion = versionsToCompare.Max();
                                }
								if (!isMultiCompanyDatabase)
								{
                                    if (moduleVersions > maxSystemVersion)
									{
										result.Add(new SystemOrModuleVersionTooHihgException(moduleVersions, 
                                            "Baza danych modułu '{1}' jest w wersji {2} nowszej od uruchomionej wersji {0}.\nProszę otworzyć bazę w nowszej wersji {0}.",
																						 FResources.SystemNameInMessage_D, mv.Name, moduleVersions));
										break;
									}
									else
									{
										if (mv.Installed && !moduleVersions.IsEmptyVersion() && !versionsToCompare.Contains(moduleVersions))//sprawdzenie czy jest w rejestrze
										{
                                            if (neededMigrationParameters == null || migratedFrom == null || migratedFrom != mv.SystemVersion)
										    {
											    result.Add(new IncompatibleModulesVersionsException(
												               "Baza danych modułu '{1}' jest w wersji {2} nieobsługiwanej przez aktualną wersję {0} i nie ma możliwości jej skonwertowania.",
												               FResources.SystemNameInMessage_D, mv.Name, moduleVersions));
											    break;
										    }
                                        }
									}
								}

								if (result)
								{
                                    if ((!modVer2.Installed || moduleVersions != maxSystemVersion))//instalacja nie istniejąca lub upgrade
									{
										versions.Add(mv);//bedzie uruchamiana konwersja
									}
								}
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
		/// The flag is true only when the check succeeds and returns at least one module.
		/// </summary>
		public static IResult CheckModulesInstallOrUpgradeNeeded(out bool installOrUpgradeNeeded)
		{
			CResult result = new CResult("CheckModulesInstallOrUpgradeNeeded");
			installOrUpgradeNeeded = false;

			IList<IModuleDataBaseVersion> modulesVersionsToInstallOrUpgrade;
			if (!result.Check(GetModulesVersionsToInstallOrUpgrade(out modulesVersionsToInstallOrUpgrade)))
				return result;
			installOrUpgradeNeeded = modulesVersionsToInstallOrUpgrade != null && modulesVersionsToInstallOrUpgrade.Count > 0;
			return result;
		}

		/// <summary>
		/// Passing null makes the overload compute the list itself.
		/// </summary>
		public static IResult CheckModulesInstallOrUpgradeNeeded()
		{
            return CheckModulesInstallOrUpgradeNeeded(null);
		}
		
		/// <summary>
		/// When there is work, records ModulesInstallOrUpgradeNeededException as an error and adds
		/// info text listing modules needing data conversion apart from modules needing
		/// installation; an empty list returns a clean result.
		/// </summary>
		public static IResult CheckModulesInstallOrUpgradeNeeded(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade)
		{
            CResult result = CResult.New("CheckModulesInstallOrUpgradeNeeded");
			try
			{
				if (modulesToInstallOrUpgrade == null)
				{
					result.Check(GetModulesVersionsToInstallOrUpgrade(out modulesToInstallOrUpgrade));
				}

				if (modulesToInstallOrUpgrade.Count == 0)
					return result;

				ModulesInstallOrUpgradeNeededException ex = new ModulesInstallOrUpgradeNeededException(modulesToInstallOrUpgrade);
				result.Add(ex);
				result.AddInfo(ex.Message);

				StringBuilder upg = null, inst = null;
				foreach (var mod in modulesToInstallOrUpgrade)
				{
					IModuleDataBaseVersion2 modVer2 = mod as IModuleDataBaseVersion2;

					// Installed modules that are enabled, or that do not expose Enabled, are
					// listed as conversions; the rest are listed as installs.
					if (mod.Installed && (modVer2 == null || modVer2.Enabled))
					{
						if (upg == null)
						{
							upg = new StringBuilder("Następujące moduły wymagają konwersji danych:\n ");
						}

						// Each line shows the readable form of the system version followed by the
						// raw version.
						upg.AppendFormat("'{0}', wersja danych: {1} ({2}).\n ", mod.Name, EVRIVIKUtility.GetReadableVersion(mod.SystemVersion), mod.SystemVersion);
					}
					else
					{
						if (inst == null)
						{
							inst = new StringBuilder("Następujące moduły wymagają instalacji danych: \n");
						}

						inst.AppendFormat("'{0}'.\n ", mod.Name);
					}
				}

				if (upg != null)
				{
					result.AddInfo(upg.ToString());
				}

				if (inst != null)
				{
					result.AddInfo(inst.ToString());
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
        }

        #endregion

        #endregion 

        /// <summary>
        /// Creates the table when it is missing, then updates the matching row or inserts a new one
        /// through _SaveModuleVersion.
        /// </summary>
        public static IResult SaveModuleVersion(IModuleDataBaseVersion ver)
		{
			CResult result = EVRIVIKParamsValidator.Validate("SaveModuleVersion",
														new CParamValidator("ver", ver));

			result.Check(Initialize());
			if (result.Error)
				return result;

			try
			{
				bool installed;

				result.CheckAndVerify(IsServiceInstalled(out installed));
				if (!installed)
				{
					result.CheckAndVerify(InstallService());
				}

				result.CheckAndVerify(_SaveModuleVersion(ver));
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo("Zapisywanie wersji modułu zakończone niepowodzeniem");
			}
			return result;
		}

		#region Get module version

		/// <summary>
		/// When several rows share the name, the last one read is returned.
		/// </summary>
		public static IResult GetModuleVersionByName(string name, out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = EVRIVIKParamsValidator.Validate("GetModuleVersion",
														new CParamValidator("name", name, !string.IsNullOrEmpty(name)));

			if (result.Error)
				return result;

			if (!result.Check(Initialize()))
				return result;

			try
			{
				result.Check(_GetModuleVersionByName(name, out ver));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// When several rows share the code, the last one read is returned.
		/// </summary>
		public static IResult GetModuleVersionByCode(string moduleCode, out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = EVRIVIKParamsValidator.Validate("GetModuleVersion",
														new CParamValidator("moduleCode", moduleCode, !string.IsNullOrEmpty(moduleCode)));

			if (result.Error)
				return result;

			if (!result.Check(Initialize()))
				return result;

			try
			{
                result.Check(_GetModuleVersionByCode(moduleCode, out ver));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Returns the merged table and registry entries without the system row; if Initialize
		/// fails the list is empty.
		/// </summary>
		public static IResult GetModulesVersions(out IList<IModuleDataBaseVersion> versions)
		{
			CResult result = new CResult("GetModulesVersions");
			versions = new List<IModuleDataBaseVersion>();

			if (!result.Check(Initialize()))
				return result;

			result.Check(_GetModulesVersionsFromDatabase(out versions, false));

			return result;
		}

		#endregion

		#region System version
		/// <summary>
		/// Zapisuje wersję systemu bazy danych.
		/// </summary>
		/// <param name="ver">Wersja systemu do zapisania.</param>
		public static IResult SaveSystemVersion(IModuleDataBaseVersion ver)
		{
			// Overwrites the caller's object so the system row always has the system code, the
			// system name and SystemVersion equal to Version.
			ver.Code = SystemCode;
			ver.Name = SystemName;
			ver.SystemVersion = ver.Version;
			return SaveModuleVersion(ver);
		}

		/// <summary>
		/// Reads the system row when the table exists.
		/// </summary>
		public static IResult GetSystemVersion(out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = new CResult("GetSystemVersion");
			if (result.Error)
				return result;

            try
            {
                var installed = false;
                result.CheckAndVerify(IsServiceInstalled(out installed));
                if (installed)
                {
                    result.CheckAndVerify(_GetModuleVersionByCode(SystemCode, out ver));
                }
				// Without a stored row, falls back to the lowest registered system version, but
				// only when at least two versions are registered; with one, ver stays null.
				if (ver == null && SessionData.RegisteredSystemVersions != null && SessionData.RegisteredSystemVersions.Count > 1)
				{
					var systemVersion = (Version)SessionData.RegisteredSystemVersions[0].Clone();
					ver = new CModuleDataBaseVersion();
					ver.Version = systemVersion;
					ver.SystemVersion = systemVersion;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		} 
        #endregion

		/// <summary>
		/// Filters the sorted registry between from and to, inclusive or exclusive. For example,
		/// with 14.2, 14.3 and 15.0 registered and the range 14.2 to 15.0, exclusive gives 14.3 and
		/// inclusive gives all three.
		/// </summary>
		public static IResult GetRegisteredSystemVersionsInRange(Version from, Version to, bool includeFromAndToVersions, out List<Version> versions)
		{
			CResult result = new CResult("GetRegisteredSystemVersionsInRange");
			versions = new List<Version>();

			if (result.Error)
				return result;

			if (!result.Check(Initialize()))
				return result;

			try
			{
                IList<Version> sysVers = SessionData.RegisteredSystemVersions;
				foreach (var item in sysVers)
				{
					if (includeFromAndToVersions)
					{
						if(item >= from && item <= to)
							versions.Add(item);
					}
					else
					{
						if (item > from && item < to)
							versions.Add(item);
					}

				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		#region Utility

		/// <summary>
		/// A null version fails validation and leaves the text empty.
		/// </summary>
		public static IResult GetReadableVersion(Version ver, out string verReadable)
		{
			CResult cra = EVRIVIKParamsValidator.Validate("GetReadableVersion",
				new CParamValidator("ver", ver)
				);
			verReadable = string.Empty;

			if (cra.Error)
				return cra;

			verReadable = EVRIVIKUtility.GetReadableVersion(ver);

			return cra;
        }
		#endregion

		#region Remove module

		/// <summary>
		/// Usuwa wersję modułu z danych.
		/// </summary>
		/// <param name="moduleCode">Nazwa modułu.</param>
		/// <returns>Wynik działania funkcji.</returns>
		public static IResult RemoveModuleVersionByCode(string moduleCode)
		{
			// Deletes the row with this code. For one product line it issues a delete request
			// directly; otherwise it loads the rows and deletes only when exactly one matches, so
			// zero or several matches delete nothing.
			CResult result = EVRIVIKParamsValidator.Validate("RemoveModuleVersionByCode",
														new CParamValidator("moduleCode", moduleCode, null, string.Empty));

			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
			
			    if (FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart)
			    {
                    CDALDeleteRequest req = new CDALDeleteRequest(dt, new CCondition(dt.CodeColumn, moduleCode));
                    result.CheckAndVerify(DALFExec.ExecuteCmd(req));
			    }
			    else
			    {
                    CDALRequest req = new CDALRequest(dt, new CCondition(dt.CodeColumn, moduleCode));
                    result.CheckAndVerify(DALFExec.ExecuteCmd(req));
                    if (dt.Rows.Count == 1)
                    {
                        dt[0].Delete();
                        CDALRequest reqReady = new CDALRequest("EVRIVIKReservedCommandSave", dt);
                        result.CheckAndVerify(DALFExec.ExecuteCmd(reqReady));
                    }
			    }
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		public static IResult RemoveModuleVersion(IIdentifier moduleId)
		{
			// Same as RemoveModuleVersionByCode, matching the identifier against the Id and Guid
			// columns.
			CResult result = EVRIVIKParamsValidator.Validate("RemoveModuleVersionByCode",
														new CParamValidator("moduleId", moduleId, !CIdentifier.IsNullOrEmpty(moduleId)));

			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();

                ICondition modVerId = DALMaker.MakeIdentifierCondition(moduleId, dt.IdColumn,dt.GuidColumn);
                if (FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart)
				{
                    CDALDeleteRequest req = new CDALDeleteRequest(dt, modVerId);
					result.CheckAndVerify(DALFExec.ExecuteCmd(req));
				}
				else
				{
                    CDALRequest req = new CDALRequest(dt, modVerId);
					result.CheckAndVerify(DALFExec.ExecuteCmd(req));
					if (dt.Rows.Count == 1)
					{
						dt[0].Delete();
						CDALRequest reqReady = new CDALRequest("EVRIVIKReservedCommandSave", dt);
						result.CheckAndVerify(DALFExec.ExecuteCmd(reqReady));
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Has no catch, so an exception while reading reaches the caller after the finally closes
		/// the reader; with several rows for the code the last one read is returned.
		/// </summary>
		private static IResult _GetModuleVersionByCode(string code, out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = EVRIVIKParamsValidator.Validate("_GetModuleVersionByCode",
														new CParamValidator("code", code, !string.IsNullOrEmpty(code)));
			int count = 0;
			CModuleDataBaseVersion modVerMin = null;
			DALDataReader reader = null;
			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
				ICondition con = new CCondition(dt.CodeColumn, code);
				result.Check(_GetModulesVersionsReader(out reader, con));
				if (result.Success)
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							modVerMin = new CModuleDataBaseVersion();
							modVerMin.Read(reader, new Dictionary<string, string>());

							count++;
						}
					}
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			ver = modVerMin;

			if (result.Error)
				result.AddInfo( "Błąd odczytu obiektu wersji modułu" );
			return result;
		}

		/// <summary>
		/// Same as _GetModuleVersionByCode but filters on the name column.
		/// </summary>
		private static IResult _GetModuleVersionByName(string name, out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = EVRIVIKParamsValidator.Validate("_GetModuleVersionByName",
														new CParamValidator("name", name, !string.IsNullOrEmpty(name)));

			CModuleDataBaseVersion modVerMax = null;
			int count = 0;
			DALDataReader reader = null;
			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
				ICondition con = new CCondition(dt.NameColumn, name);
				result.Check(_GetModulesVersionsReader(out reader, con));
				if (result.Success)
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							modVerMax = new CModuleDataBaseVersion();
							modVerMax.Read(reader, new Dictionary<string, string>());
							count++;
						}
					}
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			ver = modVerMax;

			if (result.Error)
				result.AddInfo( "Błąd odczytu obiektu wersji modułu" );
			return result;
		}

		/// <summary>
		/// Matches on the Id or Guid column and returns early when the reader request fails; the
		/// finally still closes any reader.
		/// </summary>
		private static IResult _GetModuleVersion(IIdentifier id, out IModuleDataBaseVersion ver)
		{
			ver = null;
			CResult result = EVRIVIKParamsValidator.Validate("_GetModuleVersion",
														new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id)));

			DALDataReader reader = null;
			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                ICondition con = DALMaker.MakeIdentifierCondition(id, dt.IdColumn,dt.GuidColumn);
                result.Check(_GetModulesVersionsReader(out reader, con));

				if (!result.Success)
				{
					return result;
				}

				int count = 0;
				CModuleDataBaseVersion modVerMin = null;
				if (result.Success)
				{
					if (reader != null)
					{
						while (reader.Read())
						{
							modVerMin = new CModuleDataBaseVersion();
							modVerMin.Read(reader,new Dictionary<string, string>());

							count++;
						}
					}
				}
				ver = modVerMin;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			if (result.Error)
				result.AddInfo( "Błąd odczytu obiektu wersji modułu" );
			return result;
		}

		/// <summary>
		/// Reads every row of the table into version objects and adjusts the names and codes of
		/// some older rows in memory only; the stored rows are not changed here.
		/// </summary>
		private static IResult _GetModulesVersionsFromTable(out IList<IModuleDataBaseVersion> versions)
		{
			CResult result = new CResult("_GetModulesVersionsFromTable");
			versions = null;
            
            DALDataReader reader = null;
			try
			{
				// The null argument becomes a null condition array, so no filter is applied.
				result.CheckAndVerify(_GetModulesVersionsReader(out reader, null));

				if (reader != null)
				{
					versions = new List<IModuleDataBaseVersion>();
					while (reader.Read())
					{
                        CModuleDataBaseVersion modVer = new CModuleDataBaseVersion();

						modVer.Read(reader, new Dictionary<string, string>());

						// For module rows with a system version below 14.3, three fixed words are
						// removed from the name wherever they occur and the ends are trimmed;
						// spaces inside the name stay.
						if (modVer.SystemVersion < new Version(14, 3) && modVer.Code != SystemCode)
						{
							string newName = modVer.Name.Replace("Cyvetro", string.Empty).Replace("Lorvomex", string.Empty).Replace("Start", string.Empty).Trim();
							if (!string.Equals(newName, modVer.Name))
							{
								modVer.Name = newName;
							}
						}

						// Records below 18.0 stored under code ZENTEDEX are read as KIP.
						if (modVer.SystemVersion < new Version(18, 0) && modVer.Code.Equals("ZENTEDEX"))
						{
							modVer.Code = "KIP";
						}

						versions.Add(modVer);
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			return result;
        }

		/// <summary>
		/// Zwraca wszystkie zarejestrowane moduły.
		/// </summary>
		private static IResult _GetModulesVersionsFromDatabase(out IList<IModuleDataBaseVersion> versions)
		{
			// Returns the table rows, or an empty list when the table is missing, plus registered
			// modules without a row whose version the earlier storage lookup finds; rows for codes
			// that are not registered are kept.
			CResult result = new CResult("_GetModulesVersionsFromDatabase");
			versions = null;

			try
			{
				bool installed;

				result.CheckAndVerify(IsServiceInstalled(out installed));
				if (installed)
				{
					result.CheckAndVerify(_GetModulesVersionsFromTable(out versions));
				}
				else
					versions = new List<IModuleDataBaseVersion>();

				Dictionary<string, IModuleDataBaseVersion> currVers = new Dictionary<string, IModuleDataBaseVersion>();

				foreach (IModuleDataBaseVersion ver in versions)
				{
					// Dictionary.Add throws when two records map to the same code, for example a
					// ZENTEDEX row renamed to KIP next to an existing KIP row.
					currVers.Add(ver.Code, ver);
				}

                Dictionary<string, IModuleDataBaseVersion> newVers = new Dictionary<string, IModuleDataBaseVersion>();

                foreach (IRegisteredModule regMod in SessionData.RegisteredModules.Values)
				{
					if (!currVers.ContainsKey(regMod.Code))
					{
						CModuleDataBaseVersion newVer = new CModuleDataBaseVersion(regMod);
						newVer.PreviousVersion = null;
						// An empty Version (0.0) marks the version as not found yet; the check
						// after the lookup relies on that.
						newVer.SystemVersion = new Version();
						newVer.Version = new Version();
						newVers.Add(regMod.Code, newVer);
					}
				}

				result.CheckAndVerify(_GetBeforeCommonDataModulesVersions(newVers));

				foreach (var newModVer in newVers)
				{
					// A registered module whose lookup finds nothing keeps version 0.0 and is left
					// out.
					if (newModVer.Value.Version != new Version())
					{
						versions.Add(newModVer.Value);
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
		/// Drops the system row when withSystem is false; a null list from the inner call becomes
		/// empty.
		/// </summary>
		private static IResult _GetModulesVersionsFromDatabase(out IList<IModuleDataBaseVersion> versions, bool withSystem)
		{
			CResult result = new CResult( _GetModulesVersionsFromDatabase(out versions) );

			versions = versions ?? new List<IModuleDataBaseVersion>();

			try
			{
				if (!withSystem)
					versions = versions.Where(v => !string.Equals(v.Code, SystemCode)).ToList();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Keeps only versions below versionToCompare; null keeps everything.
		/// </summary>
		private static IResult _GetModulesVersionsFromDatabase(out IList<IModuleDataBaseVersion> versions, Version versionToCompare)
		{
			CResult result = new CResult( _GetModulesVersionsFromDatabase(out versions) );
			versions = versions ?? new List<IModuleDataBaseVersion>();

			try
			{
				if (versionToCompare != null)
					versions = versions.Where(v => v.Version < versionToCompare).ToList();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Same as the overload below, without the system row.
		/// </summary>
		private static IResult _GetAllRegisteredModulesVersionsFromDatabase(out IList<IModuleDataBaseVersion> versions)
		{
            return _GetAllRegisteredModulesVersionsFromDatabase(out versions, false);
		}

		/// <summary>
		/// Refuses to run unless modules and system versions are registered, keeps the system row
		/// (when asked) and rows of registered codes, and appends not-installed entries with empty
		/// versions for registered modules that still have no entry.
		/// </summary>
		private static IResult _GetAllRegisteredModulesVersionsFromDatabase(out IList<IModuleDataBaseVersion> versions, bool withSystem)
		{
			CResult result = new CResult("_GetAllRegisteredModulesVersionsFromDatabase");
			versions = null;
			if (!result.Check(CheckRegisteredModulesAndSystemVersions()))
				return result;

			try
			{
				IList<IModuleDataBaseVersion> versionsOrg = null;
				result.CheckAndVerify(_GetModulesVersionsFromDatabase( out versionsOrg));

				versions = new List<IModuleDataBaseVersion>();

				if (versionsOrg != null)
				{
					foreach (var item in versionsOrg)
					{
						bool systemCode = string.Equals(item.Code, SystemCode);
						if (!withSystem && systemCode)
							continue;

						if (systemCode || SessionData.RegisteredModules.ContainsKey(item.Code))
						{
							versions.Add(item);
						}
					}
				}

				Dictionary<string, IModuleDataBaseVersion> currVers = new Dictionary<string, IModuleDataBaseVersion>();

				foreach (IModuleDataBaseVersion ver in versionsOrg)
				{
					currVers.Add(ver.Code, ver);
				}

                foreach (IRegisteredModule regMod in SessionData.RegisteredModules.Values)
				{
					// These entries are the ones the upgrade check reports as installs, since they
					// are not installed.
					if (!currVers.ContainsKey(regMod.Code))
					{
						CModuleDataBaseVersion newVer = new CModuleDataBaseVersion(regMod);
						newVer.PreviousVersion = null;
						newVer.SystemVersion = new Version();
						newVer.Version = new Version();
						versions.Add(newVer);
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
        /// Runs the lookup command once per module code, reusing one request with ModulesCodes
        /// changed each time, and takes the first returned row that has a version.
        /// </summary>
        private static IResult _GetBeforeCommonDataModulesVersions(Dictionary<string, IModuleDataBaseVersion> modulesVersions)
        {
            CResult result = new CResult("_GetBeforeCommonDataModulesVersions");
            try
            {
                CDALRequest req = new CDALRequest(Command_GetBeforeCDVersion_SA, new DataTable("EVRIVIKReservedAnyEntity")); 
                foreach (KeyValuePair<string, IModuleDataBaseVersion> kvp in modulesVersions)
                {
                    req.ModulesCodes = new string[] { kvp.Key };
                    IDALResult dalRes = DALFExec.ExecuteCmd(req);
                    result.CheckAndVerify(dalRes);
                    if (dalRes.DataReader != null)
                    {
                        using (DALDataReader reader = dalRes.DataReader)
                        {
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(reader.GetOrdinal("Version")))
                                {
                                    // Fills version, install date and state from the row;
                                    // VersionState is parsed from its text, and text that does not
                                    // parse throws and stops the remaining lookups.
                                    kvp.Value.Version = new Version(reader.GetString(reader.GetOrdinal("Version")));
                                    kvp.Value.InstallDate = reader.GetDateTime(reader.GetOrdinal("InstallDate"));
                                    kvp.Value.VersionState = (EVersionState)Enum.Parse(typeof(EVersionState), reader.GetString(reader.GetOrdinal("VersionState")));
                                    if (!reader.IsDBNull(reader.GetOrdinal("VersionInfo")))
                                    {
                                        kvp.Value.VersionInfo = reader.GetString(reader.GetOrdinal("VersionInfo"));
                                    }

                                    foreach (var regMod in kvp.Value.RegisteredModuleVersions)
                                    {
                                        // The first entry of the module's version list with the
                                        // same module version supplies the system version, so when
                                        // one module version spans several system versions the
                                        // earliest listed one is used.
                                        if (regMod.Version.Equals(kvp.Value.Version))
                                        {
                                            kvp.Value.SystemVersion = regMod.SystemVersion;
                                            break;
                                        }
                                    }

                                    break;
                                }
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
		/// Looks up the stored row by Id when ver has one, otherwise by code, then updates that row
		/// or inserts a new one; with neither Id nor code set, it inserts.
		/// </summary>
		private static IResult _SaveModuleVersion(IModuleDataBaseVersion ver)
		{
			CResult result = EVRIVIKParamsValidator.Validate("_SaveModuleVersion",
														new CParamValidator("ver", ver));

			if (result.Error)
				return result;

			try
			{
				IModuleDataBaseVersion currVer = null;
                if (!CIdentifier.IsNullOrEmpty(ver.Id))
				{
					result.Check(_GetModuleVersion(ver.Id, out currVer));
				}
				else if (!string.IsNullOrEmpty(ver.Code))
				{
					result.Check(_GetModuleVersionByCode(ver.Code, out currVer));
				}
				
				if (result.Error)
					return result;

				if (currVer != null)
				{
					// Copying the stored Id makes the update's identifier condition match the
					// existing row, even when the caller only knew the code.
					ver.Id = new CIdentifier(currVer.Id.IntId, currVer.Id.GuidId);
					result.Check(_ModifyModuleVersion(ver));
				}
				else
				{
					result.Check(_AddModuleVersion(ver));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private static IResult _AddModuleVersion(IModuleDataBaseVersion ver)
		{
			CResult result = EVRIVIKParamsValidator.Validate("_AddModuleVersion",
														new CParamValidator("ver", ver));
			if (!result)
				return result;

			try
			{
				// A missing or empty Guid gets a new one before the row is built.
				if (ver.Id == null || ver.Id.GuidId.Equals(Guid.Empty))
					ver.Id = new CIdentifier(Guid.NewGuid());

				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                List<IResultColumn> resCols = GetModulesVersionsColumns(dt);
                
				DSModulesVersions.ModulesVersionsRow row = dt.NewModulesVersionsRow();
				row.Guid = ver.Id.GuidId;
				row.Name = ver.Name;
				row.Code = ver.Code;
				

                bool isEnabled = true;
                // When the table is not up to date, the Enabled column is removed from dt so the
                // save does not write it.
                if(resCols.Any(c => c.Column.ColumnName.Equals(dt.EnabledColumn.ColumnName)))
                {
					// Objects that do not expose Enabled are stored as enabled.
					row.Enabled = isEnabled = (ver as IModuleDataBaseVersion2)?.Enabled ?? true;
                }
                else
                {
                    dt.Columns.Remove(dt.EnabledColumn);
                }

                if (isEnabled)
                {
                    row.Version = ver.Version.ToString();
                    row.SystemVersion = ver.SystemVersion.ToString();
                }
                else
                {
                    row.Version = "0.0.0.0";
                    row.SystemVersion = "0.0.0.0";
                }

                if (ver.PreviousVersion == null)
				{
					row.SetPreviousVersionNull();
				}
				else
				{
					row.PreviousVersion = ver.PreviousVersion.ToString();
				}
				row.InstallDate = ver.InstallDate;
				row.VersionState = (int)ver.VersionState;

				EVRIVIKUtility.SetDataRowValue(row, dt.VersionInfoColumn, ver.VersionInfo);

				dt.AddModulesVersionsRow(row);

				if (!result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dt)))
					return result;

				// Reads the row after the save command so ver carries the row's Id and Guid.
				ver.Id = new CIdentifier(row.Id, row.Guid);

			}
			catch (Exception ex)
			{
				result.Add( ex );
			}

			return result;
		}

		/// <summary>
		/// Loads the row by identifier with the current column set and overwrites its fields; a
		/// missing row gives a ModuleVersionNotFoundWarning and nothing is written.
		/// </summary>
		private static IResult _ModifyModuleVersion(IModuleDataBaseVersion ver)
		{
			CResult result = EVRIVIKParamsValidator.Validate("_ModifyModuleVersion",
														new CParamValidator("ver", ver)
														);

			try
			{
				DSModulesVersions.ModulesVersionsDataTable dt = new DSModulesVersions.ModulesVersionsDataTable();
                List<IResultColumn> resCols = GetModulesVersionsColumns(dt);

				List<ICondition> cons = new List<ICondition>() { DALMaker.MakeIdentifierCondition(ver.Id, dt.IdColumn, dt.GuidColumn) };
				
				IDALRequest req = new CDALRequest(dt, resCols, cons, null, null, null, ResultSetModifiers.None);

				result.AddAndVerify(DALFExec.ExecuteCmd(req));

				if (dt.Rows.Count > 0)
				{
                    DSModulesVersions.ModulesVersionsRow row = dt.Rows[0] as DSModulesVersions.ModulesVersionsRow;
					
					row.Id = ver.Id.IntId;
					row.Guid = ver.Id.GuidId;
					row.Name = ver.Name;
					row.Code = ver.Code;

					bool isEnabled = true;
					if (resCols.Any(c => c.Column.ColumnName.Equals(dt.EnabledColumn.ColumnName)))
					{
						row.Enabled = isEnabled = (ver as IModuleDataBaseVersion2)?.Enabled ?? true;
					}
					else
					{
						dt.Columns.Remove(dt.EnabledColumn);
					}

                    // For a disabled module the stored versions are left as they are, unlike an
                    // insert, which writes 0.0.0.0.
                    if (isEnabled)
                    {
                        row.Version = ver.Version.ToString();
                        row.SystemVersion = ver.SystemVersion.ToString();
                    }

					// A null or empty previous version is stored as null.
					if (ver.PreviousVersion != null && !ver.PreviousVersion.IsEmptyVersion())
					{
						row.PreviousVersion = ver.PreviousVersion.ToString();
					}
					else
					{
						row.PreviousVersion = null;
					}
					row.InstallDate = ver.InstallDate;
					row.VersionState = (int)ver.VersionState;
					EVRIVIKUtility.SetDataRowValue(row, dt.VersionInfoColumn, ver.VersionInfo);

                    // Add rather than AddAndVerify, so a failed save is recorded in the result
                    // without throwing.
                    result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dt));
				}
				else
				{
					result.Add(new ModuleVersionNotFoundWarning(ver.Id));
				}
			}
			catch (Exception ex)
			{
				result.Add( ex );
			}
			return result;
		}

		/// <summary>
		/// Reads every column with no row limit, filtered only by the given conditions.
		/// </summary>
		private static IResult _GetModulesVersionsReader(out DALDataReader dataReader, params ICondition[] xtraConditions)
		{
			return _GetModulesVersionsReader(out dataReader, -1, null, null, xtraConditions, null);
		}

		/// <summary>
		/// Builds a reader request over the modules-versions columns, each aliased as table name,
		/// underscore and column name; the reader is handed to the caller, who must close it.
		/// </summary>
		private static IResult _GetModulesVersionsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			dataReader = null;
			CResult result = EVRIVIKParamsValidator.Validate("_GetModulesVersionsReader");
			try
			{
				DSModulesVersions ds = new DSModulesVersions();

				List<IResultColumn> resCols = GetModulesVersionsColumns(ds.ModulesVersions);
				foreach (var col in resCols)
                {
                    col.Alias = col.Table.TableName + "_" + col.Column.ColumnName;
                }
				if (xtraResultColumns != null)
				{
					IResultColumn[] newResCols;
					DALMaker.ReferResultColumns(ds, xtraResultColumns, out newResCols);
					resCols.AddRange(newResCols);
				}

				ICondition[] cons = null;
				if (xtraConditions != null)
				{
					// Conditions and ordering on columns outside the result set are dropped
					// without a message, for example the Enabled filter when that column is not
					// selected.
					DALMaker.ReferConditionsColumns(ds, xtraConditions.Where(c => resCols.Any(col => col.Column.ColumnName.Equals(c.Column.ColumnName))), out cons);
				}


				IOrderedCol[] orderCols = null;
				if (xtraOrderedCols != null)
				{
					DALMaker.ReferOrderColumns(ds, xtraOrderedCols.Where(o => resCols.Any(col => col.Column.ColumnName.Equals(o.Column.ColumnName))), out orderCols);
				}
				
				var req = new CDALRequest(null, null, resCols, null, cons, orderCols, null, null, ResultSetModifiers.DataReader);
				// A row limit of zero or less means every row is read.
				if (maxRowsCount > 0)
					req.RowsToRetrieve = maxRowsCount;

				IDALResult dalRes = DALFExec.ExecuteCmd(req);
				result.Check(dalRes);
				dataReader = dalRes.DataReader;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}


		/// <summary>
		/// During a product line migration, every installed row with an identifier must be at the
		/// migration source system version; each is moved to the target version, renamed from the
		/// registry and saved.
		/// </summary>
		private static IResult FDatabase_MigrateDatabase(object sender, MigrateDatabaseEventArgs args)
		{
			CResult result = new CResult("FDatabase_MigrateDatabase");
			try
			{
				if (args.MigrationParameters.IsProductLineMigrationNeeded)
				{
					IList<IModuleDataBaseVersion> modulesVersionsDatabase = null;
					result.CheckAndVerify(_GetModulesVersionsFromDatabase(out modulesVersionsDatabase));
					if (modulesVersionsDatabase != null)
					{
                        Version migrateFromVer = FContainer.GetComponent<IProductLineMigrationSupplier>()
                                                           .GetMigrationSourceSystemVersion(args.MigrationParameters.ActualProductLine);
                        Version migrateToVer = FContainer.GetComponent<IProductLineMigrationSupplier>()
                                                         .GetMigrationTargetSystemVersion();
                        
						foreach (var modVer in modulesVersionsDatabase)
						{
							// moduly niezainstalowane z bazy danych mają przypisane identyfikatory nullowe
							if (!CIdentifier.IsNullOrEmpty(modVer.Id) && modVer.Installed)
							{
                                // One row at another version throws and stops the whole migration;
                                // rows saved before it stay saved.
                                if (migrateFromVer != modVer.SystemVersion)
								{
									throw new ModulesVersionsException("Nie jest możliwa migracja modułu w wersji '{0}' z linii '{1}' do '{2}'", EVRIVIKUtility.GetReadableVersion(modVer.SystemVersion), args.MigrationParameters.ActualProductLine, args.MigrationParameters.TargetProductLine);
								}

                                // The system row gets SystemName, registered modules get their
                                // registered name, and other rows keep their stored name.
                                modVer.SystemVersion = migrateToVer;
								if (string.Equals(modVer.Code, SystemCode))
								{
									modVer.Name = SystemName;
								}
								else
								{
                                    IRegisteredModule regMod;
                                    if (SessionData.RegisteredModules.TryGetValue(modVer.Code, out regMod))
									{
										modVer.Name = regMod.Name;
									}
								}
								result.CheckAndVerify(SaveModuleVersion(modVer));
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
	}
}
