/*
 * Runs a script through DalPluginBase's handling of embedded actions, using a subclass that
 * records the table names handed to ExecutePostTablesUpgradeActions.
 */
using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Actions embedded in SQL scripts run by DAL plugins.
	/// </summary>
	public class DalPluginBaseTests
	{
		private class Plugin : DalPluginBase
		{
			public readonly List<string> PostActionTables = new List<string>();

			public IResult RunScript(string sqlScript)
			{
				return ExecuteScriptEmbeddedActions(sqlScript);
			}

			protected override IResult ExecutePostTablesUpgradeActions(params string[] tableNamesArray)
			{
				PostActionTables.AddRange(tableNamesArray);
				return new CResult("ExecutePostTablesUpgradeActions");
			}
		}

		[Fact]
		public void PostTablesUpgradeActions_TableNamesAfterCommaAndSpace_AreTrimmed()
		{
			Plugin plugin = new Plugin();

			// The action is written as an SQL comment line after the statement; its argument
			// "Orders, OrderItems" must arrive as two names, with the space after the comma
			// removed.
			IResult result = plugin.RunScript("ALTER TABLE Orders ADD Note varchar(50)\n--DAL.Execute.PostTablesUpgradeActions(Orders, OrderItems)\n");

			Assert.True(result.Success);
			Assert.Equal(new[] { "Orders", "OrderItems" }, plugin.PostActionTables);
		}
	}
}
