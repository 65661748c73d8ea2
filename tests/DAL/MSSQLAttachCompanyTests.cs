using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Lorvomex.Common.UI.DAL.Interfaces;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// The MS SQL plugin's attach-company wizard page running the attach against a main plugin that records the
	/// commands it is given (no server).
	/// </summary>
	[Collection("sessions")]
	public class MSSQLAttachCompanyTests
	{
		private class CommandRecordingPlugin : MSSQLServerDALPluginDefault
		{
			public readonly List<string> Commands = new List<string>();

			public override IResult IsInitialized()
			{
				return new CResult("CommandRecordingPlugin");
			}

			public override IResult GetCommand(IDALInternalRequest req, out DbCommand cmd, out CommandExecution exec, out bool closeConnection)
			{
				// There is no server here: the command is kept, and the rights checks answer that the user has them.
				Commands.Add(req.Command);
				cmd = null;
				exec = CommandExecution.AlreadyExecuted;
				closeConnection = true;
				CResult result = new CResult("CommandRecordingPlugin");
				if (req.Command == "EVRIVIKReservedCommandHasUserRightToJoinDatabase")
					result.ResultData.Add("HasUserRightsToJoinDatabase", true);
				if (req.Command == "EVRIVIKReservedCommandHasUserRightsToAddLogins")
					result.ResultData.Add("HasUserRightsToAddLogins", true);
				return result;
			}
		}

		[Fact]
		public void AttachingWithANewAdministratorInstallsTheServerLogins()
		{
			string tag, session = "mssql-attach-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, EConfigurationProductLine.Lorvomex, out tag).Success);
			try
			{
				CommandRecordingPlugin plugin = new CommandRecordingPlugin();
				CDALPluginRegistration registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace,
					new[] { "EVRIVIKReservedCommandHasUserRightToJoinDatabase", "EVRIVIKReservedCommandHasUserRightsToAddLogins", "EVRIVIKReservedCommandInstallServerLogins", "EVRIVIKReservedCommandCreateDBUsers" })
					{ DefaultPlugin = true };
				Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
				DataSet anyEntity = new DataSet("AnyEntity");
				// Not persistent, as the DAL registers this entity itself.
				anyEntity.Tables.Add("EVRIVIKReservedAnyEntity").ExtendedProperties["ExtendedAttribute"] = new DALExtendedPropAttribute { Persistent = false };
				Assert.True(DALFRegistration.RegisterEntities(anyEntity, false, false, new IDALPluginRegistration[] { registration }, null).Success);

				plugin.SQLServer = @"SRV\SQL";
				plugin.Database = "Firma1";
				plugin.UserName = "admin_firma1";
				plugin.Password = "haslo";
				plugin.SAUser = "sa";
				plugin.SAPwd = "haslo-sa";
				DALPluginParameterHolderList forServer, forDatabase;
				Assert.True(FDALPlugin.GetCurrentParameters(plugin, out forServer).Success);
				Assert.True(FDALPlugin.GetCurrentParameters(plugin, out forDatabase).Success);

				// The wizard's page, given what the wizard passes when the administrator account is to be created.
				IAttachCompanyControl page = (IAttachCompanyControl)Activator.CreateInstance(
					typeof(MSSQLServerDALPluginDefault).Assembly.GetType("Lorvomex.Modules.DALPlugin.MSSQL.UI.AttachCompanyPage", true));
				page.AttachDB(registration.RuntimeRegUId, forServer, forDatabase, false, false, true, false);

				Assert.Contains("EVRIVIKReservedCommandHasUserRightsToAddLogins", plugin.Commands);
				Assert.Contains("EVRIVIKReservedCommandInstallServerLogins", plugin.Commands);
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}
	}
}
