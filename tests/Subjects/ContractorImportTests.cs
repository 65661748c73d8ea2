/*
 * Imports contractors from small XML fragments and checks that the person kind is read from either
 * the older NaturalPerson flag or the newer PersonKind element.
 */
using System.IO;
using System.Xml;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Contractors;
using Xunit;

namespace Backend.Tests.Subjects
{
	public class ContractorImportTests
	{
		/// <summary>
		/// Wraps the given elements in Contractor and properties elements. It fails the test at
		/// once if ImportFromXml reports no success, so every assert sees a contractor that did
		/// import.
		/// </summary>
		private static CContractor Import(string properties)
		{
			CContractor contractor = new CContractor();
			using (XmlReader reader = XmlReader.Create(new StringReader("<Contractor><properties>" + properties + "</properties></Contractor>")))
				Assert.True(contractor.ImportFromXml(reader, new XmlImportOptions()).Success);
			return contractor;
		}

		[Fact]
		public void AnOlderExportWithTheNaturalPersonFlagIsImported()
		{
			// Older exports carry the person kind as the NaturalPerson flag (True/False), newer ones as PersonKind.
			Assert.Equal(ContractorPersonKind.ContactOnly, Import("<Name>Beta S.A.</Name><NaturalPerson>False</NaturalPerson>").PersonKind);
			Assert.Equal(ContractorPersonKind.NaturalPerson, Import("<Name>Jan Kowalski</Name><NaturalPerson>True</NaturalPerson>").PersonKind);
			// When PersonKind is given, its value is taken by name.
			Assert.Equal(ContractorPersonKind.NativePerson, Import("<Name>Jan Nowak</Name><PersonKind>NativePerson</PersonKind>").PersonKind);
		}
	}
}
