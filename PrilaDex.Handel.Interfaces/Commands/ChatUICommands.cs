/*
 * Defines one routed UI command, ShowOnlineHelpDialog, built once with Polish display text and
 * this class as owner.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.Interfaces.Commands
{
    public static class ChatUICommands
    {
        public static RoutedUICommand ShowOnlineHelpDialog { get; } = new RoutedUICommand("Wsparcie online - chat", "ShowOnlineHelpDialog", typeof(ChatUICommands));

    }
}
