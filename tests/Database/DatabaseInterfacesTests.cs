/*
 * Checks two records from the database interfaces. A JoinedCompanyRecord goes through an
 * XmlSerializer round trip and must keep its Version. A ModuleDatabaseInfo turns a stored Version
 * into its int DatabaseVersion.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using PrilaDex.Database.Interfaces;
using Xunit;

namespace Backend.Tests.Database
{
	/// <summary>
	/// The database interfaces' records: a joined company's XML form and a module's database version.
	/// </summary>
	public class DatabaseInterfacesTests
	{
		[Fact]
		public void AJoinedCompanyKeepsItsDatabaseVersionThroughXml()
		{
			var serializer = new XmlSerializer(typeof(JoinedCompanyRecord));
			var writer = new StringWriter();
			// Build 17 is set here, so the version read back must keep all three parts and not
			// only major and minor.
			serializer.Serialize(writer, new JoinedCompanyRecord { UniqueName = "F1", Version = new Version(2, 5, 17) });

			var read = (JoinedCompanyRecord)serializer.Deserialize(new StringReader(writer.ToString()));

			Assert.Equal(new Version(2, 5, 17), read.Version);
		}

		[Fact]
		public void AStoredVersionWithoutABuildGivesItsMajorAndMinorAsTheIntVersion()
		{
			var info = new ModuleDatabaseInfo { DatabaseVersionVersion = new Version(2, 5) };

			// Traced by the expected value: major 2 and minor 5 give 2005000, so major counts in
			// millions and minor in thousands.
			Assert.Equal(2005000, info.DatabaseVersion);
		}
	}
}
