using System;
using System.Linq;
using PrilaDex.Common.SQL.DAL;
using Xunit;

namespace Backend.Tests.SqlDal
{
	/// <summary>
	/// PrilaDex.Common.SQL.DAL's ExpressionUtils.AddCondition puts a condition written for one type on a query over
	/// another, rebinding members by name.
	/// </summary>
	public class ExpressionUtilsTests
	{
		public class Filter
		{
			public int Id { get; set; }
			public DateTime Date { get; set; }
		}

		public class Row
		{
			public int Id { get; set; }
			public DateTime Date { get; set; }
		}

		[Fact]
		public void ConditionReadingAStaticMemberIsApplied()
		{
			IQueryable rows = new[]
			{
				new Row { Id = 1, Date = DateTime.Now.AddDays(-1) },
				new Row { Id = 2, Date = DateTime.Now.AddDays(1) }
			}.AsQueryable();

			var result = rows.AddCondition<Filter>(f => f.Date < DateTime.Now).Cast<Row>().ToList();

			Assert.Equal(new[] { 1 }, result.Select(r => r.Id));
		}
	}
}
