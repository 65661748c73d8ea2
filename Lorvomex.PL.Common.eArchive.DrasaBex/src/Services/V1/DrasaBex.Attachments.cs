/*
 * Sends invoice attachments to a sharing service through a GraphQL client, emails notifications
 * about them and writes each outcome to the sending history. The group invoice send chooses
 * between a V3 XML path and a V2 path, depending on a configured start date. For each document,
 * SendAttachmentsWithEmailNotificationAsync runs SendAttachmentsForDocumentAsync, which validates
 * the attachments and then adds or re-appends them. It then derives a notification status and the
 * stored attachment ids from those results and passes both to SendEmailsNotificationAsync. Every
 * call fetches a session token and builds its own client from the configured URI and company
 * environment id. Raw GraphQL errors are logged only when LogRequest is "1".
 */
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Builds a client, works out whether any sharing settings were supplied, and hands
        /// everything to the V3 or V2 sender. When the token is empty, neither sender runs and the
        /// new, empty result is returned as it is.
        /// </summary>
        public async Task<ILorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> GroupSendInvoicesToEArchiveAsync(List<int> documentIds, bool autoSend, List<FileHubSendingSettingsDTO> fileHubSettings, InvoiceBoundEnumType invoiceBoundType)
        {
            var result = new LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>();

            // A token is requested on every call and is not cached here; the empty check further
            // down decides whether anything is sent.
            string authToken = await _sessionManager.GetTokenAsync();
            string url = _clientConfig.Uri.ToString();
            // The parse result is not checked here, unlike CreateClientAsync, which throws on a
            // bad id.
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid);

            GraphqlClientApi client = new GraphqlClientApi(
                new Uri(url),
                authToken,
                companyEnvironmentGuid
                );
            // Passed to both senders as null; any model they need is created inside them.
            ValidateFileHubSettings fileHubGroupSendModel = null;
            // True only when the list holds at least one non-null entry; for example, a list
            // containing a single null gives false.
            bool ifAnyFileHubSetting = fileHubSettings != null && fileHubSettings.Any() && fileHubSettings.Any(x => x != null);
            // Stays null when no setting was supplied, so the senders can tell "no sharing" apart
            // from "sharing with nothing collected yet".
            List<FileHubInvoiceSendAttachmentsDTO> filehubGroupSettings = ifAnyFileHubSetting ? new List<FileHubInvoiceSendAttachmentsDTO>() : null;

            // Only the V2 path receives this list of id and name pairs; the V3 call does not take
            // it.
            List<ValueTuple<int, string>> attachmentsNameList = new List<ValueTuple<int, string>>();


            // Without a token no request is made, and the caller gets back the empty result
            // created above.
            if (!string.IsNullOrEmpty(authToken))
            {
#pragma warning disable CS0618 // Typ lub składowa jest przestarzała
                // The obsolete-member warning is suppressed around this call because the start
                // date is still needed to pick the sending path.
                var ksefFA3_StartDate = _lorvomexCloudKSefSettingsService.Value.GetKsefFA3StartDate();
                // The V3 XML path is used only when a start date is configured and is already in
                // the past; a null date or a future date keeps the V2 path.
                if (ksefFA3_StartDate != null  && ksefFA3_StartDate < DateTime.Now)
#pragma warning restore CS0618 // Typ lub składowa jest przestarzała
                {
                    // The result object is passed in and a result is returned, so whatever the
                    // sender returns replaces the local one.
                    result = await SendInvoiceByXmlV3Async(result, documentIds, autoSend, fileHubSettings, invoiceBoundType, fileHubGroupSendModel, ifAnyFileHubSetting, filehubGroupSettings, client);
                }
                else
                {
#pragma warning disable CS0618 // Typ lub składowa jest przestarzała - obsługa wsteczna dla klientów używających wersji 1.9 lub wcześniejszej API
                    // The V2 call additionally takes the attachment name list; the warning
                    // suppression keeps older API clients supported.
                    result = await SendInvoiceV2Async(result, documentIds, autoSend, fileHubSettings, invoiceBoundType, fileHubGroupSendModel, attachmentsNameList, ifAnyFileHubSetting, filehubGroupSettings, client);
#pragma warning restore CS0618 // Typ lub składowa jest przestarzała
                }
            }

            // Holds either the untouched empty result or whatever the chosen sender returned.
            return result;
        }

        /// <summary>
        /// Shared client factory for the notification and settings calls. It fetches a fresh token
        /// on each call and throws FormatException when the environment id is not a valid GUID, so
        /// callers either handle that exception or let it propagate.
        /// </summary>
        private async Task<GraphqlClientApi> CreateClientAsync()
        {
            string authToken = await _sessionManager.GetTokenAsync();
            string url = _clientConfig.Uri.ToString();

            // Other methods in this class fall back silently on a bad id, but this one stops
            // before building a client.
            if (!Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid companyEnvironmentGuid))
            {
                throw new FormatException($"Invalid CompanyEnvironmentId: {_clientConfig.CompanyEnvironmentId}");
            }

            return new GraphqlClientApi(
                new Uri(url),
                authToken,
                companyEnvironmentGuid
            );
        }

        /// <summary>
        /// Writes the sharing status of one stored attachment and then adds a history entry for it.
        /// Any exception from either step is caught and recorded as an error history entry, so a
        /// failed update never interrupts the loop over attachments that calls this method.
        /// </summary>
        private void UpdateAttachmentFileHubStatusInTable(int documentId, string attachmentName, int attachmentDbId, DateTime? sendDate, Guid? fileHubAttachmentId, int loggedUserId, List<string> notificationEmails)
        {
            try
            {
                // The email list is turned into one string by the helper before it is stored with
                // the status row.
                var emails = _fileHubHelperService.Value.EmailListToValidEmailsString(notificationEmails);
                _fileHubService.Value.UpdateAttachmentFileHubStatusInTable(attachmentDbId, loggedUserId, sendDate, fileHubAttachmentId, emails);

                // The presence of a send date alone decides which status text goes into the
                // history message.
                string status = sendDate != null ? "Wysłany" : "Niewysłany";

                string message = $@"Zaktualizowano status załącznika {attachmentName}. Status: {status}.";

                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now,
                documentId, KSeFSendingHistoryType.SendNotification, KSeFSendingHistoryKind.EmailNotification, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Info, message);
            }
            catch (Exception ex)
            {

                // The inner exception message, when present, is appended directly after the outer
                // message without a separator.
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now,
                documentId, KSeFSendingHistoryType.SendNotification, KSeFSendingHistoryKind.EmailNotification, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error,
                $"Błąd aktualizacji statusu załącznika {attachmentName}: {ex.Message}"
                + ex.InnerException?.Message);
            }
        }
        /// <summary>
        /// Validates one document's attachments against the sharing service and, if validation
        /// passes, adds them or re-appends all of them according to AttachmentSendType. It returns
        /// one result per outcome. The list is empty when the send type makes no call, and
        /// otherwise holds the converted error or payload result of the call that decided the
        /// outcome.
        /// </summary>
        public async Task<List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>> SendAttachmentsForDocumentAsync(FileHubInvoiceSendAttachmentsDTO invF)
        {
            string authToken = await _sessionManager.GetTokenAsync();
            string url = _clientConfig.Uri.ToString();
            // A bad environment id does not stop the send here; the client is built with the
            // fallback value.
            if (!Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var companyEnvironmentGuid))
                companyEnvironmentGuid = Guid.Empty;

            List<AttachmentToSendFromBaseType> attachments = null;
            // Attachments stays null when the document has none, and the validation model is sent
            // with a null list.
            if (invF.Attachments != null && invF.Attachments.Any())
            {
                // An attachment with a positive IdAttachment is referenced by its id with no file
                // name; any other attachment is described by its cleaned file name and no id. For
                // example, ids 12 and 0 give one entry with Id 12 and one with only a file name.
                attachments = invF.Attachments.Select(x => new AttachmentToSendFromBaseType
                {
                    Filename = x.IdAttachment > 0 ? null : FileOperationsHelper.RemoveSpecialCharactersFromFileName(x.FileName),
                    Id = x.IdAttachment > 0 ? x.IdAttachment : null,
                    FileHubExpirationDate = x.ExpirationLinkDate,
                    IsProtected = x.IsProtected,
                    IsProtectedForAll = x.IsProtectedForAll,
                    IsPublic = x.IsPublic,
                    Password = x.Password,
                    ExpirationAccessDate = x.ExpirationAccessDate ?? null
                }).ToList();
            }

            var client = new GraphqlClientApi(new Uri(url), authToken, companyEnvironmentGuid);


            // The turnover is rounded to two decimals, and the buyer name is cut to 255
            // characters, so a 300-character name keeps its first 255. BuyerName must not be null,
            // because its Length is read.
            ValidateAttachmentWithFileHubOneDocumentModel fileHubModel = new ValidateAttachmentWithFileHubOneDocumentModel()
            {
                DocumentDateString = invF.DocumentDateString,
                DocumentNumber = invF.DocumentNumber,
                DocumentTurnoverValue = Math.Round(invF.DocumentTurnoverValueAfterConvertion, 2),
                DocumentCurrencyCode = invF.DocumentCurrencyCode,
                SellerNip = invF.SellerNip,
                SellerAddress = invF.SellerAddress,
                BuyerNip = invF.BuyerNip,
                BuyerAddress = invF.BuyerAddress,
                BuyerName = invF.BuyerName.Length <= 255 ? invF.BuyerName : new string(invF.BuyerName.Take(255).ToArray()),
                KSeFNumber = !string.IsNullOrEmpty(invF.KSeFNumber) ? invF.KSeFNumber : null,
                Attachments = attachments,
                EndUserTimeZoneId = invF.EndUserTimeZoneId,
                DocumentId = invF.DocumentId
            };
            // The model is stored on the input object, and the validation call below reads it back
            // from there.
            invF.AttachmentsModel = fileHubModel;

            // Raw GraphQL error logging in this method depends on this flag being exactly "1".
            string logRequest = _clientConfig.LogRequest;

            // Validation always runs first; the add or re-append calls happen only in the valid
            // branch.
            var attachmentsResult = await client.ValidateAttachmentWithFileHubListOneDocumentAsync(invF.AttachmentsModel);
            if (logRequest == "1" && attachmentsResult.Errors != null && attachmentsResult.Errors.Count > 0)
            {
                LogError("SendAttachmentsForDocumentAsync > ValidateAttachments", GetErrorMessage(attachmentsResult.Errors));
            }

            var attachmentSendResponseList = new List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>();
            // The valid branch builds the upload payload; the else branch turns validation
            // failures into results and history warnings.
            if (attachmentsResult.IsValid())
            {
                var fileHubAttachments = new List<FileHubAttachmentToSave>();
                // Without attachments, the upload list stays empty rather than null.
                if (invF.Attachments != null)
                {
                    // Only attachments with IdAttachment equal to 0 carry their content into the
                    // upload; attachments that already have an id are left out of this list.
                    fileHubAttachments = invF.Attachments.Where(att => att.IdAttachment == 0).Select(x => new FileHubAttachmentToSave
                    {
                        Content = x.Content,
                        FileName = FileOperationsHelper.RemoveSpecialCharactersFromFileName(x.FileName),
                        FileHubExpirationDate = x.ExpirationLinkDate,
                        IsProtected = x.IsProtected,
                        IsProtectedForAll = x.IsProtectedForAll,
                        IsPublic = x.IsPublic,
                        Password = x.Password,
                        ExpirationAccessDate = x.ExpirationAccessDate ?? null
                    }).ToList();
                }

                // The notification settings are built from the document's SendEmailNotification
                // value and travel inside the command.
                var sendNotificationSettings = new SendNotificationModel(invF.SendEmailNotification);
                var addAttachmentAsSupplierCommandModel = new AddAttachmentAsSupplierCommandModel
                {
                    SupplierNip = invF.SellerNip,
                    SellerAddress = invF.SellerAddress,
                    BuyerNip = invF.BuyerNip,
                    BuyerAddress = invF.BuyerAddress,
                    BuyerName = invF.BuyerName.Length <= 255 ? invF.BuyerName : new string(invF.BuyerName.Take(255).ToArray()),
                    KSeFNumber = invF.KSeFNumber,
                    DocumentDateString = invF.DocumentDateString,
                    DocumentNumber = invF.DocumentNumber,
                    DocumentTurnoverValue = Math.Round(invF.DocumentTurnoverValueAfterConvertion, 2),
                    DocumentCurrencyCode = invF.DocumentCurrencyCode,
                    Attachments = fileHubAttachments,
                    EndUserTimeZoneId = invF.EndUserTimeZoneId,
                    DocumentId = invF.DocumentId,
                    SendNotification = sendNotificationSettings
                };

                // Filled only in the branches that convert a payload, and not returned by this
                // method.
                TaskFileHubSendResult addAttachemntResult = null;
                // A null or undefined send type falls back to None. A defined value with no case
                // of its own, such as DontSendNotification, reaches default, so no upload call is
                // made and the returned list stays empty.
                FileHubAttachmentsSendTypeEnum attachmentSendType = invF.AttachmentSendType != null && Models.GraphQLModels.ValidateExtensions.IsDefined<FileHubAttachmentsSendTypeEnum>(invF.AttachmentSendType) ? invF.AttachmentSendType : FileHubAttachmentsSendTypeEnum.None;
                switch (attachmentSendType)
                {
                    // None makes no call, so the caller sees an empty list, which
                    // GetFileHubNotificationSendInitialStatusFromResponseList treats as having no
                    // attachments.
                    case FileHubAttachmentsSendTypeEnum.None:
                        break;
                    // Re-append sends the same command as the add case but goes through
                    // ReAppendAttachmentsPartnerPortalAsync.
                    case FileHubAttachmentsSendTypeEnum.ReappendAll:
                        var reappendAttachmentsResult = await client.ReAppendAttachmentsPartnerPortalAsync(addAttachmentAsSupplierCommandModel);
                        if (logRequest == "1" && reappendAttachmentsResult.Errors != null && reappendAttachmentsResult.Errors.Count > 0)
                        {
                            LogError("SendAttachmentsForDocumentAsync > ReAppendAttachmentsPartnerPortalAsync", GetErrorMessage(reappendAttachmentsResult.Errors));
                        }
                        // A license error, or a request-data error whose message contains the
                        // content-or-attachment-id resource text, is returned as a converted error
                        // result. In both cases no per-attachment processing or history entry
                        // follows.
                        if (reappendAttachmentsResult.IsValid() && reappendAttachmentsResult.IsErrorCode(ErrorCode.WRONG_LICENSE))
                        {
                            attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(reappendAttachmentsResult));
                        }
                        else if (reappendAttachmentsResult.IsErrorCode(ErrorCode.WRONG_REQUEST_DATA) && reappendAttachmentsResult.GetAllExceptionMessage()?.Contains(Resources.ResourceMessages.WRONG_REQUEST_DATA_CONTENT_OR_ATTACHMENTID) == true)
                        {
                            attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(reappendAttachmentsResult));
                        }
                        else
                        {
                            // Only the general case reads the ReAppendAttachmentsPartnerPortal
                            // payload.
                            var attachmentSendResponse = reappendAttachmentsResult.ToLorvomexCloudResult(r => r.ReAppendAttachmentsPartnerPortal);
                            // A null result is skipped here and handled further down.
                            attachmentSendResponse.Result()?.SetFullInvoiceNumberIfNotSet(invF.DocumentNumber);
                            // The response is wrapped together with the processed and unprocessed
                            // attachment ids filled in below.
                            addAttachemntResult = new TaskFileHubSendResult()
                            {
                                AddResult = attachmentSendResponse
                            };


                            // Both the top-level errors and the field-level messages are logged
                            // with the document id, so they can be matched to the document later.
                            attachmentSendResponse.GetErrors().ForEach(error =>
                            {
                                LogError("SendAttachmentsForDocumentAsync > ReAppendAttachmentsPartnerPortal", $"Error when adding all attachments analyzed with given document: {error} for document id = {invF.DocumentId}");
                            });
                            attachmentSendResponse.ResultDataFieldMessages().ForEach(resDataField =>
                            {
                                LogError("SendAttachmentsForDocumentAsync > ReAppendAttachmentsPartnerPortal dataField error", $"{resDataField.Key}: {string.Join(";", resDataField.Value)} for document id = {invF.DocumentId}");
                            });
                            // Per-attachment handling needs the payload; without it, a single
                            // error history entry is written instead.
                            if (attachmentSendResponse?.Result() != null)
                            {
                                // Every logged attachment is written through LogError, including
                                // entries that report no error.
                                foreach (var loggedAttachment in attachmentSendResponse.Result().LoggedAttachments ?? new List<LoggedAttachment>())
                                {
                                    LogError("SendAttachmentsForDocumentAsync > ReAppendAttachmentsPartnerPortal loggedAttachment error", $"IdAttachment: {loggedAttachment.IdAttachment}, FileHubAttachmentId: {loggedAttachment.FileHubAttachmentId}, Error: {loggedAttachment.Error} for document id = {invF.DocumentId}");
                                }
                                // Entries flagged as errors give the unprocessed ids; their ids
                                // may be null.
                                addAttachemntResult.NotProcessedAttachmentsIds = attachmentSendResponse.Result().LoggedAttachments?.Where(x => x.Error == true).Select(x => x.IdAttachment).ToList();
                                // An entry counts as processed only when it has no error and both
                                // ids are present. For example, a successful entry with no sharing
                                // id is left out.
                                addAttachemntResult.ProcessedAttachments = attachmentSendResponse.Result().LoggedAttachments?
                                    .Where(x => x.Error == false && x.IdAttachment.HasValue && x.FileHubAttachmentId.HasValue)
                                    .Select(x => new ProcessedAttachment
                                    {
                                        IdAttachment = x.IdAttachment.Value,
                                        FileHubAttachmentId = x.FileHubAttachmentId.Value
                                    }).ToList();
                                // Each attachment without an error gets its stored status and a
                                // history entry updated.
                                foreach (var attachment in attachmentSendResponse.Result().LoggedAttachments ?? new List<LoggedAttachment>())
                                {
                                    if (attachment.Error == false)
                                    {
                                        // This requires IdAttachment and invF.LoggedUserId to have
                                        // values for each successful entry, because .Value is read
                                        // on both.
                                        UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.AttachmentName, attachment.IdAttachment.Value, attachment.SendDate, attachment.FileHubAttachmentId, invF.LoggedUserId.Value, attachment.Notification?.NotificationEmails);
                                    }
                                }
                            }

                            else
                            {
                                // Records that the re-append returned no attachment data.
                                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.SendingAttachment, KSeFSendingHistoryKind.Info, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error, "Brak zwróconych danych o załącznikach po wykonaniu operacji dodania załącznika w wyniku brak potwierdzenia usunięcia dotychczasowych załączników z udostępnienie");
                            }
                            attachmentSendResponseList.Add(attachmentSendResponse);
                        };



                        break;
                    case FileHubAttachmentsSendTypeEnum.AddAttachments:
                        // Same flow as the re-append case, but the call keeps existing attachments
                        // and adds the new ones.
                        var addedAttachmentsResult = await client.AddAttachmentsPartnerPortalAsync(addAttachmentAsSupplierCommandModel);
                        if (logRequest == "1" && addedAttachmentsResult.Errors != null && addedAttachmentsResult.Errors.Count > 0)
                        {
                            LogError("SendAttachmentsForDocumentAsync > AddAttachmentsPartnerPortalAsync", GetErrorMessage(addedAttachmentsResult.Errors));
                        }

                        // The same error split as in the re-append case: license errors and the
                        // specific request-data error are returned as converted results without
                        // further processing.
                        if (addedAttachmentsResult.IsValid() && addedAttachmentsResult.IsErrorCode(ErrorCode.WRONG_LICENSE))
                        {
                            attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(addedAttachmentsResult));
                        }
                        else if (addedAttachmentsResult.IsErrorCode(ErrorCode.WRONG_REQUEST_DATA) && addedAttachmentsResult.GetAllExceptionMessage()?.Contains(Resources.ResourceMessages.WRONG_REQUEST_DATA_CONTENT_OR_ATTACHMENTID) == true)
                        {
                            attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(addedAttachmentsResult));
                        }
                        else
                        {
                            // The payload is read from AddAttachmentsPartnerPortal here.
                            var attachmentSendResponse = addedAttachmentsResult.ToLorvomexCloudResult(r => r.AddAttachmentsPartnerPortal);
                            attachmentSendResponse.Result()?.SetFullInvoiceNumberIfNotSet(invF.DocumentNumber);
                            addAttachemntResult = new TaskFileHubSendResult()
                            {
                                AddResult = attachmentSendResponse
                            };

                            attachmentSendResponse.GetErrors().ForEach(error =>
                            {
                                LogError("SendAttachmentsForDocumentAsync > AddAttachmentsPartnerPortal", $"Error when adding attachments analyzed with given document. Error: {error} for document id = {invF.DocumentId}");
                            });
                            attachmentSendResponse.ResultDataFieldMessages().ForEach(resDataField =>
                            {
                                LogError("SendAttachmentsForDocumentAsync > AddAttachmentsPartnerPortal dataField error", $"{resDataField.Key}: {string.Join(";", resDataField.Value)} for document id = {invF.DocumentId}");
                            });
                            // The same per-attachment handling as in the re-append case: log each
                            // entry, split processed from unprocessed ids, and update the stored
                            // status of each successful entry.
                            if (attachmentSendResponse?.Result() != null)
                            {
                                foreach (var loggedAttachment in attachmentSendResponse.Result().LoggedAttachments ?? new List<LoggedAttachment>())
                                {
                                    LogError("SendAttachmentsForDocumentAsync > AddAttachmentsPartnerPortal loggedAttachment error", $"IdAttachment: {loggedAttachment.IdAttachment}, FileHubAttachmentId: {loggedAttachment.FileHubAttachmentId}, Error: {loggedAttachment.Error} for document id = {invF.DocumentId}");
                                }
                                // Error entries give the unprocessed ids, and the entries without
                                // errors that have both ids give the processed list below.
                                addAttachemntResult.NotProcessedAttachmentsIds = attachmentSendResponse.Result().LoggedAttachments?.Where(x => x.Error == true).Select(x => x.IdAttachment).ToList();
                                addAttachemntResult.ProcessedAttachments = attachmentSendResponse.Result().LoggedAttachments?
                                    .Where(x => x.Error == false && x.IdAttachment.HasValue && x.FileHubAttachmentId.HasValue)
                                    .Select(x => new ProcessedAttachment
                                    {
                                        IdAttachment = x.IdAttachment.Value,
                                        FileHubAttachmentId = x.FileHubAttachmentId.Value
                                    }).ToList();
                                foreach (var attachment in attachmentSendResponse.Result().LoggedAttachments ?? new List<LoggedAttachment>())
                                {
                                    if (attachment.Error == false)
                                    {
                                        UpdateAttachmentFileHubStatusInTable(invF.DocumentId, attachment.AttachmentName, attachment.IdAttachment.Value, attachment.SendDate, attachment.FileHubAttachmentId, invF.LoggedUserId.Value, attachment.Notification?.NotificationEmails);
                                    }
                                }
                            }
                            else
                            {
                                // A missing payload is recorded as an error history entry, with
                                // its own text for the add case.
                                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.SendingAttachment, KSeFSendingHistoryKind.Info, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error, "Brak zwróconych danych o załącznikach po wykonaniu operacji dodania załącznika w wyniku brak wątku wykonywanego w backendzie");
                            }
                            // The result is placed in the returned list, as in the re-append
                            // branch.
                            attachmentSendResponseList.Add(attachmentSendResponse);
                        }
                        break;

                    // Reached by defined send types that have no case here; nothing is sent.
                    default:
                        break;
                }
            }
            else
            {
                // This check stands apart from the chain below, so an authentication-level error
                // also goes through the license, request-data and general branches.
                if (attachmentsResult.IsValid() && attachmentsResult.IsErrorCode(ErrorCode.WRONG_AUTHENTCATION_LEVEL))
                {
                    attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(attachmentsResult));
                }
                // A license error, or the request-data error that carries the
                // content-or-attachment-id text, is returned as a converted result with no history
                // entries.
                if (attachmentsResult.IsValid() && attachmentsResult.IsErrorCode(ErrorCode.WRONG_LICENSE))
                {
                    attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(attachmentsResult));
                }
                else if (attachmentsResult.IsErrorCode(ErrorCode.WRONG_REQUEST_DATA) && attachmentsResult.GetAllExceptionMessage()?.Contains(Resources.ResourceMessages.WRONG_REQUEST_DATA_CONTENT_OR_ATTACHMENTID) == true)
                {
                    attachmentSendResponseList.Add(LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>.ConvertFromResultDTO(attachmentsResult));
                }
                else
                {
                    // In the general case the validation payload is converted, its errors and
                    // field messages are logged, and each logged attachment becomes a warning
                    // history entry.
                    var attachmentsValidationResult = attachmentsResult.ToLorvomexCloudResult(r => r.ValidateAttachmentWithFileHubListOneDocument);
                    attachmentsValidationResult.Result()?.SetFullInvoiceNumberIfNotSet(invF.DocumentNumber);
                    attachmentsValidationResult.GetErrors().ForEach(error =>
                    {
                        LogError("SendAttachmentsForDocumentAsync > ValidateAttachmentWithFileHubListOneDocument", $"Error when adding attachments analyzed with given document. Error: {error} for document id = {invF.DocumentId}");
                    });
                    attachmentsValidationResult.ResultDataFieldMessages().ForEach(resDataField =>
                    {
                        LogError("SendAttachmentsForDocumentAsync > ValidateAttachmentWithFileHubListOneDocument dataField error", $"{resDataField.Key}: {string.Join(";", resDataField.Value)} for document id = {invF.DocumentId}");
                    });
                    attachmentSendResponseList.Add(attachmentsValidationResult);
                    // The raw response is read again here, so the warnings come from the
                    // validation payload even when the converted result holds no data.
                    if (attachmentsResult.Data?.ValidateAttachmentWithFileHubListOneDocument?.LoggedAttachments != null)
                    {
                        foreach (var attachment in attachmentsResult.Data.ValidateAttachmentWithFileHubListOneDocument.LoggedAttachments)
                        {
                            _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.SendingAttachment, KSeFSendingHistoryKind.Warning, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Warning, GetAttachmentSendingErrorMessage(attachment));
                        }
                    }
                }
            }

            return attachmentSendResponseList;
        }

        /// <summary>
        /// Collects the stored ids of attachments the service reported as saved. For example, an
        /// error result, a success with AttachmentDbId 7 and a success with a null id give [7]. A
        /// null or empty input gives an empty list.
        /// </summary>
        private List<int> GetSendedAttachmentsIdsFromResponse(List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> response)
        {
            if (response == null || !response.Any())
            {
                return new List<int>();
            }
            // Result() is read only for non-error entries, and Success must be true for the id to
            // be taken.
            var sendedAttachmentsIds = response
                                    .Where(x => !x.IsError())
                                    .Where(x => x.Result().Success && x.Result().AttachmentDbId != null)
                                    .Select(x => new { Id = x.Result().AttachmentDbId })
                                    .ToList();
            List<int> sendedAttachmentsIdsConcrete = new List<int>();
            foreach (var item in sendedAttachmentsIds.Where(x => x.Id != null))
            {
                sendedAttachmentsIdsConcrete.Add(item.Id.Value);
            }

            return sendedAttachmentsIdsConcrete;
        }
        /// <summary>
        /// Picks the reason for sending or not sending the notification, with checks in a fixed
        /// order. A forced send wins; then an empty response with the don't-send setting; then an
        /// empty response alone. After that, flags computed over the results decide the status. An
        /// entry's Result() is read only when that entry is not an error.
        /// </summary>
        private FileHubNotificationSendInitialStatusEnum GetFileHubNotificationSendInitialStatusFromResponseList(List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> response, bool sendNotificationByForce, bool isDontSendSetting)
        {
            // A forced send returns Success before the response is looked at, so even a null list
            // gives Success.
            if (sendNotificationByForce)
            {
                return FileHubNotificationSendInitialStatusEnum.Success;
            }
            // The don't-send setting matters only when nothing came back; with results present,
            // the flags below decide.
            if (isDontSendSetting && (response == null || !response.Any()))
                return FileHubNotificationSendInitialStatusEnum.SettingsToNotSendNotifications;

            // Both null and an empty list count as having no attachments.
            if (response == null
                || !response.Any()
                )
                return FileHubNotificationSendInitialStatusEnum.NotArrachments;

            // True when at least one attachment call succeeded.
            bool exstAnyNotError = response.Any(x => !x.IsError());
            // A successful result counts as public only when IsPublic is true; null counts as not
            // public.
            bool existAnyPublicAndNotError = response.Any(x => !x.IsError() && (x.Result().IsPublic ?? false));
            // Looks only at error results and asks whether any of their messages contains the
            // unsupported-extension warning.
            bool existAnyError = response.Where(x => x.IsError()).Any(x => x.GetErrors().Any(y => y.Contains(ResourceMessages.WARNING_EXTENSION_IS_NOT_SUPPORTED)));
            // True only when no result succeeded and some error result has a message without the
            // unsupported-extension warning.
            bool existAnyErrorBesidesWarningExtension = !response.Any(x => !x.IsError()) && response.Where(x => x.IsError()).Any(x => x.GetErrors().Any(y => !y.Contains(ResourceMessages.WARNING_EXTENSION_IS_NOT_SUPPORTED)));

            // Successes with none of them public give OnlyPublicAttachments. For example, two
            // successful results with IsPublic false and null end here.
            if (!existAnyPublicAndNotError && exstAnyNotError)
                return FileHubNotificationSendInitialStatusEnum.OnlyPublicAttachments;

            // Reached only when nothing succeeded or some success was public. With no public
            // success, an unsupported-extension error gives ExstAnyOtherExtension.
            if (existAnyError && !existAnyPublicAndNotError)
                return FileHubNotificationSendInitialStatusEnum.ExstAnyOtherExtension;

            // All results failed, with at least one message other than the extension warning.
            if (!exstAnyNotError && existAnyErrorBesidesWarningExtension)
                return FileHubNotificationSendInitialStatusEnum.OtherErrors;

            // Reached when some success was public, or when all results failed and none of them
            // carried an error message.
            return FileHubNotificationSendInitialStatusEnum.Success;
        }
        /// <summary>
        /// For each document, sends the attachments, derives the notification status and the saved
        /// ids, and then sends the emails. Each document's results replace the previous ones on the
        /// same response object, so with several documents the returned value holds only the last
        /// document's. A null or empty input returns an empty response.
        /// </summary>
        public async Task<AddAttachmentsWithEmailNotificationDTO> SendAttachmentsWithEmailNotificationAsync(IList<FileHubInvoiceSendAttachmentsDTO> data)
        {
            AddAttachmentsWithEmailNotificationDTO response = new AddAttachmentsWithEmailNotificationDTO();
            if (data?.Any() == true)
            {
                foreach (var invF in data)
                {
                    // Every field is set again on each iteration rather than accumulated.
                    response.DocumentId = invF.DocumentId;
                    var sendAttachmentsResponseList = await SendAttachmentsForDocumentAsync(invF);
                    response.AddAttachmentResponseList = sendAttachmentsResponseList;

                    // IsKSeFAttachmentsOnly forces the Success status, and the
                    // DontSendNotification send type marks the don't-send setting.
                    var initialNotificationStatus = GetFileHubNotificationSendInitialStatusFromResponseList(sendAttachmentsResponseList, invF.IsKSeFAttachmentsOnly, invF.AttachmentSendType == FileHubAttachmentsSendTypeEnum.DontSendNotification);
                    // Only the ids of successfully stored attachments go on to the email step; an
                    // empty list there means no email call is made.
                    var sendedAttachmentIds = GetSendedAttachmentsIdsFromResponse(sendAttachmentsResponseList);
                    // The notification step runs even when no attachment was sent, so that its
                    // warnings and history entries are still written.
                    var sendEmailNotificaitonResponse = await SendEmailsNotificationAsync(invF, initialNotificationStatus, sendedAttachmentIds);

                    response.SendEmailNotification = sendEmailNotificaitonResponse;
                }
            }

            return response;
        }
        /// <summary>
        /// True only when the input is not only KSeF attachments, nothing was sent, notification
        /// settings exist, and neither the PDF nor the XML is included.
        /// </summary>
        private bool IsSettingsAreToNotSendEmailNotification(FileHubInvoiceSendAttachmentsDTO invF, bool hasAnySentAttachments) => invF != null
                && !invF.IsKSeFAttachmentsOnly
                && !hasAnySentAttachments
                && invF.Notification != null
                && !invF.Notification.IncludePdf
                && !invF.Notification.IncludeXml;
        /// <summary>
        /// Maps each status that is not Success to a warning text in Polish. Success and any other
        /// value give null.
        /// </summary>
        private string GetNotificationNotSentWarningMessage(FileHubNotificationSendInitialStatusEnum status) => status switch
        {
            FileHubNotificationSendInitialStatusEnum.NotArrachments => "Dokument nie posiada załączników do udostępnienia.",
            FileHubNotificationSendInitialStatusEnum.OnlyPublicAttachments => "Dokument nie posiada publicznych załączników do udostępnienia.",
            FileHubNotificationSendInitialStatusEnum.ExstAnyOtherExtension => "Dokument posiada załączniki, które nie są obsługiwane przez udostępnienie.",
            FileHubNotificationSendInitialStatusEnum.OtherErrors => "Dokument nie posiada poprawnie udostępnionych załączników.",
            FileHubNotificationSendInitialStatusEnum.SettingsToNotSendNotifications => "z powodu ustawień udostępniania.",
            _ => null,
        };
        /// <summary>
        /// Sends the notification emails if the preconditions hold, then records each logged
        /// notification, any error, any status warning and the case where nothing was sent. On an
        /// error it returns the converted error early, skipping the status warning and the no-send
        /// entry.
        /// </summary>
        public async Task<ILorvomexCloudResult<SendEmailNotificationDTO>> SendEmailsNotificationAsync(FileHubInvoiceSendAttachmentsDTO invF, FileHubNotificationSendInitialStatusEnum notificationStatus, List<int> sendedAttachmentsIds)
        {
            ILorvomexCloudResult<SendInvoiceAttachmentsEmailResponse> sendInvoiceAttachmentsEmailResponse = default;

            // Emails go out only when at least one attachment was stored and the KSeF number is
            // a valid id; otherwise the response stays null and the null branch below records
            // that no email was sent.
            if (sendedAttachmentsIds != null && sendedAttachmentsIds.Count > 0 && Guid.TryParse(invF.KSeFNumber, out Guid ksefInvoiceGuid))
            {
                // invF.Notification must not be null on this path, because several of its fields
                // are read. The KSeF number is passed as the parsed GUID.
                sendInvoiceAttachmentsEmailResponse = await SendEmailsNotificationsForAtachmentsAsync(
                    ksefInvoiceGuid,
                    invF.DocumentId,
                    invF.Notification.IncludePdf,
                    invF.Notification.IncludeXml,
                    invF.EmailsNotification,
                    invF.Notification.ShareName,
                    invF.Notification.IsProtected,
                    invF.Notification.EmailMessage,
                    invF.Notification.ExpirationLinkDate
                    );
            }

            // Filled only from logged notifications, and passed to the no-send history entry
            // below.
            List<(int, string)> attachmentWithText = new List<(int, string)>();

            // The cast succeeds only when the response is the concrete result class; otherwise,
            // and when there was no call, the list is null.
            var loggedEmailNotifications = (sendInvoiceAttachmentsEmailResponse as LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>)?.Result()?.LoggedEmailNotifications;
            if (loggedEmailNotifications != null && loggedEmailNotifications.Any())
            {
                foreach (var loggedEmailNotification in loggedEmailNotifications)
                {
                    attachmentWithText.Add((loggedEmailNotification.IdAttachment, ResourceMessages.AttachmentIsFirstSended));
                    _ksefSendingHistoryService.Value.InsertEmailNotificationSendingHistory(
                        DateTime.Now,
                        invF.DocumentId,
                        KSeFSendingHistoryType.SendNotification,
                        KSeFSendingHistoryKind.EmailNotification,
                        PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Info,
                        loggedEmailNotification.Error ?? ResourceMessages.EmailNotificationSend,
                        loggedEmailNotification.FileHubAttachmentId.ToString(),
                        null,
                        invF.SellerNip,
                        invF.BuyerNip,
                        invF.SellerReceptionEmail,
                        invF.BuyerReceptionEmail,
                        null,
                        invF.KSeFNumber,
                        invF.DocumentNumber,
                        loggedEmailNotification.NotificationEmails);
                }
            }
            // The DTO is built before the error check but is returned only on the success path.
            var sendEmailNotificationDTO = new SendEmailNotificationDTO
            {
                EmailNotificationLoggedEmailNotifications = loggedEmailNotifications,
                EmailNotificationErrorMessage = (sendInvoiceAttachmentsEmailResponse as LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>)?.Result()?.EmailNotificationErrorMessage
            };

            // An error result writes every error joined with ";" into one history entry and
            // returns at once.
            if (sendInvoiceAttachmentsEmailResponse?.IsError() == true)
            {
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                    DateTime.Now,
                    invF.DocumentId,
                    KSeFSendingHistoryType.SendNotification,
                    KSeFSendingHistoryKind.EmailNotification,
                    PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error,
                    string.Join(";", sendInvoiceAttachmentsEmailResponse.GetErrors()));
                return LorvomexCloudResult<SendEmailNotificationDTO>
                    .ConvertFromResultDTO((LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>)sendInvoiceAttachmentsEmailResponse);
            }

            // Any status other than Success adds a warning on a new line after a fixed prefix. For
            // example, NotArrachments adds the text about having no attachments to share.
            if (notificationStatus != FileHubNotificationSendInitialStatusEnum.Success)
            {
                // For Success the message helper is not called; for an unmapped status it gives
                // null, and the interpolation leaves that part empty.
                var notArachmentMessage = $"Nie wysłano informacji o udostępnieniu załączników {Environment.NewLine + GetNotificationNotSentWarningMessage(notificationStatus)}";
                sendEmailNotificationDTO.SendEmailNotificationWarnings.Add(notArachmentMessage);
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                    DateTime.Now,
                    invF.DocumentId,
                    KSeFSendingHistoryType.SendNotification,
                    KSeFSendingHistoryKind.Warning,
                    PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Warning,
                    notArachmentMessage);
            }
            // Reached when no attachment id qualified for sending or the KSeF number was not a
            // valid id; attachmentWithText is still empty here because it is only filled from a
            // non-null response.
            if (sendInvoiceAttachmentsEmailResponse == null)
            {
                _ksefSendingHistoryService.Value.InsertEmailNotificationSendingHistory(
                    DateTime.Now,
                    invF.DocumentId,
                    KSeFSendingHistoryType.SendNotification,
                    KSeFSendingHistoryKind.EmailNotification,
                    PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Info,
                    ResourceMessages.NotSendEmailInvoiceAttachments,
                    null,
                    null,
                    invF.SellerNip,
                    invF.BuyerNip,
                    invF.SellerReceptionEmail,
                    invF.BuyerReceptionEmail,
                    null,
                    invF.KSeFNumber,
                    invF.DocumentNumber,
                    invF.EmailsNotification,
                    attachmentWithText);
                sendEmailNotificationDTO.SendEmailNotificationInfos = ((LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>)sendInvoiceAttachmentsEmailResponse)?.Result()?.EmailNotificationMessageList;
            }

            return LorvomexCloudResult<SendEmailNotificationDTO>.ConvertFromResultDTO((LorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>)sendInvoiceAttachmentsEmailResponse);
        }
        /// <summary>
        /// Trims the addresses, drops blank ones, builds the clerk command and sends it through a
        /// new client. emailAddresses must not be null, because Select is called on it. A bad
        /// environment id makes CreateClientAsync throw, and that exception is not caught here.
        /// </summary>
        public async Task<ILorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>> SendEmailsNotificationsForAtachmentsAsync(Guid ksefInvoiceId, int documentIdValue, bool includePdf, bool includeXml, List<string> emailAddresses, string shareName, bool isProtected, string emailMessage, DateTime? expirationLinkDate)
        {
            emailAddresses = emailAddresses.Select(email => email?.Trim())
                .Where(email => !string.IsNullOrWhiteSpace(email))
                .ToList();
            var command = new SendInvoiceAttachmentsByClerkCommandModel
            {
                DocumentId = documentIdValue,
                IncludePdf = includePdf,
                IncludeXml = includeXml,
                InvoiceId = ksefInvoiceId,
                NotificationEmails = emailAddresses.Where(x => x != null).ToList(),
                ShareName = shareName,
                IsProtected = isProtected,
                Message = emailMessage,
                ExpirationLinkDate = expirationLinkDate
            };

            // The client is created only after the command is built, so the token is fetched right
            // before the request.
            var client = await CreateClientAsync();

            // The response is converted without the error checks and history entries that the
            // other calls here perform.
            var response = await client.SendInvoiceAttachmentsByClerkAsync(command);

            // Konwersja na ILorvomexCloudResult
            var cloudResult = response.ToLorvomexCloudResult(r => r.SendInvoiceAttachmentsEmail);

            return cloudResult;
        }

        /// <summary>
        /// Queries the allowed attachment extensions from the sharing settings and returns them in
        /// a result object. Errors and exceptions are turned into result errors instead of being
        /// thrown. History entries are written only when a document id is given.
        /// </summary>
        public async Task<ILorvomexCloudResult<GetAttachmentSettingsResponse>> GetAttachmentFileHubSettingsAsync(int? documentIdValue = null)
        {
            var attachmentSettings = new LorvomexCloudResult<GetAttachmentSettingsResponse>();

            try
            {
                // A FormatException from an invalid environment id is caught by the handler below
                // like any other failure.
                var client = await CreateClientAsync();

                // Only the allowed-extensions field of the settings is requested.
                QueryQueryBuilder queries = new QueryQueryBuilder()
                    .WithGetAttachmentSettings(new GetAttachmentSettingsResponseQueryBuilder()
                    .WithAllowedAttachmentExtensions());

                GraphqlResponse<Query> response = await client.Query(queries);

                if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                {
                    LogError("GetAttachmentFileHubSettingsAsync", GetErrorMessage(response.Errors));
                }

                // On an error the main message is always added; an authorization error also marks
                // the result unauthenticated.
                if (response.IsError())
                {
                    var mainErrorMessage = GetErrorMessage(response.Errors);
                    attachmentSettings.AddError(mainErrorMessage);

                    // An unauthorized response takes priority over the fallback exception message.
                    if (response.IsValid() && response.IsErrorCode(Enums.ErrorCode.UNAUTHORIZED))
                    {
                        attachmentSettings.SetUnauthenticated();
                    }
                    else if (string.IsNullOrEmpty(mainErrorMessage))
                    {
                        // The exception message is used only when the error list gave no main
                        // message.
                        attachmentSettings.AddError(response.GetExceptionMessage());
                    }
                    // Field-level messages are kept in addition to the main error text.
                    attachmentSettings.AddDataFieldMessages(GetErrorMessages(response.Errors));

                    // Without a document id there is no history entry to attach the error to, so
                    // only the result carries it.
                    if (documentIdValue.HasValue)
                    {
                        // Known English fragments of validation errors are replaced with Polish
                        // text in a fixed order, and line breaks become spaces, so the history
                        // message stays on one line.
                        var errorMsg = $"Błąd operacji pobierania ustawień załączników: {mainErrorMessage}"
                            .Replace("The 'http:", "Adres 'http:") // The 'http:  - Adres 
                            .Replace("Unexpected Execution Error", "Nieoczekiwany błąd wykonania") // Unexpected Execution Error  - Nieoczekiwany błąd wykonania
                            .Replace("element is invalid:", "element jest niepoprawny:") // element is invalid  - element jest niepoprawny
                            .Replace("The value", "Wartość") // The value - Wartość
                            .Replace("is invalid according to its datatype", "jest nieprawidłowa zgodnie ze swoim typem danych") // is invalid according to its datatype "jest nieprawidłowa zgodnie ze swoim typem danych"
                            .Replace("The Pattern constraint failed", "Ograniczenie wzorca nie powiodło się") // The Pattern constraint failed - Ograniczenie wzorca nie powiodło się
                            .Replace(Environment.NewLine, " "); // replace EOL with space
                        _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, documentIdValue.Value,
                            KSeFSendingHistoryType.GettingAttachmentFileHubSettings,
                            KSeFSendingHistoryKind.Info,
                            PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error,
                            errorMsg);
                    }
                }
                else
                {
                    // On success the settings payload is stored as the result.
                    attachmentSettings.SetResult(response.Data.GetAttachmentSettings);
                    if (documentIdValue.HasValue)
                    {
                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, documentIdValue.Value,
                        KSeFSendingHistoryType.GettingAttachmentFileHubSettings,
                        KSeFSendingHistoryKind.Info,
                        PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Info,
                        "Pobrano ustawienia wysyłki załączników do udostępnienia");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in the history only when a document id is given, and are
                // always added to the result.
                if (documentIdValue.HasValue)
                {
                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, documentIdValue.Value, KSeFSendingHistoryType.GettingAttachmentFileHubSettings, KSeFSendingHistoryKind.Info,
                        PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error,
                        $"Błąd operacji pobierania ustawień załączników: {ex.Message}."
                        + ex.InnerException?.Message);
                }
                // The outer and inner messages are joined with ".", so a missing inner exception
                // leaves a trailing dot.
                attachmentSettings.AddError(ex.Message + "." + ex.InnerException?.Message);
            }

            // The result is never null; callers check its errors or authentication state to tell a
            // failure apart.
            return attachmentSettings;
        }
    }
}
