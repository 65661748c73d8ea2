/*
 * Fetches the vindication status of one document from the eBiuro cloud client and stores it
 * through the vindication document service. The steps run in order: settings are validated, the
 * args type is checked, the base operation runs, then the status is fetched synchronously. Error
 * responses become UnauthorizedException for authorization failures and eBiuroResponseException
 * otherwise. With a null or empty document guid nothing is fetched, and the operation still
 * reports success.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;

using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class VindicationGetStatusOperation : ValidatedConfigApiRequestOperation
    {
        private readonly IVindicationDocumentService _vindicationDocumentService;
        private readonly IeBiuroCloudClient _eBiuroCloudClient;

        public VindicationGetStatusOperation(
            IClientConfig clientConfig,
            IeArchiveSettingsValidator settingsValidator,
            IVindicationDocumentService vindicationDocumentService,
            IeBiuroCloudClient eBiuroCloudClient) : base(settingsValidator)
        {
            _vindicationDocumentService = vindicationDocumentService;
            _eBiuroCloudClient = eBiuroCloudClient;
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.GetVindicationStatus;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            settingsValidator.ValidateSettingsPresent();

            if (!(operationArgs is VindicationGetStatusOperationArgs vindicationGetStatusOperationArgs))
            {
                // Both a null argument and an argument of another args type throw here.
                throw new ArgumentNullException(nameof(vindicationGetStatusOperationArgs));
            }

            // Runs only after the cast succeeds and before any remote call.
            base.ExecuteOperation(operationArgs);
            GetVindicationStatus(vindicationGetStatusOperationArgs.documentGuid);
            return new ExecuteOperationResult(vindicationGetStatusOperationArgs, true);
        }

        private void GetVindicationStatus(string documentGuid)
        {
            if (!string.IsNullOrEmpty(documentGuid))
            {
                Guid.TryParse(documentGuid, out Guid DocumentGuid);

                // Runs the client call on the thread pool and blocks the calling thread until it
                // finishes. An exception inside the call surfaces from Wait wrapped in an
                // AggregateException.
                var task = Task.Run(() =>
                {
                    return _eBiuroCloudClient.GetVindicationStatus(DocumentGuid);
                });
                task.Wait();

                var result = task.Result;
                if (result.IsError())
                {
                    // Unauthorized and unauthenticated responses raise UnauthorizedException.
                    // Every other error raises eBiuroResponseException. Both carry
                    // result.GetMessage().
                    if (result.IsUnauthorized() || result.IsUnauthenticated())
                    {
                        throw new UnauthorizedException(result.GetMessage());
                    }
                    throw new eBiuroResponseException(result.GetMessage());
                }
                // Stores the status, rejection reason and sent time under the document guid string
                // as it was passed in, not the parsed Guid.
                _vindicationDocumentService.UpdateDocumentsStatusByDocumentGuid(documentGuid, result.Result().status, result.Result().rejectionReason, result.Result().sentAt);
            }
        }
    }
}
