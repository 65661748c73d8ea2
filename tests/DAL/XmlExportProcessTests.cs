/*
 * Tests XmlExportProcess with a small IXmlExport item that writes one element with a value
 * attribute, or reports an error when its value is null. One test checks that a single failing
 * entry makes the whole export fail. The other runs the asynchronous export and finds both values
 * in the written bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Backend.Tests.UI;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>An object the export writes as one element; with a null value its export fails.</summary>
	public class XmlExportProcessTestItem : IXmlExport
	{
		private readonly string value;

		public XmlExportProcessTestItem(string value)
		{
			this.value = value;
		}

		public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
		{
			CResult result = new CResult("XmlExportProcessTestItem");
			// The failure is added to the result instead of being thrown, and this is the path the
			// first test relies on to make the export report failure.
			if (value == null)
			{
				result.Add(new InvalidOperationException("no value"));
				return result;
			}
			writer.WriteStartElement(tagName);
			writer.WriteAttributeString("value", value);
			writer.WriteEndElement();
			return result;
		}

#pragma warning disable 618
		public XmlExImRefOptions RefOptions { get; set; }
#pragma warning restore 618
	}

	/// <summary>
	/// Objects the XML export writes to a stream.
	/// </summary>
	[Collection("sessions")]
	public class XmlExportProcessTests
	{
		[Fact]
		public void AnEntryThatFailsToExportIsReported()
		{
			Ui.InSession("xml-export-test", () =>
			{
				using (XmlExportProcess export = new XmlExportProcess(new MemoryStream()))
				{
					IResult result = export.Export(new XmlExportProcessTestItem("1"), new XmlExportProcessTestItem(null));

					Assert.False(result.Success);
				}
			});
		}

		[Fact]
		public void AsyncExportWritesTheGivenEntries()
		{
			Ui.InSession("xml-export-test", () =>
			{
				MemoryStream stream = new MemoryStream();
				XmlExportProcess export = new XmlExportProcess(stream);
				IAsyncResult asyncResult;
				Assert.True(export.ExportAsync(new List<IXmlExport> { new XmlExportProcessTestItem("1"), new XmlExportProcessTestItem("2") }, out asyncResult).Success);
				Assert.True(asyncResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
				// The bytes are taken after the wait handle has signalled, so both entries have
				// been written, and before the export is disposed.
				byte[] written = stream.ToArray();
				export.Dispose();

				string xml = Encoding.UTF8.GetString(written);
				Assert.Contains("value=\"1\"", xml);
				Assert.Contains("value=\"2\"", xml);
			});
		}
	}
}
