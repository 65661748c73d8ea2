/*
 * Builds a changed-only XML of an edited order with the update comparer from
 * XElementComparerFactory, comparing the loaded element with the stored one, optionally limited to
 * allowed row paths.
 */
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// The "changed only" form of an edited document, as a form sends it in the Changed transfer mode.
	/// </summary>
	public class XElementComparerTests
	{
		/// <summary>
		/// Two lines, the second holding parts 2 and 3, each line and part carrying its own Id.
		/// </summary>
		private const string StoredOrder =
			"<Order><Id>1</Id><Number>A/1</Number><Amount>10</Amount>" +
			"<Lines>" +
			"<Line><Id>1</Id><Parts><Part><Id>1</Id><Qty>1</Qty></Part></Parts></Line>" +
			"<Line><Id>2</Id><Parts><Part><Id>2</Id><Qty>1</Qty></Part><Part><Id>3</Id><Qty>1</Qty></Part></Parts></Line>" +
			"</Lines></Order>";

		[Fact]
		public void WithoutPathsTheChangedFieldIsReturned()
		{
			var stored = XElement.Parse(StoredOrder);
			var loaded = XElement.Parse(StoredOrder.Replace("<Amount>10</Amount>", "<Amount>20</Amount>"));

			var changed = XElementComparerFactory.CreateComparerForUpdate().GetXmlWithChangedOnlyAndAttribs(loaded, stored);

			// Only Amount changed, from 10 to 20, and the result carries the new value.
			Assert.Equal("20", changed.Element("Amount")?.Value);
		}

		[Fact]
		public void AChangeDeepBelowAnAllowedRowMarksThatRow()
		{
			var stored = XElement.Parse(StoredOrder);
			var loaded = XElement.Parse(StoredOrder.Replace("<Id>3</Id><Qty>1</Qty>", "<Id>3</Id><Qty>7</Qty>"));

			var changed = XElementComparerFactory.CreateComparerForUpdate().GetXmlWithChangedOnlyAndAttribs(loaded, stored, new[] { "/Order/Lines/Line" });

			var lines = changed.Element("Lines").Elements("Line").ToList();
			Assert.Single(lines);
			Assert.Equal("2", lines[0].Element("Id").Value);
			Assert.Equal("7", lines[0].Descendants("Part").Single(p => p.Element("Id").Value == "3").Element("Qty").Value);
		}

		[Fact]
		public void RemarksWithoutIdsBetweenFieldsOfOtherNamesAreMatchedInTheirOrder()
		{
			const string storedOrder = "<Order><Id>1</Id><Number>A/1</Number>" +
				"<Remark>Pilne</Remark><Remark>Do odbioru</Remark><Remark>Faktura VAT</Remark>" +
				"<Amount>10</Amount></Order>";
			var stored = XElement.Parse(storedOrder);
			var loaded = XElement.Parse(storedOrder.Replace("<Amount>10</Amount>", "<Amount>20</Amount>"));

			var changed = XElementComparerFactory.CreateComparerForUpdate().GetXmlWithChangedOnlyAndAttribs(loaded, stored);

			Assert.Equal("20", changed.Element("Amount")?.Value);
			// The three Remark elements have no Id and are unchanged, so none appear in the
			// result.
			Assert.Empty(changed.Elements("Remark"));
		}
	}
}
