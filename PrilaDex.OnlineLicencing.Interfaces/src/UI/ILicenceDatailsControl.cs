using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces.UI
{
    /// <summary>
    /// Kontrolka szczegółów licencji.
    /// </summary>
    public interface ILicenceDatailsControl
    {
        /// <summary>
        /// Wyświetlana licencja.
        /// </summary>
        Licence CurrentLicence { get; set; }

        /// <summary>
        /// Wyświetlana licencja do rejestracji.
        /// </summary>
        LicenceToRegister CurrentLicenceToRegister { get; set; }
    }
}
