using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Runs an operation through every data operations service registered for the data, in
    /// priority order.
    /// </summary>
    public interface IMainDataOperationsService : IDataOperationsService
    {
        void RegisterDataOperationsService<T>(IEnumerable<string> dataXPaths) where T : IDataOperationsService;
        IList<DataOperation> GetOperationsWithDescendants(string dataXPath);
        List<IDataOperationsService> GetServicesToExecuteOperation(ExecuteOperationArgs operationArgs);
        void AbortOperation(ExecuteOperationArgs operationArgs, OperationResult result);
    }
}
