using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.History;

namespace PrilaDex.Handel.Dal.QueryableSources
{
    public class ChangeHistoryCardIndexQueryableSource : ICardIndexQueryableSource<ChangeHistoryCardIndexDTO>
    {
    }
}
