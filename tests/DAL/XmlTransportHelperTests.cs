/*
 * Writes fragments with XmlTransportHelper into a string and reads them back. The tests check the
 * element groups written when the first item is null, the round trip of typed values, and the
 * refusal of a type the export does not write. Write uses a fragment-level writer with no XML
 * declaration, so its output can be compared whole. Read parses the text with default import
 * options.
 */
using System;
using System.IO;
using System.Xml;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Groups of elements the XML transport helper writes.
	/// </summary>
	public class XmlTransportHelperTests
	{
		private static string Write(Action<XmlWriter> write)
		{
			StringWriter text = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
				write(writer);
			return text.ToString();
		}

		private static object Read(string xml)
		{
			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
				return XmlTransportHelper.ImportElementWithType(reader, new XmlImportOptions());
		}

		[Fact]
		public void SimpleElementsAfterALeadingNullAreWritten()
		{
			// A null item is written as the text <null>, escaped by the writer, and the items
			// after it are still written.
			string xml = Write(w => XmlTransportHelper.ExportElementsSimple(w, "Items", "Item", new object[] { null, "a", "b" }, new XmlExportOptions()));

			Assert.Equal("<Items><Item>&lt;null&gt;</Item><Item>a</Item><Item>b</Item></Items>", xml);
		}

		[Fact]
		public void TypedElementsAfterALeadingNullAreWritten()
		{
			// Typed elements carry the value's type name in a type attribute. A null item uses
			// <null> for both the attribute and the text.
			string xml = Write(w => XmlTransportHelper.ExportElementsWithType(w, "Items", "Item", new object[] { null, 7 }, new XmlExportOptions()));

			Assert.Equal("<Items><Item type=\"&lt;null&gt;\">&lt;null&gt;</Item><Item type=\"System.Int32\">7</Item></Items>", xml);
		}

		[Fact]
		public void TypedElementsAreReadBackOnlyAsTheTypesTheExportWrites()
		{
			CIdentifier id = new CIdentifier(Guid.NewGuid());
			Assert.Equal(id, Read(Write(w => XmlTransportHelper.ExportElementWithType(w, "Value", id, new XmlExportOptions()))));
			Assert.Equal(7, Read(Write(w => XmlTransportHelper.ExportElementWithType(w, "Value", 7, new XmlExportOptions()))));

			// A type the export never writes is refused instead of being built from the file's text.
			Assert.Throws<Exception>(() => Read("<Value type=\"System.Text.StringBuilder\">abc</Value>"));
		}
	}
}
