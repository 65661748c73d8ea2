/*
 * Opens an embedded web page in a shell view where documents are approved for vindication, and
 * reacts to messages the page posts back. ExecuteOperation validates settings and copies the
 * domain, environment id, group id and document guids into fields. It then builds the page URL and
 * queues the UI work on the current dispatcher: register the message callback, set the endpoint,
 * get the web control, show the view. It returns success at once, before the window appears. A
 * "CLOSE" message with Value true closes the control. A "SUCCESS" message with Value true sets
 * each of the window's documents to status "SEND".
 */
using Microsoft.Practices.Prism.Logging;
using Newtonsoft.Json;
using PrilaDex.App.Interfaces;
using PrilaDex.Navigation.Interfaces;
using Lorvomex.Authorization.Presentation.Controls;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class VindicationShowWindowOperation : IeArchiveOperation
    {
        private readonly IeArchiveSettingsValidator _settingsValidator;
        private readonly IClientConfig _clientConfig;
        private readonly IDrasaBexUI _drasaBexUI;
        private readonly IShellNavigator2 _shellNavigator;
        private readonly IVindicationDocumentService _vindicationDocumentService;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// These fields hold the last call's values; each window's message callback restores its
        /// own documents before handling a message.
        /// </summary>
        private string _environmentId;
        private string _domain;
        private string _groupUuid;
        private List<string> _documentsGuid;
        /// <summary>
        /// The JSON shape the page posts, for example {"Event":"SUCCESS","Value":true}. Json.NET
        /// matches these property names case-insensitively by default.
        /// </summary>
        protected class VindicationWebMessageReceived
        {
            public string Event { get; set; }
            public bool Value { get; set; }
        }
        /// <summary>
        /// Used as the view title when the window is shown.
        /// </summary>
        private string WindowName
        {
            get
            {
                return "Zatwierdzanie dokumentu do Windykacji";
            }
        }

        private string VindicationWindowEndpoint
        {
            get
            {
                // Built by plain concatenation with no escaping. Example: domain "D", environment
                // "E" and group "G" give
                // "D/external/module-vindication/recovery-order?b2c=true&companyId=E&groupUuid=G".
                return _domain + "/external/module-vindication/recovery-order?b2c=true&companyId=" + _environmentId + "&groupUuid=" + _groupUuid;
            }
        }

        public VindicationShowWindowOperation(
            IeArchiveSettingsValidator settingsValidator,
            IClientConfig clientConfig,
            IDrasaBexUI drasaBexUI,
            IShellNavigator2 shellNavigator,
            IApplicationInfo applicationInfo,
            IVindicationDocumentService vindicationDocumentService,
            ILoggerFacade logger)
        {
            _settingsValidator = settingsValidator;
            _clientConfig = clientConfig;
            _drasaBexUI = drasaBexUI;
            _shellNavigator = shellNavigator;
            _vindicationDocumentService = vindicationDocumentService;
            _logger = logger;
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.ShowVidicationWindow;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            _settingsValidator.ValidateSettingsPresent();

            if (!(operationArgs is VindicationShowWindowOperationArgs vindicationoperationArgs))
            {
                throw new ArgumentNullException(nameof(vindicationoperationArgs));
            }

            _domain = _clientConfig.EBiuroDomain;
            _environmentId = _clientConfig.CompanyEnvironmentId;
            _groupUuid = vindicationoperationArgs.groupUuid;
            _documentsGuid = vindicationoperationArgs.documentsGuid;
            // The local copy is captured by the callback, so a later call that overwrites
            // _documentsGuid does not change which documents this window marks.
            var documentsGuid = _documentsGuid;

            // The endpoint string has no format placeholders, so the result equals
            // VindicationWindowEndpoint. A brace in any of the three values would make Format
            // throw FormatException.
            var url = string.Format(VindicationWindowEndpoint, _domain);

            // CurrentDispatcher belongs to the calling thread. The lambda runs when that thread
            // next processes its queue, at Send priority, so this method returns before the view
            // exists.
            Dispatcher.CurrentDispatcher.InvokeAsync(async () =>
            {
               
                try
                {
                    // The callback is registered before the endpoint is set and the control is
                    // requested.
                    _drasaBexUI.SetMessageReceivedAction(json =>
                    {
                        _documentsGuid = documentsGuid;
                        WebMessageReceived(json);
                    });
                    _drasaBexUI.Endpoint = url;
                    var webViewControl = await _drasaBexUI.GetWebControlAsync();
                    // OpenNewIfExists opens another view even if a "Vindication" view is already
                    // open. Each view keeps its own callback.
                    await _shellNavigator.ShowViewAsync(() => webViewControl, new OpenViewParams
                    {
                        Name = "Vindication",
                        Title = WindowName,
                        OpenUsingLastFrameParams = true,
                        OpenNewIfExists = true
                    });
                }
                catch (Exception ex)
                {
                    // Failures while building or showing the view are only logged, and not at all
                    // when no logger was given. The operation still reports success.
                    _logger?.Log(ex.ToString(), Category.Exception, Priority.Medium);
                }

            }, DispatcherPriority.Send);
            return new ExecuteOperationResult(operationArgs, true);
        }

        private void WebMessageReceived(string json)
        {
            // Events other than "CLOSE" and "SUCCESS" are ignored, as are messages whose Value is
            // false.
            VindicationWebMessageReceived message = JsonConvert.DeserializeObject<VindicationWebMessageReceived>(json);

            switch (message.Event)
            {
                case "CLOSE":
                    if (message.Value)
                    {
                        _drasaBexUI.CloseControl();
                    }
                    break;

                case "SUCCESS":
                    if (message.Value)
                    {
                        // Each document from the ExecuteOperation call that opened this window is
                        // set to "SEND" one by one.
                        foreach (string documentGuid in _documentsGuid)
                        {
                            // Makes one service call per document, in list order.
                            _vindicationDocumentService.UpdateDocumentsStatusByDocumentGuid(documentGuid, "SEND");
                        }
                    }
                    break;
            }

        }
    }
}
