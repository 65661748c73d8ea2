/*
 * Licence registration step holding the registration data and whether registration is enabled.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.Administration.Interfaces.Models
{
    public interface ILicenceRegistrationModel
    {
        RegistrationData RegistrationData { get; set; }

        bool IsRegistrationEnabled { get; set; }
    }
}
