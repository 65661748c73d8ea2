/*
 * Repository class for KSeF contract and order additional info, declaring no members.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Orders;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class KsefAdditionalInfoContractAndOrderRepository : IKsefAdditionalInfoContractAndOrderRepository
    {
    }
}
