/*
 * Exercises FConflicts inside an opened session. One test registers an object type with get, save,
 * remove, table and columns delegates, reads an object through the get delegate and clones it. The
 * other reads joins and tables twice and checks that each joined table gets the "Con" suffix once.
 * Both tests call FConflicts.Deinitialize in finally before closing their session, so no
 * registration is left behind for the next test in the "sessions" collection.
 */
using System.Collections.Generic;
using System.Data;
using Backend.Tests.UI;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Conflicts
{
	[Collection("sessions")]
	public class FConflictsTests
	{
		[Fact]
		public void RegisteredObjectIsReadAndClonedThroughItsDelegates()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("conflicts-test", false, out tag).Success);
			try
			{
				CCriterion stored = new CCriterion(WriteAction.Reject) { Name = "Ten sam NIP" };
				// Only the get delegate matters here: it ignores the id and hands back the stored
				// instance, which is why GetObject below returns the very same reference.
				Assert.True(FConflicts.RegisterObject("Kryterium", typeof(CCriterion),
					(IIdentifier id, out IIdentifiable obj) => { obj = stored; return new CResult("get"); },
					obj => new CResult("save"),
					id => new CResult("remove"),
					(out System.Data.DataTable dt, out IJoinCriteria[] joins) => { dt = null; joins = null; return new CResult("table"); },
					(out System.Collections.Generic.Dictionary<string, string> columns) => { columns = null; return new CResult("columns"); }).Success);

				object read;
				Assert.True(FConflicts.GetObject("Kryterium", new CIdentifier(System.Guid.NewGuid()), out read).Success);
				Assert.Same(stored, read);

				object cloned;
				// The clone must be a new CCriterion that still carries the Name and the
				// WriteAction of the stored one, as the following asserts check.
				Assert.True(FConflicts.CloneObject("Kryterium", stored, out cloned).Success);
				CCriterion copy = Assert.IsType<CCriterion>(cloned);
				Assert.NotSame(stored, copy);
				Assert.Equal("Ten sam NIP", copy.Name);
				Assert.Equal(WriteAction.Reject, copy.Action);

				// An object name nobody registered is an error in the result, not an exception.
				Assert.False(FConflicts.CloneObject("Nieznany", stored, out cloned).Success);
			}
			finally
			{
				FConflicts.Deinitialize();
				FCommonServer.CloseSession("conflicts-test", tag);
			}
		}

		[Fact]
		public void JoinedTablesAreNamedAsConflictsTablesOnceWhenConflictsAreReadAgain()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("conflicts-joins", false, out tag).Success);
			try
			{
				DataTable orders = new DataTable("Orders"), ordersCon = new DataTable("OrdersCon");
				DataTable customers = new DataTable("Customers"), addresses = new DataTable("Addresses");
				customers.Columns.Add("Id", typeof(int));
				addresses.Columns.Add("CustomerId", typeof(int));
				IJoinCriteria[] criteria = { new CJoinCriteria(customers.Columns["Id"], addresses.Columns["CustomerId"]) };

				List<IJoinCriteria> joins;
				List<DataTable> tables;
				// Reading twice is the point: had the suffix been appended on every read, the
				// second pass would leave "CustomersConCon" instead of "CustomersCon".
				using (new AllowUndefinedStateScope())
					for (int read = 0; read < 2; read++)
						Ui.Ok(FConflicts.GetJoinsAndTables(orders, ordersCon, criteria, out joins, out tables));

				Assert.Equal("CustomersCon", customers.TableName);
				Assert.Equal("AddressesCon", addresses.TableName);
			}
			finally
			{
				FConflicts.Deinitialize();
				FCommonServer.CloseSession("conflicts-joins", tag);
			}
		}
	}
}
