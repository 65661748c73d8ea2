/*
 * Checks that a functionality definition written in XML deserializes into a single licence entry.
 * The functionality, prefix, product lines and first switch come from attributes; the missing
 * second switch reads as unset, and the entry is not available.
 */
using System.IO;
using System.Xml.Serialization;
using Lorvomex.Common.Resources;
using PrilaDex.Functionality;
using Xunit;

namespace Backend.Tests.PrilaDexFunctionality
{
	public class FunctionalityDefinitionTests
	{
		[Fact]
		public void DefinitionReadsProductLinesAndOnlyTheSwitchesItNames()
		{
			// FFunctionality reads its definition with XmlSerializer: the product lines stand in one
			// comma-separated attribute, and a switch counts only when its attribute is there.
			const string xml =
				"<FunctionalityDefinition xmlns=\"PrilaDex.Functionality\"><FunctionalityToLicenceMap>" +
				"<FunctionalityLicence Functionality=\"HM\" LicencePrefix=\"HMF\" LicenceSwitch1=\"true\" ProductLines=\"Lorvomex,LorvomexStart\" />" +
				"</FunctionalityToLicenceMap></FunctionalityDefinition>";

			// The serializer is built for the definition type alone and reads from a string, so
			// the test needs no file and no session.
			XmlSerializer serializer = new XmlSerializer(typeof(FunctionalityDefinition));
			FunctionalityDefinition read = (FunctionalityDefinition)serializer.Deserialize(new StringReader(xml));

			FunctionalityLicence licence = Assert.Single(read.FunctionalityToLicenceMap);
			Assert.Equal(PrilaDex.Functionality.Functionality.HM, licence.Functionality);
			Assert.Equal("HMF", licence.LicencePrefix);
			// The one comma-separated attribute yields both lines, in the order they were written.
			Assert.Equal(new[] { SageProductLine.Lorvomex, SageProductLine.LorvomexStart }, licence.ProductLines);
			Assert.True(licence.IsLicenceSwitch1Set);
			Assert.True(licence.LicenceSwitch1);
			Assert.False(licence.IsLicenceSwitch2Set);
			Assert.False(licence.Available);
		}
	}
}
