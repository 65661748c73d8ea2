using System.IO;
using System.Security.Cryptography;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.SQL.Module;
using Prism.Unity;
using Unity;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>The licence decoder as the module registers it: only the vendor's key counts.</summary>
	public class OnlineLicencingSQLModuleTests
	{
		private class TempFolderEnvironment : IApplicationEnvironment
		{
			public string WindowsUserCompanyFolder { get; } = Path.Combine(Path.GetTempPath(), "Backend.Tests.Licencing");
		}

		[Fact]
		public void ModulesDecoderRefusesALicenceSignedWithAnyOtherKey()
		{
			var container = new UnityContainer();
			container.RegisterInstance<IApplicationEnvironment>(new TempFolderEnvironment());
			new OnlineLicencingSQLModule().RegisterTypes(new UnityContainerExtension(container));
			ILicenceDecoder decoder = container.Resolve<ILicenceDecoder>();

			using (var someKey = new RSACryptoServiceProvider(2048))
			{
				string licenceXml = LicenceDecoderTests.SignedLicenceXml(someKey);
				// No inner exception: the document was read, and the vendor's key did not accept its signature.
				Assert.Null(Assert.Throws<InvalidLicenceSignException>(() => decoder.Decode(licenceXml)).InnerException);
			}
		}
	}
}
