/*
 * Feeds a three-row DataTable reader through DREnumerable, using a Row interpreter that parses
 * column 0 as an int. Enumerating must throw at the unparseable middle row rather than yield a
 * shortened sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	[Collection("sessions")]
	public class DREnumerableTests
	{
		public class Row : IDRInterpreter, ICopyFrom
		{
			public int Value;

			public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
			{
				// For the second row, "x", int.Parse throws a FormatException, so Read never
				// returns false here.
				Value = int.Parse(dbReader.GetString(0));
				return true;
			}

			public void CopyFrom(object source)
			{
			}
		}

		[Fact]
		public void ARowThatFailsToReadIsReportedInsteadOfEndingTheDataEarly()
		{
			var table = new DataTable();
			table.Columns.Add("Value", typeof(string));
			table.Rows.Add("1");
			table.Rows.Add("x");
			table.Rows.Add("3");
			var rows = new DREnumerable<Row>(table.CreateDataReader());
			Assert.ThrowsAny<Exception>(() => rows.ToList());
		}
	}
}
