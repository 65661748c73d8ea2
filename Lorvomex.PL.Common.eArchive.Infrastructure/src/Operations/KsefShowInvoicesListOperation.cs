/*
 * Opens the document-list web view in a shell window. ExecuteOperation validates the settings
 * synchronously, so missing settings throw straight to the caller. It then queues the view setup
 * on the current dispatcher and returns success without waiting for it. The queued work registers
 * a callback for messages from the web control, points the drasaBex UI endpoint at the eArchive
 * path for the company environment, obtains the web control and shows it. Any failure in that work
 * is logged and shown in a popup instead of being returned.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Navigation.Interfaces;
using Lorvomex.Authorization.Presentation.Controls;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations;

public class KsefShowInvoicesListOperation: IeArchiveOperation
{
    private readonly IShellNavigator2 shellNavigator;
    private readonly IeArchiveSettingsValidator settingsValidator;
    private readonly IDrasaBexUI drasaBexUI;
    private readonly IClientConfig _clientConfig;
    private readonly IPopupUIService _popupUIService;
    private readonly ILoggerFacade logger;

    /// <summary>
    /// Used as the window title passed to the shell navigator.
    /// </summary>
    private string WindowName => "Lista dokumentów w Chmurze Pridavan";

    public KsefShowInvoicesListOperation(
        IShellNavigator2 shellNavigator, 
        IeArchiveSettingsValidator settingsValidator, 
        IeArchiveOperationService ieArchiveOperationService,
        IDrasaBexUI drasaBexUI, 
        IClientConfig clientConfig,
        IPopupUIService popupUIService, 
        ILoggerFacade logger)
    {
        this.shellNavigator = shellNavigator;
        this.settingsValidator = settingsValidator;
        this.drasaBexUI = drasaBexUI;
        _clientConfig = clientConfig;
        _popupUIService = popupUIService;
        this.logger = logger;
    }

    public string GetOperationName() => EArchiveOperationNames.ShowInvoicesListFromKsef;

    public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
    {
        settingsValidator.ValidateSettingsPresent();
            
        //Dispatcher Send means that at first are executed all events/codes inside (await) and after actions scheduled in Background for example LayoutUpdate
        Dispatcher.CurrentDispatcher.InvokeAsync(async () =>
        {
            try
            {
                // Messages received from the web control are forwarded to OnInvoiceDownloadAsync;
                // the callback is registered before the endpoint is set and the control is
                // created.
                drasaBexUI.SetMessageReceivedAction(async s =>
                {
                    await OnInvoiceDownloadAsync(s);
                });

                // For a domain D and an environment id 7 the endpoint is "D/earchive/7"; both
                // parts come from the client configuration.
                drasaBexUI.Endpoint = $"{_clientConfig.eArchiveDomain}/earchive/{_clientConfig.CompanyEnvironmentId}";

                // The control is obtained before ShowViewAsync, and the factory passed to the
                // shell returns this same instance.
                var control = await drasaBexUI.GetWebControlAsync();
                    
                await shellNavigator.ShowViewAsync(() => control, new OpenViewParams
                {
                    Name = "Ksef",
                    Title = WindowName,
                    OpenUsingLastFrameParams = true,
                    OpenNewIfExists = false,
                    ViewType = typeof(KsefShowInvoicesListOperation).ToString(),
                    ShowProgressControl = true
                });
            }
            catch (Exception ex)
            {
                // The logger is null-checked here, so a missing logger does not hide the popup
                // that follows.
                logger?.Log(ex.ToString(), Category.Exception, Priority.Medium);
                // The error popup is queued back onto the current dispatcher rather than shown
                // directly from the catch block.
                await Dispatcher.CurrentDispatcher.InvokeAsync(() => _popupUIService.ShowError(ex.Message, null));
            }
        }, DispatcherPriority.Send);
        // True only means the view setup was queued; a failure while opening it is reported
        // through the popup.
        return new ExecuteOperationResult(operationArgs, true);
    }

    private async Task OnInvoiceDownloadAsync(string webMessage)
    {
        await Task.CompletedTask;
    }
}
