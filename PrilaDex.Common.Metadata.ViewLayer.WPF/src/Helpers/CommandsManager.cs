/*
 * Builds WPF commands for UI data operations and tracks each one as a CommandItem. The item
 * evaluates the operation's condition expressions to decide whether the command is enabled,
 * whether it is shown, and why it is disabled. Initialize must run first, because it supplies the
 * callbacks that run an operation and answer whether it may run when no conditions are defined.
 * Both factory methods register their item through AddItem and give it a RaiseAction. That action
 * raises CanExecuteChanged, or calls an external handler, and the resulting CanExecute call
 * recalculates the conditions and pushes visibility and read-only reasons onto the command's
 * owner.
 */
using Prism.Commands;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.Common.Application;
using PrilaDex.Common.Controls.Commands;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class CommandsManager : CalculatingConditionsManager
    {
        /// <summary>
        /// Runs the operation itself; only Execute calls it.
        /// </summary>
        private Action<UIItem, DataOperation, CardIndexCommandParam> OperationCommandExecuted;
        /// <summary>
        /// Consulted when an operation defines no conditions; its result may be null.
        /// </summary>
        private Func<UIItem, UIDataOperation, OperationResult> CanExecuteOperationCommand;

        /// <summary>
        /// Stores both callbacks before initializing the base with the data provider, so they are
        /// in place for any later evaluation.
        /// </summary>
        public void Initialize(IFormDataProvider dataProvider,
            Action<UIItem, DataOperation, CardIndexCommandParam> operationCommandExecuted,
            Func<UIItem, UIDataOperation, OperationResult> canExecuteOperationCommand)
        {
            OperationCommandExecuted = operationCommandExecuted;
            CanExecuteOperationCommand = canExecuteOperationCommand;
            Initialize(dataProvider);
        }

        /// <summary>
        /// Guards the check-and-set of isOperationExecuting, so that two concurrent calls cannot
        /// both start an operation.
        /// </summary>
        private object lockObj = new object();

        private bool isOperationExecuting = false;

        /// <summary>
        /// Skips the call while another operation is still running. This also covers a command
        /// triggered from inside a running callback on the same thread: the lock is re-entrant
        /// there, but the flag is already set.
        /// </summary>
        private void Execute(CardIndexCommandParam param, UIItem parent, UIDataOperation operation, object commandOwner)
        {
            lock (lockObj)
            {
                if (isOperationExecuting)
                    return;
                else
                    isOperationExecuting = true;
            }
            try
            {
                (commandOwner as ButtonItem)?.SetLastUsed();
                OperationCommandExecuted(parent, operation, param);
            }
            finally
            {
                // Cleared in finally so that an exception thrown by the callback does not block
                // every later command.
                isOperationExecuting = false;
            }
        }

        private bool CanExecute(CommandItem commandItem, UIItem parent, UIDataOperation operation, object commandOwner, bool hasContextMenu, bool isExternalHandling)
        {
            // Commands handled externally are always enabled, and their owner's visibility is left
            // untouched.
            if (isExternalHandling)
            {
                return true;
            }
            // Context-menu commands default to active and others to inactive. Inside a
            // begin-update scope nothing is evaluated, so these defaults stand.
            bool activeCommand = hasContextMenu;
            bool showCommand = true;
            string message = string.Empty;
            if (!BeginUpdateDataScope)
            {
                // Defined conditions take precedence over the callback. Without conditions, only
                // commands outside a context menu ask the callback.
                if (commandItem.HasDefinedConditions)
                {
                    commandItem.Calculate(out activeCommand, out showCommand, out message);
                }
                else if (!hasContextMenu)
                {
                    // The callback may return a detailed result that carries a reason, or a bare
                    // bool. A null result or any other data leaves the command inactive.
                    var result = CanExecuteOperationCommand(parent, operation);
                    if (result?.ResultData is CanExecuteOperationResultData canExecuteResult)
                    {
                        activeCommand = canExecuteResult.Result;
                        message = canExecuteResult.Reason;
                    }
                    else if (result?.ResultData is bool boolResult)
                    {
                        activeCommand = boolResult;
                    }
                    // An inactive operation stays visible but disabled unless HideWhenDisabled is
                    // set, in which case it is hidden.
                    showCommand = activeCommand || !operation.HideWhenDisabled;
                }
            }
            // The reason is kept only while the command is inactive, so an enabled control shows
            // no read-only reason.
            var readOnlyReason = activeCommand ? null : message;
            // Visibility goes to the owner: a button, a context-menu operation, or otherwise the
            // plugin wrapper, which also gets a tooltip.
            if (commandOwner is ButtonItem bItem)
            {
                bItem.SetVisible(showCommand);
                bItem.ReadOnlyReason = readOnlyReason;
            }
            else if (commandOwner is CardIndexMenuOperation menuOwner)
            {
                menuOwner.IsVisibleInContextMenu = showCommand;
            }
            else if (commandItem.Command is CommandWrapperPlugin<RendererControlViewModel> wrapper)
            {
                wrapper.ToolbarTipContent = TooltipTextHelper.PrepareTooltipText(readOnlyReason,
                    operation.Description, operation.KeyGestureDisplayText ?? operation.KeyGestureText);
                wrapper.IsVisible = wrapper.IsVisibleInContextMenu = showCommand;
            }
            // Both a hidden command and a shown-but-inactive one report false.
            return activeCommand && showCommand;
        }

        /// <summary>
        /// Executing a command built for a context menu does nothing here; only its can-execute
        /// evaluation runs.
        /// </summary>
        private DelegateCommand<CardIndexCommandParam> CreateDelegateCommand(CommandItem commandItem, UIItem parent, UIDataOperation operation, object commandOwner,
            bool hasContextMenu, bool isExternalHandling)
        {
            return new DelegateCommand<CardIndexCommandParam>(x =>
            {
                if (!hasContextMenu)
                {
                    Execute(x, parent, operation, commandOwner);
                }
            },
            x => CanExecute(commandItem, parent, operation, commandOwner, hasContextMenu, isExternalHandling));
        }

        /// <summary>
        /// Returns a plain delegate command. The item's fallback treats a null callback result as
        /// false.
        /// </summary>
        public DelegateCommand<CardIndexCommandParam> CreateCommand(UIItem parent, UIDataOperation operation, object commandOwner = null, Action externalHandling = null, string relatedXPath = null)
        {
            var item = new CommandItem(parent, operation, () => CanExecuteOperationCommand(parent, operation)?.CanExecute ?? false, relatedXPath);
            var wrapper = CreateDelegateCommand(item, parent, operation, commandOwner, false, externalHandling != null);

            // Command is set before AddItem, so the item is complete when it is registered.
            item.Command = wrapper;
            if (externalHandling != null)
            {
                // An external handler replaces raising CanExecuteChanged, so this command is never
                // re-queried by the item.
                item.RaiseAction = _ =>
                {
                    externalHandling();
                };
            }
            else
            {
                item.RaiseAction = _ =>
                {
                    wrapper.RaiseCanExecuteChanged();
                };
            }
            AddItem(item);
            return wrapper;
        }

        /// <summary>
        /// Like CreateCommand, but wraps the command in a plugin that has a key gesture, optional
        /// context menu and optional toggle state.
        /// </summary>
        public RendererControlCommandWrapperPlugin<RendererControlViewModel> CreateCommandPlugin(UIItem parent, UIDataOperation operation, CardIndexContextMenu contextMenu,
            object commandOwner = null, Func<bool?> getStartupState = null, Action externalHandling = null, string relatedXPath = null)
        {
            // Empty when the operation has no state. That empty name turns off state syncing below
            // and is also passed to AddItem.
            string stateVarName = operation.HasState ? GetDictVarName(operation.StateParameterName) : string.Empty;
            var item = new CommandItem(parent, operation, () => CanExecuteOperationCommand(parent, operation)?.CanExecute ?? false, relatedXPath);
            var wrapper = new RendererControlCommandWrapperPlugin<RendererControlViewModel>(
                CreateDelegateCommand(item, parent, operation, commandOwner, contextMenu != null, externalHandling != null),
                null,
                null,
                contextMenu,
                KeyGestureHelper.ConvertFromString(operation.KeyGestureText));

            item.Command = wrapper;
            if (externalHandling != null)
            {
                item.RaiseAction = _ =>
                {
                    externalHandling();
                };
            }
            else
            {
                item.RaiseAction = _ =>
                {
                    // A button inside a multi-button group is evaluated directly and made visible
                    // when its conditions show it. It is never hidden here.
                    if (commandOwner is ButtonItem bItem && bItem.MultiButtonParent != null)
                    {
                        item.Calculate(out bool _, out bool visible, out string _);
                        if (visible)
                        {
                            bItem.SetVisible(true);
                        }
                    }
                    // UIItem owners refresh through the wrapper. Other owners refresh only the
                    // inner delegate command.
                    if (commandOwner is UIItem)
                    {
                        wrapper.RaiseCanExecuteChanged();
                    }
                    else
                    {
                        wrapper.WrappedCommand.RaiseCanExecuteChanged();
                    }
                    if (!string.IsNullOrEmpty(stateVarName))
                    {
                        // A stored value that is not a bool becomes null. When no value is stored,
                        // the startup-state supplier is used instead.
                        if (Data.ContainsKey(stateVarName))
                        {
                            wrapper.State = Data[stateVarName] as bool?;
                        }
                        else
                        {
                            wrapper.State = getStartupState();
                        }
                    }
                };
            }
            AddItem(item, stateVarName);
            return wrapper;
        }

        /// <summary>
        /// Holds one command together with its operation and computes enabled, visible and message
        /// from the base class's per-expression results.
        /// </summary>
        protected class CommandItem : CalculatingConditionsManager.ConditionItem
        {
            private UIDataOperation Operation { get; set; }

            private Func<bool> CanExecuteOperationCommand;

            /// <summary>
            /// Used as the condition list when the operation defines none, so such items still
            /// depend on the edited-state expression.
            /// </summary>
            private static IList<string> DefaultCommandDependency = new List<string>
            {
                "$IsEdited eq true"
            };

            public ICommand Command;

            protected override IEnumerable<string> Conditions => HasDefinedConditions ? Operation.UIOperationConditions?.Select(x => x.Expression) : DefaultCommandDependency;

            /// <summary>
            /// True only when the operation is set and has at least one condition.
            /// </summary>
            public bool HasDefinedConditions => (Operation?.UIOperationConditions?.Count() ?? 0) > 0;

            public CommandItem(UIItem parent, UIDataOperation operation, Func<bool> canExecuteOperationCommand, string relatedXPath) : base(parent)
            {
                Operation = operation;
                CanExecuteOperationCommand = canExecuteOperationCommand;
                RelatedXPath = relatedXPath;
            }

            /// <summary>
            /// Combines every condition's computed result with AND, so this needs Evaluate to have
            /// run first; Calculate does that. Without conditions it uses the callback, and a
            /// missing callback counts as true.
            /// </summary>
            public bool CalculateActiveCondition()
            {
                var result = true;
                if (HasDefinedConditions)
                {
                    foreach (var condition in Operation.UIOperationConditions)
                    {
                        result &= ComputedSubResults[condition.Expression];
                    }
                }
                else
                {
                    result = CanExecuteOperationCommand?.Invoke() ?? true;
                }
                return result;
            }

            public bool CalculateShowCondition()
            {
                var result = true;
                if (HasDefinedConditions)
                {
                    foreach (var condition in Operation.UIOperationConditions)
                    {
                        // A condition's own HideWhenDisabled of true wins; false falls back to the
                        // operation's flag. For example, with the condition flag false and the
                        // operation flag true, a failing expression hides the command.
                        var hideWhenDisabled = condition.HideWhenDisabled ? condition.HideWhenDisabled : Operation.HideWhenDisabled;
                        result &= ComputedSubResults[condition.Expression] || !hideWhenDisabled;
                    }
                }
                return result;
            }

            /// <summary>
            /// Joins the messages of failed conditions, one per line, leaving out conditions marked
            /// to hide and empty messages.
            /// </summary>
            public string GetMessage()
            {
                var messageBuilder = new StringBuilder();
                if (HasDefinedConditions)
                {
                    foreach (var condition in Operation.UIOperationConditions)
                    {
                        if (!ComputedSubResults[condition.Expression] && !condition.HideWhenDisabled && !string.IsNullOrEmpty(condition.Message))
                        {
                            if (messageBuilder.Length > 0)
                            {
                                messageBuilder.AppendLine();
                            }
                            messageBuilder.Append(condition.Message);
                        }
                    }
                }
                return messageBuilder.ToString();
            }

            public void Calculate(out bool activeCommand, out bool showCommand, out string message)
            {
                // Evaluate runs first so the three results below read fresh sub-results.
                Evaluate();
                activeCommand = CalculateActiveCondition();
                showCommand = CalculateShowCondition();
                message = GetMessage();
            }

            public override void Dispose()
            {
                base.Dispose();
                Operation = null;
            }
        }
    }
}
