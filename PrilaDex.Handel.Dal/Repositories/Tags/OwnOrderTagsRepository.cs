using PrilaDex.Handel.Interfaces.DTO.Orders;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class OwnOrderTagsRepository : ICardIndexTagRepository<OwnOrderCardIndexDTO>
    {
    }
}
