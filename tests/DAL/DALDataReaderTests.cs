/*
 * Checks that DALDataReader.AddRow throws when the current value cannot go into the target column,
 * "ten" into an int Quantity, and that the target table is left without a partial row.
 */
using System;
using System.Data;
using Lorvomex.Common.DAL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Filling rows from a DAL data reader.
	/// </summary>
	public class DALDataReaderTests
	{
		[Fact]
		public void AddRow_ValueTheColumnCannotHold_FailsAndAddsNoRow()
		{
			DataTable read = new DataTable("Orders");
			read.Columns.Add("Quantity", typeof(string));
			read.Rows.Add("ten");
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Quantity", typeof(int));

			using (DALDataReader reader = new DALDataReader(read.CreateDataReader(), null))
			{
				Assert.True(reader.Read());
				Assert.ThrowsAny<Exception>(() => reader.AddRow(orders));
			}

			Assert.Empty(orders.Rows);
		}
	}
}
