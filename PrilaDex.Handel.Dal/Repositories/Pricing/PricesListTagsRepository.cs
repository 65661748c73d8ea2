using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.PricesList;

namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class PricesListTagsRepository : ICardIndexTagRepository<PricesListCardIndexDTO>
    {
    }
}
