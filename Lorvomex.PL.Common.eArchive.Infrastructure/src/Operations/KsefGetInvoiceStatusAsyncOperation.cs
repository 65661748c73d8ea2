/*
 * Reads KSeF statuses for a batch of documents in one IDrasaBex call. It runs the base settings
 * check and an authentication query, then gathers the eArchive invoice ids of the documents,
 * skipping any without an id. The id list goes to GetInvoiceStatusAsync, and the raw response is
 * returned as the ExecuteOperationResult payload. The start and end of each run are logged.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Application.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.DTO.Models;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class KsefGetInvoiceStatusAsyncOperation : ValidatedConfigApiRequestOperation, IeArchiveOperationAsync<ExecuteOperationResult, KsefGetStatusAsyncOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly ILoggerFacade _logger;

        public KsefGetInvoiceStatusAsyncOperation(IeArchiveSettingsValidator settingsValidator, IDrasaBex drasaBex, ILoggerFacade logger) : base(settingsValidator)
        {
            _drasaBex = drasaBex;
            _logger = logger;
        }

        public async Task<ExecuteOperationResult> ExecuteOperationAsync(KsefGetStatusAsyncOperationArgs operationArgs)
        {
            _logger.LogInformation("Starting KsefGetInvoiceStatusAsyncOperation...");

            base.ExecuteOperation(operationArgs);

            List<string> errorMessages = new List<string>();
            // An authentication error is only added to errorMessages; it does not stop the status
            // request below.
            ILorvomexCloudResult<bool> isCloudClientAuthorizedResult = await _drasaBex.IsAuthenticatedAsync();
            if (isCloudClientAuthorizedResult.IsError())
            {
                errorMessages.Add(isCloudClientAuthorizedResult.GetMessage());
            }

            var invoiceIds = new List<Guid?>();
            // Documents with a null eArchiveInvoiceId are left out: with three documents, one
            // lacking an id, two ids are sent. When no document has an id, an empty list is still
            // sent.
            foreach (KsefGetStatusOperationArgs docId in operationArgs.DocumentList)
            {
                if (docId.eArchiveInvoiceId != null)
                {
                    invoiceIds.Add(docId.eArchiveInvoiceId);
                }
            }

            // The response is returned as is; its error state is not inspected here.
            var data = await _drasaBex.GetInvoiceStatusAsync(invoiceIds);

            _logger.LogInformation("Ending KsefGetInvoiceStatusAsyncOperation...");

            return new ExecuteOperationResult(operationArgs, data);
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.GetInvoiceStatusAsync;
        }
    }
}
