/*
 * An interface with no members; implementing it requires no code.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.Pricing
{
    public interface IPriceRoundingOptionsRepository
    {
    }
}
