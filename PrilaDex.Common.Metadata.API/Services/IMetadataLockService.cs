/*
 * Locks and releases a record for an operation, either from the operation arguments alone or with
 * an explicit record id. Each call reports a bool through OperationResult.
 */
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IMetadataLockService
    {
        OperationResult<bool> Lock(ExecuteOperationArgs operationArgs);
        OperationResult<bool> Lock(ExecuteOperationArgs operationArgs, int id);
        OperationResult<bool> Release(ExecuteOperationArgs operationArgs);
        OperationResult<bool> Release(ExecuteOperationArgs operationArgs, int id);
    }
}
