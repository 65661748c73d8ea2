/*
 * The class implements the external platform operation validation interface with an empty body,
 * holding no fields.
 */
using PrilaDex.Handel.Interfaces.Services.ExternalPlatform;

namespace PrilaDex.Handel.ApplicationLayer.Services.ExternalPlatform.Validations
{
    public class ExternalPlatformOperationValidationService : IExternalPlatformOperationValidationService
    {
    }
}
