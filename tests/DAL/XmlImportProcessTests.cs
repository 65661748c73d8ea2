using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>An object the import builds from the "value" attribute of its element.</summary>
	public class XmlImportProcessTestItem : IXmlImport
	{
		public string Value;

		/// <summary>
		/// Only the "value" attribute is read and the reader is not moved past the element. Moving
		/// on is left to the import.
		/// </summary>
		public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
		{
			reader.MoveToContent();
			Value = reader.GetAttribute("value");
			return new CResult("XmlImportProcessTestItem");
		}

#pragma warning disable 618
		public XmlExImRefOptions RefOptions { get; set; }
#pragma warning restore 618
	}

	/// <summary>
	/// Objects the XML import reads from a file.
	/// </summary>
	[Collection("sessions")]
	public class XmlImportProcessTests
	{
		[Fact]
		public void DataObjectsWithoutWhitespaceBetweenThemAreAllImported()
		{
			string type = typeof(XmlImportProcessTestItem).FullName;
			// The elements follow each other directly, with no whitespace nodes between them. All
			// three must still come back, in order.
			string xml = "<lorvomex.common.data>"
				+ "<Lorvomex.Common.DataObject type=\"" + type + "\" value=\"1\" />"
				+ "<Lorvomex.Common.DataObject type=\"" + type + "\" value=\"2\" />"
				+ "<Lorvomex.Common.DataObject type=\"" + type + "\" value=\"3\" />"
				+ "</lorvomex.common.data>";
			string tag;
			// The import needs an open session; it is closed even when an assertion fails.
			Assert.True(FCommonServer.OpenSession("xml-import-test", false, out tag).Success);
			try
			{
				List<string> values = new List<string>();
				using (XmlImportProcess import = new XmlImportProcess(new MemoryStream(Encoding.UTF8.GetBytes(xml))))
				{
					while (import.MoveNext())
						values.Add(((XmlImportProcessTestItem)import.Current).Value);
				}

				Assert.Equal(new[] { "1", "2", "3" }, values);
			}
			finally
			{
				FCommonServer.CloseSession("xml-import-test", tag);
			}
		}
	}
}
