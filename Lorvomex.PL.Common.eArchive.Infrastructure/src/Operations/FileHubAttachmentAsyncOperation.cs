/*
 * Sends one file-hub attachment notification through IDrasaBex, but only after the base class's
 * settings check and a cloud authentication check both pass. ExecuteOperationAsync is the working
 * entry point; the synchronous ExecuteOperation override throws, so callers must use the async
 * path. The notification carried in the arguments is wrapped in a single-element list and passed
 * to SendAttachmentsWithEmailNotificationAsync. The DTO that call returns becomes the payload of
 * the ExecuteOperationResult.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class FileHubAttachmentAsyncOperation : ValidatedConfigApiRequestOperation, IeArchiveOperationAsync<ExecuteOperationResult, FileHubAttachmentsWithEmailNotificationOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IKsefSendingHistoryService _ksefSendingHistoryService;

        public FileHubAttachmentAsyncOperation(IDrasaBex drasaBex, IKsefSendingHistoryService ksefSendingHistoryService, IeArchiveSettingsValidator settingsValidator) : base(settingsValidator)
        {
            _drasaBex = drasaBex;
            _ksefSendingHistoryService = ksefSendingHistoryService;
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.SendAttachmentsToFileHub;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            throw new NotImplementedException("Use ExecuteOperationAsync");
        }

        public async Task<ExecuteOperationResult> ExecuteOperationAsync(FileHubAttachmentsWithEmailNotificationOperationArgs operationArgs)
        {
            // Null arguments throw here, before any settings check or network call is made.
            var sendKsefoperationArgs = operationArgs ?? throw new ArgumentNullException(nameof(operationArgs));
            // The base implementation is called only for its settings validation; the result it
            // returns is discarded.
            base.ExecuteOperation(operationArgs);

            // Starts as an empty DTO and is replaced by the service response on the authenticated
            // path; the other branch throws, so the empty value is never returned.
            var response = new AddAttachmentsWithEmailNotificationDTO();
            var isCloudClientAuthorizedResult = await _drasaBex.IsAuthenticatedAsync();
            if (!isCloudClientAuthorizedResult.IsError())
            {
                response = await _drasaBex.SendAttachmentsWithEmailNotificationAsync(new List<FileHubInvoiceSendAttachmentsDTO> { sendKsefoperationArgs.Notification });
            }
            else
            {
                // A failed authentication check becomes an UnauthorizedException carrying the
                // service message, and nothing is sent.
                throw new UnauthorizedException(isCloudClientAuthorizedResult.GetMessage());
            }

            return new ExecuteOperationResult(operationArgs, response);
        }
    }
}
