/*
 * Declares PriceRoundingOptionsRepository as an IPriceRoundingOptionsRepository, with no members
 * of its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.Pricing;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class PriceRoundingOptionsRepository : IPriceRoundingOptionsRepository
    {
    }
}
