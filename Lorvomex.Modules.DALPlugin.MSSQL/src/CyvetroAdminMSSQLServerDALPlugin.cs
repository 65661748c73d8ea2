namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	#region Using directives

	using System;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Collections.Generic;
	using System.Resources;
	using Lorvomex.Common.Defs;
	using Lorvomex.Common.DAL;

	#endregion

	public abstract class CyvetroAdminMSSQLServerDALPlugin : MSSQLServerDALPluginBase
	{
		private ResourceManager schemasResourceManager;
		private ResourceManager rolesResourceManager;
		private ResourceManager usersResourceManager;
		private ResourceManager typesResourceManager;
		private ResourceManager tablesResourceManager;
		private ResourceManager defaultsResourceManager;
		private ResourceManager rulesResourceManager;
		private ResourceManager checksResourceManager;
		private ResourceManager viewsResourceManager;
		private ResourceManager dataResourceManager;
		private ResourceManager demoDataResourceManager;
		private ResourceManager indexesResourceManager;
		private ResourceManager primaryKeysResourceManager;
		private ResourceManager foreignKeysResourceManager;
		private ResourceManager uniqueConstraintsResourceManager;
		private ResourceManager triggersResourceManager;
		private ResourceManager beginUninstallResourceManager;
		private ResourceManager endUninstallResourceManager;

		/// <summary>
		/// Nazwa wtyczki.
		/// </summary>
		public override string Name
		{
			get
			{
				return this.ModuleCode + " CyvetroAdmin MS SQLServer DAL plugin";
			}
		}

		/// <summary>
		/// Zwraca listę komend, które moduł obsługuje. Na podstawie tej listy menadżer DAL
		/// walidruje poprawność składni całego żądania wykonania komendy.
		/// </summary>
		public override IList<string> ServedCommands 
		{
			get
			{
				List<string> commandsList = new List<string>(base.ServedCommands);
				// The single generic resource-install command is dropped from the base list and
				// replaced by the staged commands below; the DAL manager rejects any command name
				// not in this list.
				commandsList.Remove("EVRIVIKReservedCommandInstallResource");
				commandsList.AddRange(
					new string[]
						{
							"EVRIVIKReservedCommandBeginDBInstall",
							"EVRIVIKReservedCommandEndDBInstall",
							"EVRIVIKReservedCommandPrepareUnistall",
							"EVRIVIKReservedCommandDropView",
							"EVRIVIKReservedCommandUninstall",
							"EVRIVIKReservedCommandInstallTablesExt",
							"EVRIVIKReservedCommandInstallRelationsExt",
							"EVRIVIKReservedCommandInstallIndexesExt",
							"EVRIVIKReservedCommandInstallResourcesExt",
							"EVRIVIKReservedCommandInstallTriggersExt",
							"EVRIVIKReservedCommandInstallDataExt"
						}
					);

				return commandsList;
			}
		}

		/// <summary>
		/// Zwraca komendę tworzącą trygger wstawiający do tabeli zm_op wiersz z bierzącym
		/// identyfikatorem użytkownika.
		/// </summary>
		/// <param name="cmdType">Typ zapytania (delete, insert, update).</param>
		/// <param name="table">Nazwa tabeli, dla której wykonywana jest operacja.</param>
		/// <param name="tableIndex">Index tabelu w kolekcji Dataset-u.</param>
		/// <returns>Tekst polecenia SQL tworzącego tryger użytkownika.</returns>
		protected virtual string PrepareUserHistoryTriggerCommand(string cmdType, DataTable table, int tableIndex)
		{
			// The base class has no trigger template; a module that serves the
			// CreateUserHistoryTrigger commands must override this, or each such request ends in a
			// failed result.
			throw new NotSupportedException("Nie zdefiniowano funkcji PrepareUserHistoryTriggerCommand dla tego modułu");
		}

		/// <summary>
		/// Tworzenie komendy tworzącej trygger wstawiający do tabeli zm_op wiersz z bierzącym
		/// identyfikatorem użytkownika.
		/// </summary>
		/// <param name="cmdType">Typ zapytania (insert, update, delete).</param>
		/// <param name="req">Żądanie wykonania komendy.</param>
		/// <param name="commandToExecute">Tekst polecenia SQL tworzącego tryger użytkownika.</param>
		/// <returns>Informacja o powodzeniu lub nie operacji.</returns>
		/// <remarks>
		/// Zwraca DALException dla tabel bez klucza głównego.
		/// </remarks>
		public override IResult CreateUserHistoryTriggerCommand(string cmdType, IDALInternalRequest req, out string commandToExecute)
		{
			CResult res = new CResult("CreateUserHistoryTriggerCommand");

			try
			{
				// Runs before the table index lookup, so a table without a primary key fails with
				// a DALException that is caught below and recorded in the result, not thrown to
				// the caller.
				if (req.ActReference.PrimaryKey.Length == 0)
				{
					throw new DALException(string.Format("Tabela '{0}' bez klucza głównego", req.ActReference.TableName));
				}

				// IndexOf returns -1 when the data set has no table of that name; that value is
				// passed on to PrepareUserHistoryTriggerCommand as it is.
				int tableIndex = req.DataSet.Tables.IndexOf(req.ActReference.TableName);
				if (req.ActReference != null)
				{
					commandToExecute = this.PrepareUserHistoryTriggerCommand(cmdType, req.ActReference, tableIndex);
				}
				else
				{
					commandToExecute = string.Empty;
				}
			}
			catch (Exception e)
			{
				res.Add(e);
				// On failure the out value is null, not empty, so GetCommand sees no SQL and
				// builds no command.
				commandToExecute = null;
			}

			return res;
		}

		/// <summary>
		/// Pobiera komendę na podstawie przekazanego żądania.
		/// </summary>
		/// <param name="req">Referencja do żądania wykonania komendy.</param>
		/// <param name="cmd">Wynik tworzenia odpowiedniej komendy.</param>
		/// <param name="exec">Parametr określający sposób wykonania komendy.</param>
		/// <param name="closeConnection">Określa, czy należy zamknąć połączenie z bazą danych po wykonaniu komendy.</param>
		/// <returns>Wynik operacji pobrania odpowiedniej komendy. 
		/// Jeżeli wynikiem jest true, to cmd i exec są istotne.</returns>
		public override IResult GetCommand(IDALInternalRequest req, out DbCommand cmd, out CommandExecution exec, out bool closeConnection)
		{
			CResult res = CResult.New("Pobieranie komendy", req.Command);
			closeConnection = false;
			cmd = null;
			exec = CommandExecution.Unknown;

			try
			{
				res.Check(base.GetCommand(req, out cmd, out exec, out closeConnection));

				// Defers to the base plugin first: if it failed, already built a command, or
				// picked a non-default execution mode, that result is returned unchanged and none
				// of the commands below are handled here.
				if (!res || (cmd != null) || (exec != CommandExecution.Unknown))
				{
					return res;
				}

				string sqlCode = null;
				// Nothing in this method sets this to false, so any command built here always runs
				// on the SAConnection and the caller is asked to close the connection afterwards.
				bool useSATransaction = true;

				switch (req.Command)
				{
					case "EVRIVIKReservedCommand.CreateUserHistoryTriggerInsert":
						res.Check(this.CreateUserHistoryTriggerCommand("insert", req, out sqlCode));
						exec = CommandExecution.NonQuery;
						break;
					case "EVRIVIKReservedCommand.CreateUserHistoryTriggerUpdate":
						res.Check(this.CreateUserHistoryTriggerCommand("update", req, out sqlCode));
						exec = CommandExecution.NonQuery;
						break;
					case "EVRIVIKReservedCommand.CreateUserHistoryTriggerDelete":
						res.Check(this.CreateUserHistoryTriggerCommand("delete", req, out sqlCode));
						exec = CommandExecution.NonQuery;
						break;
					case "EVRIVIKReservedCommandBeginDBInstall":
						res.Check(this.BeginDBInstall());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallTablesExt":
						res.Check(this.InstallTablesExt());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallResourcesExt":
						res.Check(this.InstallResourcesExt());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallDataExt":
						res.Check(this.InstallDataExt(req.Parameters));
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallRelationsExt":
						res.Check(this.InstallRelationsExt());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallIndexesExt":
						res.Check(this.InstallIndexesExt());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandInstallTriggersExt":
						res.Check(this.InstallTriggersExt());
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandEndDBInstall":
						res.Check(this.EndDBInstall());
						exec = CommandExecution.AlreadyExecuted;
						break;
					
					case "EVRIVIKReservedCommandPrepareUnistall":
						res.Check(this.BeginDBUninstallExt(req.Parameters));
						exec = CommandExecution.AlreadyExecuted;
						break;
					case "EVRIVIKReservedCommandUninstall":
						res.Check(this.EndDBUninstallExt(req.Parameters));
						exec = CommandExecution.AlreadyExecuted;
						break;
				}
				// A SqlCommand is built only when a history-trigger case produced non-empty SQL;
				// the install and uninstall stages run their work directly and leave cmd null with
				// exec set to NothingToExecute.
				if (!string.IsNullOrEmpty(sqlCode) && (exec != CommandExecution.AlreadyExecuted))
				{
					closeConnection = true;
					cmd = new SqlCommand(sqlCode, useSATransaction ? this.SAConnection : this.Connection); 
					TransactionHelper.SetupCommand(cmd, useSATransaction);
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		/// <summary>
		/// Rozpoczecie instalacji struktury bazy.
		/// Zastosowanie procedury zamiast przetwarzania pliku sql w calosci, bez podzialu na GO.
		/// Obejscie ograniczen zwiazanych z przetwarzaniem po stronie klienta z pliku sql i ograniczenia zwiazanego z uwierzytelnianiem SQL
		/// i slabym wsparciem dla successive downgrades
		/// </summary>
		/// <remarks>
		/// Instalacja modułu sklada sie kolejnych etapów:
		/// - instalacji ról
		/// - instalacji schematów
		/// - instalacji uzytkowników
		/// - instalacji typów
		/// - instalacji tabel
		/// - instalacji bind-owania regul, defaultow, ograniczen CHECK
		/// - instalacji procedur, funkcji
		/// - instalacji widoków
		/// - instalacji kluczy podstawowych
		/// - instalacji kluczy obcych
		/// - instalacji indeksów
		/// - instalacji triggerów
		/// - opcjonalnie instalacja danych początkowych
		/// </remarks>
		protected virtual IResult BeginDBInstall()
		{
			CResult res = CResult.New("BeginDBInstall");
			try
			{
				// Roles, schemas and users are installed before types so that later scripts can
				// refer to them. CheckAndVerify is used here, unlike the plain Check in the index
				// and trigger stages.
				res.CheckAndVerify(this.InstallResource(this.RolesResourceManager));
				res.CheckAndVerify(this.InstallResource(this.SchemasResourceManager));
				res.CheckAndVerify(this.InstallResource(this.UsersResourceManager));
				res.CheckAndVerify(this.InstallResource(this.TypesResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Instalacja tabel
		/// </summary>
		protected virtual IResult InstallTablesExt()
		{
			CResult res = CResult.New("InstallTablesExt");
			try
			{
				// Tables come first in this stage, because rules, defaults and CHECK constraints
				// are bound to tables that must already exist.
				res.CheckAndVerify(this.InstallResource(this.TablesResourceManager));
				res.CheckAndVerify(this.InstallResource(this.RulesResourceManager));
				res.CheckAndVerify(this.InstallResource(this.DefaultsResourceManager));
				res.CheckAndVerify(this.InstallResource(this.ChecksResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Instalacja w bazie procedur, funkcji,
		/// </summary>
		protected virtual IResult InstallResourcesExt()
		{
			CResult res = CResult.New("InstallResourcesExt");
			try
			{
				// Functions and procedures are installed before views, so a view can call a
				// function installed in this same stage.
				res.CheckAndVerify(this.InstallResource(this.FunctionsResourceManager));
				res.CheckAndVerify(this.InstallResource(this.StoredProceduresResourceManager));
				res.CheckAndVerify(this.InstallResource(this.ViewsResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Instalacja danych początkowych/demonstracyjnych
		/// </summary>
		/// <param name="dalParams">Zestaw parametrów instalacyjnych</param>
		protected virtual IResult InstallDataExt(DALParameterCollection dalParams)
		{
			CResult res = CResult.New("InstallDataExt");
			try
			{
				IAdditionalParams installParams = this.GetInstallParams(dalParams) as IAdditionalParams;
				// Demo data replaces the starting data rather than adding to it: if the install
				// parameters contain the CreateDemoData key and a demo manager is set, only demo
				// data is installed. The key's value is never read, so its presence alone decides.
				if((installParams != null) &&
					installParams.AdditionalParams.ContainsKey("CreateDemoData") &&
					(this.DemoDataResourceManager != null)) // jeżeli zostanie utworzone menadżer dla danych demonstracyjnych
				{
					res.Check(this.InstallData(this.DemoDataResourceManager));
				}
				else
				{
					// Reached when there are no install parameters, the flag is absent, or no demo
					// manager was assigned, so a module without demo resources still gets its
					// starting data.
					res.Check(this.InstallData(this.DataResourceManager));
				}
			}
			catch(Exception exc)
			{
				res.Add(exc);
			}
			return res; 
		}

		/// <summary>
		/// Instalacja kluczy podstawowych i kluczy obcych
		/// </summary>
		protected virtual IResult InstallRelationsExt()
		{
			CResult res = CResult.New("InstallRelationsExt");
			try
			{
				// Primary keys and unique constraints come before foreign keys, because a foreign
				// key must reference a key that already exists.
				res.CheckAndVerify(this.InstallResource(this.PrimaryKeysResourceManager));
				res.CheckAndVerify(this.InstallResource(this.UniqueConstraintsResourceManager));
				res.CheckAndVerify(this.InstallResource(this.ForeignKeysResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Instalacja indeksów
		/// </summary>
		protected virtual IResult InstallIndexesExt()
		{
			CResult res = CResult.New("InstallIndexesExt");
			try
			{
				res.Check(this.InstallResource(this.IndexesResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Instalacja triggerów
		/// </summary>
		protected virtual IResult InstallTriggersExt()
		{
			CResult res = CResult.New("InstallTriggersExt");
			try
			{
				res.Check(this.InstallResource(this.TriggersResourceManager));
			}
			catch(System.Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

		/// <summary>
		/// Rozpoczęcie sekwencji deinstalacji modułu
		/// (operacje niezależne)
		/// </summary>
		protected virtual IResult BeginDBUninstallExt(DALParameterCollection dalParams)
		{
			CResult res = CResult.New("Rozpoczęcie odinstalowywania danych modułów");
			IModuleInstallParams installParams = this.GetDBUninstallParams(dalParams);

			// Uninstall scripts run only when the target version's code equals this module's code,
			// so one request can be passed to every module plugin and only the matching one acts.
			// With no parameters or no target version nothing runs and an empty result comes back.
			if((installParams != null) &&
				(installParams.TargetVersion != null) &&
				installParams.TargetVersion.Code.Equals(this.ModuleCode))
			{
				string cmd = this.GetBeginDBUninstallCommand();
				// A missing resource manager or a missing or blank script is not an error; the
				// stage is skipped and the result stays successful.
				if(!string.IsNullOrWhiteSpace(cmd))
				{
					res.Add(this.ExecuteSqlScript(cmd, true, true, true));
				}
			}
			return res;
		}


		/// <summary>
		/// Zakończenie sekwencji deinstalacji modułu
		/// (operacje należne)
		/// </summary>
		protected virtual IResult EndDBUninstallExt(DALParameterCollection dalParams)
		{
			CResult res = CResult.New("Zakończenie odinstalowywania danych modułów");
			IModuleInstallParams installParams = this.GetDBUninstallParams(dalParams);

			// Same module-code check as the begin stage, so both uninstall stages act on the same
			// module.
			if((installParams != null) &&
				(installParams.TargetVersion != null) &&
				installParams.TargetVersion.Code.Equals(this.ModuleCode))
			{
				string cmd = this.GetEndDBUninstallCommand();
				if(!string.IsNullOrWhiteSpace(cmd))
				{
					res.Add(this.ExecuteSqlScript(cmd, true, true, true));
				}
			}

			return res;
		}

		/// <summary>
		/// Pobranie parametrów odinstalowania modułu
		/// </summary>
		protected virtual IModuleInstallParams GetDBUninstallParams(DALParameterCollection dalParams)
		{
			IModuleInstallParams installParams = null;
			// Returns null when the collection is null, has no @UninstallParams entry, or holds a
			// value that is not IModuleInstallParams; the callers then skip the uninstall stage.
			if((dalParams != null) && dalParams.Contains("@UninstallParams"))
			{
				DALParameter param = dalParams["@UninstallParams"] as DALParameter;
				if(param != null)
				{
					installParams = param.Value as IModuleInstallParams;
				}
			}
			return installParams;
		}

		/// <summary>
		/// Pobranie komendy odinstalowania modułu
		/// (operacje niezależne)
		/// </summary>
		protected virtual string GetBeginDBUninstallCommand()
		{
			string cmd = string.Empty;

			try
			{
				if(this.BeginUninstallResourceManager != null)
				{
					// Setting IgnoreCase on the shared manager lets the key match any casing, and
					// the setting stays in force for later lookups on that manager.
					this.BeginUninstallResourceManager.IgnoreCase = true;
					cmd = this.BeginUninstallResourceManager.GetString("BeginDBUninstall");
				}
			}
			catch
			{
			}
			return cmd;
		}

		/// <summary>
		/// Pobranie komendy zakończenia odinstalowania modułu
		/// (operacje należne)
		/// </summary>
		protected virtual string GetEndDBUninstallCommand()
		{
			string cmd = string.Empty;

			try
			{
				if(this.EndUninstallResourceManager != null)
				{
					this.EndUninstallResourceManager.IgnoreCase = true;
					cmd = this.EndUninstallResourceManager.GetString("EndDBUninstall");
				}
			}
			catch
			{
			}

			return cmd;
		}

		/// <summary>
		/// Zakonczenie instalacji struktury bazy.
		/// Zastosowanie procedury zamiast przetwarzania pliku sql w calosci, bez podzialu na GO.
		/// Obejscie ograniczen zwiazanych z przetwarzaniem po stronie klienta z pliku sql i ograniczenia zwiazanego z uwierzytelnianiem SQL
		/// i slabym wsparciem dla successive downgrades
		/// </summary>
		protected virtual IResult EndDBInstall()
		{
			// The base class does no closing step; this only returns a successful result for the
			// EndDBInstall command.
			return CResult.New("EndDBInstall");
		}

		#region Resource managers

		/// <summary>
		/// Each manager defaults to null. The setters let a module plugin supply only the script
		/// groups it needs, and each install stage receives whatever its manager holds.
		/// </summary>
		protected virtual ResourceManager SchemasResourceManager
		{
			get { return this.schemasResourceManager; }
			set { this.schemasResourceManager = value; }
		}

		protected virtual ResourceManager RolesResourceManager
		{
			get { return this.rolesResourceManager; }
			set { this.rolesResourceManager = value; }
		}

		protected virtual ResourceManager UsersResourceManager
		{
			get { return this.usersResourceManager; }
			set { this.usersResourceManager = value; }
		}

		protected virtual ResourceManager TypesResourceManager
		{
			get { return this.typesResourceManager; }
			set { this.typesResourceManager = value; }
		}

		protected virtual ResourceManager TablesResourceManager
		{
			get { return this.tablesResourceManager; }
			set { this.tablesResourceManager = value; }
		}

		protected virtual ResourceManager DefaultsResourceManager
		{
			get { return this.defaultsResourceManager; }
			set { this.defaultsResourceManager = value; }
		}

		protected virtual ResourceManager RulesResourceManager
		{
			get { return this.rulesResourceManager; }
			set { this.rulesResourceManager = value; }
		}

		protected virtual ResourceManager ChecksResourceManager
		{
			get { return this.checksResourceManager; }
			set { this.checksResourceManager = value; }
		}

		protected virtual ResourceManager ViewsResourceManager
		{
			get { return this.viewsResourceManager; }
			set { this.viewsResourceManager = value; }
		}

		protected virtual ResourceManager DataResourceManager
		{
			get { return this.dataResourceManager; }
			set { this.dataResourceManager = value; }
		}

		protected virtual ResourceManager DemoDataResourceManager
		{
			get { return this.demoDataResourceManager; }
			set { this.demoDataResourceManager = value; }
		}

		protected virtual ResourceManager IndexesResourceManager
		{
			get { return this.indexesResourceManager; }
			set { this.indexesResourceManager = value; }
		}

		protected virtual ResourceManager PrimaryKeysResourceManager
		{
			get { return this.primaryKeysResourceManager; }
			set { this.primaryKeysResourceManager = value; }
		}

		protected virtual ResourceManager ForeignKeysResourceManager
		{
			get { return this.foreignKeysResourceManager; }
			set { this.foreignKeysResourceManager = value; }
		}

		protected virtual ResourceManager UniqueConstraintsResourceManager
		{
			get { return this.uniqueConstraintsResourceManager; }
			set { this.uniqueConstraintsResourceManager = value; }
		}

		protected virtual ResourceManager TriggersResourceManager
		{
			get { return this.triggersResourceManager; }
			set { this.triggersResourceManager = value; }
		}

		/// <summary>
		/// Menadżer zasobów pozwalających na deinstalacje modułu
		/// (wykonywane na bazie danych)
		/// (operacje niezależne)
		/// </summary>
		protected virtual ResourceManager BeginUninstallResourceManager
		{
			get { return this.beginUninstallResourceManager; }
			set { this.beginUninstallResourceManager = value; }
		}

		/// <summary>
		/// Menadżer zasobów zakończenia deinstalacji modułu
		/// (wykonywane na bazie danych)
		/// (operacje należne)
		/// </summary>
		protected virtual ResourceManager EndUninstallResourceManager
		{
			get { return this.endUninstallResourceManager; }
			set { this.endUninstallResourceManager = value; }
		}

		#endregion

		/// <summary>
		/// Konwersja struktury bazy danych i danych.
		/// </summary>
		/// <returns>Informacja czy instalacja przebiegła pomyślnie.</returns>
		protected override IResult UpgradeDatabase(DALParameterCollection dalParams)
		{
			CResult res = CResult.New("Konwersja modułu '{0}' w warstwie DAL", ModuleCode);

			try
			{
				IModuleUpgradeParams upgradeParams = GetUpgradeParams(dalParams);
				if (upgradeParams == null)
				{
					// With no upgrade parameters the method returns an empty result, which counts
					// as success, and no progress scope is opened.
					return res;
				}
				// The check is made before the progress scope opens, so a module with no Upgrade
				// script still runs the after-script step and reports progress.
				bool upgradeScriptExists = this.UpgradeCommandExists(
					"Upgrade", 
					string.Empty, 
					this.UpgradeResourceManager, 
					upgradeParams);

				string keyDescrInfo = EVRIVIKUtility.FormatString(res.FinishedOperationDescription + " do wersji '{0}'", upgradeParams.TargetVersion.Version);

				using (OperationProgressScope progress = new OperationProgressScope(keyDescrInfo, 100d))
				{
					progress.Begin(keyDescrInfo);
					if (upgradeScriptExists)
					{
						res.Check(this.ExecuteUpgradeCommand("Upgrade", string.Empty, this.UpgradeResourceManager, upgradeParams, false));
					}

					// UpgradeDatabase_AfterScript runs only if the script step did not fail; with
					// no script, res is still successful at this point.
					if (res)
					{
						res.Check(this.UpgradeDatabase_AfterScript(upgradeParams));
					}

					// Progress is closed at 100 with the final result whether or not the upgrade
					// succeeded; an exception skips this call, but the using block still disposes
					// the scope.
					progress.End(100d, res);
				}
			}
			catch (Exception exc)
			{
				res.Add(exc);
			}

			return res;
		}

		/// <summary>
		/// Hook for work after the upgrade script, such as data conversion in code; the base
		/// returns an empty successful result.
		/// </summary>
		protected virtual IResult UpgradeDatabase_AfterScript(IModuleUpgradeParams upgradeParams)
		{
			return new CResult(string.Empty);
		}
	}
}
