/*
 * Holds one configured company database's identity, company details, version and module lists, and
 * can refresh them from the current database. The two FetchInfoFromDatabase overloads sort modules
 * into install and upgrade lists, record the version and database type, and pick a DatabaseStatus.
 * State reads those lists and composes a readable status unless a stored text already exists. The
 * object can be copied from any IConfiguredDatabaseInfo and carries a custom serialization
 * contract whose entry names must match on both sides.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;

namespace Lorvomex.Common.DAL
{
	[Serializable]
	public class CConfiguredDatabaseInfo : IConfiguredDatabaseCompanyInfo, ISerializable
	{
		private String m_ServerName;
		private String m_DatabaseName;
		private String m_FirmName;
		private Version systemVersion;
		/// <summary>
		/// Null until filled by a copy, a fetch or deserialization; ModulesToInstall then returns
		/// null as well.
		/// </summary>
		private List<String> modulesToInstall;
		private List<String> modulesToUpgrade;
		/// <summary>
		/// Stored status text. A null or empty value makes State compose the text from the module
		/// lists and database type.
		/// </summary>
		private String state;
		private DateTime lastModified;
		private bool replicationCommonData;
		private string sageDatabaseType;
		private DatabaseStatus dataBaseStatus;

		public CConfiguredDatabaseInfo(IConfiguredDatabaseInfo icdi, Version version, string state)
			: this(icdi)
		{
			this.systemVersion = version;
			this.state = state;
			this.lastModified = EVRIVIKDateTime.Now;

		}

		public CConfiguredDatabaseInfo(IConfiguredDatabaseInfo icdi, String state)
			: this(icdi)
		{
			this.state = state;
			this.lastModified = EVRIVIKDateTime.Now;
		}

		/// <summary>
		/// Copies the module lists into new lists, so later changes to the source lists do not
		/// reach this object. The company-info branch is tested before the IConfiguredDatabaseInfo2
		/// branch, so an object matching both takes the company branch.
		/// </summary>
		public CConfiguredDatabaseInfo(IConfiguredDatabaseInfo icdi)
		{
			this.m_ServerName = icdi.ServerName;
			this.m_DatabaseName = icdi.DatabaseName;
			this.m_FirmName = icdi.FirmName;
			this.lastModified = icdi.LastModified;
			this.replicationCommonData = icdi.ReplicationCommonData;
			this.systemVersion = icdi.SystemVersion;

			if (icdi.ModulesToUpgrade != null)
			{
				this.modulesToUpgrade = new List<String>(icdi.ModulesToUpgrade);
			}

			if (icdi.ModulesToInstall != null)
			{
				this.modulesToInstall = new List<String>(icdi.ModulesToInstall);
			}

			if (icdi.SelectedModules != null)
			{
				this.selectedModules = new List<String>(icdi.SelectedModules);
			}

			if (icdi is IConfiguredDatabaseCompanyInfo configuredDatabaseCompanyInfo)
			{
				sageDatabaseType = configuredDatabaseCompanyInfo.SageDatabaseType;
				dataBaseStatus = configuredDatabaseCompanyInfo.DataBaseStatus;
				CompanyNIP = configuredDatabaseCompanyInfo.CompanyNIP;
				CompanyFullName = configuredDatabaseCompanyInfo.CompanyFullName;
				ArchCompanyId = configuredDatabaseCompanyInfo.ArchCompanyId;
				CloudConnectorServerUrl = configuredDatabaseCompanyInfo.CloudConnectorServerUrl;
			}
			else if (icdi is IConfiguredDatabaseInfo2 configuredDatabaseInfo2)
			{
				sageDatabaseType = configuredDatabaseInfo2.SageDatabaseType;
				dataBaseStatus = configuredDatabaseInfo2.DataBaseStatus;
			}

			// icdi.State is the source's getter result, not its raw field, so a copy of another
			// CConfiguredDatabaseInfo stores the composed text and returns it as is, without
			// recomputing it.
			this.state = icdi.State;
		}

		/// <summary>
		/// Runs the copy first and then overwrites the firm name, company fields and time with the
		/// given values.
		/// </summary>
		public CConfiguredDatabaseInfo(IConfiguredDatabaseInfo icdi,string name, string nip, string companyFullName, DateTime lastModified) 
			: this(icdi)
		{
			CompanyNIP = nip;
			CompanyFullName = companyFullName;
			m_FirmName = name; 
			LastModified = lastModified;
		}
		public CConfiguredDatabaseInfo(String serverName, String databaseName, String firmName)
			: this(serverName, databaseName, firmName, string.Empty, string.Empty, false)
		{
		}

		public CConfiguredDatabaseInfo(String serverName, String databaseName, String firmName, bool replicationCommonData)
			: this(serverName, databaseName, firmName, string.Empty, string.Empty, replicationCommonData)
		{
		}

		public CConfiguredDatabaseInfo(String serverName, String databaseName, String firmName, String companyNIP, String companyFullName)
			: this(serverName, databaseName, firmName, companyNIP, companyFullName, false)
		{
		}

		public CConfiguredDatabaseInfo(String serverName, String databaseName, String firmName, string companyNIP, string companyFullName, bool replicationCommonData)
			: this(serverName, databaseName, firmName, companyNIP, companyFullName, replicationCommonData, string.Empty)
		{
		}

		/// <summary>
		/// Chains to the eight-argument constructor with an empty cloud URL, then assigns the same
		/// fields again.
		/// </summary>
		public CConfiguredDatabaseInfo(string serverName, string databaseName, string firmName, string companyNIP, string companyFullName, bool replicationCommonData, string archCompanyId)
			: this(serverName, databaseName, firmName, companyNIP, companyFullName, replicationCommonData, archCompanyId, string.Empty)
		{
			this.m_ServerName = serverName;
			this.m_DatabaseName = databaseName;
			this.m_FirmName = firmName;
			this.CompanyNIP = companyNIP;
			this.CompanyFullName = companyFullName;
			this.lastModified = DateTime.Now;
			this.replicationCommonData = replicationCommonData;
			ArchCompanyId = archCompanyId;
		}

		public CConfiguredDatabaseInfo(String serverName, String databaseName, String firmName, String companyNIP, String companyFullName, bool replicationCommonData, string archCompanyId, string cloudConnectorServerUrl)
		{
			this.m_ServerName = serverName;
			this.m_DatabaseName = databaseName;
			this.m_FirmName = firmName;
			CompanyNIP = companyNIP;
			CompanyFullName = companyFullName;
			this.lastModified = DateTime.Now;
			this.replicationCommonData = replicationCommonData;
			ArchCompanyId = archCompanyId;
			CloudConnectorServerUrl = cloudConnectorServerUrl;
		}


        /// <summary>
        /// Any exception raised by the steps below lands in the catch. The catch keeps the short
        /// result text as state and marks the status Error, and the result is still returned.
        /// </summary>
        public IResult FetchInfoFromDatabase(DatabaseInformations databaseInformations, bool allowForPartialConversion)
        {
            var result = new CResult("Uaktualnienie informacji o bazie danych firmy");
            try
            {
                DatabaseMigrationParameters databaseMigrationParameters;
                result.AddAndVerify(FDatabase.CheckDatabaseNeedsMigrationAndIsPossible(out databaseMigrationParameters, databaseInformations));

                IList<IModuleDataBaseVersion> modulesToSerialize;
                result.AddAndVerify(FModulesVersions.GetModulesVersionsToInstallOrUpgrade(out modulesToSerialize, databaseMigrationParameters));
                IList<IModuleDataBaseVersion2> registeredNotInstalledModules;
                result.AddAndVerify(FDatabase.GetRegisteredNotInstalledModulesToDisable(modulesToSerialize, out registeredNotInstalledModules));


                modulesToInstall = new List<string>();
                modulesToUpgrade = new List<string>();
                if (modulesToSerialize != null)
                {
                    // An installed module goes to the upgrade list. A module that is not installed
                    // goes to the install list only when its Code is absent from
                    // registeredNotInstalledModules, and is otherwise skipped.
                    foreach (IModuleDataBaseVersion mod in modulesToSerialize)
                    {
                        if (mod.Installed)
                            modulesToUpgrade.Add(mod.Code);
                        else if (registeredNotInstalledModules == null || !registeredNotInstalledModules.Any(m => string.Equals(m.Code, mod.Code))) 
                            modulesToInstall.Add(mod.Code);
                    }
                }

                IList<IModuleDataBaseVersion2> modulesNeededBySageDatabaseTypeToEnable;
                result.AddAndVerify(FDatabase.GetRegisteredModulesNeededBySageDatabaseTypeToEnable(modulesToSerialize,
                    out modulesNeededBySageDatabaseTypeToEnable));

                // Modules that the database type requires are added too: install when missing,
                // upgrade when installed with a SystemVersion different from
                // FModulesVersions.SystemVersion.
                if (modulesNeededBySageDatabaseTypeToEnable != null)
                {
                    foreach (var module in modulesNeededBySageDatabaseTypeToEnable)
                    {
                        if (!module.Installed)
                            modulesToInstall.Add(module.Code);
                        else if (module.SystemVersion != FModulesVersions.SystemVersion)
                            modulesToUpgrade.Add(module.Code);
                    }
                }

                // Sorting fixes the order in which State lists the module codes.
                modulesToInstall.Sort();
                modulesToUpgrade.Sort();

                result.AddAndVerify(FDatabase.ValidateBusinessLine(databaseInformations));

                this.systemVersion = databaseInformations.SystemVersion;
                this.sageDatabaseType = databaseInformations.DatabaseType;

                // A full conversion needs every module in databaseInformations.ModulesVersions to
                // be registered. Any unregistered Code adds a ModulesVersionsException to the
                // result.
                if (!allowForPartialConversion)
                {
                    IList<string> registeredModules;
                    result.AddAndVerify(FModulesVersions.GetRegisteredModulesCodes(out registeredModules));
                    if (databaseInformations.ModulesVersions.Any(m => !registeredModules.Contains(m.Code)))
                        result.AddAndVerify(new ModulesVersionsException("Nie są zarejestrowane wszystkie moduły wymagane do przeprowadzenia konwersji"));
                }

                // Any pending module gives NeedsUpgrade. Otherwise no migration parameters gives
                // Actual, and parameters without modules give Error. For example, upgrade ["X"]
                // gives NeedsUpgrade whatever the parameters are.
                dataBaseStatus = NeedsModulesInstalOrUpgrade ? DatabaseStatus.NeedsUpgrade : databaseMigrationParameters == null ? DatabaseStatus.Actual : DatabaseStatus.Error;
                // Clears the stored text so State composes a fresh one from the new lists.
                this.state = null;
            }
            catch
            {
                this.state = result.ToStringShort().Trim();
                dataBaseStatus = DatabaseStatus.Error;
            }

            return result;
        }
		/// <summary>
		/// Reads everything from the current database through Check calls. Only a failed migration
		/// check returns early, and that leaves the lists, version and status as they were before.
		/// </summary>
		public IResult FetchInfoFromDatabase()
		{
			CResult result = new CResult("CConfiguredDatabaseInfo.FetchInfoFromDatabase");

			DatabaseMigrationParameters databaseMigrationParameters;
			if (!result.Check(FDatabase.CheckDatabaseNeedsMigrationAndIsPossible(out databaseMigrationParameters)))
				return result;

			IList<IModuleDataBaseVersion> modulesToSerialize;
			result.Check(FModulesVersions.GetModulesVersionsToInstallOrUpgrade(out modulesToSerialize, databaseMigrationParameters));

			modulesToInstall = new List<string>();
			modulesToUpgrade = new List<string>();

			IList<IModuleDataBaseVersion2> registeredNotInstalledModules;
			result.Check(FDatabase.GetRegisteredNotInstalledModulesToDisable(modulesToSerialize,
				out registeredNotInstalledModules));

			// Classification runs only while the result is still successful, so a failure above
			// leaves both lists empty.
			if (result.Success && modulesToSerialize != null)
			{
				foreach (IModuleDataBaseVersion mod in modulesToSerialize)
				{
					if (mod.Installed)
						modulesToUpgrade.Add(mod.Code);
					else if (registeredNotInstalledModules == null || !registeredNotInstalledModules.Any(m => string.Equals(m.Code, mod.Code)))
						modulesToInstall.Add(mod.Code);
				}
			}

			IList<IModuleDataBaseVersion2> modulesNeededBySageDatabaseTypeToEnable;
			result.Check(FDatabase.GetRegisteredModulesNeededBySageDatabaseTypeToEnable(modulesToSerialize, out modulesNeededBySageDatabaseTypeToEnable));

			if (modulesNeededBySageDatabaseTypeToEnable != null)
			{
				foreach (var module in modulesNeededBySageDatabaseTypeToEnable)
				{
					if (!module.Installed)
						modulesToInstall.Add(module.Code);
					else if (module.SystemVersion != FModulesVersions.SystemVersion)
						modulesToUpgrade.Add(module.Code);
				}
			}

			modulesToInstall.Sort();
			modulesToUpgrade.Sort();

			IModuleDataBaseVersion moduleDataBaseVersion;
			IResult getSystemVersionResult =
				FModulesVersions.GetSystemVersion(out moduleDataBaseVersion);
			// The version is taken only when the lookup succeeded. The result is recorded either
			// way.
			if (getSystemVersionResult.Success)
				systemVersion = moduleDataBaseVersion.Version;
			result.Check(getSystemVersionResult);

			result.Check(FDatabase.GetSageDatabaseType(out sageDatabaseType));

			result.Add(FDatabase.ValidateBusinessLine());

			state = null;
			// Status order: an error keeps the short result text as state and sets Error. A
			// success with no pending modules and no migration gives Actual. Pending modules give
			// NeedsUpgrade. Anything else gives Error, with state left null.
			if (result.Error)
			{
				state = result.ToStringShort().Trim();
				dataBaseStatus = DatabaseStatus.Error;
			}
			else if (result.Success && !NeedsModulesInstalOrUpgrade && databaseMigrationParameters == null)
			{
				dataBaseStatus = DatabaseStatus.Actual;
			}
			else if (NeedsModulesInstalOrUpgrade)
			{
				dataBaseStatus = DatabaseStatus.NeedsUpgrade;
			}
			else
			{
				dataBaseStatus = DatabaseStatus.Error;
			}
				
			return result;
		}

		/// <summary>
		/// Replaces the selection with the Code of every registered module. When the lookup fails
		/// or returns null, the selection is left unchanged.
		/// </summary>
		public IResult InitializeSelectedModulesWithAllRegistered()
		{
			Dictionary<string, IRegisteredModule> registeredModules;
			CResult result = new CResult(FModulesVersions.GetRegisteredModules(out registeredModules));
			
			if (result.Success && registeredModules != null)
			{
				selectedModules.Clear();
				foreach (var pair in registeredModules)
					selectedModules.Add(pair.Value.Code);
			}

			return result;
		
		}
		public String ServerAndDatabaseName
		{
			get
			{
				// Upper-cases the joined names, so "srv" and "db" give "SRV.DB". A null part joins
				// as empty, giving ".DB".
				return (m_ServerName + "." + m_DatabaseName).ToUpper();
			}
		}

		public String ServerName
		{
			get
			{
				return m_ServerName;
			}
			protected set
			{
				m_ServerName = value;
			}
		}

		public String DatabaseName
		{
			get
			{
				return m_DatabaseName;
			}
			protected set
			{
				m_DatabaseName = value;
			}
		}

		public String FirmName
		{
			get
			{
				return m_FirmName;
			}
		}

		public Version SystemVersion
		{
			get
			{
				return systemVersion;
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is true when either list exists and is
		/// non-empty.
		/// </summary>
		public bool NeedsModulesInstalOrUpgrade
		{
			get
			{
				return (ModulesToInstall != null && ModulesToInstall.Length > 0 || ModulesToUpgrade != null && ModulesToUpgrade.Length > 0);
			}
		}

		public String[] ModulesToInstall
		{
			get
			{
				// Returns a new array on each call, so changing the array does not change the
				// list.
				return modulesToInstall != null ? modulesToInstall.ToArray() : null;
			}
		}

		public String[] ModulesToUpgrade
		{
			get
			{
				return modulesToUpgrade != null ? modulesToUpgrade.ToArray() : null;
			}
		}

		/// <summary>
		/// Starts empty. The public setter and deserialization can replace it with another list or
		/// with null.
		/// </summary>
		private IList<String> selectedModules = new List<String>();
		public IList<String> SelectedModules
		{
			get
			{
				return selectedModules;
			}
			set
			{
				selectedModules = value; 
			}
		}

		/// <summary>
		/// The getter writes to the state field. When modules are pending, or a migration note was
		/// set, the composed text is stored, and later reads return it until a fetch clears state.
		/// </summary>
		public String State
		{
			get
			{
                if (state == string.Empty)
                    state = null;

                if (state != null)
					return state;

				string expectedSageDatabaseType = FDatabase.GetExpectedDatabaseType();
				// A non-empty type that is not compatible with the expected type starts state with
				// a migration note naming both types in readable form.
				if (!string.IsNullOrEmpty(SageDatabaseType) && !FDatabase.AreSageDatabaseTypesCompatible(SageDatabaseType, expectedSageDatabaseType))
					state = string.Format("Wymaga migracji z '{0}' do '{1}'. ",
						FDatabase.GetSageDatabaseTypeAsReadableName(SageDatabaseType),
						FDatabase.GetSageDatabaseTypeAsReadableName(expectedSageDatabaseType));

				string stateExtended = String.Empty;
				// For the SageKiP type, a prefix naming the type goes before the module text or
				// the up-to-date text.
				if (string.Equals(SageDatabaseType, FDatabase.SageDatabaseType.SageKiP.ToString()))
					stateExtended = string.Format("Baza {0}. ", FDatabase.GetSageDatabaseTypeAsReadableName(SageDatabaseType));

				// With nothing pending, the getter returns the migration note if one was set, or
				// otherwise the prefix plus the up-to-date word, which is not stored.
				if (!NeedsModulesInstalOrUpgrade)
				{
					if (state == null)
					{
						return stateExtended + "Aktualna";
					}
					else
					{
						return state;
					}
				}

				if (state == null)
				{
					state = stateExtended;
				}

				// Chooses the singular or plural noun by count and joins the codes with ", ". Two
				// codes "A","B" give "...modułów A, B. ".
				if (ModulesToInstall != null && ModulesToInstall.Length > 0)
				{
					state += "Wymaga instalacji ";
					if (ModulesToInstall.Length == 1)
					{
						state += "modułu ";
					}
					else
					{
						state += "modułów ";
					}

					String tmpModulesToInstall = String.Empty;
					foreach (String s in ModulesToInstall)
					{
						if (!String.IsNullOrEmpty(tmpModulesToInstall))
						{
							tmpModulesToInstall += ", ";
						}
						tmpModulesToInstall += s;
					}
					state += tmpModulesToInstall + ". ";
				}

				if (ModulesToUpgrade != null && ModulesToUpgrade.Length > 0)
				{
					state += "Wymaga konwersji ";
					if (ModulesToUpgrade.Length == 1)
					{
						state += "modułu ";
					}
					else
					{
						state += "modułów ";
					}

					String tmpModulesToUpgrade = String.Empty;
					foreach (String s in ModulesToUpgrade)
					{
						if (!String.IsNullOrEmpty(tmpModulesToUpgrade))
						{
							tmpModulesToUpgrade += ", ";
						}
						tmpModulesToUpgrade += s;
					}
					state += tmpModulesToUpgrade + ". ";
				}

				return state;
			}
		}

		public DateTime LastModified
		{
			get
			{
				return lastModified;
			}
			internal set
			{
				lastModified = value;

			}
		}

		public bool ReplicationCommonData
		{
			get
			{
				return replicationCommonData;
			}
		}

		public string SageDatabaseType
	    {
			get
			{
				return sageDatabaseType;
			}
			set
			{
				sageDatabaseType = value;
			}
	    }

		public DatabaseStatus DataBaseStatus
		{
			get
			{
				return dataBaseStatus;
			}
			set
			{
				dataBaseStatus = value;
			}
		}

		public string CompanyNIP { get; internal set; }

		public string CompanyFullName { get; internal set;}

		public string CompanyName { get { return FirmName;} }

		public string ArchCompanyId { get; internal set; }

		public string CloudConnectorServerUrl { get; internal set; }

		/// <summary>
		/// Matches on server, database, firm, composed State, version and the count of selected
		/// modules. It then compares the extra fields of whichever interface obj implements, and
		/// finally checks that each of this object's selected modules occurs in obj's list.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is IConfiguredDatabaseInfo cidi)
			{
				if (!(cidi.ServerName == ServerName &&
				    cidi.DatabaseName == DatabaseName &&
				    cidi.FirmName == FirmName &&
				    cidi.State == State &&
				    cidi.SystemVersion == SystemVersion &&
				    cidi.SelectedModules.Count == SelectedModules.Count))
					return false;
				
				if (cidi is IConfiguredDatabaseCompanyInfo companyInfo)
				{
					if (!(string.Equals(companyInfo.CompanyNIP, CompanyNIP) &&
					    string.Equals(companyInfo.CompanyFullName, CompanyFullName) &&
					    string.Equals(companyInfo.SageDatabaseType, SageDatabaseType) &&
					    Equals(companyInfo.DataBaseStatus, dataBaseStatus) &&
					    string.Equals(companyInfo.ArchCompanyId, ArchCompanyId) &&
					    string.Equals(companyInfo.CloudConnectorServerUrl, CloudConnectorServerUrl)))
						return false;
				}
				else if (cidi is IConfiguredDatabaseInfo2 info2)
				{
					if (!(string.Equals(info2.SageDatabaseType, SageDatabaseType) &&
					    Equals(info2.DataBaseStatus, dataBaseStatus)))
						return false;
				}

				foreach (string s in SelectedModules)
				{
					if (!cidi.SelectedModules.Contains(s))
						return false;
				}
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        public override string ToString()
        {
            // Falls back to the upper-cased server and database name when the firm name is null or
            // empty.
            if (string.IsNullOrEmpty(FirmName))
                return ServerAndDatabaseName;
            
            return FirmName;
        }

        #region ISerializable Members

        /// <summary>
        /// Reads entries by name, so the order does not matter. Names not listed, such as the
        /// needsModulesInstalOrUpgrade entry written by GetObjectData, are ignored. A
        /// SerializationException is swallowed and keeps the fields read up to that point.
        /// </summary>
        public CConfiguredDatabaseInfo(SerializationInfo info, StreamingContext context)
		{
			try
			{
				SerializationInfoEnumerator sie = info.GetEnumerator();
				while (sie.MoveNext())
				{
					SerializationEntry se = sie.Current;
					switch (se.Name)
					{
						case "m_ServerName":
							m_ServerName = se.Value as String;
							break;
						case "m_DatabaseName":
							m_DatabaseName = se.Value as String;
							break;
						case "m_FirmName":
							m_FirmName = se.Value as String;
							break;
						case "companyNIP":
							CompanyNIP = se.Value as String;
							break;
						case "companyFullName":
							CompanyFullName = se.Value as String;
							break;
						case "systemVersion":
							systemVersion = se.Value as Version;
							break;
						case "lastModified":
							// The date goes through its text form. If parsing fails, TryParse
							// leaves lastModified at DateTime.MinValue.
							DateTime.TryParse(se.Value.ToString(), out lastModified);
							break;
						case "modulesToInstall":
							// An 'as' cast yields null when the stored object is not a
							// List<String>.
							modulesToInstall = se.Value as List<String>;
							break;
						case "modulesToUpgrade":
							modulesToUpgrade = se.Value as List<String>;
							break;
						case "replicationCommonData":
							bool.TryParse(se.Value.ToString(), out replicationCommonData);
							break;
						case "selectedModules":
							selectedModules = se.Value as IList<String>;
							break;
						case "state":
							state = se.Value as String;
							break;
						case "sageDatabaseType":
							sageDatabaseType = se.Value as String;
							break;
						case "dataBaseStatus":
							// An unparsable status leaves the enum's default value.
							Enum.TryParse(se.Value.ToString(), out dataBaseStatus);
							break;
						case "archCompanyId":
							ArchCompanyId = se.Value as String;
							break;
						case "cloudConnectorServerUrl":
							CloudConnectorServerUrl = se.Value as String;
							break;
						default:
							break;
					}
				}
			}
			catch (SerializationException)
			{ }
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
			Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entry names here must match the cases in the deserializing constructor. The raw
			// state field is written, not the composed State.
			info.AddValue("m_ServerName", m_ServerName);
			info.AddValue("m_DatabaseName", m_DatabaseName);
			info.AddValue("m_FirmName", m_FirmName);
			info.AddValue("companyNIP", CompanyNIP);
			info.AddValue("companyFullName", CompanyFullName);
			info.AddValue("systemVersion", systemVersion);
			info.AddValue("lastModified", lastModified);
			info.AddValue("selectedModules", selectedModules);
			info.AddValue("modulesToInstall", modulesToInstall);
			info.AddValue("modulesToUpgrade", modulesToUpgrade);
			info.AddValue("replicationCommonData", replicationCommonData);
			info.AddValue("needsModulesInstalOrUpgrade", false);
			info.AddValue("state", state);
			info.AddValue("sageDatabaseType", sageDatabaseType);
			info.AddValue("dataBaseStatus", dataBaseStatus);
			info.AddValue("archCompanyId", ArchCompanyId);
			info.AddValue("cloudConnectorServerUrl", CloudConnectorServerUrl);
        }
		#endregion
	}
}
