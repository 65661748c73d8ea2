/*
 * Sends internal invoices to the SOD cloud as cloud events, one event per invoice. Each entry of
 * DocumentIdsList is a pair: Item1 is used to load the invoice through IInvoiceDataService,
 * ModelMapper converts it to the cloud invoice model, and Item2 becomes the event's Id. All sends
 * are started before any is awaited, then Task.WhenAll collects their booleans. The operation
 * reports true only when every send returned true. The synchronous ExecuteOperation throws, so
 * only the async entry point works.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class SodCloudInvoicesSendAsyncOperation : ValidatedConfigApiRequestOperation, IeArchiveOperationAsync<ExecuteOperationResult, SodInvoicesSendOperationArgs>
    {
        private readonly ISodCloudApiClient _sodCloudApiClient;
        private readonly IInvoiceDataService _invoiceService;

        public SodCloudInvoicesSendAsyncOperation(IeArchiveSettingsValidator settingsValidator, ISodCloudApiClient sodCloudApiClient, IInvoiceDataService invoiceService) : base(settingsValidator)
        {
            _sodCloudApiClient = sodCloudApiClient;            
            _invoiceService = invoiceService;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            throw new NotImplementedException();
        }

        public async Task<ExecuteOperationResult> ExecuteOperationAsync(SodInvoicesSendOperationArgs operationArgs)
        {
            var args = operationArgs ?? throw new ArgumentNullException(nameof(operationArgs));

            base.ExecuteOperation(operationArgs);

            var tasks = new List<Task<bool>>();

            // Invoices are loaded and mapped one after another on this thread; only the network
            // sends overlap.
            foreach (var sodInvoice in args.DocumentIdsList)
            {
                var invoice = _invoiceService.GetByIdV2(sodInvoice.Item1, InvoiceBoundEnumType.INTERNAL);
                var fakturaV2Input = ModelMapper.Map(invoice);

                var sodInvoiceMap = new LorvomexCloudEventInvoice()
                {
                    Id = sodInvoice.Item2,
                    Invoice = fakturaV2Input
                };

                var cloudEvent = new LorvomexCloudEvent
                {
                    Type = "lorvomex.commands.sod.invoice-batch.import.request",
                    Subject = "invoice/batch",
                    Data = sodInvoiceMap
                };

                tasks.Add(_sodCloudApiClient.SendEventToCloud(cloudEvent));
            }

            // If a send throws, awaiting WhenAll rethrows its exception, so the operation fails
            // with an exception rather than returning false.
            var results = await Task.WhenAll(tasks);
            // An empty list gives no results, and Any over nothing is false, so the operation
            // reports true.
            var executeOperationResult = !results.Any(result => result == false);

            return new ExecuteOperationResult(operationArgs, executeOperationResult);
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.SodCloudInvoicesSend;
        }
    }
}
