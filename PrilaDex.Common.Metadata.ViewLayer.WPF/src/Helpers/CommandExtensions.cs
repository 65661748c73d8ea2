/*
 * Extension methods that raise change notifications on a plain ICommand by testing its runtime
 * type. Commands of any other type are ignored without error.
 */
using Prism.Commands;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class CommandExtensions
    {
        public static void RaiseCanExecuteChanged(this ICommand command)
        {
            // The plugin wrapper is tested before the delegate command, so a wrapped command is
            // notified through its wrapper.
            if (command is CommandWrapperPlugin<RendererControlViewModel> wrapper)
            {
                wrapper.RaiseCanExecuteChanged();
            }
            else if (command is DelegateCommandBase delegateCommand)
            {
                delegateCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Only plugin wrappers carry visibility notifications, so for every other command this
        /// does nothing.
        /// </summary>
        public static void RaiseIsVisibleChanged(this ICommand command)
        {
            (command as CommandWrapperPlugin<RendererControlViewModel>)?.RaiseIsVisibleChanged();
        }

        public static void RaiseIsVisibleContextMenuChanged(this ICommand command)
        {
            (command as CommandWrapperPlugin<RendererControlViewModel>)?.RaiseIsVisibleContextMenuChanged();
        }
    }
}
