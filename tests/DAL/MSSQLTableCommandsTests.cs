/*
 * Builds DDL text through the default plugin's non-public methods, with no server: adding and
 * dropping the primary key, adding missing columns and dropping a default constraint. It also
 * tests the static helpers that get and set request parameters by name. OwnedTable supplies a
 * DAL-managed, owned, persistent Notes table in SSCommon. CommandText invokes a method inside a
 * fresh session and returns the text written to its final out parameter. A second class checks
 * which commands the plugins serve, and that running a command for a table passes that same
 * DataTable to GetCommand.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Table commands of the default plugin whose SQL text is built without a server (key, constraint and upgrade
	/// commands), and the plugin's request-parameter helpers.
	/// </summary>
	[Collection("sessions")]
	public class MSSQLTableCommandsTests
	{
		/// <summary>
		/// The UniqueConstraint flagged true makes NoteId the primary key, named PK_STNotes, which
		/// CreatePK reuses. The extended attribute under the ExtendedAttribute key holds the
		/// namespace and the owner flag. Flipping Owner alone removes the generated text, and the
		/// expected texts place the table at SSCommon.[STNotes].
		/// </summary>
		private static DataTable OwnedTable()
		{
			DataTable dt = new DataTable("Notes");
			DataColumn id = dt.Columns.Add("NoteId", typeof(int));
			dt.Columns.Add("Body", typeof(string)).MaxLength = 200;
			dt.Constraints.Add(new UniqueConstraint("PK_STNotes", new[] { id }, true));
			DALExtendedPropAttribute attr = new DALExtendedPropAttribute();
			attr.Namespace = "SSCommon";
			attr.DalManaged = true;
			attr.Owner = true;
			attr.Persistent = true;
			dt.ExtendedProperties["ExtendedAttribute"] = attr;
			return dt;
		}

		private static string CommandText(string method, params object[] args)
		{
			string tag;
			string session = "mssql-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				MSSQLServerDALPluginDefault plugin = new MSSQLServerDALPluginDefault();
				// The method's last parameter is an out string. all has one extra slot, left null,
				// for that parameter. Reflection writes the out value back into the slot, and it
				// is read once the call returns.
				object[] all = new object[args.Length + 1];
				args.CopyTo(all, 0);
				MethodInfo m = typeof(MSSQLServerDALPluginDefault).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
				IResult result = (IResult)m.Invoke(plugin, all);
				Assert.True(result.Success, method);
				// A null here means the method succeeded but wrote no text, as happens for a table
				// that is not owned.
				return (string)all[args.Length];
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		/// <summary>
		/// The key is added as clustered, under the name of the table's own key constraint.
		/// </summary>
		[Fact]
		public void CreatePKUsesTheKeyConstraintOfTheTable()
		{
			string text = CommandText("CreatePK", OwnedTable());
			Assert.StartsWith("ALTER TABLE SSCommon.[STNotes] ADD CONSTRAINT PK_STNotes PRIMARY KEY CLUSTERED (", text);
			Assert.Contains("NoteId", text);
		}

		[Fact]
		public void DropPKFindsTheKeyNameOnTheServer()
		{
			string text = CommandText("DropPK", OwnedTable());
			Assert.Contains("sys.key_constraints", text);
			Assert.Contains("N'SSCommon.[STNotes]'", text);
			Assert.Contains("QUOTENAME(@pkName)", text);
		}

		/// <summary>
		/// Every column, key included, is guarded by COL_LENGTH, which is NULL when the column does
		/// not exist. Running the upgrade on a table that already has all its columns therefore
		/// adds nothing.
		/// </summary>
		[Fact]
		public void UpgradeTableAddsOnlyColumnsTheServerTableLacks()
		{
			string text = CommandText("UpgradeTable", OwnedTable());
			Assert.Contains("IF COL_LENGTH(N'SSCommon.[STNotes]', N'Body') IS NULL ALTER TABLE SSCommon.[STNotes] ADD ", text);
			Assert.Contains("IF COL_LENGTH(N'SSCommon.[STNotes]', N'NoteId') IS NULL", text);
		}

		/// <summary>
		/// With Owner set to false, CreatePK and UpgradeTable still report success but write no
		/// text.
		/// </summary>
		[Fact]
		public void ATableNotOwnedGetsNoDefinitionCommand()
		{
			DataTable dt = OwnedTable();
			((DALExtendedPropAttribute)dt.ExtendedProperties["ExtendedAttribute"]).Owner = false;
			Assert.Null(CommandText("CreatePK", dt));
			Assert.Null(CommandText("UpgradeTable", dt));
		}

		[Fact]
		public void DropDefaultTakesTheColumnNameAsAParameter()
		{
			DALParameterCollection dp = new DALParameterCollection();
			dp.Add(new DALParameter("colName", DbType.String, "Body"));
			string text = CommandText("DropDefaultConstraint", OwnedTable(), dp);
			Assert.Contains("@colName", text);
			Assert.DoesNotContain("'Body'", text);
		}

		/// <summary>
		/// GetParamValue takes the collection, a name with or without the leading @, and a default
		/// that is returned when no parameter has that name; LockResult is absent, so -7 comes
		/// back. SetParamValue overwrites LockNumber. After it is called for the absent LockResult,
		/// a read returns 1 instead of the default -1.
		/// </summary>
		[Fact]
		public void ParameterHelpersReadAndWriteByNameWithOrWithoutTheAt()
		{
			MethodInfo get = typeof(MSSQLServerDALPluginDefault).GetMethod("GetParamValue", BindingFlags.Static | BindingFlags.NonPublic);
			MethodInfo set = typeof(MSSQLServerDALPluginDefault).GetMethod("SetParamValue", BindingFlags.Static | BindingFlags.NonPublic);
			DALParameterCollection dp = new DALParameterCollection();
			dp.Add(new DALParameter("ResourceName", DbType.String, "Zasob"));
			dp.Add(new DALParameter("LockNumber", DbType.Int32, -1, ParameterDirection.Output));

			Assert.Equal("Zasob", get.Invoke(null, new object[] { dp, "ResourceName", null }));
			Assert.Equal("Zasob", get.Invoke(null, new object[] { dp, "@ResourceName", null }));
			Assert.Equal(-7, get.Invoke(null, new object[] { dp, "LockResult", -7 }));

			set.Invoke(null, new object[] { dp, "LockNumber", 3 });
			set.Invoke(null, new object[] { dp, "LockResult", 1 });
			// The indexer finds the parameter created as LockNumber under the @ form of its name.
			Assert.Equal(3, ((DALParameter)dp["@LockNumber"]).Value);
			Assert.Equal(1, get.Invoke(null, new object[] { dp, "LockResult", -1 }));
		}
	}
}

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Which commands the resource and default plugins list as served, and how a command for one
	/// table reaches the registered plugin.
	/// </summary>
	[Collection("sessions")]
	public class MSSQLPluginCommandsTests
	{
		[Fact]
		public void TheResourcePluginServesItsLocalCommandsAndTheProceduresItInstalls()
		{
			string tag;
			string session = "mssql-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				// The resource plugin lists these commands by their bare names, while the default
				// plugin lists the install-logins command under its reserved name.
				var served = new MSSQLServerDALPluginResource().ServedCommands;
				Assert.Contains("ScalarGetSageDatabaseType", served);
				Assert.Contains("GetPKFKconstraintsNames", served);
				Assert.Contains("SaveCorrectDatabaseProperties_SA", served);
				Assert.Contains("EVRIVIKReservedCommandInstallServerLogins", new MSSQLServerDALPluginDefault().ServedCommands);
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}

		/// <summary>
		/// Keeps the table of each request before letting the base plugin build the command, so the
		/// test can see which DataTable arrived.
		/// </summary>
		private class RecordingPlugin : MSSQLServerDALPluginDefault
		{
			public DataTable Table;

			public override IResult GetCommand(IDALInternalRequest req, out DbCommand cmd, out CommandExecution exec, out bool closeConnection)
			{
				Table = req.ActReference;
				return base.GetCommand(req, out cmd, out exec, out closeConnection);
			}
		}

		[Fact]
		public void ACommandRunForATableHandsThatTableToThePlugin()
		{
			string tag;
			string session = "mssql-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				RecordingPlugin plugin = new RecordingPlugin();
				// ForceReplace registers this plugin with CreatePK as its only served command. The
				// entity set is then registered against this registration so the Notes table can
				// be the target of the command.
				var registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace, new[] { "EVRIVIKReservedCommandCreatePK" });
				Assert.True(DALFRegistration.RegisterPlugin(registration).Success);
				DataTable notes = new DataTable("Notes");
				notes.Columns.Add("NoteId", typeof(int));
				DataSet ds = new DataSet("NotesSet");
				ds.Tables.Add(notes);
				Assert.True(DALFRegistration.RegisterEntities(ds, false, false, new IDALPluginRegistration[] { registration }, null).Success);

				// DALFExec runs a command for one table through the registered entity's convenience overload.
				MethodInfo execute = typeof(DALFExec).GetMethod("_ExecuteCmd", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(DataTable) }, null);
				// The call's outcome is not checked; only the table captured in GetCommand
				// matters. Assert.Same requires that exact instance, not an equal copy.
				execute.Invoke(null, new object[] { "EVRIVIKReservedCommandCreatePK", notes });
				Assert.Same(notes, plugin.Table);
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}
	}
}
