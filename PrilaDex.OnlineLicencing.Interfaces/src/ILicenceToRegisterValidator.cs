using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Walidator licencji do rejestracji.
    /// </summary>
    public interface ILicenceToRegisterValidator
    {
        /// <summary>
        /// Zwraca błędy walidacji licencji do rejestracji.
        /// </summary>
        IEnumerable<ValidationError> Validate(LicenceToRegister licenceToRegister);
    }
}
