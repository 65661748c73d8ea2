using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Cyvetro.Handel.Purchase.Interfaces.DTO;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class PurchaseTagsRepository : ICardIndexTagRepository<PurchaseCardIndexDTO>
    {
    }
}
