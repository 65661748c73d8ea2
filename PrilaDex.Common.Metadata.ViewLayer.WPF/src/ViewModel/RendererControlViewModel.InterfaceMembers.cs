/*
 * Implements the view model's interface members for list navigation, disposal, closing, data
 * operations, metadata access, record links and delayed updates during edit. Link handling works
 * in two roles: as a client it receives record data through a use action, and as a server it sends
 * the current record to a linked proxy. Re-entrancy is controlled by counter-backed lock
 * properties, and ClosingFrameLock overrides all of them once the frame starts closing. Data
 * operations pass through CanExecuteOperation before ExecuteOperationImplementation, and
 * HandleOperationResult and HandleException turn their results into log entries and error or
 * user-message events. Updates during edit are either run at once or debounced through a single
 * DispatcherTimer guarded by dispatcherUpdateLock.
 */
using Microsoft.Extensions.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application.Configuration;
using PrilaDex.Common.Application.Session;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CalculatingConditions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Parameters;
using PrilaDex.Common.Metadata.API.Security;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Interfaces;
using PrilaDex.Common.Metadata.ApplicationLayer.Services.Core;
using PrilaDex.Common.Metadata.ApplicationLayer.Services.Parameters;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Common;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Enums;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Services;
using PrilaDex.Common.Styles.Generic.Controls;
using PrilaDex.Common.Tools.Error;
using PrilaDex.Common.Tools.Helpers;
using PrilaDex.Common.Wpf.Commands;
using PrilaDex.Common.Wpf.Converters;
using PrilaDex.Common.Wpf.Displayer;
using PrilaDex.Common.Wpf.Extensions;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Navigation.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class RendererControlViewModel
        : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
    {
        #region ListNavigationManager
        /// <summary>
        /// Serwer nawigacji listy.
        /// </summary>
        public IListNavigationServer ListNavigationServer
        {
            get { return listNavigationServer; }
            set
            {
                // The setter does nothing for the same server. Otherwise it unregisters from the
                // old server before switching, so the old server stops calling this client, and
                // then registers with the new one. Assigning null, as Dispose does, only detaches.
                if (listNavigationServer != value)
                {
                    if (listNavigationServer != null)
                    {
                        listNavigationServer.UnregisterListNavigationClient(this);
                    }

                    listNavigationServer = value;

                    if (listNavigationServer != null)
                    {
                        listNavigationServer.RegisterListNavigationClient(this);
                    }
                    ResetNavigationButtons();
                }
            }
        }

        public void ResetNavigationButtons()
        {
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Zwalnianie obiektu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose does nothing. base.Dispose runs before the owned objects below
            // are released.
            if (!IsDisposed)
            {
                base.Dispose(disposing);

                if (disposing)
                {
                    // Goes through the ListNavigationServer setter, so this client is also
                    // unregistered from the server.
                    ListNavigationServer = null;

                    // Set before ClearAll, so the UI items are cleared while UIItems notifications
                    // are suppressed.
                    UIItems.SuppressNotifications = true;
                    ClearAll();

                    if (KeyboardShortsuts != null)
                    {
                        KeyboardShortsuts.Clear();
                        KeyboardShortsuts = null;
                    }
                    contextMenuItemsAll?.Clear();
                    contextMenuItems = null;

                    // The anonymous link and the working context are disposed and then nulled, so
                    // later code sees null rather than a disposed object.
                    _anonymousLink?.Dispose();
                    _anonymousLink = null;

                    workingContext?.Dispose();
                    workingContext = null;
                }
            }
        }
        #endregion

        
        #region Zamykanie formy
        /// <summary>
        /// Czy przy zamykaniu okna zapytac o potwierdzenie zamykania
        /// </summary>
        public bool ShowQuestionOnClose => RootItem?.ShowQuestionOnClose ?? true;

        /// <summary>
        /// Czy domyslnie przy pytaniu o potwierdzenie zamykania, domyslna opcja powinna byc Anuluj
        /// </summary>
        public bool CancelOnCloseByDefault => RootItem?.CancelOnCloseByDefault ?? false;

        /// <summary>
        /// Obsługa przycisku Zatwierdz
        /// </summary>
        public virtual void ExecuteUpdate(object parameter)
        {
            // Looks for a button named "Update" among all buttons and runs its command with the
            // parameter wrapped in CardIndexCommandParam. If there is no such button, nothing
            // happens.
            ButtonItem iButtonItem = ButtonItemsAll.FirstOrDefault(x => x.Name == "Update");
            iButtonItem?.Command.Execute(new CardIndexCommandParam() { Parameter = parameter });
        }

        /// <summary>
        /// Obsługa przycisku Anuluj
        /// </summary>
        public virtual void ExecuteCancel(object parameter)
        {
            // jeżeli jest przycisk Anuluj zmian, to powinna byc wywolana jego obsluga
            var iButtonItem = ButtonItemsAll.FirstOrDefault(x => x.Name == "Undo");
            // An "Undo" button takes priority and handles cancel itself. Without one, only a
            // Dictionary parameter is handled, and any other parameter is ignored.
            if (iButtonItem != null)
            {
                iButtonItem.Command.Execute(new CardIndexCommandParam() { Parameter = parameter });
            }
            else
            {
                if (parameter is Dictionary<string, object> paramsDict)
                {
                    // perform undo
                    if (paramsDict.ContainsKey("IsUnderClosing"))
                    {
                        // ustawienie standardowego trybu bez wykonywania zapytania do tabeli
                        using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
                        {
                            // On the closing path the data is not reverted; the form only leaves
                            // edit mode inside an UpdateManagerScope whose three flags are all
                            // false.
                            SetUIEditMode(false);
                        }
                    }
                    // revert data
                    else if (GetDataOperationsService(loadedDataXPath) != null && !string.IsNullOrEmpty(loadedDataXPath))
                    {
                        // Merges the caller's dictionary into the "Undo" operation parameters and
                        // runs Undo on the loaded data path without passing data. This branch
                        // needs both a data operations service and a non-empty loadedDataXPath.
                        paramsDict = GetOperationParams("Undo", paramsDict);
                        ExecuteOperationArgs execArgs = new ExecuteOperationArgs(loadedDataXPath, "Undo", null, paramsDict);
                        ExecuteOperation(execArgs);
                    }
                }
            }
        }
        #endregion

        #region Wykonywanie operacji danych
        /// <summary>
        /// Obsługa rezultatu operacji.
        /// </summary>
        /// <param name="result">Rezultat operacji.</param>
        protected void HandleOperationResult(OperationResult result, bool throwException = false)
        {
            // Acts only when the result has at least one message. A null result or an empty
            // message list returns without logging or raising anything.
            if (result?.Messages?.Count > 0)
            {
                // log wszystkich komunikatów - także szczegolowo dotyczących pol
                foreach (var message in result.Messages)
                {
                    // Each log line adds the operation name and the message's XPath. Error maps to
                    // LogError, Warning to LogWarning, and any other severity to LogInformation.
                    var fieldMessage = $"{message.Message}, OperationName={result.OperationArgs.OperationName}, XPath={message.XPath}";
                    switch (message.Severity)
                    {
                        case MessageSeverity.Error:
                            _logger.LogError(fieldMessage);
                            break;
                        case MessageSeverity.Warning:
                            _logger.LogWarning(fieldMessage);
                            break;
                        default:
                            _logger.LogInformation(fieldMessage);
                            break;
                    }
                }
                // log ogólnych komunikatów
                var messages = result == null ? "Pusty rezultat" : string.Join("\n", result.Messages.Select(x => x.Message));
                // In throwing mode only an error result throws, and warnings or information are
                // logged but not raised as events.
                if (throwException)
                {
                    if (result == null || result.IsError)
                        throw new Exception(messages);
                }
                else
                {
                    // In event mode an error result raises OnErrorOccured. Any other result with
                    // messages goes to OnUserMessage as Warning when IsWarning is set, and as
                    // Information otherwise.
                    if (result == null || result.IsError)
                        OnErrorOccured(new MessageEventArgs(messages, MessageType.Error));
                    else
                        OnUserMessage(new MessageEventArgs(messages,
                            result.IsWarning ? MessageType.Warning : MessageType.Information));
                }
            }
        }
        #endregion

        #region Obsluga bledow
        /// <summary>
        /// Obsluga wyjatkow z metody asynchronicznej
        /// </summary>
        private void HandleExceptionFromTask(Task task) =>
            task.ContinueWith((t) => HandleException(t.Exception), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, uiTaskScheduler);

        /// <summary>
        /// Obsluga wyjatkow
        /// </summary>
        /// <param name="ex">Wyjątek.</param>
        /// <param name="silenceMode">Tryb cichej obsługi wyjatku.</param>
        protected void HandleException(Exception ex, bool silenceMode = false)
        {
            // The full text, with call stacks, is logged even in silence mode; silence only
            // suppresses the error event.
            _logger.LogError(ex, GetExceptionMessage(ex, true));

            if (!silenceMode)
            {
                var message = GetExceptionMessage(ex, false);
                // Only the outermost exception is checked. A SqlException whose Number equals
                // dedlockSqlExceptionNumber gets a fixed message asking the user to check the data
                // for completeness. A SqlException wrapped as an inner exception keeps the joined
                // message text instead.
                if (ex is SqlException && ((SqlException)ex).Number == dedlockSqlExceptionNumber)
                {
                    message = "Wystąpiło zakleszczenie danych w bazie i dane mogły nie zostać zapisane. Proszę sprawdzić kompletność danych.";
                }
                // Raises OnErrorOccured, so the message reaches whoever displays errors for this
                // view model.
                OnErrorOccured(new MessageEventArgs(message, MessageType.Error));
            }
        }

        /// <summary>
        /// Składa komunikat wyjątku wraz z wyjątkami wewnętrznymi.
        /// </summary>
        /// <param name="ex">Wyjątek.</param>
        /// <param name="withCallstack">Czy dołączyć stos wywołań.</param>
        protected string GetExceptionMessage(Exception ex, bool withCallstack)
        {
            // Recurses down the InnerException chain and puts each level on its own line. An
            // exception "outer" with inner "inner" and no call stack gives "outer", then "inner",
            // then an empty line from the nested AppendLine.
            var builder = new StringBuilder();
            builder.AppendLine(withCallstack ? ex.ToString() : ex.Message);
            if (ex.InnerException != null)
            {
                builder.AppendLine(GetExceptionMessage(ex.InnerException, withCallstack));
            }
            return builder.ToString();
        }
        #endregion

        #region Czyszczenie przy zamykaniu
        /// <summary>
        /// Czyszczenie przy zamykaniu, implementacja metody z bazowego View Modelu.
        /// </summary>
        public override void ClosingFrame()
        {
            // Runs the teardown once: the first call sets the lock and later calls return at once.
            // The same check also skips teardown entirely while IsRevertingFrame is true.
            if (!ClosingFrameLock)
            {
                // The lock is set before base.ClosingFrame, so anything triggered during teardown
                // sees the frame as closing. ClientLinkOperationEnabled, ServerLinkCloseEnabled
                // and ServerLinkUseEnabled all become false, and Client_EndLink and Server_EndLink
                // pass true to their proxies.
                ClosingFrameLock = true;
                base.ClosingFrame();
                // zwolnij obie możliwe powiązania
                EndLink();
                ClearLocks();
            }
        }

        /// <summary>
        /// Blokowanie otwarcia już zamykającej się formatki (np. kliknięcie hiperlinka w trakcie zamykania
        /// nie może uszkodzić zamykającej się formatki; np. odpięcia w hiperlinkach).
        /// </summary>
        public bool ClosingFrameLock
        {
            get
            {
                // True when the counter was raised at least once, or while the frame is reverting.
                return (0 < closingFrameLock_) || IsRevertingFrame;
            }
            set
            {
                // Only true has an effect, raising the counter; assigning false leaves it
                // unchanged.
                if (value)
                {
                    closingFrameLock_++;
                }
            }
        }
        #endregion

        #region Oblsuga linku

        // identyfikator linku
        private Guid ClientLinkId => ClientLink?.GetLinkId() ?? Guid.Empty;

        // typ linku
        private LinkType ClientLinkType => ClientLink?.GetLinkType() ?? LinkType.Undefined;

        // na zapytanie `ping` o dane do przekazania, jeżeli to nasz link i to my przekazujemy dane, to zwracamy wartość `true`
        private void OnPingLinkData(PingLinkDataEvent ping)
        {
            // Without a client link the id is Guid.Empty and the type is Undefined. The type check
            // below then fails, so nothing is published.
            var myId = ClientLinkId;
            var myType = ClientLinkType;
            // Replies only when the ping is accepted for this client's id and the link came from a
            // card index. The reply is published with the same id and true, to all subscribers in
            // the scope.
            if (ping != null && ping.AcceptQuery(this, myId) && LinkType.LinkAsFromCardIndex == myType)
            {
                // odpowiedź na pytanie `ping`, używając tego samego identyfikatora, czyli w wyniku na posłaniu zapytania przez osobę poszukującą danych, będziemy mogli odpowiedcieć mu bezpośrednio zawierającym dane
                SignalManager?.Publish(new PingLinkDataEvent(this, myId, true), EventPubSubScope.AllInGivenScope);
            }
        }

        // na prośbę o dane, pochodzące z właściwego linka, jego zawartość `LinkId`, wysyłamy dane; `myId` nie będziemy używać do identyfikacji źródła, tylko do przekazania definicji danych poszukiwanych
        private void OnPushLinkData(PushLinkDataEvent data)
        {
            var myId = ClientLinkId;
            var myType = ClientLinkType;
            // Handles only a push whose LinkId matches this client's link id on a card-index link.
            if (data != null && data.LinkId == myId && LinkType.LinkAsFromCardIndex == myType)
            {
                try
                {
                    // StickyFocusMode stays on only while Client_UseLink runs, and the finally
                    // block resets it even when the use action throws.
                    StickyFocusMode = true; // dane będą przyklejone w kontekście tej tuż zamykanej kontrolki
                    Client_UseLink(data.Data);
                }
                finally
                {
                    StickyFocusMode = false;
                }
            }
        }

        /// <summary>
        /// Podpięcie/ustawienie kontrolki o definicji linka.
        /// </summary>
        /// <param name="control"></param>
        public void Client_SetLink(ILinkClientProxy control)
        {
            // The lock is held while the old link ends. Any Client_UseLink or Client_CloseLink
            // reached in that time sees ClientLinkOperationEnabled as false, so no use action runs
            // and the frame is not activated.
            try
            {
                ClientLinkOperationLock = true;
                Client_EndLink();

                // The new proxy replaces the old one only after the old link has been ended.
                ClientLink = control;
            }
            finally
            {
                ClientLinkOperationLock = false;
            }
        }

        public void Client_CloseLink(bool activateFrame)
        {
            // The use action and the proxy are always dropped; only activating the frame depends
            // on the locks and on activateFrame.
            UseLinkAction = null;
            ClientLink = null;

            // aktywacja native frame
            if (ClientLinkOperationEnabled && activateFrame)
            {
                DoActivate();
            }
        }

        public void Client_UseLink(UseLinkData data)
        {
            // Skipped while the frame closes or another link operation is in progress. The lock
            // raised around the invoke makes a nested Client_UseLink from inside the action a
            // no-op: the counter goes 0→1, and the nested call sees the operation disabled.
            if (ClientLinkOperationEnabled)
            {
                try
                {
                    ClientLinkOperationLock = true;
                    UseLinkAction?.Invoke(data);
                }
                finally
                {
                    ClientLinkOperationLock = false;
                }
            }
        }

        public void Client_SetUseAction(Action<UseLinkData> action)
        {
            // Replaces any earlier action; null leaves Client_UseLink with nothing to invoke.
            UseLinkAction = action;
        }

        private void Client_EndLink()
        {
            if (ClientLink != null)
            {
                // Passes ClosingFrameLock, so the proxy is told whether the link ends because this
                // frame is closing.
                ClientLink.EndLink(ClosingFrameLock);
            }
        }

        private ILinkClientProxy ClientLink { get; set; }

        private Action<UseLinkData> UseLinkAction { get; set; }

        /// <summary>
        /// stan przetwarzania zmiany stanu `UseLink()`
        /// `true`, during the process of using link (`UseLink()`)
        /// `false`, for others; call freese form closing
        /// </summary>
        private bool ClientLinkOperationLock
        {
            // The counter lets nested lock sections balance. Each true adds one and each false
            // subtracts one without going below zero, so after two sets and one release the
            // counter is 1 and the lock still holds.
            get => (0 != clientLinkOperationLock_);

            set
            {
                if (value)
                {
                    clientLinkOperationLock_++;
                }
                else
                {
                    if (0 < clientLinkOperationLock_)
                    {
                        clientLinkOperationLock_--;
                    }
                }
            }
        }

        /// <summary>
        /// zamknięcie aktualnie realizowane
        /// `true`, the frame is currently being closed
        /// </summary>
        private bool ClientLinkOperationEnabled => !ClosingFrameLock && !ClientLinkOperationLock;

        // czy podłączony jest link serwera
        public bool Server_Connected => ServerLink != null;

        /// <summary>
        /// Mirrors Client_SetLink. While ServerLinkCloseLock is held, a Server_CloseLink reached
        /// during Server_EndLink only clears ServerLink and does not close, hide or minimize the
        /// frame.
        /// </summary>
        public void Server_SetLink(ILinkServerProxy control)
        {
            try
            {
                ServerLinkCloseLock = true;
                Server_EndLink();

                // Goes through the ServerLink setter, which reports the new link status to the
                // calculating conditions managers.
                ServerLink = control;
            }
            finally
            {
                ServerLinkCloseLock = false;
            }
        }

        public void Server_CloseLink(bool closeFrame)
        {
            // The link is always dropped first, and its setter reports it gone, even when the
            // closing actions below are skipped.
            ServerLink = null;

            // na życzenie lub bez specjalnych wymagań
            if (ServerLinkCloseEnabled)
            {
                // In Free mode closeFrame chooses between closing and burying the frame. Hide
                // buries it, Minimize minimizes it, and any other mode leaves the frame as it is.
                switch (Server_ClosingMode)
                {
                    case FrameClosingMode.Free:
                        {
                            if (closeFrame)
                            {
                                DoClose(FormStateChange.CloseLink);
                            }
                            else
                            {
                                DoBury();
                            }
                            break;
                        }
                    case FrameClosingMode.Hide:
                        {
                            DoBury();
                            break;
                        }
                    case FrameClosingMode.Minimize:
                        {
                            DoMinimize();
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void Server_UseLink(int? recordId = null)
        {
            // ServerLinkUseEnabled also requires a connected ServerLink, which GetLinkType below
            // depends on.
            if (ServerLinkUseEnabled)
            {
                try
                {
                    // The lock makes nested sends during ServerLink.UseLink no-ops, because
                    // ServerLinkUseEnabled is false meanwhile.
                    ServerLinkUseLock = true;
                    // An explicit recordId is used as given; otherwise the current record id comes
                    // from GetRecordId.
                    int id = (recordId == null) ? GetRecordId() : recordId.Value;
                    LinkType myType = ServerLink.GetLinkType();

                    switch (myType)
                    {
                        // link z hiperlinku załadowanego w kontrolce link-odbiorcy
                        case LinkType.LinkAsInHyperlink:
                        case LinkType.LinkFromHyperlinkEditor:
                            // Hyperlink types send only the id, and only outside edit mode with a
                            // non-zero id.
                            if (!IsEditMode && (0 != id))
                            {
                                UseLinkData data = new UseLinkData(id);
                                ServerLink.UseLink(data);
                            }
                            break;
                        // link z listy załadowanej do kontrolky link-odbiorcy
                        case LinkType.LinkAsFromCardIndex:
                            if (!IsEditMode && (0 != id))
                            {
                                // A card-index link also sends a one-element list, so id 42 gives
                                // UseLinkData(42, [42]).
                                UseLinkData data = new UseLinkData(id, new List<int>() { id });
                                ServerLink.UseLink(data);
                            }
                            break;
                        // ustaw Xml. Tak naprawdę jest to dedykowane edytowi liściastego dokumentu lub edytowi poprzez hiperlink, w którym podajemy xpath dokumentu do ustawienia w kontrolce link-odbiorcy
                        case LinkType.LinkAsFullLeafYamlFile:
                            {
                                // This type ignores edit mode and the id and sends the loaded data
                                // as text. Nothing is sent when no data is loaded.
                                if (loadedData != null)
                                {
                                    UseLinkData data = new UseLinkData(loadedData.ToString());
                                    ServerLink.UseLink(data);
                                }
                            }
                            break;
                        default:
                            {
                                // For any other link type nothing is sent; instead the link is
                                // ended, under the same edit-mode and non-zero-id rule.
                                if (!IsEditMode && (0 != id))
                                {
                                    Server_EndLink();
                                }
                            }
                            break;
                    }
                }
                finally
                {
                    // Released in finally, so an exception from the proxy cannot leave sending
                    // blocked.
                    ServerLinkUseLock = false;
                }
            }
        }

        public void Server_PushData(UseLinkData data)
        { }

        public void Server_PushData()
        { }

        private void Server_EndLink()
        {
            // jeżeli mamy podpiętego klienta, to odłączamy go
            if (ServerLink != null)
            {
                // Passes ClosingFrameLock, so the connected client learns whether this frame is
                // closing.
                ServerLink.EndLink(ClosingFrameLock);
            }
        }

        private ILinkServerProxy ServerLink
        {
            get { return control_; }
            set
            {
                // Every assignment, null included, reports whether a link is now connected to the
                // calculating conditions managers.
                control_ = value;
                // informacja dla managera, że coś zmieniło się w kwestii połączenia z linkiem w obecnie zdefiniowanej metadanej
                calculatingConditionsManagers.SetLinkStatus(control_ != null);
            }
        }

        /// <summary>
        /// stan przetwarzania zmiany stanu podłącznia podkontrolki i realizacji `LinkId`
        /// `true`, during the process of using or changing child (child's source reload)
        /// `false`, for others; call freese sending
        /// </summary>
        private bool ServerLinkUseLock
        {
            // Counter-backed like ClientLinkOperationLock: true increments, and false decrements
            // without going below zero.
            get => (0 != serverLinkUseLock_);

            set
            {
                if (value)
                {
                    serverLinkUseLock_++;
                }
                else
                {
                    if (0 < serverLinkUseLock_)
                    {
                        serverLinkUseLock_--;
                    }
                }
            }
        }

        /// <summary>
        /// zamknięcie odbiorcy aktualnie realizowane
        /// `true`, the child frame is currently being closed
        /// </summary>
        private bool ServerLinkCloseLock
        {
            // Same counting rule, raised only inside Server_SetLink.
            get => (0 != serverLinkCloseLock_);

            set
            {
                if (value)
                {
                    serverLinkCloseLock_++;
                }
                else
                {
                    if (0 < serverLinkCloseLock_)
                    {
                        serverLinkCloseLock_--;
                    }
                }
            }
        }

        /// <summary>
        /// Closing actions for a server link run only when the frame is not closing and the link is
        /// not being replaced.
        /// </summary>
        private bool ServerLinkCloseEnabled => !ClosingFrameLock && !ServerLinkCloseLock;

        /// <summary>
        /// Sending needs an open frame, no send already in progress, and a connected server link.
        /// </summary>
        private bool ServerLinkUseEnabled => !ClosingFrameLock && !ServerLinkUseLock && (ServerLink != null);

        // identyfikator potomka, który ustawiany jest na sztyno jako odniesienie w frame'ie otwartym
        Guid ILinkIdProvider.ControlId => _controlId;
        #endregion

        #region IFormDataProvider Members

        /// <summary>
        /// Explicit members expose state to form data consumers. DataName is the loaded data path,
        /// and ModuleCode is null without application info.
        /// </summary>
        bool IFormDataProvider.IsCacheMode => isControlInCache;
        string IFormDataProvider.DataName => loadedDataXPath;
        ComplexUIItem IFormDataProvider.RootUIItem => RootItem;
        bool IFormDataProvider.IsNewData => IsNewData();
        bool IFormDataProvider.IsEditMode => IsEditMode;
        string IFormDataProvider.ModuleCode => applicationInfo?.ModuleCode;

        #endregion

        #region IMetadataViewModel Members

        public object GetValueByXPath(string xPath)
        {
            // Element indexes are removed only for the metadata lookup, while the value is read
            // with the original xPath. Type is null when no metadata matches or the match is not
            // SimpleDataMetadata.
            var indexPath = XPathExtensions.RemoveElementIndexes(xPath);
            var metadata = loadedDataMetadata.FindByXPath(indexPath);
            var type = (metadata as SimpleDataMetadata)?.Type;

            return dataToValuesService.GetValueByXPath(loadedData, xPath, type);
        }
        public void SetValueByXPath(string xPath, object value, bool includeUI)
        {
            // With includeUI the change goes through UpdateUIItemsWithChangedData as a one-entry
            // dictionary. Without it the value is written only into loadedData.
            if (includeUI)
            {
                UpdateUIItemsWithChangedData(new Dictionary<string, object> { { xPath, value } }, false);
            }
            else
            {
                dataToValuesService.SetValueByXPath(loadedData, xPath, value);
            }
        }
        public string NameSeparator => ".";
        public object GetValueByName(string name)
        {
            // Converts name separators to XPath separators and roots the path. A path that does
            // not already start with loadedDataXPath is nested under it, so a relative name such
            // as "Header.Number" resolves inside the loaded data.
            var xPath = XPathExtensions.JoinWithRoot(name.Replace(NameSeparator, XPathExtensions.Separator));

            // dodawanie np. ".Header"
            if (!xPath.StartsWith(loadedDataXPath))
                xPath = XPathExtensions.JoinWithRoot(loadedDataXPath, xPath);

            return GetValueByXPath(xPath);
        }

        public bool IsPermission(string name)
        {
            // A missing permission list or an unknown name gives false. Ids are matched ignoring
            // case, and the first match wins.
            return GetPermission(name)?.Access ?? false;
        }
        public PermissionData GetPermission(string name)
        {
            return permisionsData?.FirstOrDefault(x => string.Equals(x.Id, name, StringComparison.OrdinalIgnoreCase));
        }

        public object GetDictValue(string name)
        {
            // A null or empty name gives an empty string, not null.
            if (string.IsNullOrEmpty(name))
                return string.Empty;

            bool isServerCall = false;
            // A leading "!" is stripped and allows a server call. "!Total" first looks up "Total"
            // locally, and only if it is absent runs GetPropertyValue with PropertyName "Total".
            if (name.StartsWith("!"))
            {
                name = name.Substring(1);
                isServerCall = true;
            }
            if (_formStateDictionaryManager.TryGetValue(name, out var value))
            {
                return value;
            }
            else if (isServerCall)
            {
                var paramsDict = GetOperationParams("GetPropertyValue", new Dictionary<string, object>() { { "PropertyName", name } });
                ExecuteOperationArgs execArgs = new ExecuteOperationArgs(loadedDataXPath, "GetPropertyValue", loadedData, paramsDict);
                OperationResult opRes = ExecuteOperation(execArgs);
                // The value is read back from the local dictionary after the operation, so the
                // answer counts only if the operation stored it there.
                if (!opRes.IsError && _formStateDictionaryManager.TryGetValue(name, out value))
                {
                    return value;
                }
            }
            // Every miss, including names without "!", yields an empty string.
            return string.Empty;
        }

        public object GetWorkParameterValue(string parameterId)
        {
            return workParametersService.GetWorkParameterValue(parameterId);
        }

        /// <summary>
        /// Wywołanie data funkcji.
        /// </summary>
        public object InvokeDataFunction(string function, string parameter)
        {
            // Function names are compared exactly and case-sensitively, and an unknown function
            // gives null. $Dictionary goes through GetDictValue, so a "!" parameter can trigger a
            // server call.
            if (function.Equals("$Permission"))
            {
                return IsPermission(parameter);
            }
            else if (function.Equals("$WorkParameter"))
            {
                return GetWorkParameterValue(parameter);
            }
            else if (function.Equals("$Dictionary"))
            {
                return GetDictValue(parameter);
            }
            return null;
        }

        /// <summary>
        /// Pobiera wartość zmiennej użytkownika zdefiniowanej przez klienta.
        /// </summary>
        /// <param name="name">Nazwa zmiennej.</param>
        public bool TryGetVariableValue(string name, out object value)
        {
            value = null;
            // Only these three names are recognised, and they return true even when the value is
            // null. For example, $ModuleCode without application info returns true with null,
            // while any other name returns false.
            switch (name)
            {
                case "$IsEdited":
                    value = IsEditMode;
                    return true;
                case "$IsNew":
                    value = IsNewData();
                    return true;
                case "$ModuleCode":
                    value = applicationInfo?.ModuleCode;
                    return true;
            }

            return false;
        }

        public void StoreDictionaryValues(Dictionary<string, object> values)
        {
            _formStateDictionaryManager.StoreValues(values, true, false);
        }

        /// <summary>
        /// Modyfikuje/sprawdza właściwość SettingsKeyName.
        /// </summary>
        /// <param name="value">Wartość do ustawienia.</param>
        private bool ModifyAttribute_SettingsKeyName(object value)
        {
            // The name is assigned only when the text differs, and a null value sets a null name.
            var stringValue = value?.ToString();
            if (!string.Equals(RootItem.SettingsKeyName, stringValue))
                RootItem.SettingsKeyName = stringValue;
            return true;
        }
        /// <summary>
        /// Modyfikuje/sprawdza właściwość HelpTopic.
        /// </summary>
        /// <param name="value">Wartość do ustawienia.</param>
        private bool ModifyAttribute_HelpTopic(object value)
        {
            // The value is not used; only the HelpTopic change notification is raised.
            OnPropertyChanged("HelpTopic");
            return true;
        }
        /// <summary>
        /// Modyfikuje/sprawdza właściwość HeaderInfo.
        /// </summary>
        /// <param name="value">Wartość do ustawienia.</param>
        private bool ModifyAttribute_HeaderInfo(object value)
        {
            var stringValue = value?.ToString();
            // The value's text becomes the root item's VisibleName, and then a HeaderInfo change
            // is raised.
            RootItem.VisibleName = stringValue;
            OnPropertyChanged("HeaderInfo");
            return true;
        }

        public bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            return true;
        }

        public bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            // Needs a "Source" entry that is a UIItem, otherwise false. The attribute is written
            // into the UI metadata element for the source's XPathUI, and the caller's dictionary
            // receives the refreshed UIMetadata. An exception in this step is swallowed, so root
            // handling below still runs.
            if (parameters.TryGetValue("Source", out var source))
            {
                if (source is UIItem sourceUIItem)
                {
                    try
                    {
                        var element = xUIMetadata.GetElement(sourceUIItem.XPathUI);
                        if (element != null)
                        {
                            element.SetAttributeValue(attribute, value);
                            uiMetadata_.AcceptChanges();
                            parameters["UIMetadata"] = GetUIMetadata(sourceUIItem.XPathUI);
                        }
                    }
                    catch (Exception)
                    { }
                    // Returns true only for the root item and the three attributes handled below.
                    // Other items or attributes return false even when their UI metadata was
                    // updated.
                    if (sourceUIItem == RootItem)
                    {
                        if (string.Equals(attribute, "SettingsKeyName"))
                        {
                            return ModifyAttribute_SettingsKeyName(value);
                        }
                        else if (string.Equals(attribute, "HelpTopic"))
                        {
                            return ModifyAttribute_HelpTopic(value);
                        }
                        else if (string.Equals(attribute, "VisibleName"))
                        {
                            return ModifyAttribute_HeaderInfo(value);
                        }
                    }
                }
            }
            return false;
        }

        public bool CanExecuteOperation(UIItem uiItem, DataOperation operation)
        {
            try
            {
                // Tags are joined with commas into one string for the parameters, so tags A and B
                // become "A,B". Any exception is logged silently and gives false.
                var uiItemParams = GetOperationParams(operation.OperationName, uiItem, string.Join(",", operation.Tags));
                var execArgs = new ExecuteOperationArgs(operation.DataXPath, operation.OperationName, loadedData, uiItemParams);
                return CanExecuteOperation(execArgs);
            }
            catch (Exception e) { HandleException(e, true); }
            return false;
        }

        public void ExecuteOperation(UIItem uiItem, DataOperation operation)
        {
            // Does no permission check of its own; the overloads below call CanExecuteOperation
            // before it.
            OperationCommandExecuted(uiItem, operation, null);
        }

        /// <summary>
        /// Wykonanie kontynuacji.
        /// </summary>
        public bool ExecuteOperation(Continuation continuation)
        {
            // Uses the first UI item bound to the continuation's data path, and the operation
            // takes that item's XPath. The link type is copied both as a value and as a string,
            // but only when it is set.
            var uiItem = GetUIItemsByXPath(continuation.DataXPath).FirstOrDefault();
            if (uiItem != null)
            {
                var dataOperation = new DataOperation(uiItem.XPath, continuation.OperationName, continuation.Tags);
                if (continuation.LinkType.HasValue)
                {
                    dataOperation.LinkType = continuation.LinkType;
                    dataOperation.LinkTypeString = continuation.LinkType.ToString();
                }

                if (CanExecuteOperation(uiItem, dataOperation))
                {
                    ExecuteOperation(uiItem, dataOperation);
                    return true;
                }
            }
            // False when no UI item matches or the operation may not run.
            return false;
        }

        public bool ExecuteOperation(UIItem uiItem, string operationName, object tags = null)
        {
            var uiItemOperation = new DataOperation(uiItem.XPath, operationName, tags);
            if (CanExecuteOperation(uiItem, uiItemOperation))
            {
                ExecuteOperation(uiItem, uiItemOperation);
                return true;
            }
            return false;
        }

        public bool ExecuteOperation(string operationName, string dataXPath = null, object tags = null)
        {
            // Without an explicit path the operation targets the loaded data, and no UI item
            // supplies parameters.
            dataXPath = dataXPath ?? loadedDataXPath;
            var uiItemOperation = new DataOperation(dataXPath, operationName, tags);
            if (CanExecuteOperation(null, uiItemOperation))
            {
                ExecuteOperation(null, uiItemOperation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sprawdza czy operacja może zostać wykonana.
        /// </summary>
        public bool CanExecuteOperation(ExecuteOperationArgs args)
        {
            // An unavailable operation gives false. Otherwise the result data may be
            // CanExecuteOperationResultData or a plain bool; a null result or any other data type
            // also gives false.
            if (IsDataOperationAvailable(args.DataXPath, args.OperationName))
            {
                OperationResult canRes = GetDataOperationsService(args.DataXPath).CanExecuteOperation(args);
                if (canRes != null)
                {
                    if (canRes.ResultData is CanExecuteOperationResultData result)
                    {
                        return result.Result;
                    }
                    else if (canRes.ResultData is bool)
                    {
                        return (bool)canRes.ResultData;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Wykonuje operację danych.
        /// </summary>
        /// <param name="args">Parametry operacji.</param>
        /// <param name="errorHandling">Czy wystąpienie błędów w operacji ma skutkować komunikatem błędu.</param>
        /// <returns>Rezultat operacji.</returns>
        public OperationResult ExecuteOperation(ExecuteOperationArgs args, bool errorHandling)
        {
            try
            {
                // Null is returned both when the operation may not run and when it throws. Callers
                // cannot tell the two cases apart; an exception is logged and, with errorHandling, reported.
                if (!CanExecuteOperation(args))
                {
                    return null;
                }

                // Runs only after CanExecuteOperation has approved the same args.
                var opResult = ExecuteOperationImplementation(args);

                // With errorHandling, messages are logged and raised as events rather than thrown.
                if (errorHandling)
                {
                    HandleOperationResult(opResult);
                }

                return opResult;
            }
            catch (Exception ex)
            {
                // With errorHandling the exception is also shown to the user; without it, it is
                // only logged.
                HandleException(ex, !errorHandling);
            }

            return null;
        }

        /// <summary>
        /// Tworzy parametry operacji.
        /// </summary>
        /// <param name="operationName">Nazwa operacji.</param>
        /// <param name="uiItem">UI Item z którego parametry są pobierane.</param>
        /// <param name="inputParams">Parametry wejściowe.</param>
        /// <returns>Kompletne argumenty operacji.</returns>
        public ExecuteOperationArgs CreateExecuteOperationArgs(string operationName, UIItem uiItem, Dictionary<string, object> inputParams)
        {
            // Parameters reflect the current edit mode. The data comes from GetData4Operation, and
            // the operation always targets loadedDataXPath.
            var operationParams = GetOperationParams(operationName, uiItem, null, inputParams, IsEditMode);
            return new ExecuteOperationArgs(loadedDataXPath, operationName, GetData4Operation(operationName), operationParams);
        }

        #endregion

        #region IBusyIndicatorProvider Members

        /// <summary>
        /// Zdarzenie pojawiające się gdy zmienia się stan widoczności busy indicatora.
        /// </summary>
        public event Action<bool> BusyIndicatorVisibilityChanged;

        /// <summary>
        /// Pokaż BusyIndicator.
        /// </summary>
        public void ShowBusyIndicator()
        {
            // Raised only when someone subscribes. There is no counting, so one Hide call sends
            // false even if Show was called several times.
            if (BusyIndicatorVisibilityChanged != null)
            {
                BusyIndicatorVisibilityChanged(true);
            }
        }

        /// <summary>
        /// Ukryj BusyIndicator.
        /// </summary>
        public void HideBusyIndicator()
        {
            if (BusyIndicatorVisibilityChanged != null)
            {
                BusyIndicatorVisibilityChanged(false);
            }
        }

        #endregion

        #region UpdateDuringEdit
        /// <summary>
        /// Czy planowana jest aktualizacja rekordu
        /// </summary>
        protected bool IsRecordUpdatePlanned => dispatcherUpdateTimer != null;

        /// <summary>
        /// Aktualny stan umożliwiający wykonanie operacji Update w trybie edycji
        /// </summary>
        private bool CanRunUpdate
        {
            // An update may run only in edit mode, when the frame is not reverting and the view
            // model is neither disposing nor disposed.
            get { return IsEditMode && !IsRevertingFrame && !IsDisposing && !IsDisposed; }
        }

        /// <summary>
        /// Czy można używać trybu update during edit
        /// </summary>
        private bool CanUpdateDuringEdit
        {
            // False without a root item, or when UpdateDuringEdit is not set to true.
            get { return RootItem?.UIMetadata.UpdateDuringEdit == true; }
        }

        /// <summary>
        /// Wyczyszcenie zobiektu dispatchera
        /// </summary>
        private void ClearUpdateDispatcher()
        {
            // Stops the timer and drops both the timer and the action under the lock, which makes
            // IsRecordUpdatePlanned false.
            lock (dispatcherUpdateLock)
            {
                dispatcherUpdateTimer?.Stop();
                dispatcherUpdateTimer = null;
                dispatcherUpdateAction = null;
            }
        }

        /// <summary>
        /// Utworzenie obiektu dispatchera
        /// </summary>
        private void CreateUpdateDispatcher(int latency, Action<bool> updateAction)
        {
            // Only one update can be planned at a time: a new one clears the previous timer, so
            // the earlier pending update is dropped without running.
            ClearUpdateDispatcher();
            dispatcherUpdateAction = updateAction;
            dispatcherUpdateTimer = new DispatcherTimer();
            dispatcherUpdateTimer.Interval = TimeSpan.FromMilliseconds(latency);
            // The Tick handler asks for an asynchronous run. The action built in
            // UpdateAndApplyData clears the dispatcher on its first run, so it does not run again.
            dispatcherUpdateTimer.Tick += (s, e) => {
                updateAction(true);
            };
            dispatcherUpdateTimer.Start();
        }

        /// <summary>
        /// Wykonanie aktualizacji rekordu
        /// </summary>
        private void RunUpdateDispatcher(bool forceUpdate, bool needBusyIndicator = true)
        {
            // Flushes a pending delayed update immediately. This is a no-op when updates during
            // edit are disabled.
            if (!CanUpdateDuringEdit)
            {
                return;
            }
            lock (dispatcherUpdateLock)
            {
                // The busy indicator is shown only when something will actually run: a planned
                // update or a forced one.
                var needBI = needBusyIndicator && (IsRecordUpdatePlanned || forceUpdate);
                try
                {
                    if (needBI)
                    {
                        ShowBusyIndicator();
                    }
                    // The pending action runs with false, meaning a synchronous run, and the
                    // dispatcher is then cleared. C# lock is re-entrant on the same thread, so the
                    // action's own lock on dispatcherUpdateLock does not block here.
                    if (IsRecordUpdatePlanned)
                    {
                        dispatcherUpdateAction?.Invoke(false);
                        ClearUpdateDispatcher();
                    }
                    else if (forceUpdate)
                    {
                        // With nothing planned, a forced run reloads synchronously without a
                        // finalize action.
                        UpdateAndApplyDataAsync(true, null, false);
                    }
                }
                finally
                {
                    if (needBI)
                    {
                        HideBusyIndicator();
                    }
                }
            }
        }

        /// <summary>
        /// Wykonanie aktualizacji rekordu
        /// </summary>
        private void UpdateAndApplyData(bool reloading, Action finalizeAction = null)
        {
            if (!CanUpdateDuringEdit)
            {
                return;
            }
            // Latency is in milliseconds. Latency 0 runs at once synchronously and −1 runs at once
            // asynchronously. For new data, 500 runs at once synchronously, and for an existing
            // record it waits 500 ms.
            var latency = RootItem.UIMetadata.UpdateDuringEditLatency;
            if (latency <= 0 || IsNewData())
            {
                UpdateAndApplyDataAsync(reloading, finalizeAction, latency < 0);
            }
            else
            {
                lock (dispatcherUpdateLock)
                {
                    // Each call restarts the timer, so edits inside the latency window collapse
                    // into one update that uses the last call's reloading and finalizeAction.
                    CreateUpdateDispatcher(latency, (runAsynchronously) =>
                    {
                        lock (dispatcherUpdateLock)
                        {
                            // Runs only while this update is still planned, so an update already
                            // flushed or cleared is not repeated.
                            if (dispatcherUpdateTimer != null)
                            {
                                ClearUpdateDispatcher();
                                // Rechecked when the timer fires: if edit mode ended or disposal
                                // began during the delay, the planned update is dropped.
                                if (CanRunUpdate)
                                {
                                    UpdateAndApplyDataAsync(reloading, finalizeAction, runAsynchronously);
                                }
                            }
                        }
                    });
                }
            }
        }
        #endregion
    }
}
