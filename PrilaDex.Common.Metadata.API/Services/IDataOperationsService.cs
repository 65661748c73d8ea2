using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// A service that runs operations on data of the XPaths it is registered for.
    /// </summary>
    public interface IDataOperationsService
    {
        OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs);
        OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs);
        IList<DataOperation> GetOperations(string dataXPath);
        DataOperation GetOperation(string dataXPath, string operationName);
    }
}
