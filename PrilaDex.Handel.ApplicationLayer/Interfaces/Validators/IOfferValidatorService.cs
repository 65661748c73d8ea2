/*
 * An interface with no members, so implementing it requires no code.
 */
namespace PrilaDex.Handel.ApplicationLayer.Interfaces.Validators
{
    public interface IOfferValidatorService
    {
    }
}
