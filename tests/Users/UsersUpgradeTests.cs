/*
 * Runs the users' and effective permissions' upgrade processors through reflection on hand-built
 * old tables, then checks the rows they wrote into new typed tables. Each test opens its own
 * session in the constructor and closes it in Dispose.
 */
using System;
using System.Data;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Xunit;

namespace Backend.Tests.Users
{
	/// <summary>
	/// The users' and permissions' tables brought to a new version by their upgrade processors, as when a database or an
	/// older year is upgraded.
	/// </summary>
	[Collection("sessions")]
	public class UsersUpgradeTests : IDisposable
	{
		private readonly string sessionId = "users-upgrade-" + Guid.NewGuid();
		private readonly string ownerTag;

		public UsersUpgradeTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		private static IResult Upgrade(Type owner, string processor, DataTable oldTable, ref DataTable newTable, int oldVersion, int newVersion)
		{
			object[] args = { oldTable, newTable, oldVersion, newVersion };
			// The processors are private static methods looked up by name; a wrong name gives a
			// null method and a NullReferenceException here.
			IResult result = (IResult)owner.GetMethod(processor, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
			// Reflection writes a ref argument's new value back into args, so the second slot is
			// copied out in case the processor replaced the table.
			newTable = (DataTable)args[1];
			return result;
		}

		[Fact]
		public void OldServiceLoginIsRenamedInTheUpgradedUsersTable()
		{
			DataTable old = new DataTable("Users");
			// The old table is untyped but has the same column names and types as the typed users
			// table.
			foreach (DataColumn column in new DSUsers.UsersDataTable().Columns)
			{
				old.Columns.Add(column.ColumnName, column.DataType);
			}
			DataRow row = old.NewRow();
			row["Id"] = 3;
			row["Guid"] = Guid.NewGuid();
			row["LoginName"] = "SageLorvomexServis";
			row["Description"] = "";
			row["Disabled"] = false;
			row["Authentication"] = (short)0;
			row["ActiveFrom"] = new DateTime(2010, 1, 1);
			row["ActiveTo"] = new DateTime(2099, 1, 1);
			row["LoginPwd"] = "";
			row["PwdLastChange"] = new DateTime(2010, 1, 1);
			row["Hidden"] = true;
			old.Rows.Add(row);
			DataTable upgraded = new DSUsers.UsersDataTable();

			IResult result = Upgrade(typeof(FUsers), "FUsersUpgradeProcessor", old, ref upgraded, 2, 2);

			Assert.True(result.Success);
			Assert.Equal("SageLorvomexService", Assert.Single(upgraded.Select())["LoginName"]);
		}

		[Fact]
		public void PermissionsUpgradeWithoutTheSetsTableFallsBackToTheDefault()
		{
			DataTable old = new DSEffPermissions.EffPermDataTable();
			new DataSet().Tables.Add(old);
			DataRow row = old.NewRow();
			row["Id"] = 1;
			row["Guid"] = Guid.NewGuid();
			row["UserId"] = 5;
			old.Rows.Add(row);
			// AcceptChanges marks the row Unchanged, so the processor sees it as stored data
			// rather than as a pending insert.
			old.AcceptChanges();
			DataTable upgraded = new DSEffPermissions.EffPermDataTable();

			IResult result = Upgrade(typeof(FPermissions), "EffPermUpgradeProcessor", old, ref upgraded, 0, 1);

			Assert.False(result.Error);
			Assert.Equal(5, Assert.Single(upgraded.Select())["UserId"]);
		}
	}
}
