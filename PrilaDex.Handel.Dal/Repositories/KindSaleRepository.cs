/*
 * Repository class for sale kinds, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Sales;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class KindSaleRepository : IKindSaleRepository
    {
    }
}
