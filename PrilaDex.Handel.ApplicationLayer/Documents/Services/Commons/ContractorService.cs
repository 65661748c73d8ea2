using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons
{
    public class ContractorService : IContractorService
    {
    }
}
