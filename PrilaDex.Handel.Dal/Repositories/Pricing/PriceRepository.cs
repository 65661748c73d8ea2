/*
 * Repository class for prices, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Pricing;

namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class PriceRepository : IPriceRepository
    {
    }
}
