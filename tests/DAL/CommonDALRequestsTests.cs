using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Requests that the common DAL builds, stores and sends to its plug-ins.
	/// </summary>
	[Collection("sessions")]
	public class CommonDALRequestsTests
	{
		private class RecordingPlugin : MSSQLServerDALPluginDefault
		{
			public IDALInternalRequest Request;

			public override IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
			{
				Request = req;
				return base.GetDataAdapter(req, out adapter);
			}
		}

		private static void InSession(Action work)
		{
			string tag, session = "dal-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				work();
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		[Fact]
		public void ARequestStoredBeforeAnyCommandIsKeptForItsSession()
		{
			InSession(() =>
			{
				DataSet anyEntity = new DataSet("AnyEntity");
				anyEntity.Tables.Add("EVRIVIKReservedAnyEntity");
				Assert.True(DALFRegistration.RegisterEntities(anyEntity, false, false, new IDALPluginRegistration[0], null).Success);
				DataTable notes = new DataTable("Notes");
				notes.Columns.Add("Body", typeof(string));

				Assert.True(DALFExec.StoreRequest("widokNotatek", new CDALRequest(notes)).Success);
				Assert.True(DALFExec.ExecuteStoredRequest("widokNotatek").Success);
			});
		}

		[Fact]
		public void TextSearchMatchesTheFieldAmongColumnsWithoutAlias()
		{
			DataTable contractors = new DataTable("Contractors");
			DataColumn code = contractors.Columns.Add("Code", typeof(string));
			DataColumn name = contractors.Columns.Add("Name", typeof(string));
			FilterItems filter = new FilterItems { new TextSearchItem { TextToSearch = "stal", FieldsToSearch = new[] { new TextSearchField("Name", "Nazwa") } } };
			List<ICondition> conditions = new List<ICondition>();

			DALMaker.AppendTextSearchParameters(filter, (TextSearchField tsf, out string columnName, out bool isNIP) =>
				{
					columnName = tsf.Field;
					isNIP = false;
					return new CResult("ColumnName");
				},
				new List<IResultColumn> { new CResultColumn(code, (string)null), new CResultColumn(name, (string)null) }, conditions);

			ICondition like = Assert.Single(Assert.Single(conditions).Conditions);
			Assert.Same(name, like.Column);
			Assert.Equal("stal", like.Value);
		}

		[Fact]
		public void RemovingAModuleVersionByIdLooksForTheRowOfThatId()
		{
			InSession(() =>
			{
				RecordingPlugin plugin = new RecordingPlugin();
				var registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace,
					new[] { "EVRIVIKReservedCommandRead", "EVRIVIKReservedMultiEntityRead" });
				Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
				Assert.True(DALFRegistration.RegisterEntities(new DSModulesVersions(), false, false, new IDALPluginRegistration[] { registration }, null).Success);
				Guid id = Guid.NewGuid();

				// There is no server: the read fails at the plug-in's connection, after the request is built.
				FModulesVersions.RemoveModuleVersion(new CIdentifier(id));

				Assert.NotNull(plugin.Request);
				ICondition condition = Assert.Single(plugin.Request.AddsCond);
				Assert.Equal("Guid", condition.Column.ColumnName);
				Assert.Equal(id, condition.Value);
			});
		}

		[Fact]
		public void ServersGivenByAddressOrDottedHostNameKeepTheirWholeName()
		{
			CTarRegInfo pair = new CTarRegInfo("192.168.1.20", "Firma", "srv01.biuro.local", "FirmaKopia");

			Assert.Equal("192.168.1.20", pair.MasterServer);
			Assert.Equal("Firma", pair.MasterBase);
			Assert.Equal("srv01.biuro.local", pair.SlaveServer);
			Assert.Equal("FirmaKopia", pair.SlaveBase);
		}
	}
}
