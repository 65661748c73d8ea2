using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IOperationsRepository
    {
        List<Operation> GetAllOperations();
    }
}
