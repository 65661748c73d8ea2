/*
 * Declares two separate stores of registration data, the sent copy and a temporary copy, each read
 * and saved by its own pair of methods.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Repozytorium danych rejestracji (wysłanych i tymczasowych).
    /// </summary>
    public interface IRegistrationDataRepository
    {
        RegistrationData GetRegistrationData();

        RegistrationData GetRegistrationDataTemp();

        void SaveRegistrationData(RegistrationData registrationData);

        void SaveRegistrationDataTemp(RegistrationData registrationData);
    }
}
