using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Usługa aktywacji licencji (serwer licencji albo pliki w trybie offline).
    /// </summary>
    public interface ILicenceActivationService
    {
        string GetServerInfo();

        /// <summary>
        /// Zwraca XML licencji dla TargetId albo null, gdy licencji nie ma.
        /// </summary>
        string GetLicenceXml(string targetId);

        /// <summary>
        /// Zwraca XML licencji dla numeru klienta i numeru licencji albo null, gdy licencji nie ma.
        /// </summary>
        string GetLicenceXml(string customerNumber, string licenceNumber);

        /// <summary>
        /// Wysyła rejestrację.
        /// </summary>
        void SaveRegistration(RegistrationData registration);
    }
}
