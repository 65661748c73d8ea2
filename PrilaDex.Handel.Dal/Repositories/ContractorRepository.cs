using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorRepository : IRepositoryWithCatalogs<ContractorsCardIndexDTO>, IContractorRepository, IContractorsNavigator
    {
    }
}
