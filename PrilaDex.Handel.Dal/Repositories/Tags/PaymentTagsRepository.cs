using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.Payments;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class PaymentTagsRepository : ICardIndexTagRepository<PaymentCardIndexDTO>
    {
    }
}
