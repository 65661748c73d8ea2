/*
 * Evaluates arithmetic filter text over a dictionary-backed record, checking unary minus on a
 * property or a bracket, and that a null property value counts as zero.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// Arithmetic text of a filter evaluated against the values of a record.
	/// </summary>
	public class ArithmeticExpressionTests
	{
		private static object Evaluate(string text, Dictionary<string, object> record)
		{
			return new ArithmeticExpression(text).Evaluate(new ValueProvider(name => record[name]));
		}

		[Fact]
		public void AMinusSignNegatesAPropertyOrABracket()
		{
			var record = new Dictionary<string, object> { ["Price"] = 5.0, ["Tax"] = 3.0 };

			// -(5 + 3) gives -8, while -Price + Tax negates only Price: -5 + 3 = -2.
			Assert.Equal(-8.0, Evaluate("-(Price + Tax)", record));
			Assert.Equal(-2.0, Evaluate("-Price + Tax", record));
		}

		[Fact]
		public void APropertyWithoutAValueCountsAsZero()
		{
			var record = new Dictionary<string, object> { ["Price"] = 5.0, ["Tax"] = null };

			// Null Tax reads as 0: 0 * 2 + 1 = 1, and 0 + 5 = 5.
			Assert.Equal(1.0, Evaluate("Tax * 2 + 1", record));
			Assert.Equal(5.0, Evaluate("Tax + Price", record));
		}
	}
}
