/*
 * Refreshes the stored KSeF status of one document. ExecuteOperation validates the arguments and
 * settings synchronously, then queues the real work on the current thread's dispatcher and returns
 * true at once. The queued work checks cloud authentication, fetches the status through
 * GetInvoiceStatusAsync, and passes the id, KSeF date, KSeF number and mapped state to
 * IInvoiceStatusService. Any failure in the queued work is logged and shown to the user through
 * IShellNavigator instead of reaching the caller.
 */
using System;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.App.Interfaces;
using System.Windows.Threading;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using AutoMapper;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Application.Extensions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{ 
    public class KsefGetInvoiceStatusOperation : ValidatedConfigApiRequestOperation
    {
        private readonly IInvoiceStatusService invoiceStatusService;
        private readonly IDrasaBex drasaBex;
        private readonly IShellNavigator shellNavigator;
        private readonly ILoggerFacade _logger;
        private readonly IMapper mapper;

        public KsefGetInvoiceStatusOperation(IInvoiceStatusService invoiceStatusService, IMapper mapper,
            IDrasaBex drasaBex, IeArchiveSettingsValidator settingsValidator,
            IShellNavigator shellNavigator, ILoggerFacade logger) : base(settingsValidator)
        {
            this.invoiceStatusService = invoiceStatusService;
            this.mapper = mapper;
            this.drasaBex = drasaBex;
            this.shellNavigator = shellNavigator;
            _logger = logger;
        }

        public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            // A wrong argument type or a null argument is reported as ArgumentNullException.
            if (operationArgs is not KsefGetStatusOperationArgs ksefGetStatusOperationArgs)
            {
                throw new ArgumentNullException(nameof(ksefGetStatusOperationArgs));
            }

            // Guid.Empty is rejected, so only a non-empty eArchive id reaches the service.
            if (ksefGetStatusOperationArgs.eArchiveInvoiceId == Guid.Empty)
            {
                throw new ArgumentException(ResourceMessages.ERROR_DOC_ID_MISSING);
            }

            // Settings validation runs before scheduling, so missing settings throw to the caller
            // rather than ending up in the error dialog.
            base.ExecuteOperation(operationArgs);

            // Dispatcher.CurrentDispatcher belongs to the calling thread, so this work runs only
            // when that thread pumps messages. The dispatcher starts the async lambda, but nothing
            // here awaits its completion.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Send, new Func<Task>(async () => {
                try
                {
                    _logger.LogInformation("Starting KsefGetInvoiceStatusOperation...");

                    var isCloudClientAuthorizedResult = await drasaBex.IsAuthenticatedAsync();
                    if (isCloudClientAuthorizedResult.IsError())
                    {
                        throw new UnauthorizedException(isCloudClientAuthorizedResult.GetMessage());
                    }

                    var invoiceStatus = await GetInvoiceStatusAsync(ksefGetStatusOperationArgs.eArchiveInvoiceId);
                    // A null status is treated as a document not found in the eArchive, and the id
                    // is formatted into the message.
                    if (invoiceStatus == null) {
                        throw new Exception(
                            string.Format(ResourceMessages.ERROR_NOT_FOUND_DOC_IN_EARCHIVE, ksefGetStatusOperationArgs.eArchiveInvoiceId)
                        );
                    }
                    
                    // The update is keyed by the id from operationArgs, while the invoice id
                    // returned by the service is stored as a string and its KSeF status is
                    // converted to KSeFInvoiceState through AutoMapper.
                    invoiceStatusService.SetInvoiceStatus(operationArgs.id,
                            invoiceStatus.Id.ToString(),
                            invoiceStatus.KsefDate,
                            invoiceStatus.KsefNumber,
                            mapper.Map<KSeFInvoiceState>(invoiceStatus.KSeFStatus));
                }
                catch (Exception ex) 
                {
                    // Every failure in the queued work ends here, including authorization and
                    // not-found errors, because no caller is waiting to receive an exception.
                    _logger.LogError($"Error occurred: {ex}");
                    shellNavigator.ShowError("Operacja pobrania statusu dokumentów została przerwana.\n " + ex.Message);
                }
            }));

        
            // Returned before the queued work runs, so true only means the refresh was scheduled,
            // not that it succeeded.
            return new ExecuteOperationResult(operationArgs, true);
        }

        public override string GetOperationName()
        {
            return EArchiveOperationNames.GetInvoiceStatus;
        }

        /// <summary>
        /// Unwraps the service result: a null reply throws ChmuraSymfoniiResponseException with the
        /// empty-response message, and an error result throws it with the service message.
        /// Otherwise the DTO is logged and returned.
        /// </summary>
        private async Task<InvoiceStatusTypeBaseDTO> GetInvoiceStatusAsync(Guid invoiceId)
        {
            _logger.LogInformation($"Getting invoice status for InvoiceId: {invoiceId}");

            var ksefData = await drasaBex.GetInvoiceStatusAsync(invoiceId);
            if (ksefData == null)
            {
                _logger.LogError("GetInvoiceStatusAsync response: invoiceStatus is NULL");
                throw new ChmuraSymfoniiResponseException(ResourceMessages.ERROR_EMPTY_RESPONSE);
            }

            if (ksefData.IsError())
            {
                throw new ChmuraSymfoniiResponseException(ksefData.GetMessage());
            }

            _logger.LogInformation($"GetInvoiceStatusAsync response: {ksefData}");
            return ksefData.Result();
        }
    }
}
