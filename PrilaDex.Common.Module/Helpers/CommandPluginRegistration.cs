using System;
using System.Windows.Input;
using Prism.Ioc;
using Prism.Unity;
using PrilaDex.App.Interfaces.Commands;
using Unity;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds command plugins (and separators) to the card index whose rows are of type T: named
    /// ICommandPlugin&lt;T&gt; registrations, as the modules register theirs (command, header, image), which
    /// the card index's view model takes as an array. The first flag tells whether the toolbar shows the
    /// command, the second whether the context menu does; both are asked each time a card index is built.
    /// The gestures become the plugin's input bindings, which the card index reads for its shortcuts.
    /// </summary>
    public static class CommandPluginRegistration
    {
        /// <summary>
        /// The plugin is registered under its header.
        /// </summary>
        public static void RegisterCommandPlugin<T>(this IContainerProvider containerProvider, string headerInfo, string imageSourceName,
            ICommand command, Func<bool> firstFlag, Func<bool> secondFlag, params InputGesture[] inputGestures)
        {
            Register<T>(containerProvider, headerInfo, headerInfo, imageSourceName, command, firstFlag, secondFlag, inputGestures);
        }

        /// <summary>
        /// Separators share their header ("-"), so each is registered under its own name.
        /// </summary>
        public static void RegisterCommandPluginSeparator<T>(this IContainerProvider containerProvider, string name, string headerInfo,
            string imageSourceName, ICommand command, Func<bool> firstFlag, Func<bool> secondFlag)
        {
            Register<T>(containerProvider, name, headerInfo, imageSourceName, command, firstFlag, secondFlag);
        }

        private static void Register<T>(IContainerProvider containerProvider, string name, string headerInfo, string imageSourceName,
            ICommand command, Func<bool> isVisible, Func<bool> isVisibleInContextMenu, params InputGesture[] inputGestures)
        {
            containerProvider.GetContainer().RegisterFactory<ICommandPlugin<T>>(name, container =>
            {
                var plugin = new CommandWrapperPlugin<T>(command)
                {
                    HeaderInfo = headerInfo,
                    ImageSourceName = imageSourceName,
                    IsVisible = isVisible(),
                    IsVisibleInContextMenu = isVisibleInContextMenu(),
                };
                foreach (var gesture in inputGestures)
                {
                    plugin.InputBindings.Add(gesture is KeyGesture keyGesture ? new KeyBinding(command, keyGesture)
                        : gesture is MouseGesture mouseGesture ? new MouseBinding(command, mouseGesture)
                        : new InputBinding(command, gesture));
                }
                return plugin;
            });
        }
    }
}
