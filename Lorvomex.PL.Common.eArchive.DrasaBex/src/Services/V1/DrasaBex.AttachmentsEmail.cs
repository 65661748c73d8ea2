/*
 * Sends invoice attachments by email through GraphQL mutations and records each outcome in the
 * KSeF sending history. The notification method builds one mutation and turns server errors into a
 * readable message on the returned result. It also stores a history entry for the document,
 * whether the call succeeded or failed. The batch method loads each document's XML and uploads the
 * batch. When FileHub sending is requested, it then matches the KSeF responses back to FileHub
 * settings by invoice number and shares the attachments in one call. Exceptions are caught and
 * logged to history rather than thrown.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.GraphQL.ClientApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using Lorvomex.PL.Common.eArchive.API;
using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Never throws for server or transport failures: outcomes are reported through the
        /// returned result, and a history row is written under documentIdValue for each outcome.
        /// That value is used only for history.
        /// </summary>
        public async Task<ILorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>> SendEmailsNotificationsForAtachmentsAsync(Guid ksefInvoiceId, List<string> emailAddresses, string emailMessage, string shareName, bool includeXml, bool includePdf, bool isProtected, DateTime? expirationLinkDate, int documentIdValue)
        {
            var result = new LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>();

            try
            {
                var client = await CreateClientAsync();

                var query = new MutationQueryBuilder()
                    .WithSendInvoiceAttachmentsEmail(new SendInvoiceAttachmentsEmailResponseQueryBuilder()
                        .WithAllFields(),
                        ksefInvoiceId,
                        emailAddresses,
                        emailMessage,
                        shareName,
                        includeXml,
                        includePdf,
                        isProtected,
                        expirationLinkDate
                    );

                // Logging is on only when the config value is exactly the string "1"; any other
                // value, including "true", leaves it off.
                if (_clientConfig.LogRequest == "1")
                {
                    LogQuery(nameof(SendEmailsNotificationsForAtachmentsAsync), query.Build());
                }
                var response = await client.Mutation(query);

                // Errors are logged here only when logging is enabled, but they are always
                // processed below regardless of that setting.
                if (_clientConfig.LogRequest == "1" && response?.Errors != null && response.Errors.Count > 0)
                {
                    LogError(nameof(SendEmailsNotificationsForAtachmentsAsync), GetErrorMessage(response.Errors));
                }

                // Data is stored before the error check, so a response that carries both data and
                // errors gives a result with both a value and errors.
                if (response?.Data?.SendInvoiceAttachmentsEmail != null)
                {
                    result.SetResult(response.Data.SendInvoiceAttachmentsEmail);
                }

                // A null response counts as failure and gets the fixed fallback message, because
                // there is no error list to format.
                if (response == null || response.IsError())
                {
                    string errMessage = response?.Errors == null
                        ? "Nie otrzymano odpowiedzi od serwera."
                        : GetErrorMessage(response.Errors);

                    // Rewrites fragments of the server's text into user-facing wording. The "  "
                    // replace runs once and left to right, so three spaces become two rather than
                    // one. Newlines are replaced last, so spaces next to them can survive as
                    // doubles.
                    errMessage = errMessage
                        .Replace("Validation", "Sprawdzanie poprawności danych")
                        .Replace("EmailAddresses", "Email")
                        .Replace("Data", "Wartość")
                        .Replace("[[", " ")
                        .Replace("]];", " ")
                        .Replace("  ", " ")
                        .Replace(Environment.NewLine, " ");

                    result.AddError(errMessage);

                    // An unauthorized error code also marks the result unauthenticated. Otherwise
                    // an empty formatted message is backed up with the response's exception
                    // message, so the result never holds only a blank error.
                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                    {
                        result.SetUnauthenticated();
                    }
                    else if (string.IsNullOrEmpty(errMessage))
                    {
                        result.AddError(response.GetExceptionMessage());
                    }

                    // Per-field messages come from the server's error list when there is one, and
                    // otherwise from the single fallback message.
                    result.AddDataFieldMessages(response?.Errors == null ? new List<string> { errMessage } : GetErrorMessages(response.Errors));

                    // All recipients are listed comma-joined, so the history row shows who was
                    // meant to receive the failed notification.
                    var errorMessage = $"Błąd wysyłania powiadomienia o załącznikach do: {string.Join(",", emailAddresses)}. Błąd: {errMessage}";

                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                        DateTime.Now,
                        documentIdValue,
                        KSeFSendingHistoryType.Notification,
                        KSeFSendingHistoryKind.Unknown,
                        MessageSeverity.Error,
                        errorMessage
                    );
                }
                else
                {
                    // The success row records the recipients and the link expiry, formatted
                    // yyyy.MM.dd HH:mm, or the no-expiry word when the date is null. It also
                    // records whether PDF and XML were included.
                    var message = $"Wysłano powiadomienie email do: {string.Join(",", emailAddresses)}. Data wygaśnięcia linku: {(expirationLinkDate.HasValue ? $"{expirationLinkDate.Value:yyyy.MM.dd HH:mm}" : "bezterminowo")}. {$"Wysyłaj jako PDF: {(includePdf ? "Tak" : "Nie")}. Wysyłaj jako XML: {(includeXml ? "Tak" : "Nie")}"}";

                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                        DateTime.Now,
                        documentIdValue,
                        KSeFSendingHistoryType.Notification,
                        KSeFSendingHistoryKind.Unknown,
                        MessageSeverity.Information,
                        message
                    );
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message follows a dot; when there is no inner exception,
                // that part is empty.
                var errorMessage = $"Błąd wysyłania powiadomienia email o załącznikach: {ex.Message}.{ex.InnerException?.Message}";

                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                   DateTime.Now,
                   documentIdValue,
                   KSeFSendingHistoryType.Notification,
                   KSeFSendingHistoryKind.Unknown,
                   MessageSeverity.Error,
                   errorMessage
                );

                result.AddError(errorMessage);
            }

            return result;
        }

        /// <summary>
        /// Runs in three stages: load and map each document, upload everything in one batch, then
        /// optionally share FileHub attachments. The returned result reflects only the upload;
        /// attachment-sharing failures go to sending history and do not add errors to the result.
        /// </summary>
        public async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendXmlSingleInvoicesBatchV3Async(
            List<int> documentIds,
            InvoiceBoundEnumType invoiceBoundType,
            bool isFileHubSending,
            bool autoSend,
            List<FileHubSendingSettingsDTO> fileHubSettings)
        {
            var uploadItems = new List<UploadItemWithMeta>();
            List<FileHubInvoiceSendAttachmentsDTO> fileHubData = new List<FileHubInvoiceSendAttachmentsDTO>();

            // With several documents, the ref overload lets fakturaZestawienieRaw carry state from
            // one document's load into the next. A single document uses the overload without it.
            var hasMoreThanOneInvoice = documentIds.Count > 1;
            object fakturaZestawienieRaw = null;
            IFakturaXmlDTO inv;
            foreach (var id in documentIds)
            {
                inv = hasMoreThanOneInvoice ? _invoiceService.Value.GetWithXmlByIdV3(id, invoiceBoundType, ref fakturaZestawienieRaw) : _invoiceService.Value.GetWithXmlByIdV3(id, invoiceBoundType);

                // A document whose invoice cannot be loaded is skipped silently: it gets no upload
                // item and no FileHub entry.
                if (inv != null)
                {
                    var graphInput = ModelMapper.Map(inv as FakturaXmlDtoV3);
                    uploadItems.Add(new UploadItemWithMeta(graphInput, id, inv.InvoiceNumber, inv.IndexFileName));
                    if (isFileHubSending)
                    {
                        // A FileHub entry exists only for documents that have matching settings;
                        // if several settings share the id, the first one wins.
                        var sending = fileHubSettings.FirstOrDefault(x => x.DocumentId == id);
                        if (sending != null)
                        {
                            // The public-default flag is the inverse of the settings' private
                            // flag. The share is named after the invoice number, and the address
                            // list is copied, or stays null when no addresses are set.
                            fileHubData.Add(new FileHubInvoiceSendAttachmentsDTO
                            {
                                DocumentId = id,
                                InvoiceNumber = inv.InvoiceNumber,
                                IsKSeFAttachmentsOnly = sending.IsKSeFAttachmentsOnly,
                                AttachmentSendType = sending.AttachmentSendType,
                                IsPublicAttachmentDefault = !sending.IsAttachmentsDefaultPrivate,
                                SelectedAttachments = sending.Attachments,
                                Notification = new FileHubNotificationEmailDTO
                                {
                                    ShareName = inv.InvoiceNumber,
                                    EmailMessage = sending.EmailMessage,
                                    IncludePdf = sending.IncludePdf,
                                    IncludeXml = sending.IncludeXml,
                                    SaveUrlLink = sending.SaveUrlLink,
                                    UseAlsoMainEmailAddress = sending.UseAlsoMainEmailAddress,
                                    ExpirationLinkDate = sending.ExpirationLinkDate,
                                    IsProtected = sending.IsPinProtection,
                                    EmailAddresses = sending.EmailAdresses?.ToList()
                                }
                            });
                        }
                    }
                }
            }

            var client = await CreateClientAsync();

            // Items are uploaded together with the autoSend flag; the per-invoice responses come
            // back in the result.
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result = await SendXmlWithUploadInvoicesBatchV3Async(uploadItems, autoSend); 

            if (isFileHubSending)
            {
                if (invoiceBoundType != InvoiceBoundEnumType.Combined)//MO+FZ - wysyłane oddzielnie - nie udostępniamy załączników
                {
                    // Any error on the batch result skips attachment sharing for every invoice,
                    // including those that succeeded.
                    if (!result.IsError())
                    {
                        FileHubInvoiceSendAttachmentsDTO fileHubDataItem = null;

                        // Only successful responses are matched, by invoice number, so two
                        // documents with the same number both resolve to the first FileHub entry.
                        // After the loop, fileHubDataItem holds the last lookup, possibly null,
                        // and later supplies the document id for history rows.
                        foreach (var ksefResponseData in result.Result())
                        {
                            if (ksefResponseData.Success)
                            {
                                try
                                {
                                    fileHubDataItem = fileHubData.FirstOrDefault(x => x.InvoiceNumber == ksefResponseData.InvoiceNumber);
                                    // An unparsable or missing KSeF id leaves the guid empty,
                                    // which excludes that item from sending below.
                                    if (fileHubDataItem != null && Guid.TryParse(ksefResponseData.InvoiceKsefId, out Guid response))
                                    {
                                        fileHubDataItem.InvoiceKsefGuid = response;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    var errorMessage = $"Podczas udostępniania załączników wraz z powiadomieniami email napotkano błąd: {ex.Message} {ex.InnerException?.Message}";

                                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                                       DateTime.Now,
                                       fileHubDataItem.DocumentId,
                                       KSeFSendingHistoryType.File,
                                       KSeFSendingHistoryKind.Unknown,
                                       MessageSeverity.Error,
                                       errorMessage
                                    );
                                }
                            }
                        }

                        try
                        {
                            // Only items that received a KSeF guid in the loop above are sent.
                            var readyItems = fileHubData.Where(x => !x.InvoiceKsefGuid.Equals(Guid.Empty)).ToList();
                            if (readyItems.Count > 0)
                            {
                                // When the last lookup found nothing, the first ready item
                                // provides the document id for any history row written below.
                                fileHubDataItem = fileHubDataItem ?? readyItems[0];
                                // All ready invoices are shared in a single call, so one failure
                                // here is logged against one document id only.
                                var response = await SendAttachmentsWithEmailNotificationAsync(readyItems);
                                if (response != null)
                                {
                                    try
                                    {
                                        // The same response object is attached to every batch
                                        // entry, including invoices that failed or were not
                                        // shared.
                                        foreach (var ksefResponseData in result.Result())
                                        {
                                            ksefResponseData.AddAttachmentsWithEmailNotificationResponse = response;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        var errorMessage = $"Błąd łączenia odpowiedzi wysyłania załączników z powiadomieniami FileHub: {ex.Message} {ex.InnerException?.Message}";

                                        _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                                           DateTime.Now,
                                           fileHubDataItem.DocumentId,
                                           KSeFSendingHistoryType.Notification,
                                           KSeFSendingHistoryKind.Unknown,
                                           MessageSeverity.Error,
                                           errorMessage
                                        );
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            var errorMessage = $"Błąd wysyłania załączników z powiadomieniami FileHub: {ex.Message} {ex.InnerException?.Message}";

                            _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                                   DateTime.Now,
                                   fileHubDataItem.DocumentId,
                                   KSeFSendingHistoryType.Notification,
                                   KSeFSendingHistoryKind.Unknown,
                                   MessageSeverity.Error,
                                   errorMessage
                                );
                        }

                        // The reset only clears the local variable; it has no effect outside this
                        // method.
                        fileHubDataItem = null;
                    }
                }
            }

            return result;
        }
    }
}
