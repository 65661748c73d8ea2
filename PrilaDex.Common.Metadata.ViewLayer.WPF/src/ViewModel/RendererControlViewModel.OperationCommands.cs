/*
 * Builds the renderer's buttons, global key-binding commands and context-menu entries from
 * operation UI metadata, and wraps availability checks, command execution and value-changed
 * handling around the shared lockOperation monitor. Each builder resolves an operation's details
 * from its XPathUI, picks the item type from the metadata node name, attaches a command from
 * CommandsManager and registers the result with AttributeModificationManager so that metadata
 * changes can reach it later. Multi-buttons and context menus recurse into their metadata Fields
 * to build their children. Validation first runs locally, or leaves it to a server "Validation"
 * operation when one exists, then merges server messages and raises ProcessValidationResults so
 * that a handler can show them and cancel. Chained operations come from a UIDataOperation's
 * NextOperations list, which is addressed by index.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Context;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Grid;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Messages.Titles;
using PrilaDex.App.Interfaces.Messages.Titles.DTO;
using PrilaDex.App.Interfaces.Messages.Titles.Enums;
using PrilaDex.App.Interfaces.WpfFrames.Enums;
using PrilaDex.Common.Application.Helpers;
using PrilaDex.Common.Application.Helpers.BannerLoader;
using PrilaDex.Common.Controls.DTO;
using PrilaDex.Common.Controls.Enums;
using PrilaDex.Common.Controls.Images;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Tools.Enums;
using PrilaDex.Common.Tools.Helpers.Messages;
using PrilaDex.Common.Wpf.Behaviors;
using PrilaDex.Common.Wpf.Extensions;
using PrilaDex.Common.Wpf.Helpers;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Common.Wpf.WindowLoader;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Interfaces.Frames.Backward;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.XPath;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Klasa modelu widoku przechowująca meteadana rendereingu z serwer'a i używająca ich do wyświetlenia formularza/listy
    /// </summary>
    public partial class RendererControlViewModel : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor,
        IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
    {
        /// <summary>
        /// Returns null when no operation details are found, when the node name does not parse to
        /// UIMetadataNodes, or when the node is neither UIDataOperation nor UIMultiButton.
        /// </summary>
        protected ButtonItem CreateButton(UIItem item, DataMetadataExt metadata, bool isFormButton, Action externalHandling = null, string relatedXPath = null)
        {
            ButtonItem button = null;
            UIDataOperation operationDetails = GetOperationUIMetadata(metadata.XPathUI, null);

            if (operationDetails != null && Enum.TryParse<UIMetadataNodes>(operationDetails.NodeName, out var metadataNode))
            {
                // The full UI metadata is looked up only for a non-empty XPathUI. It is handed to
                // the button and also kept on the button's UIMetadata property.
                UIMetadata operationUIMetadata = !string.IsNullOrEmpty(metadata.XPathUI) ? GetUIMetadata(metadata.XPathUI, null) : null;

                if (metadataNode == UIMetadataNodes.UIDataOperation)
                {
                    if (!string.IsNullOrEmpty(operationDetails.IconName))
                    {
                        // With an icon, form buttons get the icon-and-text variant, though with an
                        // empty text argument. Other buttons get the icon-only variant. Without an
                        // icon, a plain button uses DisplayName.
                        if (isFormButton)
                        {
                            button = new ButtonWithIconAndTextItem(operationDetails.OperationName, operationDetails.IconName,
                                string.Empty, null, operationDetails, operationUIMetadata)
                            { Style = operationDetails.Style };
                        }
                        else
                        {
                            button = new ButtonWithIconItem(operationDetails.OperationName, operationDetails.IconName,
                                null, operationDetails, operationUIMetadata)
                            { Style = operationDetails.Style };
                        }
                    }
                    else
                    {
                        button = new ButtonItem(operationDetails.OperationName, operationDetails.DisplayName,
                            null, operationDetails, operationUIMetadata)
                        { Style = operationDetails.Style };
                    }

                    // The command is built after the button exists because the button itself is
                    // passed to the plugin. The externalHandling and relatedXPath arguments reach
                    // the command only here, at the top level.
                    button.Command = CommandsManager.CreateCommandPlugin(item, operationDetails,
                        null, button, null, externalHandling, relatedXPath);
                    button.UIMetadata = operationUIMetadata;
                    button.XPathUI = metadata.XPathUI;
                    button.XPath = operationDetails.DataXPath;
                    // Key gestures are set only on form buttons. KeyGestureText is parsed into a
                    // KeyGesture, while KeyGestureDisplayText is kept for display only.
                    if (isFormButton)
                    {
                        button.KeyGestureText = operationDetails.KeyGestureText;
                        button.KeyGestureDisplayText = operationDetails.KeyGestureDisplayText;
                        button.KeyGesture = KeyGestureHelper.ConvertFromString(operationDetails.KeyGestureText);
                    }
                }
                else if (metadataNode == UIMetadataNodes.UIMultiButton)
                {
                    button = new MultiButtonItem(operationDetails, operationUIMetadata)
                    { XPathUI = metadata.XPathUI };
                    // Each child is built as a form button through this same method, without
                    // externalHandling or relatedXPath. Null results, from unsupported nodes, are
                    // skipped. Each child registers itself with AttributeModificationManager in
                    // its own call, and the parent registers afterwards.
                    foreach (var dataMetadataExt in metadata.Fields)
                    {
                        var b = CreateButton(item, dataMetadataExt, true);
                        if (b != null)
                        {
                            button.ButtonItems.Add(b);
                            b.MultiButtonParent = button as MultiButtonItem;
                        }
                    }
                }

                if (button != null)
                {
                    // Registration makes the button reachable by later attribute modifications.
                    // Unbuilt nodes are not registered.
                    AttributeModificationManager.RegisterModifier(button);
                }
            }

            return button;
        }

        /// <summary>
        /// Produces an item only for UIKeyBinding nodes; anything else yields null. DisplayName
        /// doubles as the hierarchy name, test id and header, and the sub-operation list starts
        /// empty.
        /// </summary>
        protected CardIndexMenuOperation CreateGlobalCommand(ComplexUIItem item, DataMetadataExt metadata)
        {
            UIDataOperation operationDetails = GetOperationUIMetadata(metadata.XPathUI, null);

            if (operationDetails != null && Enum.TryParse<UIMetadataNodes>(operationDetails.NodeName, out var metadataNode) && metadataNode == UIMetadataNodes.UIKeyBinding)
            {
                var commandItem = new CardIndexMenuOperation();
                commandItem.NameWithHierarchy = operationDetails.DisplayName;
                commandItem.TestId = operationDetails.DisplayName;
                commandItem.HeaderInfo = operationDetails.DisplayName;
                commandItem.HotKey = KeyGestureHelper.ConvertFromString(operationDetails.KeyGestureText);
                commandItem.InputGestureText = operationDetails.KeyGestureText;
                commandItem.CardIndexMenuOperations = new List<CardIndexMenuOperation>();
                commandItem.Command = CommandsManager.CreateCommand(item, operationDetails, commandItem);

                // The menu operation is wrapped in a CommandItem together with its details and UI
                // metadata, so that attribute modifications can act on the command.
                AttributeModificationManager.RegisterModifier(new CommandItem(commandItem, operationDetails, GetUIMetadata(metadata.XPathUI, null)));

                return commandItem;
            }
            return null;

        }

        /// <summary>
        /// Builds one context-menu entry and, for a UIContextMenu node, its whole subtree.
        /// parentDisplayName and parentTestIDPath carry the accumulated path into each recursive
        /// call. Nodes of any other type return null.
        /// </summary>
        protected CardIndexMenuOperation CreateMenuItem(ComplexUIItem item, DataMetadataExt metadata, string parentDisplayName = null, string parentTestIDPath = null)
        {
            CardIndexMenuOperation commandItem = null;
            UIDataOperation operationDetails = GetOperationUIMetadata(metadata.XPathUI, null);

            if (operationDetails != null && Enum.TryParse<UIMetadataNodes>(operationDetails.NodeName, out var metadataNode))
            {
                if (metadataNode != UIMetadataNodes.UIContextMenuOperation && metadataNode != UIMetadataNodes.UIContextMenu)
                {
                    return commandItem;
                }

                commandItem = new CardIndexMenuOperation();

                // Display names are chained with the "~/!" separator. For example, parent "Edit"
                // and child "Copy" give "Edit~/!Copy". The reassigned parameter is then passed to
                // the children.
                if (!string.IsNullOrEmpty(parentDisplayName))
                {
                    parentDisplayName += "~/!" + operationDetails.DisplayName;
                }
                else
                {
                    parentDisplayName = operationDetails.DisplayName;
                }

                // The root test id is "ContextMenu:" followed by DataXPath joined with the
                // operation name. Deeper levels append only their operation name to the parent's
                // test id.
                if (!string.IsNullOrEmpty(parentTestIDPath))
                {
                    parentTestIDPath = XPathExtensions.Join(parentTestIDPath, operationDetails.OperationName);
                }
                else
                {
                    parentTestIDPath = "ContextMenu:" + XPathExtensions.Join(operationDetails.DataXPath, operationDetails.OperationName);
                }

                commandItem.NameWithHierarchy = parentDisplayName;
                commandItem.TestId = parentTestIDPath;
                commandItem.HeaderInfo = operationDetails.DisplayName;
                commandItem.HotKey = KeyGestureHelper.ConvertFromString(operationDetails.KeyGestureText);
                // The shown shortcut prefers KeyGestureDisplayText and falls back to the raw
                // gesture text, which is also parsed into HotKey.
                commandItem.InputGestureText = operationDetails.KeyGestureDisplayText ?? operationDetails.KeyGestureText;
                commandItem.CardIndexMenuOperations = new List<CardIndexMenuOperation>();
                if (metadataNode == UIMetadataNodes.UIContextMenuOperation)
                {
                    // ExtraObject is set only for items other than RootItem, so root-level
                    // operations carry no extra object.
                    if (item != RootItem)
                    {
                        commandItem.ExtraObject = item;
                    }

                    commandItem.Command = CommandsManager.CreateCommand(item, operationDetails, commandItem);
                }
                else if (metadataNode == UIMetadataNodes.UIContextMenu)
                {
                    // A submenu gets a do-nothing command that can always execute. The entry stays
                    // enabled and its Command is non-null, so it passes the registration check
                    // below.
                    commandItem.Command = new DelegateCommand<CardIndexCommandParam>(p =>
                    {
                        // Brak wykonywania operacji dla menu kontekstowego
                    }, p => true);

                    foreach (var dataMetadataExt in metadata.Fields)
                    {
                        var cim = CreateMenuItem(item, dataMetadataExt, parentDisplayName, parentTestIDPath);
                        if (cim != null)
                        {
                            commandItem.CardIndexMenuOperations.Add(cim);
                        }
                    }
                }
                // Registration happens only when a command was actually assigned.
                if (commandItem.Command != null)
                {
                    AttributeModificationManager.RegisterModifier(new CommandItem(commandItem, operationDetails, GetUIMetadata(metadata.XPathUI, null)));
                }
            }
            return commandItem;
        }

        /// <summary>
        /// Raises PropertyChanged for ContextMenuItems, so that bindings re-read the menu.
        /// </summary>
        public void RefreshContextMenu()
        {
            OnPropertyChanged(nameof(ContextMenuItems));
        }

        /// <summary>
        /// Waits at most timeout milliseconds (500 by default) for lockOperation. If the lock stays
        /// busy, null is returned, the same value that CanExecuteOperationCommand gives for "no
        /// answer", instead of blocking the caller.
        /// </summary>
        private OperationResult SafeCanExecuteOperationCommand(UIItem uiItem, UIDataOperation operationDetails, int timeout = 500)
        {
            if (!Monitor.TryEnter(lockOperation, TimeSpan.FromMilliseconds(timeout)))
            {
                return null; // Przyjmuje się, że operacja niedostępna (zapobiegnięcie execution exception)
            }
            try
            {
                return CanExecuteOperationCommand(uiItem, operationDetails);
            }
            finally
            {
                Monitor.Exit(lockOperation);
            }
        }

        /// <summary>
        /// The execution is silently dropped while data is loading, or when lockOperation cannot be
        /// taken within the timeout. Otherwise it runs with the lock held and releases it even on
        /// exceptions.
        /// </summary>
        private void SafeOperationCommandExecuted(UIItem uiItem, DataOperation operation, CardIndexCommandParam obj, int timeout = 500)
        {
            if (loadingData || !Monitor.TryEnter(lockOperation, TimeSpan.FromMilliseconds(timeout)))
            {
                return;
            }

            try
            {
                OperationCommandExecuted(uiItem, operation, obj);
            }
            finally
            {
                Monitor.Exit(lockOperation);
            }
        }

        /// <summary>
        /// Unlike the other guarded calls, this one waits for lockOperation without a limit,
        /// retrying every timeout milliseconds. executingValueChangedOperation stays true for the
        /// whole call, including the wait, and is reset in finally.
        /// </summary>
        private void SafeExecuteValueChangedOperation(string propertyName, UIItem uiItem, string xPath, string valueChangedDataXPath,
            object newValue, object oldValue, bool? currentItemLock, int timeout = 500)
        {
            try
            {
                executingValueChangedOperation = true;

                var busy = false;
                while (!Monitor.TryEnter(lockOperation, TimeSpan.FromMilliseconds(timeout)))
                {
                    // Czeka aby operacja się zakończyła bo jedna checkbox-a wyłącza inny zanim skończy
                    // się wykonywać i pośrednio modyfikuje jego wartość 
                    if (!busy)
                    {
                        ShowBusyIndicator();
                        busy = true;
                    }
                }
                if (busy)
                {
                    HideBusyIndicator();
                }

                // When ChangeValueIfNeeded reports a change, the UI items are refreshed with
                // newValue under xPath, without the second flag, before the value-changed
                // operation runs.
                var (attributeResult, nValue) = ChangeValueIfNeeded(uiItem, xPath, newValue);
                if (attributeResult)
                {
                    var newValues = new Dictionary<string, object> { { xPath, newValue } };
                    UpdateUIItemsWithChangedData(newValues, false);
                }

                ExecuteValueChangedOperation(propertyName, uiItem, xPath, valueChangedDataXPath,
                    newValue, oldValue, currentItemLock);
            }
            finally
            {
                executingValueChangedOperation = false;
                Monitor.Exit(lockOperation);
            }
        }

        /// <summary>
        /// Returns null when DisplayName is null or "-", when no data-operations service exists for
        /// DataXPath, or when an exception occurs. Exceptions go to HandleException with true
        /// instead of propagating.
        /// </summary>
        private OperationResult CanExecuteOperationCommand(UIItem uiItem, UIDataOperation operationDetails)
        {
            try
            {
                if (operationDetails.DisplayName?.Equals("-") == false)
                {
                    var dataOperationsService = GetDataOperationsService(operationDetails.DataXPath);
                    if (dataOperationsService != null)
                    {
                        // The operation's tags are joined with commas into one string for
                        // GetOperationParams. The args also carry the currently loaded data.
                        var operationParams = GetOperationParams(operationDetails.OperationName, uiItem, string.Join(",", operationDetails.Tags));
                        var args = new ExecuteOperationArgs(operationDetails.DataXPath, operationDetails.OperationName, loadedData, operationParams);
                        return dataOperationsService.CanExecuteOperation(args);
                    }
                }
            }
            catch (Exception e)
            {
                HandleException(e, true);
            }

            return null;
        }
        /// <summary>
        /// Resets ValidationMessageResult to Unknown on every call, so an earlier Ignore choice
        /// does not carry over. With a null item nothing else happens.
        /// </summary>
        protected void ExecuteLocalValidation(UIItem uiItem)
        {
            using var perfom = new PerformanceMeterMAScope(nameof(ExecuteLocalValidation), uiItem?.XPath);
            ValidationMessageResult = PrilaDex.Common.Interfaces.MessageResult.Unknown;
            if (uiItem != null)
            {
                ClearValidationMessages(uiItem, false);
                // The item is validated locally when UseLocalValidation is set or the loaded data
                // offers no "Validation" operation. The local messages are then stored in
                // lastOperationResult. Otherwise the messages are only cleared and validation is
                // left to the server.
                if (UseLocalValidation || !IsDataOperationAvailable(loadedDataXPath, "Validation"))
                {
                    uiItem.Validate(uiItem, true);
                    lastOperationResult = new OperationResult(new ExecuteOperationArgs(loadedDataXPath, "Validation", null, null)) { Messages = uiItem.ValidationMessages };
                }
            }
        }

        /// <summary>
        /// Pobiera operację na podstawie indeksu
        /// </summary>
        /// <param name="operation">Podstawowa operacja</param>
        /// <param name="nextOpIndex">Numer operacji</param>
        /// <returns>Jeżlei nie podano indeksu operacji to pobierana jest operacja podstawowa</returns>
        /// <returns>Nazwa operacji lub pusty string jeżeli indeks nie pasuje</returns>
        private static string GetOperationName(DataOperation operation, byte? nextOpIndex)
        {
            if (nextOpIndex == null)
            {
                return operation.OperationName;
            }

            // Example: with two next operations, index 1 returns the second trimmed entry, and
            // index 2 returns an empty string.
            var operations = GetNextOperations(operation, nextOpIndex);
            if (operations == null || operations.Length == 0 || nextOpIndex >= operations.Length)
            {
                return string.Empty;
            }
            return operations[nextOpIndex.Value].Trim();
        }

        /// <summary>
        /// Pobiera operację na podstawie indeksu
        /// </summary>
        /// <param name="operation">Podstawowa operacja</param>
        /// <param name="nextOpIndex">Numer operacji</param>
        /// <returns>Jeżlei nie podano indeksu operacji to pobierana jest operacja podstawowa</returns>
        /// <returns>Nazwa operacji lub pusty string jeżeli indeks nie pasuje</returns>
        private static (string operationName, string operationPath) GetOperationNameAndPath(DataOperation operation, byte? nextOpIndex)
        {
            if (nextOpIndex == null)
            {
                return (operation.OperationName, operation.DataXPath);
            }

            var operations = GetNextOperations(operation, nextOpIndex);
            if (operations == null || operations.Length == 0 || nextOpIndex >= operations.Length)
            {
                return (string.Empty, string.Empty);
            }

            // An entry may carry a path. Its Parent becomes the operation path, falling back to
            // the base operation's DataXPath, and its last element becomes the name, falling back
            // to the whole entry.
            var opFullName = operations[nextOpIndex.Value];
            var opPath = opFullName.Parent();
            if (string.IsNullOrEmpty(opPath))
            {
                opPath = operation.DataXPath;
            }

            var opName = opFullName.GetLastElement();
            if (string.IsNullOrEmpty(opName))
            {
                opName = opFullName;
            }

            return (opName, opPath);
        }

        /// <summary>
        /// Wyszukuje tabeę operacji po indeksie
        /// </summary>
        /// <param name="operation">Podstawowa operacja</param>
        /// <param name="nextOpIndex"></param>
        /// <returns>Tabela rozdzielonych identyfikatorów<br/>
        /// Jeżeli brak następnych operacji to null</returns>
        private static string[] GetNextOperations(DataOperation operation, byte? nextOpIndex)
        {
            // nextOpIndex is used only in the error message. Any DataOperation other than
            // UIDataOperation throws ArgumentException.
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            switch (operation)
            {
                case UIDataOperation uiDataOperation:
                    if (string.IsNullOrWhiteSpace(uiDataOperation.NextOperations))
                    {
                        return null;
                    }
                    // Entries are split on the characters of _OperationNameSeparators, with empty
                    // pieces dropped, and each piece is trimmed. Indexes from callers therefore
                    // count only non-empty entries.
                    var operations = uiDataOperation.NextOperations.Split(_OperationNameSeparators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    operations = operations.Select(x => x.Trim()).ToArray();
                    return operations;
            }
            throw new ArgumentException($"Gdy argument '{nameof(nextOpIndex)}.{nextOpIndex.HasValue}' posiada wartość argument '{nameof(operation)}' musi być typu '{nameof(UIDataOperation)}'.", nameof(operation));
        }

        /// <summary>
        /// Obsługa wyniku walidacji wywołanej z serwera
        /// </summary>
        /// <param name="uiItem"></param>
        /// <param name="operation"></param>
        /// <param name="operationResult"></param>
        /// <param name="nextOpIndex"></param>
        /// <param name="shouldReturn">Lokalny parametr decydujący o zatrzymaniu operacji</param>
        /// <returns>true: wykonuj jak zawsze, false: zaniechaj </returns>
        protected bool HandleValidationResults(UIItem uiItem, DataOperation operation, OperationResult operationResult, byte? nextOpIndex, out bool shouldReturn)
        {
            // The messages are copied into a working list, so merging server messages does not
            // alter the item's own list.
            var validationMessages = new DataFieldMessagesList(uiItem.ValidationMessages);

            // rozszerzenie walidacji o wyniki z serwera
            if (operationResult?.Messages?.Count > 0)
            {
                operationResult.Messages.ForEach(x => validationMessages.Merge(x));

                // UI modifications task running alone
                Task.Factory?.StartNew(() =>
                {
                    foreach (var msg in operationResult.Messages)
                    {
                        var items = GetUIItemsByXPath(msg.XPath).ToList();
                        if (items.Count > 0)
                        {
                            items.ForEach(x => x.AddValidationMessage(msg, false));
                        }
                        else
                        {
                            uiItem.AddValidationMessage(msg, false);
                        }
                    }
                }).ContinueWith((t) => RootItem?.FireAllValidationMessages(false), uiTaskScheduler);
            }

            // Sprawdzanie korzystając z roboczej listy komunikatów
            var validationStatus = validationMessages.HighestSeverity;
            // Processing stops on an Error, or on a Warning unless the user has already chosen
            // Ignore. In that case the method returns false, and shouldReturn is the handler's
            // Cancel flag. When not cancelled, shouldReturn is true unless the first next
            // operation is Close.
            if (validationStatus.Equals(MessageSeverity.Error) || (validationStatus.Equals(MessageSeverity.Warning) && !ValidationMessageResult.Equals(PrilaDex.Common.Interfaces.MessageResult.Ignore)))
            {
                validationMessages = PrepareValidationMessages(validationMessages);
                shouldReturn = ShowValidation(uiItem, operation, operationResult, nextOpIndex, validationMessages);
                if (!shouldReturn)
                {
                    shouldReturn = !IsCloseTheNextOperation(operation);
                }

                return false;
            }

            shouldReturn = false;
            return true;
        }

        private bool IsCloseTheNextOperation(DataOperation operation)
        {
            if(operation is UIDataOperation uiDataOperation)
            {
                // The check is true only when the first non-empty entry, trimmed, equals "Close"
                // exactly, including its case.
                return !string.IsNullOrEmpty(uiDataOperation.NextOperations) && uiDataOperation.NextOperations.Split(_OperationNameSeparators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault().Trim().Equals("Close");
            }
            return false;
        }


        private DataFieldMessagesList PrepareValidationMessages(DataFieldMessagesList validationMessages)
        {
            var uniqueMessages = new Dictionary<string, bool>();

            // A text's flag is true when it is seen first or has an empty XPath, and false when it
            // repeats with an XPath. The last occurrence decides the flag.
            foreach (var validationMessage in validationMessages.Distinct())
            {
                if (string.IsNullOrEmpty(validationMessage.XPath) || !uniqueMessages.ContainsKey(validationMessage.Message))
                {
                    uniqueMessages[validationMessage.Message] = true;
                }
                else
                {
                    uniqueMessages[validationMessage.Message] = false;
                }
            }

            // Rozróżnienie wiadomości o tej samej treści
            foreach (var validationMessage in validationMessages.Where(x => !uniqueMessages[x.Message]).ToList())
            {
                var label = GetUIItemsByXPath(validationMessage.XPath).Where(x => !string.IsNullOrEmpty(x.Description)).FirstOrDefault();
                if (label != null)
                {
                    var strings = validationMessage.Message.Split(new string[] { ": " }, StringSplitOptions.RemoveEmptyEntries);
                    if (strings.Length == 2)
                    {
                        validationMessage.Message = label.Description + ": " + strings[1];
                    }
                }
            }

            return validationMessages;
        }
        /// <summary>
        /// The flag passed to the event args is false only when the base operation requires
        /// validation and the severity is below Error. Closing the validation view calls
        /// ValidationClosed with the same item, operation and index.
        /// </summary>
        private bool ShowValidation(UIItem uiItem, DataOperation operation, OperationResult operationResult, byte? nextOpIndex, PrilaDex.Common.Metadata.API.DTO.DataFieldMessagesList validationMessages)
        {
            var status = validationMessages.HighestSeverity;
            var validationInfoEventArgs = new ValidationInfoEventArgs(validationMessages, (a) => FocusItem(a),
                closeType => ValidationClosed(closeType, uiItem, operation, nextOpIndex), !IsRequiredValidation(operation.OperationName) || status.Equals(MessageSeverity.Error),
                "Kontrola poprawności danych");
            ProcessValidationResults?.Invoke(this, validationInfoEventArgs);
            // The result is whatever Cancel holds after the ProcessValidationResults handlers have
            // run.
            return validationInfoEventArgs.Cancel;
        }

        public bool IsRequiredValidation(string operationName)
        {
            return PrilaDex.Common.Metadata.API.Enums.CommonOperations.RequiredValidationOperations.Contains(operationName);
        }

        /// <summary>
        /// Runs under lockOperation, which the Safe wrappers may already hold; Monitor allows the
        /// same thread to take the lock again. uiItem must be non-null here, because its
        /// ValidationStatus is read directly.
        /// </summary>
        private (bool shouldReturn, PrilaDex.Common.Metadata.API.DTO.DataOperation validationDataOperation) DoValidation(UIItem uiItem, DataOperation operation, byte? nextOpIndex)
        {
            lock (lockOperation)
            {
                ExecuteLocalValidation(uiItem);
                string operationName = GetOperationName(operation, nextOpIndex);
                // Validation matters only when the resolved operation, which may be a next
                // operation, requires it and the item has errors, or when that operation is not
                // available on the server.
                if ((IsRequiredValidation(operationName) && uiItem.ValidationStatus == MessageSeverity.Error)
                    || !IsDataOperationAvailable(operation.DataXPath, operationName))
                {
                    // When the server offers a "Validation" operation, it is returned for the
                    // caller to run, with shouldReturn false. Otherwise the local results are
                    // handled here.
                    var validationDataOperation = GetDataOperation(operation.DataXPath, "Validation");
                    if (validationDataOperation != null)
                    {
                        // Przeniesione z wykonania operacji
                        return (false, validationDataOperation);
                    }
                    // A false result means errors or warnings were raised. The out flag then tells
                    // the caller whether to stop.
                    if (!HandleValidationResults(uiItem, operation, null, nextOpIndex, out var shouldReturn))
                    {
                        return (shouldReturn, null);
                    }
                }
                return (false, null);
            }
        }
    }
}
