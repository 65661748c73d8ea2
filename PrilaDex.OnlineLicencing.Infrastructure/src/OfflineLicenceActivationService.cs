/*
 * Reads licences from, and writes registrations to, a Licences folder under the company folder
 * given by IApplicationEnvironment, fulfilling the same contract as the online service without a
 * network. Operations that need the server throw LicencingServiceException with code OFFLINE_MODE.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Entities;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using System;
    using System.IO;
	using System.Xml.Serialization;

	public class OfflineLicenceActivationService : ILicenceActivationService
    {
		private readonly IApplicationEnvironment applicationEnvironment;

		public OfflineLicenceActivationService(IApplicationEnvironment applicationEnvironment)
		{
			this.applicationEnvironment = applicationEnvironment;
		}

		public string GetLicenceXml(string targetId)
		{
			// For target id "42" the file read is Licences\Licence_42.xml, and a missing file
			// yields null, just as the online service does on LICENCE_NOT_FOUND.
			var licenceFilePath = Path.Combine(applicationEnvironment.WindowsUserCompanyFolder, "Licences", $"Licence_{targetId}.xml");

			if (!File.Exists(licenceFilePath))
			{
				return null;
			}

			return File.ReadAllText(licenceFilePath);
		}

		public string GetLicenceXml(string customerNumber, string licenceNumber)
		{
			// This is thrown as LicencingServiceException, so callers that handle service errors
			// also catch offline mode.
			throw new LicencingServiceException("Wybrana metoda nie jest obsługiwana w trybie offline.", "OFFLINE_MODE", null);
		}

		public string GetServerInfo()
		{
			throw new LicencingServiceException("Aplikacja działa w trybie offline.", "OFFLINE_MODE", null);
		}

		public void SaveRegistration(RegistrationData registrationData)
		{
			var licencesDirectoryPath = Path.Combine(applicationEnvironment.WindowsUserCompanyFolder, "Licences");
			// The file name carries only the date, so a second registration for the same target on
			// the same day overwrites the first, because FileMode.Create truncates.
			var registrationFilePath = Path.Combine(licencesDirectoryPath, $"LicenceRegistration_{registrationData.TargetInfo.TargetId}_{DateTime.Now:yyyy_MM_dd}.xml");

			if (!Directory.Exists(licencesDirectoryPath))
			{
				Directory.CreateDirectory(licencesDirectoryPath);
			}

			using (var xmlStream = new FileStream(registrationFilePath, FileMode.Create))
			{
				var serializer = new XmlSerializer(typeof(RegistrationData));
				serializer.Serialize(xmlStream, registrationData);
			}
		}
	}
}
