/*
 * Registers IeArchiveOperation types under a name and runs operations by that name, either
 * synchronously or asynchronously. Both forms return an array of results, and the async form
 * requires its args to derive from ExecuteEArchiveOperationArgs.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IeArchiveOperationService
    {
        void RegisterOperation<T>(string operationName) where T : IeArchiveOperation;
        ExecuteOperationResult[] ExecuteOperation(string operationName, ExecuteEArchiveOperationArgs operationArgs);
        Task<TResult[]> ExecuteOperationAsync<TResult, TArgs>(string operationName, TArgs operationArgs) where TArgs : ExecuteEArchiveOperationArgs;
    }
}
