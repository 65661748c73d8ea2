/*
 * Declares ContractorCacheService as an IContractorCacheService implementation with no members of
 * its own.
 */
using PrilaDex.Handel.Interfaces.Services.Contractors;

namespace PrilaDex.Handel.Dal.Services
{
    public class ContractorCacheService : IContractorCacheService
    {
    }
}
