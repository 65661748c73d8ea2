/*
 * Marks one KSeF invoice as downloaded for the current application module, in two forms.
 * ExecuteOperationAsync sends the request and returns the service's boolean, turning an error
 * result into false rather than an exception. ExecuteOperation instead queues the work at
 * background priority on the current thread's dispatcher, requires an authenticated cloud session,
 * and returns true at once. Failures in the queued work are logged and shown through
 * IShellNavigator. Both forms convert the IApplicationInfo module code with
 * ConvertAppModuleCodeToLorvomexSystemEnumType and send it with the invoice id.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Extensions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application.Extensions;
using System;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class KsefSetInvoiceDownloadedOperation : IeArchiveOperationAsync<bool, KsefSetInvoiceDownloadedOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IApplicationInfo _applicationInfo;
        private readonly IShellNavigator shellNavigator;
        private readonly ILoggerFacade _logger;

        public KsefSetInvoiceDownloadedOperation(IDrasaBex drasaBex,
            IApplicationInfo applicationInfo, IShellNavigator shellNavigator, ILoggerFacade logger)
        {
            _drasaBex = drasaBex;
            _applicationInfo = applicationInfo;
            this.shellNavigator = shellNavigator;
            _logger = logger;
        }

        public async Task<bool> ExecuteOperationAsync(KsefSetInvoiceDownloadedOperationArgs operationArgs)
        {
            if (operationArgs == null)
            {
                throw new ArgumentNullException();
            }

            var invoiceId = operationArgs.invoiceId;
            // The module value is derived from the running application's module code each time the
            // operation runs.
            LorvomexSystemEnumType module = _applicationInfo.ModuleCode.ConvertAppModuleCodeToLorvomexSystemEnumType();

            var result = await _drasaBex.SetKSeFInvoiceDownloadedAsync(invoiceId, module);
            // Error results are folded into false, so the caller cannot tell a service error from
            // a false reply.
            if (result.IsError())
            {   
                return false;
            }

            return result.Result();
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            // Background priority lets pending input and rendering run first, and the caller gets
            // its result before this work starts.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Func<Task>(async () =>
            {
                try
                {
                    _logger.LogInformation("Starting KsefSetInvoiceDownloadedOperation...");
                    ILorvomexCloudResult<bool> isAuthenticatedRes = await _drasaBex.IsAuthenticatedAsync();
                    // Authentication is judged by the Result value rather than by IsError, so a
                    // false reply also stops the request with UnauthorizedException.
                    if (!isAuthenticatedRes.Result())
                    {
                        _logger.LogError("User is not authenticated in Lorvomex KSeF.");
                        throw new UnauthorizedException(ResourceMessages.ERROR_LOGIN_LORVOMEX_KSEF);
                    }

                    // The argument type is checked inside the queued work, so a wrong type appears
                    // as an error dialog rather than as an exception to the caller.
                    KsefSetInvoiceDownloadedOperationArgs args = operationArgs as KsefSetInvoiceDownloadedOperationArgs;
                    if (args == null)
                    {
                        throw new ArgumentNullException();
                    }

                    var invoiceId = args.invoiceId;
                    LorvomexSystemEnumType module = _applicationInfo.ModuleCode.ConvertAppModuleCodeToLorvomexSystemEnumType();
           
                    // The boolean reply is not examined; only exceptions lead to the error dialog.
                    await _drasaBex.SetKSeFInvoiceDownloadedAsync(invoiceId, module);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Error in KsefSetInvoiceDownloadedOperation: {ex}");
                    shellNavigator.ShowError("Nie udało się wykonać operacji.\n " + ex.Message);
                }
            }));
        
            // true only means the work was queued.
            return new ExecuteOperationResult(operationArgs, true);
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.SetInvoiceDownloaded;
        }
    }
}
