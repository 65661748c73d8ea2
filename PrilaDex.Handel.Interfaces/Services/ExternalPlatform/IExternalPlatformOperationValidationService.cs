/*
 * Declares an interface with no members; implementers owe it nothing.
 */
namespace PrilaDex.Handel.Interfaces.Services.ExternalPlatform
{
    public interface IExternalPlatformOperationValidationService
    {
    }
}
