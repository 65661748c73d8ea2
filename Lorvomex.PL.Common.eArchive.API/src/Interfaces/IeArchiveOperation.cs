/*
 * An operation exposes its name and a synchronous run on general args. The async variant adds a
 * typed call from TArgs to TResult while still carrying the synchronous members.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IeArchiveOperation
    {
        string GetOperationName();
        ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs);
    }

    public interface IeArchiveOperationAsync<TResult, TArgs> : IeArchiveOperation
    {
        Task<TResult> ExecuteOperationAsync(TArgs operationArgs);
    }
}
