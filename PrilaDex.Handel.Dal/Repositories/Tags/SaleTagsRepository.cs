using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.BusinessLayer.DTO;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class SaleTagsRepository : ICardIndexTagRepository<SaleDocumentListDto>
    {
    }
}
