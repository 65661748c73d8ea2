using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Walidator danych licencyjnych i licencji modułów.
    /// </summary>
    public interface ILicenceValidator
    {
        /// <summary>
        /// Zwraca błędy walidacji danych licencyjnych (pusta lista - dane poprawne).
        /// </summary>
        IEnumerable<ValidationError> Validate(LicenceData licenceData);

        /// <summary>
        /// Zwraca błędy walidacji licencji modułu i wymaganych funkcjonalności (pusta lista - licencja poprawna).
        /// </summary>
        IEnumerable<ValidationError> Validate(Licence licence, IList<string> requiredFunctionalities);
    }
}
