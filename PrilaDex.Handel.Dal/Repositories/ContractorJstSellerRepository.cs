/*
 * Repository class for contractor JST sellers, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorJstSellerRepository : IContractorJstSellerRepository
    {
    }
}
