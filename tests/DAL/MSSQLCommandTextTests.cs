/*
 * Checks the SQL text that the MS SQL plugin builds for a fixed contractors table, with no server
 * connected. It covers the command builder's INSERT, UPDATE and DELETE, the WHERE and FROM
 * clauses, parameter assignment, literal formatting, operator and type mapping, and how a server
 * error is translated. Non-public plugin methods are reached by reflection. Most tests run their
 * plugin calls inside InSession, which opens a fresh session and closes it in a finally block.
 * Contractors supplies the shared table shape, Where wraps the WHERE builder, and ServerError
 * fabricates a SqlException for the plugin's exception handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// SQL text the MS SQL plugin builds without a server: the command builder's INSERT/UPDATE/DELETE, the WHERE clause
	/// of a request with conditions, operator and type mapping, and the DAL error a server error becomes.
	/// </summary>
	[Collection("sessions")]
	public class MSSQLCommandTextTests
	{
		/// <summary>
		/// Builds the table that every test here starts from: an auto-increment int ContractorId
		/// set as the primary key, two strings with a MaxLength, and a decimal. The AutoIncrement
		/// flag is why the INSERT test expects the key to be left out, and MaxLength 50 is what the
		/// type mapping turns into nvarchar(50).
		/// </summary>
		private static DataTable Contractors()
		{
			DataTable dt = new DataTable("STContractors");
			DataColumn id = dt.Columns.Add("ContractorId", typeof(int));
			id.AutoIncrement = true;
			dt.Columns.Add("Name", typeof(string)).MaxLength = 50;
			dt.Columns.Add("City", typeof(string)).MaxLength = 30;
			dt.Columns.Add("Credit", typeof(decimal));
			dt.PrimaryKey = new[] { id };
			return dt;
		}

		/// <summary>
		/// Calls the non-public PrepareWhere by reflection, passing the request and false as its
		/// second argument, and turns the returned StringBuilder into text. This text starts with "
		/// WHERE " when a condition is written, and, as the empty In-list test shows, it is empty
		/// once every condition is dropped.
		/// </summary>
		private static string Where(MSSQLServerDALPluginDefault plugin, IDALInternalRequest req)
		{
			MethodInfo prepareWhere = typeof(MSSQLServerDALPluginDefault).GetMethod("PrepareWhere", BindingFlags.Instance | BindingFlags.NonPublic);
			return ((StringBuilder)prepareWhere.Invoke(plugin, new object[] { req, false })).ToString();
		}

		/// <summary>
		/// Runs work between OpenSession and CloseSession under a new GUID-based id, so each call
		/// gets a session of its own. The finally block closes the session even when work or an
		/// assertion inside it throws, and work's result is passed back to the caller.
		/// </summary>
		private static T InSession<T>(Func<T> work)
		{
			string tag;
			string id = "mssql-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(id, false, out tag).Success);
			try
			{
				return work();
			}
			finally
			{
				FCommonServer.CloseSession(id, tag);
			}
		}

		/// <summary>
		/// The builder is given the table, null and the qualified target name. The auto-increment
		/// key is left out, so the INSERT lists only Name, City and Credit. No quote character in
		/// the text means no value is written inline as a string literal.
		/// </summary>
		[Fact]
		public void InsertCommandLeavesOutTheIdentityKeyAndTakesEveryOtherColumnAsAParameter()
		{
			string text = InSession(() =>
			{
				using (DALSqlCommandBuilder cb = new DALSqlCommandBuilder(Contractors(), null, "SSCommon.[STContractors]"))
					return cb.GetInsertCommand(true).CommandText;
			});

			Assert.StartsWith("INSERT INTO SSCommon.[STContractors]", text);
			Assert.DoesNotContain("ContractorId", text);
			Assert.Contains("Name", text);
			Assert.Contains("City", text);
			Assert.Contains("Credit", text);
			Assert.DoesNotContain("'", text);
		}

		/// <summary>
		/// UPDATE and DELETE must find the row through the primary key. ContractorId must appear in
		/// the filter of both statements, and the UPDATE holds no quote character, so its values
		/// are not written inline as string literals.
		/// </summary>
		[Fact]
		public void UpdateAndDeleteFindTheRowByItsKeyThroughParameters()
		{
			string[] texts = InSession(() =>
			{
				using (DALSqlCommandBuilder cb = new DALSqlCommandBuilder(Contractors(), null, "SSCommon.[STContractors]"))
					return new[] { cb.GetUpdateCommand(true).CommandText, cb.GetDeleteCommand(true).CommandText };
			});

			Assert.StartsWith("UPDATE SSCommon.[STContractors]", texts[0]);
			Assert.Contains(" WHERE ", texts[0]);
			// Taking the substring from the first " WHERE " limits the search to the row filter,
			// so ContractorId appearing only in the SET part would not pass this check.
			Assert.Contains("ContractorId", texts[0].Substring(texts[0].IndexOf(" WHERE ", StringComparison.Ordinal)));
			Assert.StartsWith("DELETE FROM SSCommon.[STContractors]", texts[1]);
			Assert.Contains("ContractorId", texts[1]);
			Assert.DoesNotContain("'", texts[0]);
		}

		/// <summary>
		/// Builds a SqlException shaped like one the server reports: an error collection holding
		/// one SqlError with the caller's number, severity and message, wrapped by CreateException
		/// together with a server version string.
		/// </summary>
		private static SqlException ServerError(byte severity, int number, string message)
		{
			// SqlClient builds its errors itself; these are its own (Mono's) internal constructors.
			BindingFlags inner = BindingFlags.Instance | BindingFlags.NonPublic;
			SqlErrorCollection errors = (SqlErrorCollection)typeof(SqlErrorCollection).GetConstructor(inner, null, Type.EmptyTypes, null).Invoke(null);
			SqlError error = (SqlError)typeof(SqlError).GetConstructor(inner, null,
				new[] { typeof(int), typeof(byte), typeof(byte), typeof(string), typeof(string), typeof(string), typeof(int), typeof(Exception) }, null)
				.Invoke(new object[] { number, (byte)2, severity, "localhost", message, "", 1, null });
			typeof(SqlErrorCollection).GetMethod("Add", inner).Invoke(errors, new object[] { error });
			return (SqlException)typeof(SqlException).GetMethod("CreateException", BindingFlags.Static | BindingFlags.NonPublic, null,
				new[] { typeof(SqlErrorCollection), typeof(string) }, null).Invoke(null, new object[] { errors, "11.00.0000" });
		}

		/// <summary>
		/// Three conditions are given: the first has no logic of its own, the second is joined with
		/// AND and the third with OR. The clause must keep them in request order, with each logic
		/// word placed before the condition it joins.
		/// </summary>
		[Fact]
		public void ConditionsOfAReadRequestBecomeOneWhereClauseJoinedByTheirLogic()
		{
			DataTable dt = Contractors();
			string where = InSession(() => Where(new MSSQLServerDALPluginDefault(), new CDALIntRequest(new CDALRequest(dt,
				new CCondition(dt.Columns["City"], SSOperationType.Equal, "Kraków"),
				new CCondition(SSLogic.And, dt.Columns["Credit"], SSOperationType.GreaterOrEqual, 100m),
				new CCondition(SSLogic.Or, dt.Columns["Name"], SSOperationType.Like, "A%")))));

			Assert.StartsWith(" WHERE ", where);
			int city = where.IndexOf("City", StringComparison.Ordinal);
			int and = where.IndexOf("AND", StringComparison.Ordinal);
			int credit = where.IndexOf("Credit", StringComparison.Ordinal);
			int or = where.IndexOf("OR", StringComparison.Ordinal);
			int name = where.IndexOf("Name", StringComparison.Ordinal);
			// Checking city > 0 also rules out a missing City, because IndexOf returns -1 when
			// nothing is found. The clause text is passed as the message, so a failure shows the
			// whole clause.
			Assert.True(city > 0 && city < and && and < credit && credit < or && or < name, where);
			Assert.Contains(" = ", where);
			Assert.Contains(" >= ", where);
			Assert.Contains(" like ", where);
			// Kraków and 100 must appear in the text itself, so these condition values are written
			// into the clause and not only referred to by parameter name.
			Assert.Contains("Kraków", where);
			Assert.Contains("100", where);
		}

		/// <summary>
		/// Regions and Cities are joined by a criteria that names only two tables, which the FROM
		/// writes as CROSS JOIN. Contractors and Orders are joined on ContractorId, which it writes
		/// as INNER JOIN. Between the two, a comma must separate the next table.
		/// </summary>
		[Fact]
		public void ATableThatFollowsACrossJoinIsSeparatedByAComma()
		{
			DataTable regions = new DataTable("Regions");
			DataTable cities = new DataTable("Cities");
			DataTable contractors = Contractors();
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("ContractorId", typeof(int));
			// PrepareFrom is non-public and takes the request plus a list of tables, which is
			// passed empty here. Its result is turned into text with ToString.
			MethodInfo prepareFrom = typeof(MSSQLServerDALPluginDefault).GetMethod("PrepareFrom", BindingFlags.Instance | BindingFlags.NonPublic);
			string from = InSession(() => prepareFrom.Invoke(new MSSQLServerDALPluginDefault(), new object[] { new CDALIntRequest(new CDALRequest(orders, null,
				new List<IResultColumn> { new CResultColumn(orders.Columns["ContractorId"]) },
				new List<IJoinCriteria>
				{
					new CJoinCriteria(regions, cities),
					new CJoinCriteria(contractors.Columns["ContractorId"], orders.Columns["ContractorId"]),
				})), new List<DataTable>() }).ToString());

			int cross = from.IndexOf("CROSS JOIN", StringComparison.Ordinal);
			int inner = from.IndexOf("INNER JOIN", StringComparison.Ordinal);
			Assert.True(cross > 0 && inner > cross, from);
			// Only the span from CROSS JOIN up to INNER JOIN is searched, so a comma elsewhere in
			// the FROM does not count.
			Assert.Contains(",", from.Substring(cross, inner - cross));
		}

		[Fact]
		public void AssignVariablesGivesEveryParameterItsValueInOneStatement()
		{
			DALParameterCollection dp = new DALParameterCollection();
			dp.Add(new DALParameter("Year", DbType.Int32, 2026));
			dp.Add(new DALParameter("Name", DbType.String, "Zasob"));
			MethodInfo assign = typeof(MSSQLServerDALPluginDefault).GetMethod("AssignVariables", BindingFlags.Instance | BindingFlags.NonPublic);
			string text = InSession(() => (string)assign.Invoke(new MSSQLServerDALPluginDefault(), new object[] { dp }));
			Assert.Equal("SELECT @Year = 2026, @Name = 'Zasob'", text);
		}

		/// <summary>
		/// An In condition with an empty array makes PrepareWhere return an empty string, without
		/// even the WHERE keyword. The array 3, 5, 8 becomes a comma list in parentheses after " in
		/// ".
		/// </summary>
		[Fact]
		public void AnEmptyInListDropsTheConditionAndAListIsWrittenInParentheses()
		{
			DataTable dt = Contractors();
			string none = InSession(() => Where(new MSSQLServerDALPluginDefault(), new CDALIntRequest(new CDALRequest(dt,
				new CCondition(dt.Columns["ContractorId"], SSOperationType.In, new int[0])))));
			string some = InSession(() => Where(new MSSQLServerDALPluginDefault(), new CDALIntRequest(new CDALRequest(dt,
				new CCondition(dt.Columns["ContractorId"], SSOperationType.In, new[] { 3, 5, 8 })))));

			Assert.Equal(string.Empty, none);
			Assert.Contains(" in ", some);
			// Spaces are removed before matching, so the check holds whatever spacing the plugin
			// puts around the commas and parentheses.
			Assert.Contains("(3,5,8)", some.Replace(" ", string.Empty));
		}

		[Fact]
		public void StartFilterEscapesWildcardsOfTheValueAndAppendsOne()
		{
			DataTable dt = Contractors();
			string where = InSession(() => Where(new MSSQLServerDALPluginDefault(), new CDALIntRequest(new CDALRequest(dt,
				new CCondition(dt.Columns["Name"], SSOperationType.EqualsWithStartFilter, "50%_")))));

			Assert.Contains("50@%@_%", where);
			Assert.Contains("ESCAPE '@'", where);
		}

		/// <summary>
		/// Under pl-PL, decimals are formatted with a comma, so 1.5 would become 1,5 if written
		/// with the current culture. The SET part must still hold 1.5 and 0.25, and the bool true
		/// must be written as 1.
		/// </summary>
		[Fact]
		public void UpdateWritesNumbersAndFlagsAsTSqlLiteralsWhenTheCultureUsesDecimalCommas()
		{
			DataTable dt = Contractors();
			dt.Columns.Add("Discount", typeof(double));
			dt.Columns.Add("Blocked", typeof(bool));
			MethodInfo makeUpdate = typeof(MSSQLServerDALPluginDefault).GetMethod("MakeUpdateStm", BindingFlags.Instance | BindingFlags.NonPublic);
			// The thread culture is saved here and restored in finally, so the pl-PL setting does
			// not leak into later tests on this thread.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
			string text;
			try
			{
				text = InSession(() => (string)makeUpdate.Invoke(new MSSQLServerDALPluginDefault(), new object[] { new CDALIntRequest(new CDALRequest(dt,
					new List<IResultColumn> { new CUpdateColumn(dt.Columns["Credit"], 1.5m), new CUpdateColumn(dt.Columns["Discount"], 0.25), new CUpdateColumn(dt.Columns["Blocked"], true) },
					new List<ICondition> { new CCondition(dt.Columns["ContractorId"], SSOperationType.Equal, 7) })) }));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			// Matching starts at " SET ", so the key value 7 in the WHERE part is not looked at.
			// The comma or space required after each value shows that 1.5, 0.25 and 1 are not just
			// the start of longer numbers.
			string set = text.Substring(text.IndexOf(" SET ", StringComparison.Ordinal));
			Assert.Contains("Credit]=1.5,", set);
			Assert.Contains("Discount]=0.25,", set);
			Assert.Contains("Blocked]=1 ", set);
		}

		/// <summary>
		/// Operators map to T-SQL fragments padded with spaces, and StartsWith shares the like
		/// fragment with Like. Logic words are written without padding.
		/// </summary>
		[Fact]
		public void OperatorsLogicAndTypesMapToTSql()
		{
			Assert.Equal(" <> ", SQLOperators.RemapOp(SSOperationType.NotEqual));
			Assert.Equal(" not in ", SQLOperators.RemapOp(SSOperationType.NotIn));
			Assert.Equal(" is not ", SQLOperators.RemapOp(SSOperationType.IsNotNull));
			Assert.Equal(" like ", SQLOperators.RemapOp(SSOperationType.StartsWith));
			Assert.Equal("AND", SQLOperators.RemapLogic(SSLogic.And));
			Assert.Equal("OR", SQLOperators.RemapLogic(SSLogic.Or));
			// Conditions given one after another with no operator of their own must all hold.
			Assert.Equal("AND", SQLOperators.RemapLogic(SSLogic.None));
			Assert.Equal("sum", SQLOperators.RemapAggr(AggregateType.sum));

			// A string with MaxLength 50 maps to nvarchar(50), while a string with no MaxLength
			// set maps to NVARCHAR(MAX). Decimals get precision 29 and scale 6.
			DataTable dt = Contractors();
			Assert.Equal("nvarchar(50)", TypesRemaper.Remap(dt.Columns["Name"]));
			Assert.Equal("int", TypesRemaper.Remap(dt.Columns["ContractorId"]));
			Assert.Equal("decimal (29,6)", TypesRemaper.Remap(dt.Columns["Credit"]));
			Assert.Equal("NVARCHAR(MAX)", TypesRemaper.Remap(new DataColumn("Notes", typeof(string))));
		}

		/// <summary>
		/// Error 515 with severity 16 and the server's not-null message goes through
		/// ManageException for a Save request on STContractors. The result must hold exactly one
		/// DALSaveNullValueException. Its TableName is Contractors, not the STContractors found in
		/// the table and the message, and its ColumnName is the column quoted in the message.
		/// </summary>
		[Fact]
		public void ANullSavedIntoANotNullColumnComesBackAsANullValueErrorNamingItsTableAndColumn()
		{
			SqlException error = ServerError(16, 515,
				"Cannot insert the value NULL into column 'Name', table 'Firma.SSCommon.STContractors'; column does not allow nulls. INSERT fails.");
			IResult result = InSession(() => new MSSQLServerDALPluginDefault().ManageException(new CDALIntRequest("EVRIVIKReservedCommandSave", Contractors()), error));

			DALSaveNullValueException nullValue = Assert.Single(result.GetErrors<DALSaveNullValueException>(true));
			Assert.Equal("Contractors", nullValue.TableName);
			Assert.Equal("Name", nullValue.ColumnName);
		}
	}
}
