using System;
using System.Windows.Input;
using Prism.Ioc;

namespace PrilaDex.Common.Module.Helpers
{
    /// <summary>
    /// Adds command plugins (and separators) to the card index whose rows are of type T. What the
    /// two flags mean and how the card index picks the plugins up is not in the checkout, so the
    /// calls refuse.
    /// </summary>
    public static class CommandPluginRegistration
    {
        public static void RegisterCommandPlugin<T>(this IContainerProvider containerProvider, string headerInfo, string imageSourceName,
            ICommand command, Func<bool> firstFlag, Func<bool> secondFlag, params InputGesture[] inputGestures)
        {
            throw new NotSupportedException();
        }

        public static void RegisterCommandPluginSeparator<T>(this IContainerProvider containerProvider, string name, string headerInfo,
            string imageSourceName, ICommand command, Func<bool> firstFlag, Func<bool> secondFlag)
        {
            throw new NotSupportedException();
        }
    }
}
