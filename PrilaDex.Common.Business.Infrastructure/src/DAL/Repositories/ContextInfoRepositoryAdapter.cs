/*
 * Implements IContextInfoRepository by passing the requested key straight to
 * FDALWires.GetContextInfoValue and returning its result unchanged.
 */
using PrilaDex.Common.Metadata.API.Repositories;
using Lorvomex.Common.DALWires;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public class ContextInfoRepositoryAdapter : IContextInfoRepository
    {
        public object GetContextInfoValue(string value)
        {
            return FDALWires.GetContextInfoValue(value);
        }
    }
}
