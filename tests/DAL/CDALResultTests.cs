/*
 * Checks that CheckAndVerify merges the incoming result's data set into the target's. One row in
 * each gives two rows in the shared "Names" table, neither one nor three.
 */
using System.Data;
using Lorvomex.Common.DAL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Merging of data carried by DAL results.
	/// </summary>
	public class CDALResultTests
	{
		private static DataSet Names(params string[] names)
		{
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add("Names");
			dt.Columns.Add("Name", typeof(string));
			foreach (string name in names)
				dt.Rows.Add(name);
			return ds;
		}

		[Fact]
		public void CheckAndVerify_IncomingRowsAreMergedOnce()
		{
			CDALResult target = new CDALResult("target") { ResultDataSet = Names("Anna") };
			CDALResult incoming = new CDALResult("incoming") { ResultDataSet = Names("Piotr") };

			target.CheckAndVerify(incoming);

			Assert.Equal(2, target.ResultDataSet.Tables["Names"].Rows.Count);
		}
	}
}
