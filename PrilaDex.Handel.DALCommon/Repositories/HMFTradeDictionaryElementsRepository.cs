using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class HMFTradeDictionaryElementsRepository : ITradeDictionaryElementsRepository
    {
    }
}
