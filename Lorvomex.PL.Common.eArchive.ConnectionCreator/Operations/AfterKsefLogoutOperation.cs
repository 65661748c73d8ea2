using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Operations
{
    /// <summary>
    /// Runs under EArchiveEndSession after KsefLogoutOperation: the organizations read under the ended
    /// cloud session are forgotten, so the next wizard reads those of the user who signs in next.
    /// </summary>
    public class AfterKsefLogoutOperation : IeArchiveOperation
    {
        private readonly IOrganizationController organizationController;

        public AfterKsefLogoutOperation(IOrganizationController organizationController)
        {
            this.organizationController = organizationController;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            organizationController.Reset();
            return new ExecuteOperationResult(operationArgs, true);
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.EArchiveEndSession;
        }
    }
}
