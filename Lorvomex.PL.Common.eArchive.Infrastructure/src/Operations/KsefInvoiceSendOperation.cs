/*
 * Sends one invoice to KSeF through the drasaBex group-send call, then records the outcome in the
 * invoice status and in the sending history, and shows any errors in the validation dialog.
 * ExecuteOperation checks its arguments and rejects an invoice that already carries an eArchive
 * id. It then runs the base validation and queues the authentication check and the send on the
 * current dispatcher. It returns success at once, before the send has run. Failures inside the
 * queued work are logged, written to the history and shown through the shell, and are never
 * returned to the caller. After a successful send, attachment and email-notification failures in
 * the file hub part of the response are shown as warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using PrilaDex.Common.Application.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.App.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Microsoft.Practices.Prism.Logging;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    /// <summary>
    /// The base class receives the settings validator, and its ExecuteOperation runs synchronously
    /// before any send is queued, so anything it throws reaches the caller directly.
    /// </summary>
    public class KsefInvoiceSendOperation : ValidatedConfigApiRequestOperation
    {
        private readonly IInvoiceStatusService invoiceStatusService;
        private readonly IKsefSendingHistoryService ksefSendingHistoryService;
        private readonly IDrasaBex drasaBex;
        private readonly IShellNavigator shellNavigator;
        private readonly IValidationInfoUIService validationInfoUIService;
        private readonly ILoggerFacade _loggerFacade;

        public KsefInvoiceSendOperation(IInvoiceStatusService invoiceStatusService,
            IKsefSendingHistoryService ksefSendingHistoryService,
            IDrasaBex drasaBex,
            IeArchiveSettingsValidator settingsValidator,
            IShellNavigator shellNavigator,
            IValidationInfoUIService validationInfoUIService,
            ILoggerFacade loggerFacade) : base(settingsValidator)
        {
            this.invoiceStatusService = invoiceStatusService;
            this.ksefSendingHistoryService = ksefSendingHistoryService;
            this.drasaBex = drasaBex;
            this.shellNavigator = shellNavigator;
            this.validationInfoUIService = validationInfoUIService;
            _loggerFacade = loggerFacade;
        }

        /// <summary>
        /// The group API takes lists, so the single id and the optional file hub settings are
        /// wrapped in one-element lists and only the first response entry is read; a null settings
        /// object is passed on as a null list, not an empty one.
        /// </summary>
        private async Task SendInvoiceByIdAsync(int id, bool autoSend, string documentCode, FileHubSendingSettingsDTO fileHubSettings, InvoiceBoundEnumType invoiceType)
        {
            var ids = new List<int> { id };

            var fileHubSettingsList = fileHubSettings is null ? null : new List<FileHubSendingSettingsDTO>() { fileHubSettings };

            var resultOfGroupSending = await drasaBex.GroupSendInvoicesToEArchiveAsync(ids, autoSend, fileHubSettingsList, invoiceType);
            // First() throws if the group result is empty; that exception ends up in the catch
            // block of the queued work in ExecuteOperation.
            var singleInvoiceResponce = resultOfGroupSending.Result().First();

            if (!singleInvoiceResponce.Success)
            {
                // On failure the status is keyed by the requested id, since the response may not
                // carry a usable DocumentId, and the KSeF id and the other status fields are left
                // null.
                invoiceStatusService.SetInvoiceStatus(id, null, null, null, KSeFInvoiceState.ERROR_SENDING_TO_KSEF_MODULE);
                ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, id, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, singleInvoiceResponce.Message);

                var messages = new List<DataFieldMessage>
                {
                    new DataFieldMessage($"{documentCode}: {singleInvoiceResponce.Message}", "", MessageSeverity.Error),
                };

                validationInfoUIService.Show(messages, null, null, true, "Nie udało się wysłać dokumentu.", MessagesSortOrder.None);
            }
            else
            {
                // Success here means the sending module accepted the document: the status becomes
                // NOT_SENT_TO_KSEF with the KSeF id from the response, keyed by the response's
                // DocumentId.
                invoiceStatusService.SetInvoiceStatus(singleInvoiceResponce.DocumentId, singleInvoiceResponce.InvoiceKsefId, null, null, KSeFInvoiceState.NOT_SENT_TO_KSEF);
                ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, singleInvoiceResponce.DocumentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Info, string.Empty);

                (var hasAttachmentErrors, var hasEmailSendErrors) = FileHubErrorsExist(singleInvoiceResponce);
                // File hub errors are checked only on the success path, so they appear as warnings
                // about a document that was still sent.
                if (hasAttachmentErrors || hasEmailSendErrors)
                {
                    ShowFileHubErrors(singleInvoiceResponce, documentCode, hasAttachmentErrors, hasEmailSendErrors);
                }
            }
        }

        /// <summary>
        /// Every step of the null-conditional chain falls back to false, so a missing response,
        /// notification response or attachment list counts as "no error" rather than throwing.
        /// </summary>
        private (bool hasAttachmentErrors, bool hasEmailSendErrors) FileHubErrorsExist(InvoiceSendResponseTypeBaseDTO singleInvoiceResponce)
        {
            if (singleInvoiceResponce is null)
            {
                return (false, false);
            }
            return (
                singleInvoiceResponce.AddAttachmentsWithEmailNotificationResponse?.AddAttachmentResponseList?.Any(x => x.IsError()) ?? false,
                singleInvoiceResponce.AddAttachmentsWithEmailNotificationResponse?.SendEmailNotification?.IsError() ?? false
            );
        }

        /// <summary>
        /// The flags come from FileHubErrorsExist, which returns true only when the matching
        /// response parts exist; the unguarded dereferences below depend on that.
        /// </summary>
        private void ShowFileHubErrors(InvoiceSendResponseTypeBaseDTO singleInvoiceResponce, string documentCode, bool hasAttachmentErrors, bool hasEmailSendErrors)
        {
            if (singleInvoiceResponce is null)
            {
                return;
            }

            var dataFieldMessages = new List<DataFieldMessage>();

            if (hasAttachmentErrors)
            {
                // Each failing attachment gives one warning, with that attachment's errors joined
                // by newlines and prefixed with the document code.
                foreach (var errors in singleInvoiceResponce.AddAttachmentsWithEmailNotificationResponse.AddAttachmentResponseList.Where(x => x.IsError()).Select(x => x.GetErrors()))
                {
                    dataFieldMessages.Add(new DataFieldMessage($"{documentCode}: {string.Join(Environment.NewLine, errors)}", "", MessageSeverity.Warning));
                }
            }

            if (hasEmailSendErrors)
            {
                // Each item returned by the notification's GetErrors becomes a separate warning
                // line.
                foreach (var error in singleInvoiceResponce.AddAttachmentsWithEmailNotificationResponse.SendEmailNotification.GetErrors())
                {
                    dataFieldMessages.Add(new DataFieldMessage($"{documentCode}: {string.Join(Environment.NewLine, error)}", "", MessageSeverity.Warning));
                }
            }

            // GetErrors may return nothing, leaving the list empty; in that case no dialog is
            // shown, even though a flag was set.
            if (dataFieldMessages.Any() && (hasEmailSendErrors || hasAttachmentErrors))
            {
                var blockingMessage = GetErrorHeader(dataFieldMessages, hasAttachmentErrors, hasEmailSendErrors); ;
                validationInfoUIService.Show(dataFieldMessages, null, null, true, blockingMessage, MessagesSortOrder.None);
            }
        }

        /// <summary>
        /// Builds the dialog header from the fixed prefix plus the attachment word, the email word,
        /// or both joined by " i ". For example, (true, false) gives the prefix, a space, the
        /// attachment word and a period. It returns an empty string when the list is null or empty,
        /// or when both flags are false.
        /// </summary>
        private string GetErrorHeader(List<DataFieldMessage> dataFieldMessages, bool hasAttachmentErrors, bool hasEmailSendErrors)
        {
            if (dataFieldMessages is not null &&  dataFieldMessages.Any() && (hasEmailSendErrors || hasAttachmentErrors))
            {
                var messagePrefix = $"Dokument został wysłany, ale wystąpiły błędy podczas wysyłki";
                var attachments = hasAttachmentErrors ? "załączników" : string.Empty;
                var emails =  hasEmailSendErrors ? "powiadomień email" : string.Empty;
                
                // The default arm handles (false, true); (false, false) cannot reach this point
                // because of the guard above.
                return (hasAttachmentErrors, hasEmailSendErrors) switch
                {
                    (true, true) => $"{messagePrefix} {attachments} i {emails}.",
                    (true, false) => $"{messagePrefix} {attachments}.",
                    _ => $"{messagePrefix} {emails}.",
                };
            }

            return string.Empty;
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.InvoiceToKsef;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            if (operationArgs == null)
            {
                throw new ArgumentNullException(nameof(operationArgs));
            }

            var sendKsefoperationArgs = operationArgs as KsefInvoiceSendOperationArgs;

            if (sendKsefoperationArgs == null)
            {
                throw new ArgumentException(nameof(operationArgs));
            }

            // A non-empty eArchive invoice id means the document was already sent, so the call
            // throws before validation or any queued work.
            if (!string.IsNullOrEmpty(sendKsefoperationArgs.eArchiveInvoiceId))
            {
                throw new DocumentAlreadySentException(ResourceMessages.ERROR_DOCUMENT_HAS_LORVOMEX_KSEF_ID);
            }

            base.ExecuteOperation(operationArgs);

            // BeginInvoke runs the async lambda but does not await the Task it returns, so the
            // try/catch inside is the only place its exceptions are handled. Send is the highest
            // dispatcher priority.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Func<Task>(async () =>
            {
                try
                {
                    // Authentication is checked before every send; an error result becomes an
                    // UnauthorizedException, which goes through the same catch path as any send
                    // failure.
                    var result = await drasaBex.IsAuthenticatedAsync();
                    if (result.IsError())
                    {
                        throw new UnauthorizedException(result.GetMessage());
                    }

                    await SendInvoiceByIdAsync(sendKsefoperationArgs.id, sendKsefoperationArgs.autoSend, sendKsefoperationArgs.documentCode, sendKsefoperationArgs.FileHubSendingSettings, sendKsefoperationArgs.InvoiceType);
                }
                catch (Exception ex)
                {
                    _loggerFacade.LogError($"Błąd podczas wysyłki dokumentów do KSeF.\n {ex}");
                    // The history entry uses the id from the arguments because the failure may
                    // come before any response exists.
                    ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, sendKsefoperationArgs.id, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Sent, MessageSeverity.Error, $"{sendKsefoperationArgs.documentCode}: {ex.Message}");
                    _loggerFacade.LogError($"Błąd podczas wysyłki dokumentu {sendKsefoperationArgs.documentCode} ID: {sendKsefoperationArgs.id} do KSeF. {ex.Message}");
                    shellNavigator.ShowError($"Operacja wysyłki dokumentów została przerwana.\n {ex.Message}");
                }
            }), DispatcherPriority.Send);

            // True only means the send was queued; its real outcome is reported through status,
            // history and dialogs.
            return new ExecuteOperationResult(operationArgs, true);
        }
    }
}
