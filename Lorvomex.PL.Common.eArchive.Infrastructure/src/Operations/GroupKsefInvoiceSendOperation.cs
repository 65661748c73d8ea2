/*
 * Sends a batch of documents to KSeF in one grouped call and reports the outcome to the user.
 * ExecuteOperation checks the arguments and runs the base operation. It then queues the real work
 * on the current dispatcher: an authentication check, the grouped send, and dialogs grouped by
 * message kind. GroupSendInvoicesByIdAsync records status and history for each returned document.
 * It also builds a list of messages tagged with their kind, which ExecuteOperation filters into
 * separate dialogs. A failure at either stage is written to the sending history for every document
 * in the batch and shown as an error.
 */
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application.Extensions;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Company.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    /// <summary>
    /// Its ExecuteOperation returns before any document is sent, so callers receive a success
    /// result even when sending later fails.
    /// </summary>
    public class GroupKsefInvoiceSendOperation : ValidatedConfigApiRequestOperation
    {
        private readonly IInvoiceDataService invoiceService;
        private readonly IInvoiceStatusService invoiceStatusService;
        private readonly IKsefSendingHistoryService ksefSendingHistoryService;
        private readonly IDrasaBex drasaBex;
        private readonly IClientConfig clientConfig;
        private readonly IShellNavigator shellNavigator;
        private readonly IValidationInfoUIService validationInfoUIService;
        /// <summary>
        /// The busy indicator is shown during the send and hidden on both the success and the
        /// failure path.
        /// </summary>
        private readonly IAppBusyUIService _IAppBusyUIService;
        /// <summary>
        /// Resolved lazily; it is first used when the grouped send reads the FA3 start date, after
        /// all responses have been processed.
        /// </summary>
        private readonly Lazy<ILorvomexCloudKSefSettingsService> _lorvomexCloudKSefSettingsService;
        private readonly ILoggerFacade _loggerFacade;

        public GroupKsefInvoiceSendOperation(
            IeArchiveSettingsValidator settingsValidator,
            IInvoiceDataService invoiceService,
            IInvoiceStatusService invoiceStatusService,
            IKsefSendingHistoryService ksefSendingHistoryService,
            IDrasaBex drasaBex,
            IClientConfig clientConfig,
            IShellNavigator shellNavigator,
            IValidationInfoUIService validationInfoUIService,
            IAppBusyUIService iAppBusyUIService,
            Lazy<ILorvomexCloudKSefSettingsService> lorvomexCloudKSefSettingsService,
            ILoggerFacade loggerFacade) : base(settingsValidator)
        {
            this.invoiceService = invoiceService;
            this.invoiceStatusService = invoiceStatusService;
            this.ksefSendingHistoryService = ksefSendingHistoryService;
            this.drasaBex = drasaBex;
            this.clientConfig = clientConfig;
            this.shellNavigator = shellNavigator;
            this.validationInfoUIService = validationInfoUIService;
            this._lorvomexCloudKSefSettingsService = lorvomexCloudKSefSettingsService;
            this._IAppBusyUIService = iAppBusyUIService;
            this._loggerFacade = loggerFacade;
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.GroupInvoiceToKsef;
        }

        /// <summary>
        /// Makes one grouped send call for all documentIds and returns one entry per message,
        /// tagged with its history type (document, attachment or e-mail notification). Entries are
        /// appended in response order. fileHubSettings is passed through as given; the caller keeps
        /// it index-aligned with documentIds.
        /// </summary>
        private async Task<List<(DataFieldMessage, KSeFSendingHistoryType)>> GroupSendInvoicesByIdAsync(List<int> documentIds, bool autoSend, List<FileHubSendingSettingsDTO> fileHubSettings, InvoiceBoundEnumType invoiceBoundType)
        {
            List<(DataFieldMessage, KSeFSendingHistoryType)> dataFieldMessages = new List<(DataFieldMessage, KSeFSendingHistoryType)>();
            // This list runs parallel to dataFieldMessages: entry i holds the DocumentId of the
            // response that produced message i, so both lists keep the same count.
            var messageDocumentIds = new List<int>();
            foreach (InvoiceSendResponseTypeBaseDTO sendingInvoice in (await drasaBex.GroupSendInvoicesToEArchiveAsync(documentIds, autoSend, fileHubSettings, invoiceBoundType)).Result())
            {
                // The message count before this response, used at the end of the loop to tag only
                // the messages this response added.
                int messagesBefore = dataFieldMessages.Count;
                if (!sendingInvoice.Success)
                {
                    // The returned KSeF id is stored with the error state only when it parses as a
                    // GUID; otherwise null is stored.
                    bool isGuid = Guid.TryParse(sendingInvoice.InvoiceKsefId, out Guid invoiceKsefIdGuid);
                    invoiceStatusService.SetInvoiceStatus(sendingInvoice.InvoiceNumber, isGuid ? sendingInvoice.InvoiceKsefId : null, null, null, KSeFInvoiceState.ERROR_SENDING_TO_KSEF_MODULE);
                    ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, sendingInvoice.DocumentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, sendingInvoice.Message);
                    // The message reads "InvoiceNumber: Message" with Error severity under
                    // KsefDocument. This is the only kind ExecuteOperation shows in the
                    // failed-documents dialog.
                    dataFieldMessages.Add((new DataFieldMessage(sendingInvoice.InvoiceNumber + ": " + sendingInvoice.Message, "", MessageSeverity.Error), KSeFSendingHistoryType.KsefDocument));
                }
                else
                {
                    // A non-blank message on a successful send gets its own history entry before
                    // the plain information entry. The Trim check skips whitespace-only messages.
                    if (!string.IsNullOrEmpty(sendingInvoice.Message?.Trim()))
                    {
                        ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, sendingInvoice.DocumentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, sendingInvoice.Message);
                    }
                    // A successful send sets the state to NOT_SENT_TO_KSEF together with the
                    // returned KSeF id. It then writes an information entry with empty text.
                    invoiceStatusService.SetInvoiceStatus(sendingInvoice.InvoiceNumber, sendingInvoice.InvoiceKsefId, null, null, KSeFInvoiceState.NOT_SENT_TO_KSEF);
                    ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, sendingInvoice.DocumentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Information, string.Empty);
                }
                //Email dla dokumentu
                if (sendingInvoice.AddAttachmentsWithEmailNotificationResponse != null)
                {
                    // Attachment messages come from two sources. The first is the messages each
                    // attachment response reports. The second, below, is the error strings of
                    // responses flagged as errors, wrapped as Error messages. Both are added under
                    // FileAtachment.
                    var addAttachmentEmailErrors = sendingInvoice.AddAttachmentsWithEmailNotificationResponse.AddAttachmentResponseList?.SelectMany(x => x.GetDataFieldMessages());
                    if (addAttachmentEmailErrors != null && addAttachmentEmailErrors.Any())
                    {
                        foreach (var error in addAttachmentEmailErrors)
                        {
                            dataFieldMessages.Add((error, KSeFSendingHistoryType.FileAtachment));
                        }
                    }
                    var addAttachmentResults = (sendingInvoice.AddAttachmentsWithEmailNotificationResponse.AddAttachmentResponseList?.Where(x => x.IsError()).SelectMany(x => x.GetErrors()).ToList())?.Select(x => new DataFieldMessage(x, "", MessageSeverity.Error));
                    if (addAttachmentResults != null && addAttachmentResults.Any())
                    {
                        foreach (var error in addAttachmentResults)
                        {
                            dataFieldMessages.Add((error, KSeFSendingHistoryType.FileAtachment));
                        }
                    }
                    // The e-mail notification uses the same two sources, tagged EmailNotification.
                    // A missing SendEmailNotification yields null and adds nothing.
                    var sendEmailNotificationErrors = sendingInvoice.AddAttachmentsWithEmailNotificationResponse.SendEmailNotification?.GetDataFieldMessages();
                    if (sendEmailNotificationErrors != null && sendEmailNotificationErrors.Any())
                    {
                        foreach (var error in sendEmailNotificationErrors)
                        {
                            dataFieldMessages.Add((error, KSeFSendingHistoryType.EmailNotification));
                        }
                    }
                    var sendEmailResults = sendingInvoice.AddAttachmentsWithEmailNotificationResponse.SendEmailNotification?.GetErrors().ToList().Select(x => new DataFieldMessage(x, "", MessageSeverity.Error));
                    if (sendEmailResults != null && sendEmailResults.Any())
                    {
                        foreach (var error in sendEmailResults)
                        {
                            dataFieldMessages.Add((error, KSeFSendingHistoryType.EmailNotification));
                        }
                    }
                }
                // Example: a failed response for document 7 with one attachment message adds 2
                // messages, so 7 is appended twice and the lists stay aligned.
                messageDocumentIds.AddRange(Enumerable.Repeat(sendingInvoice.DocumentId, dataFieldMessages.Count - messagesBefore));
            }

            var fa3StartDate = _lorvomexCloudKSefSettingsService.Value.GetKsefFA3StartDate();
            foreach (var documentId in documentIds)
            {
                // This check does not depend on documentId. When an FA3 start date is set and
                // already past, every document is skipped and no numbers are prefixed. Otherwise
                // each document's messages get its number.
                if (fa3StartDate.HasValue && fa3StartDate < DateTime.Now)
                {
                    continue;
                }

                var invoice = invoiceService.GetByIdV2(documentId, invoiceBoundType);
                // A document the service does not return gives an empty number, so its messages
                // start with ": ".
                var documentNumber = invoice?.Naglowek.Numer ?? "";
                // Each message collected for this document gets this document's number prepended.
                for (int i = 0; i < dataFieldMessages.Count; i++)
                {
                    if (messageDocumentIds[i] != documentId)
                    {
                        continue;
                    }
                    // A message shared by several documents' results is copied, so it carries
                    // only this document's number.
                    var error = dataFieldMessages[i].Item1;
                    dataFieldMessages[i] = (new DataFieldMessage(documentNumber + ": " + error.Message, error.XPath, error.Severity), dataFieldMessages[i].Item2);
                }
            }
            return dataFieldMessages;
        }

        /// <summary>
        /// Returns at once with a success result; the send itself runs later on the dispatcher. Its
        /// errors are reported only through the history, the log and the shell, never through the
        /// returned value.
        /// </summary>
        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            var sendKsefoperationArgs = operationArgs as KsefInvoicesSendOperationArgs;

            try
            {
                if (sendKsefoperationArgs == null)
                {
                    // A missing or wrongly typed argument is thrown into the outer catch, which
                    // has no document list and so only shows the error.
                    throw new ArgumentNullException(nameof(sendKsefoperationArgs));
                }
                base.ExecuteOperation(operationArgs);
                // BeginInvoke queues the async lambda on the calling thread's dispatcher at Send
                // priority and does not wait for it. Exceptions inside the lambda are caught by
                // the inner catch, never by the outer one.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Func<Task>(async () =>
                {
                    try
                    {
                        ILorvomexCloudResult<bool> isAuthenticatedResult = await drasaBex.IsAuthenticatedAsync();
                        if (isAuthenticatedResult.IsError())
                        {
                            // This is thrown before the busy indicator is shown; the inner catch
                            // still calls HideAppBusy.
                            throw new UnauthorizedException(isAuthenticatedResult.GetMessage());
                        }
                        _IAppBusyUIService.ShowAppBusy("Trwa wysyłka dokumentów do KSeF...");
                        List<(DataFieldMessage, KSeFSendingHistoryType)> result = new List<(DataFieldMessage, KSeFSendingHistoryType)>();
                        var docIdsToSend = new List<int>();
                        var filesSettings = new List<FileHubSendingSettingsDTO>();
                        bool autoSend = false;
                        // Document ids and file settings are collected in the same order so they
                        // stay index-aligned. autoSend takes the value from the last document in
                        // the list, or stays false when the list is empty.
                        foreach (KsefInvoiceSendOperationArgs arg in sendKsefoperationArgs.DocumentList)
                        {
                            docIdsToSend.Add(arg.id);
                            filesSettings.Add(arg.FileHubSendingSettings);
                            autoSend = arg.autoSend;
                        }
                        result.AddRange(await GroupSendInvoicesByIdAsync(docIdsToSend, autoSend, filesSettings, sendKsefoperationArgs.InvoiceBoundType));
                        // The indicator is hidden before any dialog is shown.
                        _IAppBusyUIService.HideAppBusy();
                        // Only Error-severity messages about the documents themselves are
                        // selected; the success entries per document never reach this list.
                        var invoiceErrors = result.Where(x => x.Item1.Severity == MessageSeverity.Error && x.Item2 == KSeFSendingHistoryType.KsefDocument).Select(x => x.Item1).ToList();
                        if (invoiceErrors.Count > 0)
                        {
                            validationInfoUIService.Show(invoiceErrors, null, null, true, "Nie udało się wysłać dokumentów.");
                        }
                        var omitError = "Rozszerzenie załącznika nie jest obsługiwane";
                        // Attachment messages are shown except Error ones whose text contains
                        // omitError. A non-error message containing that text is still shown.
                        var attachmentsErrors = result.Where(x => x.Item2 == KSeFSendingHistoryType.FileAtachment).Where(x => x.Item1.Severity != MessageSeverity.Error || !x.Item1.Message.Contains(omitError)).Select(x => x.Item1).ToList();
                        if (attachmentsErrors.Any())
                        {
                            validationInfoUIService.Show(attachmentsErrors, null, null, true, "Niektóre załączniki nie zostały wysłane.");
                        }
                        // Every e-mail notification message is shown, whatever its severity.
                        var emailErrors = result.Where(x => x.Item2 == KSeFSendingHistoryType.EmailNotification).Select(x => x.Item1).ToList();
                        if (emailErrors.Any())
                        {
                            validationInfoUIService.Show(emailErrors, null, null, true, "Niektóre powiadomienia email nie zostały wysłane wysłane.");
                        }
                    }
                    catch (Exception operationEx)
                    {
                        // Any failure after queuing, including the authentication check, gives
                        // every document in the batch an error history entry. Each entry carries
                        // the document's documentCode and the exception message, even for
                        // documents the grouped send already recorded.
                        _IAppBusyUIService.HideAppBusy();
                        _loggerFacade.LogError($"Błąd podczas wysyłki dokumentów do KSeF.\n {operationEx}");
                        foreach (KsefInvoiceSendOperationArgs documentArgs in sendKsefoperationArgs.DocumentList)
                        {
                            ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentArgs.id, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, documentArgs.documentCode + ": " + operationEx.Message);
                            _loggerFacade.LogError($"Błąd podczas wysyłki dokumentu {documentArgs.documentCode} ID: {documentArgs.id} do KSeF. {operationEx.Message}");
                            _loggerFacade.LogError(operationEx, $"Error details:{operationEx}");
                        }
                        shellNavigator.ShowError("Operacja wysyłki dokumentów została przerwana.\n " + operationEx.Message);
                    }
                }), DispatcherPriority.Send);
            }
            catch (Exception ex)
            {
                // This is null when the cast failed, and then nothing is written to the history.
                if (sendKsefoperationArgs != null)
                {
                    _loggerFacade.LogError($"Błąd podczas wysyłki dokumentów do KSeF.\n {ex}");
                    foreach (KsefInvoiceSendOperationArgs documentArgs in sendKsefoperationArgs.DocumentList)
                    {
                        ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentArgs.id, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, documentArgs.documentCode + ": " + ex.Message);
                        _loggerFacade.LogError($"Błąd podczas wysyłki dokumentu {documentArgs.documentCode} ID: {documentArgs.id} do KSeF. {ex.Message}");
                        _loggerFacade.LogError(ex, $"Error details:{ex}");
                    }
                }
                shellNavigator.ShowError("Operacja wysyłki dokumentów została przerwana.\n " + ex.Message);
            }
            // Reached on both success and failure, so the caller always gets a result marked true.
            return new ExecuteOperationResult(operationArgs, true);
        }
    }
}
