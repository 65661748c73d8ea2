/*
 * Starts a LicenceServer on a free loopback port and points a real LicencingManager at it through
 * a DictionaryConfiguration. NewCompany fills every company-side role: nothing is stored, the
 * licence source is Local, the target id is fixed, and each licence kind it is asked for is
 * recorded. Reading CurrentLicence makes the manager ask the server for a "Próbna" licence. The
 * test then checks that none came back, that validation reports empty data, that no trial start
 * was logged and that the server refuses a registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Infrastructure;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.Server;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>
	/// The refusal path: the licencing manager asks the licence server (the stand-in under
	/// stubs/LicenceServer, at the address of the "ServiceAddress" setting) and gets nothing.
	/// </summary>
	public class LicenceServerRefusalTests
	{
		/// <summary>A new company: no licence stored, no registration sent, nobody signed in, local licences only.</summary>
		private class NewCompany : ILicenceRepository, IRegistrationDataRepository, IPredefinedLicenceSelector, IExternalLicenceConfiguration,
			ICompanyDataProvider, IApplicationInfoProvider, IUserStateProvider, ILockService
		{
			/// <summary>
			/// Records each kind passed to GetLicenceTargetId, in call order; the test expects
			/// exactly one, "Próbna".
			/// </summary>
			public readonly List<string> AskedLicenceKinds = new List<string>();

			/// <summary>
			/// These events are declared only for the interfaces, and nothing in this class raises
			/// them.
			/// </summary>
			public event EventHandler<CompanyDataChangedEventArgs> CompanyDataChanged;
			public event EventHandler CurrentUserCreated;
			public event EventHandler CurrentUserDisposing;
			public event EventHandler<EventArgs> UserLoggedOn;
			public event EventHandler<EventArgs> UserLoggedOff;

			/// <summary>
			/// No licence XML and no registration data are stored, so the manager starts from
			/// nothing.
			/// </summary>
			public string GetLicence() => null;
			/// <summary>
			/// The save and set methods throw, so any attempt to store data during the test raises
			/// an exception instead of passing unseen.
			/// </summary>
			public void SaveLicence(string licenceXml) => throw new NotSupportedException();
			public RegistrationData GetRegistrationData() => null;
			public RegistrationData GetRegistrationDataTemp() => null;
			public void SaveRegistrationData(RegistrationData registrationData) => throw new NotSupportedException();
			public void SaveRegistrationDataTemp(RegistrationData registrationData) => throw new NotSupportedException();
			public string GetLicenceTargetId(string licenceKind)
			{
				AskedLicenceKinds.Add(licenceKind);
				// The same fixed target id answers every kind.
				return "00000000-0000-0000-0000-000000000001";
			}
			public bool IsExternalLicence => false;
			public bool IsInitialExternalLicence => false;
			public string ExternalLicenceServer => null;
			public string ExternalLicenceDatabase => null;
			public string InitialExternalLicenceServer => null;
			public string InitialExternalLicenceDatabase => null;
			public void SetIsExternalLicence(bool isExternalLicence) => throw new NotSupportedException();
			public void SetExternalLicenceServerAndDatabase(string server, string database) => throw new NotSupportedException();
			/// <summary>
			/// Local for every module, which matches the LicenceSource.Local given to the validator
			/// and the manager.
			/// </summary>
			public LicenceSource GetLicenceSource(string moduleCode) => LicenceSource.Local;
			public LicenceSource GetInitialLicenceSource(string moduleCode) => LicenceSource.Local;
			public void SetLicenceSourceConfiguration(string moduleCode, LicenceSource? licenceSource) => throw new NotSupportedException();
			public void ClearLicenceSourceConfiguration() => throw new NotSupportedException();
			public CompanyData GetCompanyData() => new CompanyData { Name = "Firma testowa", NIP = "1234567890" };
			public ApplicationInfo GetApplicationInfo() => new ApplicationInfo();
			public int CurrentUserId => 0;
			public bool LockResource(string resourceName, int limit) => throw new NotSupportedException();
			public void UnlockResource(string resourceName, int limit) => throw new NotSupportedException();
		}

		private static string FreeLocalAddress()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return "http://localhost:" + port + "/OnlineLicencing/";
		}

		[Fact]
		public void NewCompanyGetsNoTrialLicenceFromTheServer()
		{
			string address = FreeLocalAddress();
			var configuration = new DictionaryConfiguration();
			configuration.SetConfigurationValue("ServiceAddress", address);
			var activation = new LicenceActivationService(new ServiceAddressProvider(configuration));
			var company = new NewCompany();
			var dateLog = new FakeDateLog();
			var target = new FakeTargetInfoProvider();
			var modules = new OneRegisteredModule();
			// The validator and the emergency service share dateLog and target with the manager,
			// so all of them read one trial date and one target id.
			var emergencyMode = new LicencesEmergencyModeService(new InMemoryEmergencyModeRepository(), new OpenDatabase(), target, dateLog);
			var validator = new LicenceValidator(dateLog, target, modules, modules, LicenceSource.Local, emergencyMode);
			// The decoder is never reached: no licence XML comes back.
			var manager = new LicencingManager(activation, company, company, target, company, company, null, dateLog, company, company,
				validator, company, company, new OpenDatabase(), LicenceSource.Local);

			// Disposing the server at the end of the block frees the port even when an assert
			// fails.
			using (var server = new LicenceServer(address))
			{
				server.Start();

				// Without the server the manager would throw SERVER_COMMUNICATION_ERROR here.
				Assert.Null(manager.CurrentLicence);
				Assert.Equal(new[] { "Próbna" }, company.AskedLicenceKinds);
				// This is the same single code that LicenceValidator gives for null licence data.
				Assert.Equal(new[] { "EMPTY_LICENCE_DATA" }, manager.LicenceValidationResult.Select(e => e.Code).ToArray());
				// The refused trial is not used up.
				Assert.Null(dateLog.TrialStartDate);
				// SaveRegistration is called on the activation service directly, not through the
				// manager. The server's refusal arrives as a LicencingServiceException carrying
				// LICENCE_NOT_FOUND.
				Assert.Equal("LICENCE_NOT_FOUND",
					Assert.Throws<LicencingServiceException>(() => activation.SaveRegistration(new RegistrationData())).ErrorCode);
			}
		}
	}
}
