/*
 * Collects invoice ids across calls and later checks them in one batch. A call with Verify set,
 * made while ids are queued, takes all queued ids at once and looks up their states. It then runs
 * the SetInvoiceDownloaded operation for each state returned. Any other call adds the args'
 * InvoiceId to the static queue, unless it is Guid.Empty. The async entry point does no work.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations {
    public class VerifyIsInvoicesHasBeenImportedToModuleOperation : IeArchiveOperationAsync<bool, VerifyIsInvoicesHasBeenImportedToModuleOperationArgs> {
        /// <summary>
        /// Static, so the queue is shared by every instance and survives between operations;
        /// Queue&lt;T&gt; gives no locking, so every access goes through LorvomexModuleIdsLock.
        /// </summary>
        private static Queue<Guid> LorvomexModuleIds = new Queue<Guid>();
        private static readonly object LorvomexModuleIdsLock = new object();

        private readonly IeArchiveOperationService ieArchiveOperationService;
        private readonly IInvoiceStatusService invoiceStatusService;

        public VerifyIsInvoicesHasBeenImportedToModuleOperation(IeArchiveOperationService ieArchiveOperationService, IInvoiceStatusService invoiceStatusService) {
            this.ieArchiveOperationService = ieArchiveOperationService;
            this.invoiceStatusService = invoiceStatusService;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs) {
            string message = "Getting current statuses by list.";

            if (!(operationArgs is VerifyIsInvoicesHasBeenImportedToModuleOperationArgs verifyIsInvoicesHasBeenImportedToModuleOperationArgs)) {
                // A null argument or an argument of another args type both end here, thrown
                // without a parameter name.
                throw new ArgumentNullException();
            }

            if (verifyIsInvoicesHasBeenImportedToModuleOperationArgs.Verify) {
                // When Verify is set but nothing is queued, control falls through and the call's
                // own InvoiceId is queued instead.
                if (LorvomexModuleIds?.Count > 0) {
                    List<Guid> copiedQueue;
                    lock (LorvomexModuleIdsLock) {
                        // Copying and clearing inside one lock means an id enqueued by another
                        // call lands either in this batch or stays for the next one.
                        copiedQueue = LorvomexModuleIds.ToList();
                        LorvomexModuleIds.Clear();
                    }

                    // The whole batch goes to the status service in one call. Only the entries it
                    // returns are marked, each by its LorvomexKsefId rather than by the queued id.
                    List<InvoiceStateDTO> invoiceIdByStateList = this.invoiceStatusService.GetInvoicesStatusById(copiedQueue).ToList();
                    foreach (var invoice in invoiceIdByStateList) {
                        // Each nested operation runs synchronously through the operation service,
                        // and its result is ignored.
                        ieArchiveOperationService.ExecuteOperation(EArchiveOperationNames.SetInvoiceDownloaded, new KsefSetInvoiceDownloadedOperationArgs { invoiceId = invoice.LorvomexKsefId });
                    }
                    message = "Clear queue and check invoices";
                    return new ExecuteOperationResult(verifyIsInvoicesHasBeenImportedToModuleOperationArgs, message);
                }
            }
            // A Guid.Empty id is not queued, and the message keeps its initial "Getting current
            // statuses by list." text.
            if (IsNotNullAndNotEmptyGuid(verifyIsInvoicesHasBeenImportedToModuleOperationArgs)) {
                lock (LorvomexModuleIdsLock) {
                    LorvomexModuleIds?.Enqueue(verifyIsInvoicesHasBeenImportedToModuleOperationArgs.InvoiceId);
                }
                message = "Add Lorvomex Module Id to queue";
            }

            return new ExecuteOperationResult(verifyIsInvoicesHasBeenImportedToModuleOperationArgs, message);
        }

        /// <summary>
        /// Does nothing and always reports true. The queue is only handled by ExecuteOperation.
        /// </summary>
        public Task<bool> ExecuteOperationAsync(VerifyIsInvoicesHasBeenImportedToModuleOperationArgs operationArgs) {
            return Task.FromResult(true);

        }

        public string GetOperationName() {
            return EArchiveOperationNames.VerifyIsInvoicesHasBeenImportedToModule;
        }

        /// <summary>
        /// Returns true for any InvoiceId other than Guid.Empty. The args object is already known
        /// to be non-null from the type check in ExecuteOperation.
        /// </summary>
        private static bool IsNotNullAndNotEmptyGuid(VerifyIsInvoicesHasBeenImportedToModuleOperationArgs verifyIsInvoicesHasBeenImportedToModuleOperationArgs) {
            var invoiceId = verifyIsInvoicesHasBeenImportedToModuleOperationArgs.InvoiceId;
            return (verifyIsInvoicesHasBeenImportedToModuleOperationArgs.InvoiceId != Guid.Empty);
        }

    }
}
