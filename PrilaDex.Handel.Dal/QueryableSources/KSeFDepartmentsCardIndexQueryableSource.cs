using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.Departments;

namespace PrilaDex.Handel.Dal.QueryableSources
{
    public class KSeFDepartmentsCardIndexQueryableSource : ICardIndexQueryableSource<HmKSeFDepartmentsCardIndexDTO>
    {
    }
}
