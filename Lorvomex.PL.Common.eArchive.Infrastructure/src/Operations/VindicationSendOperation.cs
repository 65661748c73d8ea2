/*
 * Sends a list of documents and a contractor to eBiuro vindication and writes the returned group
 * id back onto the args. ExecuteOperation validates settings, checks the args type and runs the
 * base operation. SendInvoices then first checks DrasaBex authentication and only then calls the
 * cloud client, blocking on both. A null or empty document list skips every call and sets
 * groupUuid to null. Authentication or response errors are raised as exceptions instead of a
 * failed result.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class VindicationSendOperation : ValidatedConfigApiRequestOperation
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IeBiuroCloudClient _eBiuroCloudClient;

        public VindicationSendOperation(IDrasaBex drasaBex,
            IeArchiveSettingsValidator settingsValidator,
            IeBiuroCloudClient eBiuroCloudClient) : base(settingsValidator)
        {
            _drasaBex = drasaBex;
            _eBiuroCloudClient = eBiuroCloudClient;
        }
        /// <summary>
        /// Returns the groupUuid from the cloud response. Each error path throws rather than
        /// returning.
        /// </summary>
        private string SendInvoices(List<VindicationDocument> vindicationDocuments, VindicationContractor vindicationContractor)
        {
            if (vindicationDocuments != null && vindicationDocuments.Count > 0)
            {
                var isLorvomexAuthentictedTask = _drasaBex.IsAuthenticatedAsync();
                // Result blocks the current thread until the authentication check completes. A
                // failure inside the check surfaces as an AggregateException.
                var isLorvomexAuthenticted = isLorvomexAuthentictedTask.Result;

                if (!isLorvomexAuthenticted.IsError())
                {
                    // The send runs on the thread pool while the caller waits on it synchronously.
                    var task = Task.Run(() =>
                    {
                        return _eBiuroCloudClient.SendInvoicesToVindication(vindicationDocuments, vindicationContractor);
                    });
                    task.Wait();

                    var result = task.Result;

                    if (result.IsError())
                    {
                        // Uses the same mapping as the status operation: authorization failures
                        // raise UnauthorizedException, and other errors raise
                        // eBiuroResponseException.
                        if (result.IsUnauthorized() || result.IsUnauthenticated())
                        {
                            throw new UnauthorizedException(result.GetMessage());
                        }
                        throw new eBiuroResponseException(result.GetMessage());
                    }
                    return result.Result().groupUuid;

                }
                else
                {
                    // A failed DrasaBex authentication check stops the send before any request
                    // reaches eBiuro.
                    throw new UnauthorizedException(isLorvomexAuthenticted.GetMessage());
                }
            }
            // Reached only for a null or empty document list. The caller then stores null into
            // groupUuid.
            return null;
        }
        public override string GetOperationName()
        {
            return EArchiveOperationNames.SendVindication;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            settingsValidator.ValidateSettingsPresent();
            if (!(operationArgs is VindicationInvoiceSendOperationArgs vindicationoperationArgs))
            {
                throw new ArgumentNullException(nameof(vindicationoperationArgs));
            }

            base.ExecuteOperation(operationArgs);
            var groupUUid = SendInvoices(vindicationoperationArgs.DocumentList, vindicationoperationArgs.Contractor);
            // The args object is changed in place, so the caller reads the group id from the args
            // carried in the result.
            vindicationoperationArgs.groupUuid = groupUUid;
            return new ExecuteOperationResult(vindicationoperationArgs, true);
        }

    }
}
