/*
 * Extends the SQL Server DAL plugin so that named SQL scripts kept as upgrade resources can run as
 * commands, and so that database upgrades also reinstall triggers and rebuild may-delete
 * functions. GetCommand asks the base plugin first; only when the base gives no command does
 * Old_GetUpgradeCommand look the request name up in the upgrade resources and run the script
 * itself, batch by batch. UpgradeDatabase runs the "Upgrade" script, then chooses a trigger
 * reinstall from the version range and walks the installed table set. Failures are gathered into
 * the returned result instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using CommandExecution = Lorvomex.Common.DAL.CommandExecution;
using CResult = Lorvomex.Common.Defs.CResult;
using DALException = Lorvomex.Common.DAL.DALException;
using DALExtendedPropAttribute = Lorvomex.Common.Defs.DALExtendedPropAttribute;
using DALParameterCollection = Lorvomex.Common.DAL.DALParameterCollection;
using IResult = Lorvomex.Common.Defs.IResult;
using SCDALDataReader = Lorvomex.Common.DAL.DALDataReader;
using SCDALExecFactory = Lorvomex.Common.DAL.DALFExec;
using SCDALIDALInternalRequest = Lorvomex.Common.DAL.IDALInternalRequest;
using SCDALModuleInstaller = Lorvomex.Common.DAL.FDALInstaller;
using SCDALParameterCollection = Lorvomex.Common.DAL.DALParameterCollection;
using SCDALPlugin = Lorvomex.Common.DAL.FDALPlugin;
using SCDALTransactionHelper = Lorvomex.Common.DAL.TransactionHelper;
using SCIModuleUpgradeParams = Lorvomex.Common.Defs.IModuleUpgradeParams;
using SCTimeoutScope = Lorvomex.Common.Defs.TimeoutScope;
using EVRIVIKUtility = Lorvomex.Common.Defs.EVRIVIKUtility;
using EVRIVIKWarning = Lorvomex.Common.Defs.EVRIVIKWarning;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Adds upgrade-script commands and upgrade steps to the base plugin and reports them through
	/// ServedCommands.
	/// </summary>
	public class MSSQLServerDALPluginResource : MSSQLServerDALPluginBase
	{
		/// <summary>
		/// Name returns this text.
		/// </summary>
		public const string NAME = "MS SQLServer DAL plugin resource";

		#region Modul initialization

		/// <summary>
		/// Points the base class's resource-manager properties at this assembly's resources; the
		/// functions resource is loaded by its full embedded name from the executing assembly.
		/// </summary>
		public MSSQLServerDALPluginResource()
		{
			UpgradeResourceManager = UpgradeCommands.ResourceManager;
			PreUpgradeResourceManager = PreUpgradeCommands.ResourceManager;
			FinalizeUpgradeResourceManager = UpgradeCommands.ResourceManager;
			FunctionsResourceManager = new System.Resources.ResourceManager("Lorvomex.Modules.DALPlugin.MSSQL.Functions",
				System.Reflection.Assembly.GetExecutingAssembly());
			StoredProceduresResourceManager = StoredProcedures.ResourceManager;
			LocalCommandsResourceManager = LocalCommands.ResourceManager;
		}

		#endregion


		#region EVRIVIKModule Members


		public override string Name
		{
			get { return NAME; }
		}

		#endregion

		#region IDALPlugin Members
		/// <summary>
		/// Starts false and is reassigned on each UpgradeDatabase call that has upgrade params,
		/// before it is passed to ExecutePostTablesUpgradeActions.
		/// </summary>
		protected bool ReinstallAllTriggers = false;


		/// <summary>
		/// Upgrade script names come first, then the base plugin's commands.
		/// </summary>
		public override IList<string> ServedCommands
		{
			get
			{
				// The list is built fresh on each call from the resource names, so AddRange does
				// not grow a shared list.
				List<string> commands = UpgradeCommandsNames;
				commands.AddRange(base.ServedCommands);
				return commands;
			}
		}
        

        /// <summary>
        /// Sets defaults that ask for no command and a closed connection, then tries two sources in
        /// order; the first one that fails, gives a command or reports AlreadyExecuted ends the
        /// search.
        /// </summary>
        public override IResult GetCommand(SCDALIDALInternalRequest req, out DbCommand cmd, out CommandExecution exec, out bool closeConnection)
		{
			CResult result = CResult.New(Resource.GetCommand, req.Command);
			cmd = null;
			exec = CommandExecution.Unknown;
			closeConnection = true;
			try
			{

				// The base handlers run first; the upgrade resource script is tried only when base
				// produced no command and did not choose dataset execution.
				result.Check(base.GetCommand(req, out cmd, out exec, out closeConnection));
				if (!result || cmd != null || exec == CommandExecution.AlreadyExecuted)
					return result;
				
				result.Check(Old_GetUpgradeCommand(req, out cmd, out exec, out closeConnection));
				if (!result || cmd != null || exec == CommandExecution.AlreadyExecuted)
					return result;
			}
			catch (Exception ex)
			{
				// Any exception from either source is stored in the result, so callers see a
				// failed result rather than a throw.
				result.Add(ex);
			}
			return result;
		}

		#endregion


		/// <summary>
		/// Lists the resource names in UpgradeCommands, which are also the command names
		/// Old_GetUpgradeCommand can resolve.
		/// </summary>
		internal List<string> UpgradeCommandsNames => GetResourcesNames(UpgradeCommands.ResourceManager, null);

		/// <summary>
		/// Runs the script itself and hands back no DbCommand; exec says the work is already done.
		/// </summary>
		private IResult Old_GetUpgradeCommand(SCDALIDALInternalRequest req, out DbCommand cmd,
			out CommandExecution exec, out bool closeConnection)
		{

			CResult result = CResult.New("Old_GetUpgradeCommand");

			cmd = null;

			// The defaults returned when no script matches say dataset execution with no command,
			// so GetCommand stops at the next check.
			exec = CommandExecution.AlreadyExecuted;

			// The caller is told not to close a connection, since no command comes back.
			closeConnection = false;

			try
			{
				// The command name is the resource key; a null text means this is not an upgrade
				// script, and the result stays successful.
				string commandText = UpgradeCommands.ResourceManager.GetString(req.Command);

				if (commandText == null)
				{
					return result;
				}

				// Scripts are refused on a database where IsDumyDB is set, and the refusal is
				// added as an error.
				if (this.IsDumyDB)
				{
					result.Add(new DALException(EVRIVIKUtility.FormatString(Resource.NotAlowedOnDB)));
					return result;
				}

				// Splits the script on lines holding only "go", matching what sqlcmd batches do;
				// each batch runs on its own connection scope with context info set again.
				foreach (
					string commandText2 in
					Regex.Split(commandText, "^ *go *\r\n", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture))
				{
					// Each batch gets its own builder, so the context-info statement is put in
					// front of every batch. For example, "A\r\nGO\r\nB" splits into "A\r\n" and
					// "B", each prefixed.
					StringBuilder cmdText = new StringBuilder();

					AppendContextInfoSettingStatement(cmdText, req.ActReference);

					cmdText.Append(commandText2);

					SqlConnection Connection = SAConnection;
					using (new SqlConnectionInTransClose(Connection))
					{

						SqlCommand Command = new SqlCommand(cmdText.ToString(), Connection);

						// The timeout comes from the current TimeoutScope, not a fixed value.
						Command.CommandTimeout = SCTimeoutScope.CurrentTimeoutSeconds;

						// Parameters are rebuilt for each batch because each batch is a new
						// SqlCommand; if this fails, the later batches are not run.
						if (!(bool)result.Check(DALParameterCollection.CreateParameters(req.Parameters, Command)))
						{
							return result;
						}

						SCDALTransactionHelper.SetupCommand(Command, true);

						// Every returned row is read; only a WARNING_USERINFO value turns into a
						// warning on the result, and other columns are ignored.
						using (SCDALDataReader reader = new SCDALDataReader(Command.ExecuteReader(), null))
						{
							// Write out the returned bunches of rows:
							while (reader.Read())
							{
								//dane jakie czekaja na usera:
								if (reader.Fields.Contains("WARNING_USERINFO"))
								{
									string message = reader.GetString("WARNING_USERINFO");
									result.Add(new EVRIVIKWarning(message));
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}

		#region Wsparcie samoaktualizacji

		/// <summary>
		/// Runs the "Upgrade" script if it exists, reinstalls triggers on the last step, and
		/// rebuilds the may-delete functions when the version range needs it.
		/// </summary>
		protected override IResult UpgradeDatabase(SCDALParameterCollection dalParams)
		{
            CResult result = CResult.New("UpgradeDatabase");

			try
            {
                // With no upgrade params the method returns a successful result and changes
                // nothing.
                SCIModuleUpgradeParams uparams = GetUpgradeParams(dalParams);
				if (uparams == null)
				{
					//Do nothing
					return result;
				}
                
				// The "Upgrade" script is optional; if the resource has none, the step is skipped.
				if (UpgradeCommandExists(
					"Upgrade", "", UpgradeResourceManager, uparams))
				{
					result.Check(
						ExecuteUpgradeCommand(
							"Upgrade", "", UpgradeResourceManager, uparams, true));
				}

                // Triggers are fully reinstalled when the target passes version 19.0, 22.10 or
                // 23.10, because trigger code changed in those versions.
                ReinstallAllTriggers = uparams.UpgradingModuleToVersion(new Version(19, 0))
                                       ||
                                       uparams.UpgradingModuleToVersion(new Version(22, 10)); //<-- trigger codes has changed, must replace all

                if (uparams.UpgradingModuleToVersion(new Version(23,10)))
					ReinstallAllTriggers = true;

                // Post-table actions run only on the final step of a multi-version upgrade, so
                // triggers are replaced once.
                if (uparams.UpgradingModuleToLatestVersion)
                {
                    result.Check(
                        ExecutePostTablesUpgradeActions(ReinstallAllTriggers)
                    );
                }
                #region Upgrade do wersji 18.00 parametrów sesji
                // The session-parameter rework runs when the upgrade crosses 18.00 or 22.10, e.g.
                // going from 17.5 to 18.2.
                if (uparams.CurrentVersion.Version < new Version(18, 00) && uparams.TargetVersion.Version >= new Version(18, 00)
                    ||
                    uparams.CurrentVersion.Version < new Version(22, 10) && uparams.TargetVersion.Version >= new Version(22, 10))
                {
                    // Holds every table definition the installer knows, checked one table at a
                    // time below.
                    DataSet set;
                    result.CheckAndVerify(SCDALModuleInstaller.GetTotalDataSet(out set));

                    foreach (DataTable table in set.Tables)
                    {
                        // The cast gives null when the property is missing or of another type, and
                        // that table is then skipped.
                        DALExtendedPropAttribute exattr =
                            table.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                        var active = false;

                        var hasGenerationRightFunc = false;

                        var usesPropRightFunc = false;

                        // Reports whether trigger configuration for this table uses
                        // generation-right functions and property-right functions.
                        result.CheckAndVerify(
                            SCDALPlugin.IsTriggerIODConfigurationRegistered(
                                table.TableName, out hasGenerationRightFunc, out usesPropRightFunc));

                        bool tablecompat;
                        // tablecompat is true when the installed table matches the definition;
                        // only such tables are changed.
                        result.Check(
                            SCDALModuleInstaller.IsTableInstalled(table, null, out tablecompat));

                        // The may-delete functions are rebuilt only for DAL-managed, installed,
                        // compatible tables that have generation-right functions; the "Use" step
                        // is skipped when property-right functions are used.
                        if (exattr != null && exattr.DalManaged && hasGenerationRightFunc && tablecompat)
                        {
                            // UnUse runs before Use, so old functions are removed before new ones
                            // are attached; a failure on any table stops the loop, and later
                            // tables stay as they were.
                            if (!(bool)result.Check(
                                SCDALExecFactory.ExecuteCmd("EVRIVIKReservedCommandUnUseMayDeleteFunctions",
                                    table)))
                            {
                                return result;
                            }
                            if (usesPropRightFunc == false)
                            {
                                if (!(bool)result.Check(
                                    SCDALExecFactory.ExecuteCmd("EVRIVIKReservedCommandUseMayDeleteFunctions",
                                        table)))
                                {
                                    return result;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
			{
				// Exceptions join the result, so earlier warnings and errors are kept with them.
				result.Add(ex);
			}
			return result;
		}

		#endregion
	}
}
