using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Inventory
{
    public class InventoryTagsRepository : ICardIndexTagRepository<InventoryDocumentCardIndexDTO>
    {
    }
}
