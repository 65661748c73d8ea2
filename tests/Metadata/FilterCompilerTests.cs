/*
 * Parses and compiles filter text with FilterCompiler and evaluates it against dictionary records:
 * and/or with brackets, arithmetic inside a bracketed group, In lists of quoted ids, the older
 * calculator taking a compiled comparison, and refusal of an unclosed property bracket.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// A filter as the metadata layer keeps it (property names in square brackets, comparison and set operators,
	/// and/or with brackets) parsed and compiled by FilterCompiler, then evaluated against the values of records.
	/// </summary>
	public class FilterCompilerTests
	{
		private static bool Matches(ICompiledExpression filter, Dictionary<string, object> record)
		{
			return filter.Evaluate(new ValueProvider(name => record[name]));
		}

		[Fact]
		public void ACompiledFilterKeepsTheRecordsItDescribes()
		{
			var filter = new FilterCompiler().Compile("([Amount] gt 100 and [Name] eq 'Anna') or [Status] In ('A', 'B')");

			Assert.True(Matches(filter, new Dictionary<string, object> { ["Amount"] = 150, ["Name"] = "Anna", ["Status"] = "X" }));
			// Amount 100 is not greater than 100 and Status X is outside the list, so neither side
			// of or holds.
			Assert.False(Matches(filter, new Dictionary<string, object> { ["Amount"] = 100, ["Name"] = "Anna", ["Status"] = "X" }));
			Assert.False(Matches(filter, new Dictionary<string, object> { ["Amount"] = 150, ["Name"] = "Jan", ["Status"] = "C" }));
			// The In side alone is enough: Status B matches though Amount 5 and Name Jan fail.
			Assert.True(Matches(filter, new Dictionary<string, object> { ["Amount"] = 5, ["Name"] = "Jan", ["Status"] = "B" }));
		}

		[Fact]
		public void ABracketedGroupEndingInArithmeticIsClosed()
		{
			var filter = new FilterCompiler().Compile("([Amount] eq Price + 1) or [Status] eq 'A'");

			// 11 equals 10 + 1, so the group holds; Price appears without square brackets.
			Assert.True(Matches(filter, new Dictionary<string, object> { ["Amount"] = 11, ["Price"] = 10, ["Status"] = "X" }));
			Assert.False(Matches(filter, new Dictionary<string, object> { ["Amount"] = 10, ["Price"] = 10, ["Status"] = "X" }));
		}

		[Fact]
		public void ABracketInsideTheArithmeticThatEndsInAPropertyDoesNotCloseTheGroup()
		{
			var filter = new FilterCompiler().Compile("([Amount] eq 2 * (Price + Tax)) or [Status] eq 'A'");

			// 2 * (10 + 1) = 22 matches and 21 does not, so the inner closing bracket was not
			// taken for the group's end.
			Assert.True(Matches(filter, new Dictionary<string, object> { ["Amount"] = 22, ["Price"] = 10, ["Tax"] = 1, ["Status"] = "X" }));
			Assert.False(Matches(filter, new Dictionary<string, object> { ["Amount"] = 21, ["Price"] = 10, ["Tax"] = 1, ["Status"] = "X" }));
		}

		[Fact]
		public void AnInListGivenAsTextTellsLargeIdsApart()
		{
			// Both ids lie above 2^24 = 16777216, past which single-precision floats cannot hold
			// every integer; the match must stay exact.
			var filter = new FilterCompiler().Compile("[Id] In ('16777217', '16777219')");

			Assert.True(Matches(filter, new Dictionary<string, object> { ["Id"] = 16777217 }));
			Assert.False(Matches(filter, new Dictionary<string, object> { ["Id"] = 16777216 }));
		}

		[Fact]
		public void TheOldCalculatorTakesACompiledComparisonAsAnOperand()
		{
			const string ns = "PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering.";
			var assembly = typeof(FilterCompiler).Assembly;
			var compiled = new FilterCompiler().Compile("2 gt 1");
			var comparison = compiled.GetType().GetProperty("Expression").GetValue(compiled);
			var binaryType = assembly.GetType(ns + "BinaryExpression");
			// A BinaryExpression is built from the reflected comparison, the and operator and
			// true, then passed to Compute.
			var and = Activator.CreateInstance(binaryType, comparison, Enum.Parse(assembly.GetType(ns + "BinaryOperator"), "and"), true);
			var calculator = Activator.CreateInstance(assembly.GetType(ns + "BinaryExpressionCalculator"));

			Assert.True((bool)calculator.GetType().GetMethod("Compute", new[] { binaryType }).Invoke(calculator, new[] { and }));
		}

		[Fact]
		public void AFilterWithoutItsClosingBracketIsRefused()
		{
			// Missing ] after Amount must raise FilteringException.
			Assert.Throws<FilteringException>(() => new FilterCompiler().Compile("[Amount gt 100"));
		}
	}
}
