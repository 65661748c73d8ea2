/*
 * Reports whether the auth session manager considers the user logged in, returning that boolean as
 * the operation payload.
 */
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class KsefIsLoggedOperation : IeArchiveOperation
    {
        private readonly IAuthSessionManager sessionManager;

        public KsefIsLoggedOperation(IAuthSessionManager sessionManager)
        {
            this.sessionManager = sessionManager;
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.LorvomexKsefIsLoggedOperation;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            // Reading Result blocks the calling thread until IsLoggedAsync completes, which turns
            // the async check into a synchronous operation.
            Task<bool> task = sessionManager.IsLoggedAsync();
            return new ExecuteOperationResult(operationArgs, task.Result);
        }
    }
}
