/*
 * Sends an invoice's attachments to a file hub and submits batches of invoices to an e-archive
 * over GraphQL, recording what happens. The attachment path first checks the sharing setting and
 * the invoice's KSeF GUID. It then loops over attachments read from a table: it checks each file's
 * extension, uploads the file, writes a sending-history entry and updates that attachment's status
 * row. The invoice path builds one batch mutation and logs the request and any errors when
 * LogRequest is "1". It then maps either the response data or the GraphQL errors into the result
 * object the caller passed in.
 */
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Returns one result per processed attachment. The list is empty when invF is null, when
        /// sharing is off or when only KSeF attachments are requested. When the KSeF GUID is
        /// missing, the list holds a single error result. Exceptions are caught per attachment, so
        /// one failing file does not stop the rest.
        /// </summary>
        private async Task<List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>> UploadAttachmentsToFileHubAsync(FileHubInvoiceSendAttachmentsDTO invF)
        {
            var result = new List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>();

            if (invF is null)
                return result;

            // With this setting a warning is written to history, an empty list is returned and no
            // status rows are touched.
            if (invF.AttachmentSendType == FileHubAttachmentsSendTypeEnum.NonAttachments)
            {
                var _msg = "Ustawienie udostępniania - pominięto wysyłkę wszystkich załączników";
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Warning, _msg);
                return result;
            }

            // The double negation reduces to "InvoiceKsefGuid equals Guid.Empty", so uploads go
            // ahead only after the document has a KSeF GUID.
            if (!invF.InvoiceKsefGuid.Equals(Guid.Empty) == false)
            {
                var _msg = "Aby wysłać załączniki, dokument najpierw musi zostać wysłany do Lorvomex KSeF. Operacja przerwana.";
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Error, _msg);
                var res = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();
                res.AddError(_msg);
                result.Add(res);
                return result;
            }

            // Read once here and stamped on every status update below.
            var currentUserId = _loginService.Value.CurrentUser.Id;
            // Numbers the history messages and advances on each logged upload error and each
            // success, but not on skipped files. For example, an unsupported file followed by a
            // good one gives the success message "nr 1".
            var uploadedIndex = 0;

            // When IsKSeFAttachmentsOnly is true, the table attachments are skipped and the empty
            // result list is returned.
            if (invF != null && !invF.IsKSeFAttachmentsOnly)
            {
                var attachments = _fileHubService.Value.GetFileHubAttachmentsFromTable(invF);

                foreach (var attachment in attachments)
                {
                    try
                    {
                        // Disposes each attachment after it is processed, including when the body
                        // throws.
                        using (attachment)
                        {
                            var isSupported = await _attachmentFileHubSettingsService.Value.IsSupportedAttachmentFileAsync(attachment.FileName, invF.DocumentId);

                            if (!isSupported)
                            {
                                var _msg = Resources.ResourceMessages.WARNING_EXTENSION_IS_NOT_SUPPORTED + $" Plik {attachment.FileName} został pominięty w wysyłce.";
                                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Warning, _msg);
                                // Records the skip with no date, no hub id and an empty recipient
                                // list, the same values used on the failure paths.
                                UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.FileName, attachment.AttachmentId, null, null, currentUserId, new List<string>());

                                var res = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();
                                res.AddError(_msg);
                                // The result carries both an error and a warning data-field
                                // message at path "/".
                                res.AddDataFieldMessages(new List<string> { _msg }, MessageSeverity.Warning, "/");
                                result.Add(res);
                                continue;
                            }

                            var res2 = await SendAttachmentToFileHubAsync(attachment as FileHubAttachment, invF.DocumentId);
                            result.Add(res2);

                            if (res2.IsError())
                            {
                                // Each error gets its own log line, history entry and status
                                // update. An upload with two errors therefore writes two entries
                                // and advances uploadedIndex twice.
                                foreach (var error in res2.GetErrors())
                                {
                                    if (_clientConfig.LogRequest == "1")
                                    {
                                        LogError(nameof(SendAttachmentToFileHubAsync), error);
                                    }

                                    if (attachment != null)
                                    {
                                        var msg = GetTranslatedMessage(error, attachment.FileName);
                                        var _msg = $"Nie udało się wysłać pliku nr {++uploadedIndex} {attachment.FileName}. Błąd: {msg}";
                                        _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Error, _msg);
                                        UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.FileName, attachment.AttachmentId, null, null, currentUserId, new List<string>());
                                    }
                                }
                            }
                            else
                            {
                                if (attachment != null)
                                {
                                    var res = res2.Result();
                                    // For the "Prywatny" label, "Nie" is shown only when a
                                    // response exists and IsPublic is true; otherwise it shows
                                    // "Tak".
                                    var visibility = res is null || res.IsPublic != true ? "Tak" : "Nie";
                                    var createdAt = res?.CreatedAt;
                                    
                                    var _msg = $"Poprawnie wysłano plik nr {++uploadedIndex} {attachment.FileName}. Prywatny: {visibility}.";
                                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Success, _msg);
                                    // A successful row stores the hub's creation time, the hub id
                                    // and the notification email addresses, which are null when no
                                    // Notification is set.
                                    UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.FileName, attachment.AttachmentId, createdAt, res?.Id, currentUserId, invF.Notification?.EmailAddresses);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Joins the exception message, the inner message and the stack trace. The
                        // translated form goes to history and the raw form goes into the result.
                        var msg = @"Błąd wysyłania plików: " + ex.Message + "." + ex.InnerException?.Message + ex.StackTrace;
                        var err = GetTranslatedMessage(msg, attachment?.FileName);
                        _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EXTERNAL, KSeFSendingHistoryKind.INV, MessageSeverity.Error, err);
                        
                        var res = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();
                        res.AddError(msg);
                        result.Add(res);
                        UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.FileName, attachment.AttachmentId, null, null, currentUserId, new List<string>());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fills and returns the same result instance it receives. idsWithNumbers is used to map a
        /// successful response, and documentIds is used only to rebuild numbers when no data comes
        /// back.
        /// </summary>
        private async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> TrySendInvoiceAsyncInner(List<FakturaV3Input> invoices, bool autoSend, GraphqlClientApi client, LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result, List<int> documentIds, List<(int, string)> idsWithNumbers, InvoiceBoundEnumType invoiceBoundType)
        {
            // Sends the whole list in one mutation, requests every response field and passes
            // autoSend through.
            var queryBuilder = new MutationQueryBuilder()
            .WithSendToEArchiveBatchV3(
                new SendToEArchiveBatchV2ResponseTypeQueryBuilder().WithAllFields(),
                invoices,
                autoSend);

            if (_clientConfig.LogRequest == "1")
            {
                // Logged under the name of SendInvoiceToEArchiveAsync, not this method, so these
                // entries read as coming from the public send call.
                LogQuery(nameof(SendInvoiceToEArchiveAsync), queryBuilder.Build());
            }

            var graphQlResponse = await client.Mutation(queryBuilder);

            if (_clientConfig.LogRequest == "1")
            {
                if (graphQlResponse.Errors != null && graphQlResponse.Errors.Count() > 0)
                {
                    LogError(nameof(SendInvoiceToEArchiveAsync), GetErrorMessage(graphQlResponse.Errors.ToList()));
                }
            }

            if (graphQlResponse.Data != null)
            {
                // When data is present, the caller's id and number pairs are used and the invoice
                // service is not queried.
                result.SetResult(ModelMapper.Map(graphQlResponse.Data.SendToEArchiveBatchV3, idsWithNumbers));
            }
            else
            {
                // Without data, each invoice number is reloaded by id. Ids whose lookup returns
                // null are dropped, so the errors are mapped only onto documents that were found.
                var documentIdsWithNumbers = new List<(int, string)>();
                foreach (var id in documentIds)
                {
                    var inv = _invoiceService.Value.GetByIdV3(id, invoiceBoundType);

                    if (inv != null)
                    {
                        documentIdsWithNumbers.Add((id, inv.Naglowek.Numer));
                    }
                }

                result.SetResult(ModelMapper.Map(documentIdsWithNumbers, graphQlResponse.Errors));
            }

            return result;
        }
    }
}
