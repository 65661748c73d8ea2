using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Cyvetro.Handel.Products.Interfaces.DTO;

namespace PrilaDex.Handel.Dal
{
    public class ProductTagsRepository : ICardIndexTagRepository<ProductCardIndexDTO>
    {
    }
}
