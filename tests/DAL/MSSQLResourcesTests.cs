/*
 * Loads the plugin's resource classes from the assembly that holds DALSqlCommandBuilder and reads
 * their static string properties by reflection. The tests check that no entry is empty, that
 * format entries accept the arguments their callers pass, that server commands refer to values
 * through parameters, and that stored-procedure scripts split into two batches. ResourceClass
 * resolves a class name in the plugin's namespace and throws if the class is absent. Read fetches
 * one property's value from it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// The plugin's resource classes find an entry for every property the code reads, and the SQL scripts have the form
	/// the plugin's script runner splits.
	/// </summary>
	public class MSSQLResourcesTests
	{
		private static Type ResourceClass(string name)
		{
			return typeof(DALSqlCommandBuilder).Assembly.GetType("Lorvomex.Modules.DALPlugin.MSSQL." + name, true);
		}

		private static string Read(string cls, string property)
		{
			// The property is looked up as both public and non-public, so the read works whichever
			// access the class gives. A name that is not there makes GetProperty return null, so
			// the call throws.
			return (string)ResourceClass(cls).GetProperty(property, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
		}

		[Theory]
		[InlineData("Resource")]
		[InlineData("ModuleResources")]
		[InlineData("SpecialCommands")]
		[InlineData("CloudCommands")]
		[InlineData("IndexesSettings")]
		public void EveryPropertyOfTheResourceClassHasItsEntry(string cls)
		{
			// Only string properties are checked. A null or empty value puts the property's name
			// into missing, and Assert.Empty then reports every missing name at once.
			var missing = ResourceClass(cls).GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
				.Where(p => p.PropertyType == typeof(string))
				.Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
				.Select(p => p.Name).ToList();
			Assert.Empty(missing);
		}

		[Fact]
		public void FormattedEntriesTakeTheArgumentsTheirCallersPass()
		{
			// string.Format throws FormatException when an entry holds a format item beyond the
			// arguments given. Each call here therefore shows the entry needs no more arguments
			// than its caller passes, and the Contains check shows an argument really lands in the
			// text.
			Assert.Contains("STElements", string.Format(Read("Resource", "PluginNotServingCommand"), "MSSQL", "STElements"));
			Assert.Contains("adm", string.Format(Read("SpecialCommands", "FixDBUsersDefaultLanguage"), "adm", "usr", "adm", "usr"));
			Assert.Contains("@ciUserGuid1", string.Format(Read("TriggersResources", "ContextInfoParsing"), 1));
			Assert.Contains("SSCommon.STElements_IOD", string.Format(Read("TriggersResources", "DropTriggerIOD"), "SSCommon.STElements"));
			string insert = string.Format(Read("TriggersResources", "PrepareHistoryTriggerInsertStmnt"), "Notes", "SSCommon.[STNotes]", "SSCommon.[STNotesRep]", "[Body]", "[NoteId], [Body]", 2, "");
			Assert.StartsWith("CREATE TRIGGER [Notes_HistoryInsert] ON SSCommon.[STNotes] AFTER INSERT", insert);
			Assert.Contains("INSERT INTO SSCommon.[STNotesRep] ([NoteId], [Body], [st_last_modified], [st_state]", insert);
			string delete = string.Format(Read("TriggersResources", "PrepareHistoryTriggerDeleteStmnt"), "Notes", "SSCommon.[STNotes]", "", "d.[NoteId]", "Guid", "@[NoteId]", "SSCommon.[STNotesRep]", "[Body], ", "[NoteId], ", 1, "@NoteId");
			Assert.Contains("SELECT [NoteId], [Body], GETDATE(), 1,", delete);
			string update = string.Format(Read("TriggersResources", "PrepareHistoryTriggerUpdateStmnt"), "Notes", "SSCommon.[STNotes]", "SSCommon.[STNotesRep]", "[NoteId], [Body]", "[Body] = inserted1.[Body]", "FROM x", 3,
				string.Format(Read("TriggersResources", "HistoryRowsLimitComponent"), "SSCommon.[STNotesRep]", "Guid", 9, 3), "");
			Assert.Contains("SELECT TOP (9) h2.[st_seq_id]", update);
			Assert.Contains("DROP TRIGGER SSCommon.Notes_HistoryDelete", string.Format(Read("TriggersResources", "DropHistoryTriggersStmnt"), "SSCommon.Notes"));
			// Entries the plugin passes through FormatString without arguments hold no format items.
			foreach (string p in new[] { "GetServerDatabases", "GetServerVersion", "GetDatabaseTablesNamesWithDeterminedIndexesSettings", "EnableFilestreamForDatabase", "GetDatabaseFilestreamPath" })
				Assert.DoesNotMatch(new Regex(@"\{\d"), Read("SpecialCommands", p));
		}

		[Fact]
		public void ValuesTravelAsParametersInTheServerCommands()
		{
			// Each command must name the parameter it reads, so the value is bound separately
			// instead of being written into the text. The admin login is also wrapped in
			// QUOTENAME.
			Assert.Contains("@UserName", Read("SpecialCommands", "CheckDBUser"));
			Assert.Contains("@DatabaseType", Read("SpecialCommands", "SetDatabaseTypeProperty"));
			Assert.Contains("QUOTENAME(@AdminLogin)", Read("SpecialCommands", "InstallServerLogins"));
			Assert.Contains("@LockResult", Read("SpecialCommands", "GetExclusiveAppLockWithLimit"));
			Assert.Contains("@LockNumber", Read("SpecialCommands", "GetExclusiveAppLockWithLimit"));
		}

		[Fact]
		public void ProcedureScriptsDropThenCreateInSeparateBatches()
		{
			foreach (string name in new[] { "GenerateDefaultIndexesSettings_proc", "RebuildIndexes_proc", "RebuildTableIndexes_proc", "UpdateStatisticsForRebuiltIndexesTables_proc" })
			{
				string script = Read("StoredProcedures", name);
				// The pattern cuts the script at every line that holds only go, with optional
				// spaces, any case and a CR LF ending. Exactly two parts means one batch starting
				// with the IF OBJECT_ID check and one CREATE PROCEDURE batch, since T-SQL requires
				// CREATE PROCEDURE to be the first statement of its batch.
				string[] batches = Regex.Split(script, "^ *go *\r\n", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
				Assert.Equal(2, batches.Length);
				Assert.StartsWith("IF OBJECT_ID", batches[0]);
				Assert.StartsWith("CREATE PROCEDURE [SSCommon].", batches[1]);
			}
		}
	}
}
