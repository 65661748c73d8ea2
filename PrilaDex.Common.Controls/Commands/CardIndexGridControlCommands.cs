/*
 * Holds the grid's routed Refresh command, whose display text is a Polish label.
 */
using System.Windows.Input;

namespace PrilaDex.Common.Controls.Commands
{
    public static class CardIndexGridControlCommands
    {
        public static RoutedUICommand Refresh { get; } = new RoutedUICommand("Odśwież", "Refresh", typeof(CardIndexGridControlCommands));

    }
}
