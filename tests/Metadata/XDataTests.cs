using System.Xml.Linq;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// The form's data wrapper (PrilaDex.Common.Metadata.ViewLayer.WPF) holding its XML as text or as a document: setting either side to null empties it.
	/// </summary>
	public class XDataTests
	{
		[Fact]
		public void SettingTheDocumentToNullClearsTextThatWasNeverParsed()
		{
			var data = new XData("<Doc><Name>Anna</Name></Doc>");

			data.Doc = null;

			Assert.Null(data.Doc);
			Assert.True(data.IsEmpty());
		}

		[Fact]
		public void SettingTheTextToNullClearsADocumentWhoseTextWasNeverRead()
		{
			var data = new XData(XDocument.Parse("<Doc><Name>Anna</Name></Doc>"));

			data.Str = null;

			Assert.Null(data.Str);
			Assert.True(data.IsEmpty());
		}
	}
}
