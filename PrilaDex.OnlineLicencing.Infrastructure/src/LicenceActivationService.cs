/*
 * Fetches server information and licence XML from a REST licensing service and posts registrations
 * to it, each through the inherited SendRequest with a relative resource path. Every method lets
 * LicencingServiceException pass through unchanged and wraps any other failure in a
 * LicencingException with code UNKNOWN_ERROR. Licence lookups turn the service's LICENCE_NOT_FOUND
 * error into a null result instead of an exception.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
    using PrilaDex.OnlineLicencing.ApplicationLayer;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Entities;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using System;
    using System.IO;

    public class LicenceActivationService : RestServiceClientBase, ILicenceActivationService
    {
		public LicenceActivationService(IServiceAddressProvider serviceAddressProvider) : base(serviceAddressProvider)
		{}

		public string GetServerInfo()
		{
			try
			{
				var responseStream = SendRequest("info");

				// Disposing the reader also disposes the response stream returned by SendRequest.
				using (var reader = new StreamReader(responseStream))
				{
					return reader.ReadToEnd();
				}
			}
			catch (LicencingServiceException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Błąd podczas pobierania informacji o serwerze licencjonowania", "UNKNOWN_ERROR", error);
			}
		}

		public string GetLicenceXml(string targetId)
		{
			try
			{
				// The target id is placed in the path as given, so "abc" requests licence/abc.
				var responseStream = SendRequest($"licence/{targetId}");

				using (var reader = new StreamReader(responseStream))
				{
					return reader.ReadToEnd();
				}
			}
			catch (LicencingServiceException error)
			{
				// The comparison is ordinal and case-sensitive, and any other service error code
				// is rethrown, so a null return means "no licence" and not a failure.
				if (string.Equals(error.ErrorCode, "LICENCE_NOT_FOUND"))
				{
					return null;
				}

				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Błąd podczas pobierania licencji", "UNKNOWN_ERROR", error);
			}
		}

		public string GetLicenceXml(string customerNumber, string licenceNumber)
		{
			try
			{
				var responseStream = SendRequest($"licence/{customerNumber}/{licenceNumber}");

				using (var reader = new StreamReader(responseStream))
				{
					return reader.ReadToEnd();
				}
			}
			catch (LicencingServiceException error)
			{
				if (string.Equals(error.ErrorCode, "LICENCE_NOT_FOUND"))
				{
					return null;
				}

				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Błąd podczas pobierania licencji", "UNKNOWN_ERROR", error);
			}
		}

		public void SaveRegistration(RegistrationData registration)
		{
			try
			{
				// The response is never read, so success only means that SendRequest did not
				// throw.
				SendRequest("registration", "POST", registration);
			}
			catch (LicencingServiceException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Błąd podczas wysyłania rejestracji.", "UNKNOWN_ERROR", error);
			}
		}
	}
}
