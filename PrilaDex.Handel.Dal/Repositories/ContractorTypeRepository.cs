using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorTypeRepository : ICardIndexKindRepository<ContractorKind>, IContractorKindRepository
    {
    }
}
