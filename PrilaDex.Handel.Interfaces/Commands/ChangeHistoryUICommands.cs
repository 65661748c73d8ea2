/*
 * Defines the routed UI commands of the change-history views. Each one is built once when the
 * class initializes, with Polish display text, a name equal to its property, and this class as
 * owner type.
 */
using System.Windows.Input;

namespace PrilaDex.Handel.Interfaces.Commands
{
    public static class ChangeHistoryUICommands
    {
        /// <summary>
        /// Getter-only properties keep one instance per command, so command bindings match on that
        /// same reference.
        /// </summary>
        public static RoutedUICommand NavigateToCardIndex { get; } = new RoutedUICommand("Historia zmian", "NavigateToCardIndex", typeof(ChangeHistoryUICommands));

        public static RoutedUICommand ShowHistoryDetails { get; } = new RoutedUICommand("Pokaż historię", "ShowHistoryDetails", typeof(ChangeHistoryUICommands));

        /// <summary>
        /// Shares its display text with NavigateToCardIndex; only its name and instance tell the
        /// two apart.
        /// </summary>
        public static RoutedUICommand ShowEntityHistory { get; } = new RoutedUICommand("Historia zmian", "ShowEntityHistory", typeof(ChangeHistoryUICommands));

        public static RoutedUICommand ShowEntity { get; } = new RoutedUICommand("Pokaż dane dokumentu/obiektu", "ShowEntity", typeof(ChangeHistoryUICommands));

        /// <summary>
        /// An ordinary routed command whose display text is a single dash.
        /// </summary>
        public static RoutedUICommand Separator { get; } = new RoutedUICommand("-", "Separator", typeof(ChangeHistoryUICommands));

        public static RoutedUICommand SelectAllHistoryChanges { get; } = new RoutedUICommand("Zaznacz wszystkie", "SelectAllHistoryChanges", typeof(ChangeHistoryUICommands));

        public static RoutedUICommand ReverseSelection { get; } = new RoutedUICommand("Odwróć selekcję", "ReverseSelection", typeof(ChangeHistoryUICommands));

    }
}
