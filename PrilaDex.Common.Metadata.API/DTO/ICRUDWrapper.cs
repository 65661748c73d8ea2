using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A root DTO that runs data operations of its data.
    /// </summary>
    public interface ICRUDWrapper
    {
        OperationResult ExecuteOperationAndApplyData(ExecuteOperationArgs operationArgs);

        ExecuteOperationArgs CreateExecuteOperationArgs(string dataXPath, string operationName, ExecuteOperationArgs baseArgs, Dictionary<string, object> operationParams = null);
    }
}
