/*
 * Appends SOD cloud events, each carrying its document Guid, JSON text and time.
 */
using PrilaDex.Common.Business.Interfaces.SodCloud.DTO;

namespace PrilaDex.Common.Business.Interfaces.SodCloud.Repositories
{
    public interface ISodCloudEventRepository
    {
        void AddSodCloudEvent(SodCloudEventDTO sodCloudEvent);
    }
}
