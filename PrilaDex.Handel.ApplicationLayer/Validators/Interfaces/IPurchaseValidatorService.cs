/*
 * Declares the IPurchaseValidatorService interface, which has no members of its own.
 */
namespace PrilaDex.Handel.ApplicationLayer.Validators.Interfaces
{
    public interface IPurchaseValidatorService
    {
    }
}
