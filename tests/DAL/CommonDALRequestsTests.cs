/*
 * Tests for the requests the common DAL builds, stores and hands to its plug-ins. Tests that
 * register plug-ins or entities run inside a session opened by InSession. Two test plug-ins derive
 * from the default MSSQL plug-in: one records the request it is given, the other answers without a
 * server. Each is registered with ForceReplace for the two reserved read commands before any
 * entity is registered against it, so entity reads reach the test plug-in. Two tests need no
 * session: one checks how a text search is turned into conditions, and one checks how a
 * master/slave server pair keeps its names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Transactions;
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
		/// <summary>
		/// Keeps the last request passed to GetDataAdapter and then lets the base plug-in carry on.
		/// The request is therefore captured even when the base later fails for want of a server.
		/// </summary>
		private class RecordingPlugin : MSSQLServerDALPluginDefault
		{
			public IDALInternalRequest Request;

			public override IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
			{
				Request = req;
				return base.GetDataAdapter(req, out adapter);
			}
		}

		private class ModulesVersionsPlugin : MSSQLServerDALPluginDefault
		{
			/// <summary>
			/// Every request that did not go down the reader path, in the order they arrived; an
			/// empty list means no such read was attempted.
			/// </summary>
			public readonly List<IDALInternalRequest> TableReads = new List<IDALInternalRequest>();

			public override IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter)
			{
				// There is no server here: a read through a reader finds no rows, and a read into a table is kept and fails.
				CResult result = new CResult("ModulesVersionsPlugin");
				// The out parameter must be assigned on every path; the failing branch leaves it
				// null.
				adapter = null;
				// A request with no ActReference gets an adapter whose command returns an empty
				// reader; any other request is recorded and answered with an error.
				if (req.ActReference == null)
					adapter = new NoRowsAdapter();
				else
				{
					TableReads.Add(req);
					result.Add(new InvalidOperationException("Brak serwera"));
				}
				return result;
			}

			private class NoRowsAdapter : DbDataAdapter
			{
				public NoRowsAdapter()
				{
					SelectCommand = new NoRowsCommand();
				}
			}

			/// <summary>
			/// Only ExecuteDbDataReader matters here: it returns a reader over a new DataTable, so
			/// it has no columns and no rows. The other members are inert stubs.
			/// </summary>
			private class NoRowsCommand : DbCommand
			{
				public override string CommandText { get; set; }
				public override int CommandTimeout { get; set; }
				public override CommandType CommandType { get; set; }
				public override bool DesignTimeVisible { get; set; }
				public override UpdateRowSource UpdatedRowSource { get; set; }
				protected override DbConnection DbConnection { get; set; }
				protected override DbParameterCollection DbParameterCollection { get { return new System.Data.SqlClient.SqlCommand().Parameters; } }
				protected override DbTransaction DbTransaction { get; set; }
				public override void Cancel() { }
				public override int ExecuteNonQuery() { return 0; }
				public override object ExecuteScalar() { return null; }
				public override void Prepare() { }
				protected override DbParameter CreateDbParameter() { return new System.Data.SqlClient.SqlParameter(); }
				protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new DataTable().CreateDataReader(); }
			}
		}

		/// <summary>
		/// Has the shape the DALCommandHandler delegate needs, so it can be bound by reflection; it
		/// throws to stand for a command that fails.
		/// </summary>
		private static IDALResult FailingCommand(IDALInternalRequest request, IDALPlugin plugin, DependentTransaction trans)
		{
			throw new InvalidOperationException("Brak serwera");
		}

		/// <summary>
		/// The session id carries a new GUID, so runs do not share a session, and the finally
		/// closes it even when an assertion fails.
		/// </summary>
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
				// The reserved any-entity table is the only registered entity; the request is
				// stored under a name and then run by that name, and both calls must succeed.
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
			// One search item looks for "stal" in the field Name. The callback maps each field to
			// a column of the same name, and both result columns have no alias.
			FilterItems filter = new FilterItems { new TextSearchItem { TextToSearch = "stal", FieldsToSearch = new[] { new TextSearchField("Name", "Nazwa") } } };
			List<ICondition> conditions = new List<ICondition>();

			DALMaker.AppendTextSearchParameters(filter, (TextSearchField tsf, out string columnName, out bool isNIP) =>
				{
					columnName = tsf.Field;
					isNIP = false;
					return new CResult("ColumnName");
				},
				new List<IResultColumn> { new CResultColumn(code, (string)null), new CResultColumn(name, (string)null) }, conditions);

			// The outer Single expects one condition group for the search item, and the inner
			// Single expects exactly one condition in it. That condition must be on the Name
			// column, not Code, and carry the searched text.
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
				// The request carries exactly one added condition: the Guid column equal to the id
				// passed in.
				ICondition condition = Assert.Single(plugin.Request.AddsCond);
				Assert.Equal("Guid", condition.Column.ColumnName);
				Assert.Equal(id, condition.Value);
			});
		}

		[Fact]
		public void AnAsyncCommandThatFailsReportsItsEndWithTheError()
		{
			InSession(() =>
			{
				Assembly dal = typeof(CDALRequest).Assembly;
				Type commandType = dal.GetType("Lorvomex.Common.DAL.DALRegisteredCommand", true);
				// DALRegisteredCommand is not public, so it is created by reflection with the
				// reserved read command name.
				object command = Activator.CreateInstance(commandType, "EVRIVIKReservedCommandRead", null);
				Delegate handler = Delegate.CreateDelegate(dal.GetType("Lorvomex.Common.DAL.DALCommandHandler", true),
					typeof(CommonDALRequestsTests).GetMethod("FailingCommand", BindingFlags.Static | BindingFlags.NonPublic));
				IDALResult finished = null;
				CDALRequest request = new CDALRequest(new DataTable("Notes"));
				request.AsyncOpFinishedEvent = r => finished = r;
				CDALResult result = new CDALResult("Polecenie asynchroniczne", request);

				// The request, plug-in and transaction arguments are null, with no callback; the
				// result goes in as the async state. The handler's exception stays in the async
				// result.
				IAsyncResult ares = (IAsyncResult)handler.GetType().GetMethod("BeginInvoke").Invoke(handler, new object[] { null, null, null, null, result });
				ares.AsyncWaitHandle.WaitOne();
				// The finished async result is attached before PluginAsyncCommandFinished runs,
				// standing in for the callback. That call must raise AsyncOpFinishedEvent with
				// this same result and mark it as an error.
				result.AsyncResult = new[] { ares };
				commandType.GetMethod("PluginAsyncCommandFinished", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(command, new object[] { ares });

				Assert.Same(result, finished);
				Assert.True(finished.Error);
			});
		}

		[Fact]
		public void MarkingOrForceDisablingNoModulesReadsNoModulesVersionsRows()
		{
			InSession(() =>
			{
				ModulesVersionsPlugin plugin = new ModulesVersionsPlugin();
				var registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace,
					new[] { "EVRIVIKReservedCommandRead", "EVRIVIKReservedMultiEntityRead" });
				Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
				DataSet anyEntity = new DataSet("AnyEntity");
				anyEntity.Tables.Add("EVRIVIKReservedAnyEntity");
				foreach (DataSet ds in new[] { new DSModulesVersions(), anyEntity })
					Assert.True(DALFRegistration.RegisterEntities(ds, false, false, new IDALPluginRegistration[] { registration }, null).Success);

				// Both private methods get empty lists; any table read they started would show up
				// in TableReads.
				typeof(FModulesVersions).GetMethod("MarkModulesAsUnistalled", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new List<string>() });
				typeof(FModulesVersions).GetMethod("ForceDisableModules", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new List<IModuleDataBaseVersion>() });

				// With no module given no row is read, so none is marked or disabled.
				Assert.Empty(plugin.TableReads);
			});
		}

		[Fact]
		public void ServersGivenByAddressOrDottedHostNameKeepTheirWholeName()
		{
			// The arguments are master server, master base, slave server and slave base. An IP
			// address and a dotted host name must come back whole.
			CTarRegInfo pair = new CTarRegInfo("192.168.1.20", "Firma", "srv01.biuro.local", "FirmaKopia");

			Assert.Equal("192.168.1.20", pair.MasterServer);
			Assert.Equal("Firma", pair.MasterBase);
			Assert.Equal("srv01.biuro.local", pair.SlaveServer);
			Assert.Equal("FirmaKopia", pair.SlaveBase);
		}
	}
}
